/*
 * Drives the main window's tray menu, its device storage display and its pop-up and bubble
 * windows. Settings are read from and cached on HostController's current device. LoadStorageDevice
 * fills the storage control and may raise a low-space bubble. The tray handlers start or stop a
 * backup, open settings behind a faded overlay, switch to the device-setup view, or exit after
 * checking every drive's backup queue. Fields such as backupInProgress, frmDeviceFullNotification,
 * frmFadded, LockModePasswordfrm and showNotification carry state between handlers. Many methods
 * catch every exception, log it and return, so a failure part-way leaves the UI as far as it got.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.Win32;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.DeviceInterface;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Host;
using System.Timers;

namespace SelleTor.CloudCatcher
{
    public partial class JALREMEXMainForm : Form, ISCBUPluginVisible
    {
        #region Form Life Cycle Events


        /// <summary>
        ///  Adds the minimize and maximize boxes, composited painting and double-click messages to the window.
        /// </summary>
        protected override CreateParams CreateParams
        {
            // Each call starts from the base parameters and ORs in extra bits, so the styles the
            // base class sets are kept.
            get
            {
                // These are the standard Win32 window-style, extended-style and class-style bit
                // values that are added below.
                const int WS_MINIMIZEBOX = 0x20000;
                const int WS_MAXIMIZEBOX = 0x10000;
                const int WS_EX_COMPOSITED = 0x2000000;
                const int CS_DBLCLKS = 0x8;
                CreateParams createParams = base.CreateParams;
                // The minimize and maximize style bits are added to the regular window style.
                createParams.Style |= WS_MINIMIZEBOX | WS_MAXIMIZEBOX;
                // WS_EX_COMPOSITED makes Windows paint the window and its children together,
                // bottom to top, with double buffering, which cuts flicker while the panels are
                // redrawn.
                createParams.ExStyle |= WS_EX_COMPOSITED;
                // Without CS_DBLCLKS the window class gets two single clicks instead of a
                // double-click message.
                createParams.ClassStyle |= CS_DBLCLKS;
                return createParams;
            }
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Loads the storage device.
        /// </summary>
        private void LoadStorageDevice()
        {
            // This line and the drive-letter read are outside the try block, so a missing setting
            // throws out of the method instead of being logged below.
            strLockMode = HostController.Instance.CurrentDevice.GetSetting("device.mode").ToString().ToUpper();
            string strDeviceName;
            var driveLetter = HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString();
            long freeSize;
            try
            {
                // Check as to whether backup in progress state is active or not. If Backup is in progress state the we need to use 
                // the backup and total size calcuation done by the Backup Engine. Otherwise use the deviceMgr.getStorageInfo.
                var backupState = string.Empty;
                // A missing backupStatus setting counts as InProgress, so in that case the branch
                // taken depends only on the backupInProgress field.
                if (HostController.Instance.CurrentDevice.GetSetting("device.backupStatus")!=null)
                {
                    backupState = HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString();
                }
                else
                {
                    backupState = BackupStatus.InProgress.ToString();
                }
                // Cached sizes are used only when the status says in progress and this form's own
                // backupInProgress flag is also set; otherwise the device manager is asked for
                // fresh numbers.
                if (backupState.Equals(BackupStatus.InProgress.ToString()) && backupInProgress)
                {
                    // The sizes cached by an earlier call (the SetSetting calls further down) are
                    // reused while a backup runs. The first call during a backup finds no
                    // BackupSize, queries the device manager and fills the cache.
                    if(HostController.Instance.CurrentDevice.GetSetting("BackupSize")!=null)
                    {
                        // Convert.ToInt64 parses the stored strings. TotalSize and FreeSize are
                        // read on the assumption that they were cached along with BackupSize.
                        lBackupSize = Convert.ToInt64(HostController.Instance.CurrentDevice.GetSetting("BackupSize"));
                        lTotalSize = Convert.ToInt64(HostController.Instance.CurrentDevice.GetSetting("TotalSize"));
                        freeSize = Convert.ToInt64(HostController.Instance.CurrentDevice.GetSetting("FreeSize"));
                        TextInfo currentTextInfo = CultureInfo.CurrentCulture.TextInfo;
                        if (HostController.Instance.CurrentDevice.GetSetting("device.driveName") != null)
                        {
                            // Lower-casing first matters because ToTitleCase leaves all-capital
                            // words as they are: "MY DRIVE" becomes "my drive" and then "My
                            // Drive".
                            strDeviceName = currentTextInfo.ToTitleCase(HostController.Instance.CurrentDevice.GetSetting("device.driveName").ToString().ToLower());
                        }
                        else
                        {
                            strDeviceName = string.Empty;
                        }
                        ctrlDeviceStorage.SetDeviceInfo(strDeviceName, driveLetter, lTotalSize, strLockMode);
                        ctrlDeviceStorage.SetStorageInfo(lBackupSize, freeSize);
                    }
                    else
                    {
                        // A key missing from the returned dictionary makes the indexer throw
                        // KeyNotFoundException, and the catch below logs it.
                        Dictionary<string, string> dicDetails = deviceMgr.GetStorageInfo(HostController.Instance.CurrentDevice);
                        strDeviceName = dicDetails["DeviceName"];
                        lBackupSize = Convert.ToInt64(dicDetails["BackupSize"]);
                        lTotalSize = Convert.ToInt64(dicDetails["TotalSize"]);
                        freeSize = Convert.ToInt64(dicDetails["FreeSize"]);
                        ctrlDeviceStorage.SetDeviceInfo(strDeviceName, driveLetter, lTotalSize, strLockMode);
                        ctrlDeviceStorage.SetStorageInfo(lBackupSize, freeSize);
                        // Percentage of the free size 
                        double lFreePer = Convert.ToDouble(freeSize) / Convert.ToDouble(lTotalSize);
                        // The numbers are stored as strings on the device, so later refreshes
                        // during the backup take the cached branch above.
                        HostController.Instance.CurrentDevice.SetSetting("BackupSize", this.lBackupSize.ToString());
                        HostController.Instance.CurrentDevice.SetSetting("TotalSize", this.lTotalSize.ToString());
                        HostController.Instance.CurrentDevice.SetSetting("FreeSize", freeSize.ToString());
                        TextInfo currentTextInfo = CultureInfo.CurrentCulture.TextInfo;
                        if (HostController.Instance.CurrentDevice.GetSetting("device.driveName") != null)
                        {
                            strDeviceName = currentTextInfo.ToTitleCase(HostController.Instance.CurrentDevice.GetSetting("device.driveName").ToString().ToLower());
                        }
                        else
                        {
                            strDeviceName = string.Empty;
                        }

                        // The control is set a second time, now with the title-cased driveName
                        // setting (or an empty name) in place of the name from the device manager.
                        ctrlDeviceStorage.SetDeviceInfo(strDeviceName, driveLetter, lTotalSize, strLockMode);
                        ctrlDeviceStorage.SetStorageInfo(lBackupSize, freeSize);
                    }   
                }
                else
                {
                    // With no backup running, the device manager is always queried, and its sizes
                    // are both shown and cached on the device.
                    Dictionary<string, string> dicDetails = deviceMgr.GetStorageInfo(HostController.Instance.CurrentDevice);
                    strDeviceName = dicDetails["DeviceName"];
                    lBackupSize = Convert.ToInt64(dicDetails["BackupSize"]);
                    lTotalSize = Convert.ToInt64(dicDetails["TotalSize"]);
                    freeSize = Convert.ToInt64(dicDetails["FreeSize"]);
                    ctrlDeviceStorage.SetDeviceInfo(strDeviceName, driveLetter, lTotalSize, strLockMode);
                    ctrlDeviceStorage.SetStorageInfo(lBackupSize, freeSize);
                    // Percentage of the free size 
                    double lFreePer = Convert.ToDouble(freeSize) / Convert.ToDouble(lTotalSize);
                    // The cache is written here too, so a backup started later can read these
                    // sizes in the cached branch.
                    HostController.Instance.CurrentDevice.SetSetting("BackupSize", this.lBackupSize.ToString());
                    HostController.Instance.CurrentDevice.SetSetting("TotalSize", this.lTotalSize.ToString());
                    HostController.Instance.CurrentDevice.SetSetting("FreeSize", freeSize.ToString());
                    // See if free percentage is equal or below 5%
                    if (lFreePer <= 0.05)
                    {
                        // The bubble is considered only when free space is at most 5% of the
                        // total. For example, 4 GB free of 100 GB gives 0.04 and qualifies. A zero
                        // total gives infinity or NaN, and neither passes the test. Even then the
                        // bubble needs one of three flags to be set.
                        if (isInitialized || showNotification || showNotificationOnDeviceInsert)
                        {
                            // One bubble is reused. On creation it is hooked to the form's move,
                            // closing, resize and visibility events, and those hooks are removed
                            // wherever the bubble is discarded (the Close action and SetupDevice).
                            if(frmDeviceFullNotification ==null)
                            {
                                frmDeviceFullNotification = new BubbleForm();
                                Move += frmDeviceFullNotification.ParentMoved;
                                FormClosing += frmDeviceFullNotification.ParentFormClosing;
                                Resize += frmDeviceFullNotification.ParentFormResize;
                                VisibleChanged += frmDeviceFullNotification.VisibleChanged;
                                frmDeviceFullNotification.OnControlClicked += frmDeviceFullNotification_OnControlClicked;
                            }
                            // The device-insert flag lasts one shot: it is cleared here, so a
                            // later refresh without the other flags will not show the bubble
                            // again.
                            showNotificationOnDeviceInsert = false;
                            frmDeviceFullNotification.Owner = this;
                            // The bubble sits at a fixed offset from the form's corner. A form at
                            // (100, 50) puts it at (364, 294).
                            frmDeviceFullNotification.Location = new Point(Left + 264, Top + 244);
                            // With showNotification set, the bubble appears only over a visible,
                            // normal-state form that is not showing the device viewer. Otherwise
                            // it needs UIReady, needs HideBubbleForm clear, and needs the viewer
                            // hidden.
                            if (showNotification)
                            {
                                if (Visible && WindowState == FormWindowState.Normal && !pnlDeviceViewer.Visible)
                                {
                                    frmDeviceFullNotification.Show();
                                }
                            }
                            else if (UIReady && !HideBubbleForm && !pnlDeviceViewer.Visible)
                            {
                                frmDeviceFullNotification.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is wrapped with context and logged. Any fields or control values
                // already set before the exception stay as they are.
                JALREMEXException newEx = new JALREMEXException("Exception inside LoadStorageDevice method.", ex);
                exMgr.LogException(newEx);
            }
        }

        /// <summary>
        /// Handles the OnControlClicked event of the frmDeviceFullNotification control.
        /// </summary>
        /// <param name="action">The action.</param>
        void frmDeviceFullNotification_OnControlClicked(string action, BubbleForm frm)
        {
            try
            {
                // Only two action strings are acted on; any other value is ignored.
                switch (action)
                {
                    case "SetupDevice":
                        // SetupDevice itself closes and unhooks frmDeviceFullNotification if it is
                        // still set, so this case does not repeat that work.
                        frm.Close();
                        SetupDevice();
                        break;
                    case "Close":
                        // After closing, the parent-event hooks are removed and the field is
                        // cleared, so the next low-space refresh builds a fresh bubble.
                        frm.Close();
                        Move -= frmDeviceFullNotification.ParentMoved;
                        FormClosing -= frmDeviceFullNotification.ParentFormClosing;
                        Resize -= frmDeviceFullNotification.ParentFormResize;
                        VisibleChanged -= frmDeviceFullNotification.VisibleChanged;
                        frmDeviceFullNotification = null;
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Enables the start backup.
        /// </summary>
        /// <param name="IsEnabled">if set to <c>true</c> [is enabled].</param>
        private void EnableStartBackup(bool IsEnabled)
        {
            // The parameter is reused as a result. When true, it is recomputed to say whether any
            // known drive has a service whose service.enabled setting is exactly "true". When
            // false, it stays false.
            if (IsEnabled)
            {

                IsEnabled = false;
                foreach (string driveLetter in HostController.Instance.GetDriveLettersCollection())
                {
                    DeviceSettings device = HostController.Instance.GetDevice(driveLetter);
                    if (device.ServiceSettings != null && device.ServiceSettings.Count > 0)
                    {
                        ServiceSettings serviceSettings = device.ServiceSettings.Find
                        (
                            delegate(ServiceSettings servSet)
                            {
                                // The match is an exact string comparison: "True" does not count.
                                // A null setting here throws, and this method has no catch of its
                                // own.
                                return servSet.GetSetting("service.enabled").ToString() == "true";
                            }
                        );
                        if (serviceSettings != null)
                        {
                            IsEnabled = true;
                            break;
                        }
                    }
                }
            }

            // While a backup runs, nothing is changed, so the button, menu text and tray animation
            // keep their in-progress state.
            if (!backupInProgress)
            {
                // The top-pane button depends only on the current device's services, while the
                // tray item below uses the result computed across all drives.
                if (HostController.Instance.CurrentDevice != null && HostController.Instance.CurrentDevice.ServiceSettings != null)
                {
                    ServiceSettings servSettEnabled = HostController.Instance.CurrentDevice.ServiceSettings.Find
                        (
                            delegate(ServiceSettings servSet)
                            {
                                return servSet.GetSetting("service.enabled").ToString() == "true";
                            }
                        );

                    if (servSettEnabled != null)
                    {
                        this.ctrlTopPane.EnableStartBackupButton(true);
                    }
                    else
                    {
                        this.ctrlTopPane.EnableStartBackupButton(false);
                    }
                }
                else
                {
                    this.ctrlTopPane.EnableStartBackupButton(false);
                }

                // The tray item's text is set back to the backup-now caption, because while a
                // backup runs it serves as the stop control.
                this.toolStripMenuItmBackup.Enabled = IsEnabled;
                this.toolStripMenuItmBackup.Text = Properties.Resources.TrayMenu_BackupNow_Text;
                StopTrayIconAnimation();
            }
        }
        #endregion


        #region Internal Events

        /// <summary>
        /// Sets the data viewer control.
        /// </summary>
        private void SetDataViewerControl()
        {
            // The data viewer is flagged as called from the application and gets a new, empty
            // service-details dictionary.
            this.ctrldataViewerPane.IsCallFromApplication = true;
            ctrldataViewerPane.ServiceDetails = new Dictionary<string, string>();
        }

        #endregion

        #region Overridden Properties and Methods


        /// <summary>
        /// Shows the pop up form.
        /// </summary>
        /// <param name="objToShow">The obj to show.</param>
        /// <param name="fadeMainForm">if set to <c>true</c> [fade main form].</param>
        /// <param name="isModal">if set to <c>true</c> [is modal].</param>
        public void ShowPopUpForm(Object objToShow, bool fadeMainForm, bool isModal)
        {
            try
            {
                // A non-Form argument makes this cast throw InvalidCastException, which the catch
                // below logs.
                Form frmPopUpForm = (Form)objToShow;
                if (fadeMainForm)
                {
                    // The fade overlay sits 10 px inside each edge of the main form. For an
                    // 800×600 form at (100, 100) it is placed at (110, 110) and sized 780×581.
                    frmFadded = new FaddedForm();
                    frmFadded.Owner = this;
                    frmFadded.Left = Left + 10;
                    frmFadded.Top = Top + 10;
                    frmFadded.Width = Width - 20;
                    frmFadded.Height = Height - 19;
                    // The two Tags point at each other, so whichever form closes first can find
                    // its partner in its close handler.
                    frmPopUpForm.Tag = frmFadded;
                    frmFadded.Tag = frmPopUpForm;
                    // The tray backup item stays disabled while a faded pop-up is open.
                    toolStripMenuItmBackup.Enabled = false;
                    frmPopUpForm.FormClosed += frmPopUpForm_FormClosed;
                    frmFadded.FormClosed += frmFadded_FormClosed;
                    // The overlay must be shown before MakeTransparent is called on it.
                    frmFadded.Show();
                    ((FaddedForm)frmFadded).MakeTransparent();
                }
                frmPopUpForm.Owner = this;
                frmPopUpForm.BringToFront();
                // A pop-up whose window was made before the fade layer's is raised again once
                // shown: with no window manager (Mono on X) showing it does not lift it.
                frmPopUpForm.Shown += delegate { frmPopUpForm.BringToFront(); };
                // ShowDialog blocks here until the pop-up closes; Show returns at once.
                if (isModal)
                {
                    frmPopUpForm.ShowDialog();
                }
                else
                {
                    frmPopUpForm.Show();
                }
            }
            catch(Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Closing the fade overlay also closes and disposes the pop-up kept in its Tag.
        /// </summary>
        void frmFadded_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (frmFadded.Tag != null && frmFadded.Tag != null)
            {
                ((Form) frmFadded.Tag).Close();
                ((Form) frmFadded.Tag).Dispose();
            }
        }
        #endregion

        #region Methods


        /// <summary>
        /// Shows the form in normal state.
        /// </summary>
        private void ShowFormInNormalState()
        {
            try
            {
                if (this != null)
                {
                    // Show, Activate and restoring from minimized bring the window up before any
                    // panel layout is adjusted.
                    Show();
                    Activate();
                    if (WindowState == FormWindowState.Minimized)
                    {
                        WindowState = FormWindowState.Normal;
                    }
                    // The panel layout and bubble are adjusted only while the data viewer or
                    // message pane is showing.
                    if (this.ctrldataViewerPane.Visible || this.ctrlAppMessagePane.Visible)
                    {
                        if (!pnlDeviceViewer.Visible)
                        {
                            // This path needs the encryptionError setting to be either missing or
                            // anything other than "true" (any case).
                            if (HostController.Instance.CurrentDevice.GetSetting("device.encryptionError") == null || ! HostController.Instance.CurrentDevice.GetSetting("device.encryptionError").ToString().ToLower().Equals("true"))
                            {
                                // A Left of 150 is the value SetupDevice gives pnlRight, and here
                                // the panel is moved back beside pnlLeftCenter.
                                if (pnlRight.Left == 150 && HostController.Instance.CurrentDevice != null)
                                {
                                    pnlRight.Left = pnlLeftCenter.Right + 10;
                                }
                                // A bubble that still exists but is hidden is shown again once the
                                // UI is ready.
                                if (frmDeviceFullNotification != null && !frmDeviceFullNotification.IsDisposed &&
                                    !frmDeviceFullNotification.Visible && UIReady)
                                {
                                    frmDeviceFullNotification.Show();
                                }
                                this.showNotification = true;
                            }
                        }
                        // The right panel fills the rest of the form, less a 53 px margin. A 900
                        // px wide form with pnlRight.Left at 160 gives a width of 687.
                        pnlRight.Width = this.Width - pnlRight.Left - 53;
                        pnlRight.Height = this.Height - pnlTop.Height - 53;
                    }
                    // The error box appears only when the encryption error flag is "true", exactly
                    // one device is configured, and the UI is ready.
                    if(HostController.Instance.CurrentDevice.GetSetting("device.encryptionError") !=null && HostController.Instance.CurrentDevice.GetSetting("device.encryptionError").ToString().ToLower().Equals("true") && HostController.Instance.GetNumberOfConfiguredDevices() == 1 && UIReady)
                    {
                        // A disposed box cannot be shown again, so a new one is created.
                        if(box.IsDisposed)
                            box = new EncryptionErrorBox();
                        // ShowDialog blocks until the box is dismissed. Only then are the
                        // overlays, lightbox and password form cleared, and the setup view is
                        // opened.
                        box.ShowDialog(this);

                        if(frmFadded!=null)
                            frmFadded.Close();

                        if(currentopenLightBox != null)
                            currentopenLightBox.Hide();

                        if (LockModePasswordfrm != null)
                        {
                            LockModePasswordfrm.StopTimer();
                            LockModePasswordfrm.Close();
                            LockModePasswordfrm = null;
                        }
                       SetupDevice();

                    }
                    // The logo is raised last so the resized panels do not cover it.
                    pictBoxLogo.BringToFront();
                    Refresh();
                    BringToFront();
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Loads the service setting UI.
        /// </summary>
        private void LoadServiceSettingUI(string serviceName, ServiceSettings srvSetting)
        {
            try
            {
                // The plugin supplies the settings control for the service name, and it is added
                // to the panel as a UserControl below.
                IPluginSettings PluginSettings = PluginRepository.Instance.GetPluginServiceSettingsUserControl(serviceName);
                // The previous plugin control is removed, so only one settings control is on the
                // panel at a time.
                pnlServiceSettings.Controls.Clear();
                pnlServiceSettings.Dock =   DockStyle.Fill;
                pnlServiceSettings.Visible = true;
                ctrldataViewerPane.Visible = false;
                pnlServiceSettings.Controls.Add((UserControl)PluginSettings);
                ctrlAppMessagePane.Visible = false;
                // Lock mode is passed on only when the mode is "locked" (any case) and the
                // password setting is non-empty.
                if (HostController.Instance.CurrentDevice.GetSetting("device.mode").ToString().ToLower().Equals("locked")
                    && !String.IsNullOrEmpty(HostController.Instance.CurrentDevice.GetSetting("device.password").ToString()))
                {
                    PluginSettings.DeviceInLockMode = true;
                }
                // Each call subscribes to a new control instance before handing it the service
                // settings.
                PluginSettings.SettingsDoneClicked += settings_SettingsDoneClicked;
                PluginSettings.SetServiceSettings(srvSetting);

            }
            catch (Exception ex)
            {
                JALREMEXException newEx = new JALREMEXException("Exception inside LoadServiceSettingUI method.", ex);
                exMgr.LogException(newEx);
            }
        }

        /// <summary>
        /// Processes the exit confirmation.
        /// </summary>
        /// <param name="result">if set to <c>true</c> [result].</param>
        private void ProcessExitConfirmation(bool result)
        {
            // Only a true result exits; false leaves the application running.
            if (result == true)
            {
                // The host is stopped and formIsClosing is set before StopBackup and Close run, so
                // both run with the flag already true.
                HostController.Instance.StopApplication();
                formIsClosing = true;
                StopBackup(true, null);
                timerUpgrader.Enabled = false;
                timerScheduler.Enabled = false;
                // The handler is removed from the static SystemEvents event, which otherwise keeps
                // a reference to this form.
                Microsoft.Win32.SystemEvents.PowerModeChanged -=new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
                Close();
            }
        }
        
        #endregion

        #region Private Methods


        /// <summary>
        /// Hides the form on single lock mode device.
        /// </summary>
        private void HideFormOnSingleLockModeDevice()
        {
            try
            {
                // The check runs only while the lock-mode password form is open.
                if (null != LockModePasswordfrm)
                {
                    List<Settings> configuredDevices = new List<Settings>();
                    foreach (string driveLetter in HostController.Instance.GetDriveLettersCollection())
                    {
                        DeviceSettings device = HostController.Instance.GetDevice(driveLetter);
                        // Drives are counted when their isConfigured setting is "true" (any case).
                        if (device.GetSetting("device.isConfigured").ToString().ToLower() == "true")
                        {
                            configuredDevices.Add(device);
                        }
                    }

                    // With exactly one configured device, the main window is hidden and only the
                    // password form is left.
                    if (configuredDevices.Count == 1) //only one configured device
                    {
                        Hide();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets up the device.
        /// </summary>
        private void SetupDevice()
        {
            try
            {
                // The tray backup item is disabled unless a backup is running, and in that case it
                // stays usable as the stop control.
                if (backupInProgress == false)
                {
                    this.toolStripMenuItmBackup.Enabled = false;
                }
                pnlRight.Visible = true;
                pnlLeftCenter.Visible = false;
                ctrlDeviceStorage.ShowDeviceInfo(false);
                pnlDeviceViewer.Visible = true;
                pnlDeviceViewer.Dock = DockStyle.Fill;
                pnlDeviceViewer.BringToFront();
                ctrlTopPane.SetNoDeviceConnectedInfo();
                ctrlDeviceStorage.SetNoDeviceConnectedInfo(false);
                // With at least one known drive, a new DeviceViewerPane replaces whatever the
                // device panel held before.
                if (HostController.Instance.GetDriveLettersCollection().Count > 0)
                {
                    pnlDeviceViewer.Controls.Clear();
                    DeviceViewerPane deviceViewerPane = new DeviceViewerPane();
                    deviceViewerPane.ControlButtons_Click += deviceViewerPane_ControlButtons_Click;
                    deviceViewerPane.Dock = DockStyle.Fill;
                    pnlDeviceViewer.Controls.Add(deviceViewerPane);
                    pnlLeftCenter.Visible = false;
                    ctrldataViewerPane.Visible = false;
                    pnlServiceSettings.Visible = false;
                    
                   
                    // Service-pane bubbles and the low-space bubble are closed so none float over
                    // the setup view.
                    serPane.CloseBubbleForm();
                    serPane.CloseErrorBubbleForm();
                    
                    if (frmDeviceFullNotification != null)
                    {
                        frmDeviceFullNotification.Close();
                        Move -= frmDeviceFullNotification.ParentMoved;
                        FormClosing -= frmDeviceFullNotification.ParentFormClosing;
                        Resize -= frmDeviceFullNotification.ParentFormResize;
                        VisibleChanged -= frmDeviceFullNotification.VisibleChanged;
                        frmDeviceFullNotification = null;
                    }
                    deviceViewerPane.BringToFront();
                    // Setting Left to 150 marks the setup layout, and ShowFormInNormalState checks
                    // for this value when moving the panel back.
                    this.pnlRight.Left = 150;
                    // Once the devices are loaded, the start-backup state is recomputed across all
                    // drives, but only if some device is already configured.
                    deviceViewerPane.SetDevices(true);
                    if (deviceViewerPane.HasConfiguredDevices)
                    {
                        this.EnableStartBackup(true);
                    }
                }
                else
                {
                    //Set No device connector view. 
                    this.SetFormForNoDevice();
                }
                // If no drive is known, the no-device layout is used instead, and the form is
                // repainted either way.
                this.Refresh();
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }
        #endregion
        /// <summary>
        /// ComVisible exposes this method to COM interop callers.
        /// </summary>
        [ComVisible(true)]
        public void SetServiceCounters(string folderPath)
        {
            try
            {
                if (!String.IsNullOrEmpty(folderPath))
                {                    
                    Dictionary<string, string> counters = null;
                    ctrldataViewerPane.ServiceCounters = counters;
                }
            }
            catch (Exception ex){
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the JALREMEXMainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void JALREMEXMainForm_MouseDown(object sender, MouseEventArgs e)
        {
            // The dragging flag is set on every mouse press over the form.
            dragging = true;
        }

        /// <summary>
        /// Handles the MouseMove event of the JALREMEXMainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void JALREMEXMainForm_MouseMove(object sender, MouseEventArgs e)
        {
            // Any mouse movement over the form pauses the service pane's timer, and the next
            // button release resumes it.
            this.serPane.ActivateTimer(false);
        }

        /// <summary>
        /// Handles the MouseUp event of the JALREMEXMainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void JALREMEXMainForm_MouseUp(object sender, MouseEventArgs e)
        {
            this.serPane.ActivateTimer(true);
        }

        /// <summary>
        /// Handles the Click event of the toolStripMenuItmOpenApp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripMenuItmOpenApp_Click(object sender, EventArgs e)
        {
            try
            {
                // With the password form open and only one drive, the menu item does nothing.
                if (LockModePasswordfrm != null && HostController.Instance.GetDriveLettersCollection().Count == 1)
                {
                    return;
                }
                // While the unsupported-version form is open, the menu item does nothing.
                if (unsupportedVersionFrm != null)
                {
                    return;
                }
                // With more than one drive, an open password form is closed before the landing
                // view is set up.
                if (LockModePasswordfrm != null)
                {
                    LockModePasswordfrm.Close();
                    LockModePasswordfrm = null;
                }
                showNotification = true;
                SetUILandingScenarios(string.Empty, true);
                isOpenTrayMenuClicked = true;
                Activate();
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the Click event of the toolStripMenuItmBackup control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripMenuItmBackup_Click(object sender, EventArgs e)
        {
            try
            {
                // The one menu item toggles between starting a backup and stopping it, based on
                // backupInProgress.
                if (!backupInProgress)
                {
                    this.StartBackupNow(true);
                }
                else
                {
                    this.StopBackup(true, null);
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the Click event of the toolStripMenuItmExit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripMenuItmExit_Click(object sender, EventArgs e)
        {
            try
            {
                // check if any backup is going on
                if (!backupStoppingForAll)
                {
                    // Pending requests are gathered from every known drive's backup queue. While a
                    // stop-all is under way, exit is refused with a message instead.
                    var pendingRequests = new List<BackupRequest>();
                    foreach (string driveLetter in HostController.Instance.GetDriveLettersCollection())
                    {
                        DeviceSettings device = HostController.Instance.GetDevice(driveLetter);
                        pendingRequests.AddRange(BackupEngine.Instance.GetBackupQueueStatus(device));
                    }

                    // Queued work needs confirmation. The form is created and subscribed once and
                    // then reused on later exit attempts.
                    if (pendingRequests != null && pendingRequests.Count > 0)
                    {
                        // check if the exit confirmation form is already open
                        if (frmExitConfirmation == null)
                        {
                            frmExitConfirmation = new ExitConfirmationForm();
                            frmExitConfirmation.ExitConfirmationResult += ProcessExitConfirmation;
                        }
                        frmExitConfirmation.StartPosition = FormStartPosition.CenterScreen;
                        // The dialog is modal, and its answer arrives through
                        // ProcessExitConfirmation.
                        frmExitConfirmation.ShowDialog();
                    }
                    else
                    {
                        // With nothing queued, the timers are stopped and the application closes
                        // without calling StopBackup.
                        timerUpgrader.Enabled = false;
                        timerScheduler.Enabled = false;
                        HostController.Instance.StopApplication();
                        formIsClosing = true;
                        Close();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.TrayMenu_Exit_WaitTill_StopBackup_Message);
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the Click event of the toolStripMenuItmSettings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripMenuItmSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // The tray icon is reset to the default icon when settings are opened.
                notiIconTray.Icon = Properties.Resources.Tray_Icon_Default;
                ShowFormInNormalState();
                CloudBackupSettings frmBkupSetting = new CloudBackupSettings();
                // The settings form is remembered as the open lightbox, so the setup-device and
                // encryption-error paths can hide it.
                currentopenLightBox = frmBkupSetting;
                frmBkupSetting.FormClosing += frmBkupSetting_FormClosing;
                frmBkupSetting.AppSettings = HostController.Instance.AppSettings;
                frmBkupSetting.DeviceSettings = HostController.Instance.CurrentDevice;
                frmBkupSetting.onUserAction += frmBkupSetting_onUserAction;
                var driveLetter = HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString();
                // During a backup, or while the device viewer shows, "Unlocked" is passed instead
                // of the stored lock mode.
                if (backupInProgress || pnlDeviceViewer.Visible)
                {
                    frmBkupSetting.SetDeviceInformation(driveLetter, "Unlocked");
                }
                else
                {
                    frmBkupSetting.SetDeviceInformation(driveLetter, strLockMode);
                }
                frmBkupSetting.Owner = this;
                // The settings form is centred horizontally and placed below the top pane. A top
                // pane 80 px high puts it at Top + 80.
                frmBkupSetting.Top = Top + 40 + ctrlTopPane.Height/2;
                frmBkupSetting.Left = Left + (Width - frmBkupSetting.Width)/2;
                frmBkupSetting.ShowInTaskbar = false;
                // The service pane's timer is paused before the faded modal pop-up blocks here.
                this.serPane.ActivateTimer(false);
                ShowPopUpForm(frmBkupSetting, true, true);
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the Click event of the toolStripMenuItmSetupNewDevice control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripMenuItmSetupNewDevice_Click(object sender, EventArgs e)
        {
            try
            {
                // Every overlay, lightbox, error box and password form is closed before switching
                // to the setup view.
                if (frmFadded != null)
                    frmFadded.Close();

                if (currentopenLightBox != null)
                    currentopenLightBox.Hide();
                if (box != null && !box.IsDisposed)
                    box.Close();
                if (LockModePasswordfrm != null)
                {
                    LockModePasswordfrm.StopTimer();
                    LockModePasswordfrm.Close();
                    LockModePasswordfrm = null;
                }
                // The setup view is built first, and then the window is brought up in normal
                // state.
                SetupDevice();
                ShowFormInNormalState();
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the Click event of the toolStripMenuItmHelp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripMenuItmHelp_Click(object sender, EventArgs e)
        {
            // The help link opens the URL held in the app.selletorWebURL application setting.
            OpenNativeBrowser(HostController.Instance.AppSettings.GetSetting("app.selletorWebURL").ToString());
        }
    }
}
