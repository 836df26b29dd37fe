/*
 * Shows one backup device as a storage bar and size labels, and switches the backup button between
 * ready, disabled and animated states. SetDeviceInfo stores the capacity and lock mode.
 * SetStorageInfo then stores the backup and free sizes, fills the labels and invalidates
 * pnlDevice, whose Paint handler draws the bar from those stored fields. SetDeviceInfo has to run
 * first, because the other size and every bar width are taken from lTotalSize, and the lock check
 * reads lockMode. SetBackupStatus stores the status and the in-progress flag, and SetControlUI
 * turns them into images, visibility and the button's Tag. Button_Click reads that Tag and passes
 * it to the host as the action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;

using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using SelleTor.CloudCatcher.Controls;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.ExceptionBlock;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Panel showing the connected device's name and capacity and its split into backup, other and
    /// free space, plus the backup button and zoom-in action. Clicks reach the host through
    /// OnControlButtonClick, with the control's Tag as the action.
    /// </summary>
    public class DeviceStorage : JALREMEXControlBase
    {
        /// <summary>
        /// Capacity as passed to SetDeviceInfo. It is the denominator of every bar width and the
        /// base from which SetStorageInfo derives the other size.
        /// </summary>
        private long lTotalSize;

        /// <summary>
        /// Last backup size from SetStorageInfo. It stays negative when the no-data branch runs, is
        /// clamped to zero only in the normal branch, and a zero here keeps zoom-in disabled.
        /// </summary>
        private long lBackupSize;

        /// <summary>
        /// Last free size from SetStorageInfo, stored as given and never clamped.
        /// </summary>
        private long lFreeSize;

        /// <summary>
        /// Compared with "LOCKED" after ToUpper in pnlDevice_Paint, so "Locked" and "locked" also
        /// draw the lock icon.
        /// </summary>
        private string lockMode;

        /// <summary>
        /// Read by SetControlUI and EnableStartBackupButton to choose between the failure and
        /// success image sets.
        /// </summary>
        private BackupStatus status;

        /// <summary>
        /// When true, the idle statuses show a disabled button image, and the service settings are
        /// not consulted.
        /// </summary>
        private bool isBackupInProgress = false;

        /// <summary>
        /// Logs exceptions caught in SetDeviceInfo and SetStorageInfo, as well as size mismatches.
        /// </summary>
        private ExceptionManager exMgr = new ExceptionManager();

        private const float defaultDPI = 96;

        public DeviceStorage()
        {
            // The child controls must exist before the tooltips, captions and font scaling below
            // touch them.
            InitializeComponent();

            ToolTip ttip = new ToolTip();
            // The zoom-in button and the clickable device area share one tooltip because both
            // raise the Zoom-in action.
            ttip.SetToolTip(btnZoomin, Properties.Resources.DeviceStorage_btnZoomin_Text);
            ttip.SetToolTip(pnlTotalArea, Properties.Resources.DeviceStorage_btnZoomin_Text);

            this.SetCaptions();

            using (Graphics gr = this.CreateGraphics())
            {
                // Fonts are scaled once here. Controls nested inside pnlDevice, such as
                // pnlTotalArea, are not reached by the loop.
                this.SetFontFactorDPIChange(Common.CurrentScaleFactor);
            }
        }

        private void SetFontFactorDPIChange(float currentScaleFactor)
        {
            // Only direct children are rescaled, and each call multiplies the current size again.
            // At a factor of 1.25, an 8.25 pt font becomes 10.3125 pt.
            foreach (Control ctrl in this.Controls)
            {
                ctrl.Font = new Font(ctrl.Font.Name, ctrl.Font.Size * currentScaleFactor, ctrl.Font.Style);
            }
        }

        #region Public Members
        /// <summary>
        /// Only the status key is used; the dictionary in the pair is ignored. Both fields are
        /// stored before SetControlUI because it reads them.
        /// </summary>
        public void SetBackupStatus(KeyValuePair<BackupStatus, Dictionary<string, string>> backupStatusData, bool isBackupInProgress)
        {
            this.status = backupStatusData.Key;
            this.isBackupInProgress = isBackupInProgress;
            this.SetControlUI();
        }

                

        /// <summary>
        /// Shows or hides the device information.
        /// </summary>
        public void ShowDeviceInfo(bool show)
        {
            // Covers the bar, legend, name and zoom-in controls. The backup button, cloud image,
            // animation and picRightBorder are left as they are, and SetNoDeviceConnectedInfo and
            // SetControlUI set those.
            pnlDevice.Visible = show;
            lblBackup.Visible = show;
            lblBackupSize.Visible = show;
            lblFree.Visible = show;
            lblFreeSize.Visible = show;
            lblDeviceName.Visible = show;
            pictureBox1.Visible = show;
            pictureBox4.Visible = show;
            lblOther.Visible = show;
            lblOtherSize.Visible = show;
            pnlLeftTop.Visible = show;
            pbBackup.Visible = show;
            pbFree.Visible = show;
            pbOther.Visible = show;
            btnZoomin.Visible = show;

            // Showing device info raises the whole control above its siblings; hiding it sends the
            // control behind them.
            if (show)
            {
                this.BringToFront();
            }
            else
            {
                this.SendToBack();
            }
        }
        #endregion

        private bool LaunchBrowser(string url)
        {
            bool isManualLaunchRequested = false;

            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                // A Win32Exception skips the fallback and returns false. Any other failure retries
                // through IExplore.exe, and the user is prompted only if that also fails. Returns
                // true only when the prompt is answered OK.
                if (ex.GetType().ToString() != "System.ComponentModel.Win32Exception")
                {
                    try
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo("IExplore.exe", url);
                        Process.Start(startInfo);

                        startInfo = null;
                    }
                    catch (Exception ex1)
                    {
                        if (MessageBox.Show("Unable to launch web browser: " + ex1.Message + "\nPlease launch web browser and press OK") == DialogResult.OK)
                        {
                            isManualLaunchRequested = true;
                        }
                    }
                }
            }

            return isManualLaunchRequested;
        }


        /// <summary>
        /// The animation is stopped and hidden only when the device panel is hidden; otherwise it
        /// keeps its current state.
        /// </summary>
        internal void SetNoDeviceConnectedInfo(bool showDevicePanel)
        {
            // Whatever the argument, the cloud image is shown and the backup button hidden before
            // the device info is shown or hidden.
            pictBoxCloudImage.Visible = true;
            pictBoxBtnBackup.Visible = false;

            this.ShowDeviceInfo(showDevicePanel);
            if(showDevicePanel == false)
            {
                transparentControl1.Visible = false;
                transparentControl1.StopAnimation();
            }
        }

        /// <summary>
        /// NotSynced uses the Success images. A status outside these three leaves the image as it
        /// was, but Enabled is still set.
        /// </summary>
        public void EnableStartBackupButton(bool IsEnabled)
        {
            // With status Error and IsEnabled false, the disabled failure image is chosen. With
            // status Success and IsEnabled true, the animated success image is chosen.
            switch (IsEnabled)
            {
                case true:
                    switch (this.status)
                    {
                        case BackupStatus.Failure:
                        case BackupStatus.Error:
                            pictBoxBtnBackup.Image = Properties.Resources.TopPane_Backup_AnimationButton_Failure;
                            break;
                        case BackupStatus.NotSynced:
                        case BackupStatus.NewService:
                        case BackupStatus.NotYetRun:
                        case BackupStatus.NoServicesConfigured:
                            pictBoxBtnBackup.Image = Properties.Resources.TopPane_Backup_AnimationButton_Success_gif;
                            break;
                        case BackupStatus.Success:
                            pictBoxBtnBackup.Image = Properties.Resources.TopPane_Backup_AnimationButton_Success_gif;
                            break;
                    }
                    break;
                case false:
                    switch (this.status)
                    {
                        case BackupStatus.Failure:
                        case BackupStatus.Error:
                            pictBoxBtnBackup.Image = Properties.Resources.TopPane_Failuer_backup_disabled;
                            break;
                        case BackupStatus.NotSynced:
                        case BackupStatus.NewService:
                        case BackupStatus.NotYetRun:
                        case BackupStatus.NoServicesConfigured:
                            pictBoxBtnBackup.Image = Properties.Resources.TopPane_Success_backup_disabled;
                            break;
                        case BackupStatus.Success:
                            pictBoxBtnBackup.Image = Properties.Resources.TopPane_Success_backup_disabled;
                            break;
                    }
                    break;
            }

            pictBoxBtnBackup.Enabled = IsEnabled;
        }

        #region Private Members

        /// <summary>
        /// Replaces the label and button texts set during layout with resource strings.
        /// </summary>
        private void SetCaptions()
        {
            lblBackup.Text = Properties.Resources.DeviceStorage_lblBackup_Text;
            btnZoomin.Text = Properties.Resources.DeviceStorage_btnZoomin_Text;
            lblFree.Text = Properties.Resources.DeviceStorage_lblFree_Text;
            lblOther.Text = Properties.Resources.DeviceStorage_lblOther_Text;
        }

        /// <summary>
        /// Stores the capacity and lock mode that the bar depends on, but does not invalidate
        /// pnlDevice. The bar reflects the new total on the next repaint, which SetStorageInfo
        /// triggers. For example, "usb stick" on "E:" is shown as "Usb Stick (E:) " followed by the
        /// capacity formatted with two decimals and its unit.
        /// </summary>
        public void SetDeviceInfo(string strDeviceName, string strDriveLetter, long lDeviceSize, string LockMode)
        {
            TextInfo ti = CultureInfo.CurrentCulture.TextInfo;

            // ToTitleCase leaves all-uppercase words unchanged, so the name is lowered first: "MY
            // DRIVE" becomes "My Drive". strDeviceName must not be null, since this runs outside
            // the try.
            strDeviceName = ti.ToTitleCase(strDeviceName.ToLower());

            try
            {
                // The total is stored before formatting and lockMode after it. If DataSizeToShow
                // throws, the new total is kept, but lockMode keeps its earlier value.
                this.lTotalSize = lDeviceSize;
                string strUnit;
                this.lblDeviceName.Text = strDeviceName + " (" + strDriveLetter + ") " + Common.DataSizeToShow(lDeviceSize, 2, out strUnit) + " " + strUnit;
                this.lockMode = LockMode;
            }
            catch (Exception ex)
            {
                JALREMEXException jalremexEx = new JALREMEXException("Exeption inside SetMediaDetails method.", ex);
                this.exMgr.LogException(jalremexEx);
            }
        }


        /// <summary>
        /// Expects SetDeviceInfo to have set lTotalSize. With a total of 0 and positive sizes, the
        /// mismatch is logged, other is shown as 0, and the paint handler returns without drawing.
        /// </summary>
        public void SetStorageInfo(long BackupSize, long FreeSize)
        {
            try
            {
                // Both sizes negative means there is no size data: every size label shows 0 GB and
                // zoom-in is disabled. If only one of them is negative, the normal branch runs.
                if (BackupSize < 0 && FreeSize < 0)
                {
                    // The device name label is replaced by "0 GB" here. Because the argument is
                    // false, both zoom-in controls end up disabled whatever the stored backup
                    // size.
                    this.lblDeviceName.Text = "0 GB";
                    EnableZoominButton(false);
                    this.lblBackupSize.Text = "0 GB";
                    this.lblOtherSize.Text = "0 GB";                   
                    this.lblFreeSize.Text = "0 GB";

                    // The negative values are stored as given, and this path does not invalidate
                    // pnlDevice. EnableZoominButton treats a negative backup size as nonzero.
                    this.lBackupSize = BackupSize;
                    this.lFreeSize = FreeSize;
                }
                else
                {
                    this.lBackupSize = BackupSize;
                    this.lFreeSize = FreeSize;                    
                    string strUnit;
                    // With a total of 32, backup of 8 and free of 14, other is 32 − 8 − 14 = 10.
                    long lOtherSize = lTotalSize - lBackupSize - lFreeSize;

                    // A mismatch is only logged and the labels are still filled in. With a total
                    // of 32, backup of 10 and free of 25, other is -3, which is logged and then
                    // shown as 0.
                    if (lBackupSize + lFreeSize > lTotalSize || lOtherSize < 0)
                    {
                        Exception ex = new Exception("Backup size is not correct.");
                        JALREMEXException jalremexEx = new JALREMEXException("Backup size is not correct", ex);
                        this.exMgr.LogException(jalremexEx);
                    }

                    // A zero backup size disables zoom-in here, but a nonzero one does not enable
                    // it; that is left to a call to EnableZoominButton.
                    if (this.lBackupSize == 0)
                    {
                        EnableZoominButton(false);
                    }

                    // Only the local copy used for the label is clamped. pnlDevice_Paint
                    // recomputes other space from the stored fields.
                    if (lOtherSize < 0)
                    {
                        lOtherSize = 0;
                    }

                    // This clamps the field itself, so the paint handler also draws a zero-width
                    // backup segment rather than a negative one.
                    if (lBackupSize < 0)
                    {
                        lBackupSize = 0;
                    }

                    // The labels are cleared first. If formatting throws partway, the labels not
                    // yet reached stay empty and the catch below logs the failure.
                    this.lblBackupSize.Text = "";
                    this.lblOtherSize.Text = "";
                    this.lblFreeSize.Text = "";

                    // The legend sizes use one decimal place, where the device name uses two.
                    this.lblBackupSize.Text = Common.DataSizeToShow(lBackupSize, 1, out strUnit) + " " + strUnit;
                    this.lblOtherSize.Text = Common.DataSizeToShow(lOtherSize, 1, out strUnit) + " " + strUnit;
                    this.lblFreeSize.Text = Common.DataSizeToShow(lFreeSize, 1, out strUnit) + " " + strUnit;
                    // Invalidate makes the bar repaint with the new sizes.
                    this.pnlDevice.Invalidate();
                }
            }
            catch (Exception ex)
            {
                JALREMEXException jalremexEx = new JALREMEXException("Backup and Other size can not be more than total size.", ex);
                this.exMgr.LogException(jalremexEx);
            }
        }      
        
        /// <summary>
        /// btnZoomin and pnlTotalArea both carry the Zoom-in tag, so they are always enabled or
        /// disabled together. A disabled pnlTotalArea also suppresses the hover image in
        /// pnlTotalArea_MouseEnter.
        /// </summary>
        public void EnableZoominButton(bool IsEnabled)
        {
            // A zero backup size overrides the argument. Zoom-in can only be enabled once
            // SetStorageInfo has stored a nonzero backup size.
            if (lBackupSize == 0)
            {
                btnZoomin.Enabled = false;
                pnlTotalArea.Enabled = false;
                return;
            }
            else
            {
                btnZoomin.Enabled = IsEnabled;
                pnlTotalArea.Enabled = IsEnabled;
                return;
            }
        }

        #endregion

        /// <summary>
        /// Handles Click for pictBoxBtnBackup, pnlTotalArea and btnZoomin. A right click on
        /// pnlTotalArea raises nothing, while a left click raises "Zoom-in".
        /// </summary>
        void Button_Click(object sender, EventArgs e)
        {
            bool clickable = false;

            // Mouse clicks count only with the left button. Any other EventArgs, such as a
            // keyboard-triggered button Click, is accepted. The name check matches MouseEventArgs
            // exactly, not derived types.
            if (e.GetType().Name == "MouseEventArgs")
            {
                if (((MouseEventArgs)e).Button == MouseButtons.Left)
                    clickable = true;
            }
            else
            {
                clickable = true;
            }

            if (clickable == true)
            {
                // The cast needs sender to be a Control, which holds for the three controls this
                // handler is attached to.
                Control ctrl = (Control)sender;

                ControlButtonsClickEventHandler de = new ControlButtonsClickEventHandler();

                // The Tag carries the action name ("BackupNow", "StopBackup" or "Zoom-in"). Every
                // control wired to this handler must have a non-null Tag.
                de.Action = ctrl.Tag.ToString();

                // The original sender and the action go to the base class's OnControlButtonClick,
                // which passes them on to the host.
                this.OnControlButtonClick(sender, de);
            }
        }

        /// <summary>
        /// Takes its input from the status and isBackupInProgress fields, so SetBackupStatus must
        /// store both first. For example, Failure with no backup running and one service whose
        /// "service.enabled" is "true" leads to EnableStartBackupButton(true), which shows the
        /// failure animation image and enables the button.
        /// </summary>
        private void SetControlUI()
        {
            // Every status hides the cloud image; only SetNoDeviceConnectedInfo shows it again.
            pictBoxCloudImage.Visible = false;
            switch (status)
            {
                case BackupStatus.NotSynced:
                case BackupStatus.NewService:
                case BackupStatus.NotYetRun:
                case BackupStatus.NoServicesConfigured:
                    transparentControl1.StopAnimation();
                    transparentControl1.Visible = false;

                    pictBoxBtnBackup.Visible = true;
                    // While a backup runs, the button shows the disabled image and ignores clicks,
                    // whatever the automatic-backup setting.
                    if (isBackupInProgress)
                    {
                        pictBoxBtnBackup.Image = Properties.Resources.TopPane_Success_backup_disabled;
                        pictBoxBtnBackup.Enabled = false;
                    }
                    else
                    {
                        // Automatic backup counts as on when any service setting of the current
                        // device has "service.enabled" equal to "true".
                        // HostController.Instance.CurrentDevice must already be set.
                        ServiceSettings automaticBackupSettings = HostController.Instance.CurrentDevice.ServiceSettings.Find(servSet => servSet.GetSetting("service.enabled").ToString() == "true");
                        if (automaticBackupSettings != null)
                        {
                            EnableStartBackupButton(true);
                        }
                        else
                        {
                            EnableStartBackupButton(false);
                        }
                    }

                    // With this Tag, a click on the visible button raises BackupNow through
                    // Button_Click.
                    pictBoxBtnBackup.Tag = "BackupNow";
                    

                    break;
                // Same flow as the idle statuses, except that a running backup shows the failure
                // disabled image.
                case BackupStatus.Failure:
                case BackupStatus.Error:
                    pictBoxBtnBackup.Visible = true;
                    transparentControl1.StopAnimation();
                    transparentControl1.Visible = false;
                    if (isBackupInProgress)
                    {
                        pictBoxBtnBackup.Image = Properties.Resources.TopPane_Failuer_backup_disabled;
                        pictBoxBtnBackup.Enabled = false;
                    }
                    else
                    {
                        ServiceSettings automaticBackupSettings = HostController.Instance.CurrentDevice.ServiceSettings.Find(servSet => servSet.GetSetting("service.enabled").ToString() == "true");
                        if ( automaticBackupSettings != null)
                        {
                            EnableStartBackupButton(true);
                        }
                        else
                        {
                            EnableStartBackupButton(false);
                        }
                    }

                    pictBoxBtnBackup.Tag = "BackupNow";
                    break;
                case BackupStatus.Success:
                    pictBoxBtnBackup.Visible = true;
                    pictBoxCloudImage.Visible = false;


                    transparentControl1.StopAnimation();
                    transparentControl1.Visible = false;
                    if (isBackupInProgress)
                    {
                        pictBoxBtnBackup.Image = Properties.Resources.TopPane_Success_backup_disabled;
                        pictBoxBtnBackup.Enabled = false;
                    }
                    else
                    {
                        ServiceSettings automaticBackupSettings = HostController.Instance.CurrentDevice.ServiceSettings.Find(servSet => servSet.GetSetting("service.enabled").ToString() == "true");
                        if ( automaticBackupSettings != null)
                        {
                            EnableStartBackupButton(true);
                        }
                        else
                        {
                            EnableStartBackupButton(false);
                        }
                    }

                    pictBoxBtnBackup.Tag = "BackupNow";
                    break;
                // Idle and InProgress hide the button and run the animation; the tag still
                // switches to StopBackup. Only Idle raises the animation above the other controls.
                case BackupStatus.Idle:
                // Waiting falls into the Idle branch, so it also starts the animation and brings
                // it to the front.
                case BackupStatus.Waiting:
                    pictBoxBtnBackup.Visible = false;
                    transparentControl1.Visible = true;
                    transparentControl1.StartImageAnimation();
                    transparentControl1.BringToFront();
                    // The button is hidden, so this Tag matters only once a later status shows the
                    // button again. Each branch that shows the button resets the Tag to BackupNow.
                    pictBoxBtnBackup.Tag = "StopBackup";
                    break;
                // Without BringToFront, the animation keeps whatever z-order it had, which is set
                // at layout or by an earlier Idle or Waiting call.
                case BackupStatus.InProgress:
                    pictBoxBtnBackup.Visible = false;
                    transparentControl1.Visible = true;
                    transparentControl1.StartImageAnimation();
                    pictBoxBtnBackup.Tag = "StopBackup";
                    break;
            }
        }

        #region Hover Change Events

        private void btnZoomin_MouseEnter(object sender, EventArgs e)
        {            
            // Swaps in the hover icon. MouseLeave restores the normal icon, and neither handler
            // checks whether the button is enabled.
            this.btnZoomin.Image = Properties.Resources.DeviceStorage_ZoomInMouseHoverIcon;
        }

        private void btnZoomin_MouseLeave(object sender, EventArgs e)
        {
            this.btnZoomin.Image = Properties.Resources.DeviceStorage_ZoomInNormalIcon;
        }

        /// <summary>
        /// Draws the backup segment and then the other segment, left to right and 31 pixels tall at
        /// y 14, under the transparent pnlTotalArea. The rest of the 71-pixel bar, which ends at x
        /// 88, shows the background image as free space.
        /// </summary>
        void pnlDevice_Paint(object sender, PaintEventArgs e)
        {
            int iDeviceWidth = 71;
            int iDeviceX = 17;
            int iWidth = 0;
            long lOtherSpace = 0;
            
            // This guards the divisions below. With a zero total the double division is infinite
            // or NaN, and Convert.ToInt32 would throw inside the paint handler. lTotalSize stays
            // zero until SetDeviceInfo runs.
            if (lTotalSize == 0)
            {
                return;
            }

            Graphics g = e.Graphics;

            // Each segment's width is its share of lTotalSize across a 71-pixel bar that starts at
            // x 17. For example, 8 GB of backup on a 32 GB device gives 71 × 8 / 32 = 17.75, which
            // Convert.ToInt32 rounds to 18, so the other segment starts at x 35.
            iWidth = Convert.ToInt32((Convert.ToDouble(iDeviceWidth) * Convert.ToDouble(lBackupSize)) / Convert.ToDouble(lTotalSize));
            Bitmap bImgBS = Properties.Resources.DeviceStorage_DeviceBackup;
            g.DrawImage(bImgBS, iDeviceX, 14, iWidth, 31);

            iDeviceX += iWidth;

            // Other space is derived from the stored fields, as last set by SetStorageInfo: total
            // minus backup minus free.
            lOtherSpace = lTotalSize - (lBackupSize + lFreeSize);
            // Continuing the example, other is 32 − 8 − 14 = 10, so 71 × 10 / 32 = 22.1875, which
            // rounds to 22 and fills x 35 to 57. Convert.ToInt32 rounds halves to even, so a width
            // of 2.5 becomes 2.
            iWidth = Convert.ToInt32((Convert.ToDouble(iDeviceWidth) * Convert.ToDouble(lOtherSpace)) / Convert.ToDouble(lTotalSize));

            Bitmap bImgOS = Properties.Resources.DeviceStorage_DeviceOther;
            g.DrawImage(bImgOS, iDeviceX, 14, iWidth, 31);

            // lockMode is assigned only by SetDeviceInfo, and this check needs it to be non-null.
            if (lockMode.ToUpper() == "LOCKED")
            {                
                Bitmap bImg1 = Properties.Resources.DeviceStorage_LockIcon;
                g.DrawImage(bImg1, 0, 0, bImg1.Width, bImg1.Height);
            }
        }

        #region "Mouse Hover Events."

        private void pnlTotalArea_MouseEnter(object sender, EventArgs e)
        {
            // The hover image appears only while the area is enabled; leaving always restores the
            // normal image.
            if (this.pnlTotalArea.Enabled == true)
                this.pnlDevice.BackgroundImage = Properties.Resources.DeviceStorage_DeviceIcon_MouseHover;
        }

        private void pnlTotalArea_MouseLeave(object sender, EventArgs e)
        {
            this.pnlDevice.BackgroundImage = Properties.Resources.DeviceStorage_DeviceIcon;
        }

        #endregion
        #endregion

        #region Private Controls
        System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlLeftTop;
        private System.Windows.Forms.PictureBox pictBoxCloudImage;
        private System.Windows.Forms.PictureBox pictBoxBtnBackup;
        private System.Windows.Forms.PictureBox picRightBorder;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblFreeSize;
        private System.Windows.Forms.Label lblOtherSize;
        private System.Windows.Forms.Panel pnlLockIcon;
        private System.Windows.Forms.Panel pnlTotalArea;
        private System.Windows.Forms.Label lblBackupSize;
        private System.Windows.Forms.PictureBox pbFree;
        private System.Windows.Forms.PictureBox pbOther;
        private System.Windows.Forms.PictureBox pbBackup;
        private System.Windows.Forms.Label lblFree;
        private System.Windows.Forms.Label lblOther;
        private System.Windows.Forms.Label lblBackup;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.Panel pnlDevice;
        private System.Windows.Forms.Button btnZoomin;
        private TransparentControl transparentControl1;

        /// <summary>
        /// base.Dispose also disposes the child controls held in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every child control and wires the three Click handlers to
        /// Button_Click, with tags that hold the action names. The label texts set here are
        /// replaced once SetDeviceInfo and SetStorageInfo run. Controls added first sit on top, so
        /// transparentControl1 starts in front of everything else. pnlTotalArea sits inside
        /// pnlDevice at the bar's position, which lets a click on the bar reach Button_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlLeftTop = new System.Windows.Forms.Panel();
            this.pictBoxCloudImage = new System.Windows.Forms.PictureBox();
            this.pictBoxBtnBackup = new System.Windows.Forms.PictureBox();
            this.picRightBorder = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblFreeSize = new System.Windows.Forms.Label();
            this.lblOtherSize = new System.Windows.Forms.Label();
            this.pnlLockIcon = new System.Windows.Forms.Panel();
            this.pnlTotalArea = new System.Windows.Forms.Panel();
            this.lblBackupSize = new System.Windows.Forms.Label();
            this.pbFree = new System.Windows.Forms.PictureBox();
            this.pbOther = new System.Windows.Forms.PictureBox();
            this.pbBackup = new System.Windows.Forms.PictureBox();
            this.lblFree = new System.Windows.Forms.Label();
            this.lblOther = new System.Windows.Forms.Label();
            this.lblBackup = new System.Windows.Forms.Label();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.pnlDevice = new System.Windows.Forms.Panel();
            this.btnZoomin = new System.Windows.Forms.Button();
            this.transparentControl1 = new SelleTor.CloudCatcher.Controls.TransparentControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxCloudImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBtnBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRightBorder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBackup)).BeginInit();
            this.pnlDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeftTop
            // 
            this.pnlLeftTop.BackColor = System.Drawing.Color.White;
            this.pnlLeftTop.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.ServicePane_Background_T;
            this.pnlLeftTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlLeftTop.Location = new System.Drawing.Point(3, 198);
            this.pnlLeftTop.Name = "pnlLeftTop";
            this.pnlLeftTop.Size = new System.Drawing.Size(244, 10);
            this.pnlLeftTop.TabIndex = 103;
            // 
            // pictBoxCloudImage
            // 
            this.pictBoxCloudImage.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxCloudImage.Image = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_CloudImage;
            this.pictBoxCloudImage.Location = new System.Drawing.Point(1, 24);
            this.pictBoxCloudImage.Name = "pictBoxCloudImage";
            this.pictBoxCloudImage.Size = new System.Drawing.Size(183, 131);
            this.pictBoxCloudImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictBoxCloudImage.TabIndex = 106;
            this.pictBoxCloudImage.TabStop = false;
            this.pictBoxCloudImage.Tag = "BackupNow";
            // 
            // pictBoxBtnBackup
            // 
            this.pictBoxBtnBackup.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxBtnBackup.Location = new System.Drawing.Point(32, 25);
            this.pictBoxBtnBackup.Name = "pictBoxBtnBackup";
            this.pictBoxBtnBackup.Size = new System.Drawing.Size(154, 163);
            this.pictBoxBtnBackup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictBoxBtnBackup.TabIndex = 105;
            this.pictBoxBtnBackup.TabStop = false;
            this.pictBoxBtnBackup.Tag = "BackupNow";
            this.pictBoxBtnBackup.Click += new System.EventHandler(Button_Click);
            // 
            // picRightBorder
            // 
            this.picRightBorder.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.ServicePane_Background_C;
            this.picRightBorder.Location = new System.Drawing.Point(251, 198);
            this.picRightBorder.Name = "picRightBorder";
            this.picRightBorder.Size = new System.Drawing.Size(11, 86);
            this.picRightBorder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picRightBorder.TabIndex = 107;
            this.picRightBorder.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.ServicePane_Background_C;
            this.pictureBox4.Location = new System.Drawing.Point(238, 205);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(11, 120);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 107;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.ServicePane_Background_C;
            this.pictureBox1.Location = new System.Drawing.Point(3, 205);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(11, 120);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 108;
            this.pictureBox1.TabStop = false;
            // 
            // lblFreeSize
            // 
            this.lblFreeSize.AutoSize = true;
            this.lblFreeSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblFreeSize.Location = new System.Drawing.Point(182, 264);
            this.lblFreeSize.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblFreeSize.Name = "lblFreeSize";
            this.lblFreeSize.Size = new System.Drawing.Size(26, 13);
            this.lblFreeSize.TabIndex = 109;
            this.lblFreeSize.Text = "14G";
            this.lblFreeSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOtherSize
            // 
            this.lblOtherSize.AutoSize = true;
            this.lblOtherSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblOtherSize.Location = new System.Drawing.Point(182, 251);
            this.lblOtherSize.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblOtherSize.Name = "lblOtherSize";
            this.lblOtherSize.Size = new System.Drawing.Size(26, 13);
            this.lblOtherSize.TabIndex = 110;
            this.lblOtherSize.Text = "12G";
            this.lblOtherSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLockIcon
            // 
            this.pnlLockIcon.AutoScroll = true;
            this.pnlLockIcon.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.DeviceStorage_LockIcon;
            this.pnlLockIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlLockIcon.Location = new System.Drawing.Point(0, 0);
            this.pnlLockIcon.Name = "pnlLockIcon";
            this.pnlLockIcon.Size = new System.Drawing.Size(29, 30);
            this.pnlLockIcon.TabIndex = 0;
            this.pnlLockIcon.Visible = false;
            // 
            // pnlTotalArea
            // 
            this.pnlTotalArea.BackColor = System.Drawing.Color.Transparent;
            this.pnlTotalArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlTotalArea.Location = new System.Drawing.Point(16, 14);
            this.pnlTotalArea.Name = "pnlTotalArea";
            this.pnlTotalArea.Size = new System.Drawing.Size(70, 31);
            this.pnlTotalArea.TabIndex = 1;
            this.pnlTotalArea.Tag = "Zoom-in";
            this.pnlTotalArea.MouseLeave += new System.EventHandler(this.pnlTotalArea_MouseLeave);
            this.pnlTotalArea.Click += new System.EventHandler(Button_Click);
            this.pnlTotalArea.MouseEnter += new System.EventHandler(this.pnlTotalArea_MouseEnter);
            // 
            // lblBackupSize
            // 
            this.lblBackupSize.AutoSize = true;
            this.lblBackupSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblBackupSize.Location = new System.Drawing.Point(182, 238);
            this.lblBackupSize.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblBackupSize.Name = "lblBackupSize";
            this.lblBackupSize.Size = new System.Drawing.Size(64, 13);
            this.lblBackupSize.TabIndex = 111;
            this.lblBackupSize.Text = "1018.40 MB";
            this.lblBackupSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbFree
            // 
            this.pbFree.Image = global::SelleTor.CloudCatcher.Properties.Resources.DeviceStorage_FreeSpaceIcon;
            this.pbFree.Location = new System.Drawing.Point(121, 267);
            this.pbFree.Name = "pbFree";
            this.pbFree.Size = new System.Drawing.Size(8, 8);
            this.pbFree.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbFree.TabIndex = 115;
            this.pbFree.TabStop = false;
            // 
            // pbOther
            // 
            this.pbOther.Image = global::SelleTor.CloudCatcher.Properties.Resources.DeviceStorage_OtherSpaceIcon;
            this.pbOther.Location = new System.Drawing.Point(121, 254);
            this.pbOther.Name = "pbOther";
            this.pbOther.Size = new System.Drawing.Size(8, 8);
            this.pbOther.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbOther.TabIndex = 113;
            this.pbOther.TabStop = false;
            // 
            // pbBackup
            // 
            this.pbBackup.Image = global::SelleTor.CloudCatcher.Properties.Resources.DeviceStorage_BackupSpaceIcon;
            this.pbBackup.Location = new System.Drawing.Point(121, 241);
            this.pbBackup.Name = "pbBackup";
            this.pbBackup.Size = new System.Drawing.Size(8, 8);
            this.pbBackup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbBackup.TabIndex = 112;
            this.pbBackup.TabStop = false;
            // 
            // lblFree
            // 
            this.lblFree.AutoSize = true;
            this.lblFree.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblFree.Location = new System.Drawing.Point(128, 264);
            this.lblFree.Name = "lblFree";
            this.lblFree.Size = new System.Drawing.Size(29, 13);
            this.lblFree.TabIndex = 117;
            this.lblFree.Text = "Free";
            // 
            // lblOther
            // 
            this.lblOther.AutoSize = true;
            this.lblOther.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblOther.Location = new System.Drawing.Point(128, 251);
            this.lblOther.Name = "lblOther";
            this.lblOther.Size = new System.Drawing.Size(35, 13);
            this.lblOther.TabIndex = 118;
            this.lblOther.Text = "Other";
            // 
            // lblBackup
            // 
            this.lblBackup.AutoSize = true;
            this.lblBackup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblBackup.Location = new System.Drawing.Point(128, 238);
            this.lblBackup.Name = "lblBackup";
            this.lblBackup.Size = new System.Drawing.Size(41, 13);
            this.lblBackup.TabIndex = 119;
            this.lblBackup.Text = "Backup";
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.AutoSize = true;
            this.lblDeviceName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeviceName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblDeviceName.Location = new System.Drawing.Point(18, 209);
            this.lblDeviceName.Name = "lblDeviceName";
            this.lblDeviceName.Size = new System.Drawing.Size(109, 13);
            this.lblDeviceName.TabIndex = 120;
            this.lblDeviceName.Text = "MyDevice (E:) 32G";
            // 
            // pnlDevice
            // 
            this.pnlDevice.BackColor = System.Drawing.Color.Transparent;
            this.pnlDevice.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.DeviceStorage_DeviceIcon;
            this.pnlDevice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlDevice.Controls.Add(this.pnlLockIcon);
            this.pnlDevice.Controls.Add(this.pnlTotalArea);
            this.pnlDevice.Location = new System.Drawing.Point(9, 224);
            this.pnlDevice.Name = "pnlDevice";
            this.pnlDevice.Size = new System.Drawing.Size(133, 53);
            this.pnlDevice.TabIndex = 114;
            this.pnlDevice.TabStop = true;
            this.pnlDevice.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlDevice_Paint);
            // 
            // btnZoomin
            // 
            this.btnZoomin.AutoSize = true;
            this.btnZoomin.BackColor = System.Drawing.Color.Transparent;
            this.btnZoomin.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnZoomin.FlatAppearance.BorderSize = 0;
            this.btnZoomin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnZoomin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnZoomin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZoomin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.btnZoomin.Image = global::SelleTor.CloudCatcher.Properties.Resources.DeviceStorage_ZoomInNormalIcon;
            this.btnZoomin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnZoomin.Location = new System.Drawing.Point(20, 271);
            this.btnZoomin.Name = "btnZoomin";
            this.btnZoomin.Size = new System.Drawing.Size(65, 23);
            this.btnZoomin.TabIndex = 116;
            this.btnZoomin.Tag = "Zoom-in";
            this.btnZoomin.Text = global::SelleTor.CloudCatcher.Properties.Resources.DeviceStorage_btnZoomin_Text;
            this.btnZoomin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnZoomin.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnZoomin.UseVisualStyleBackColor = false;
            this.btnZoomin.MouseLeave += new System.EventHandler(this.btnZoomin_MouseLeave);
            this.btnZoomin.Click += new System.EventHandler(Button_Click);
            this.btnZoomin.MouseEnter += new System.EventHandler(this.btnZoomin_MouseEnter);
            // 
            // transparentControl1
            // 
            this.transparentControl1.BackColor = System.Drawing.Color.Transparent;
            this.transparentControl1.Image = null;
            this.transparentControl1.Location = new System.Drawing.Point(21, 7);
            this.transparentControl1.Name = "transparentControl1";
            this.transparentControl1.Size = new System.Drawing.Size(196, 282);
            this.transparentControl1.TabIndex = 121;
            this.transparentControl1.Text = "transparentControl1";
            this.transparentControl1.Visible = false;
            // 
            // DeviceStorage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.Left_Top_bckgrnd;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.transparentControl1);
            this.Controls.Add(this.lblBackupSize);
            this.Controls.Add(this.lblFreeSize);
            this.Controls.Add(this.lblOtherSize);
            this.Controls.Add(this.pbFree);
            this.Controls.Add(this.pbOther);
            this.Controls.Add(this.pbBackup);
            this.Controls.Add(this.lblFree);
            this.Controls.Add(this.lblOther);
            this.Controls.Add(this.lblBackup);
            this.Controls.Add(this.lblDeviceName);
            this.Controls.Add(this.pnlDevice);
            this.Controls.Add(this.btnZoomin);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.picRightBorder);
            this.Controls.Add(this.pictBoxCloudImage);
            this.Controls.Add(this.pictBoxBtnBackup);
            this.Controls.Add(this.pnlLeftTop);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DeviceStorage";
            this.Size = new System.Drawing.Size(251, 377);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxCloudImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBtnBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRightBorder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBackup)).EndInit();
            this.pnlDevice.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
