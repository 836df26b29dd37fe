// This is the form file of lock mode password form.
namespace SelleTor.CloudCatcher
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Selletor.CloudBackup.Common;
    using Selletor.CloudBackup.Common.DomainModel;
    using Selletor.CloudBackup.ExceptionBlock;
    using Selletor.CloudBackup.Host;

    /// <summary>
    /// Lock Mode Password form.
    /// </summary>
    public partial class LockModePasswordForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Default resolution size.
        /// </summary>
        private const float defaultDPI = 96;

        /// <summary>
        /// Handles the Done event of the control.
        /// </summary>
        public event DoneCallback OnDone;

        /// <summary>
        /// Input password for the device.
        /// </summary>
        private string password = null;

        /// <summary>
        /// Device Settings.
        /// </summary>
        private DeviceSettings deviceSettings = null;

        #region Delegates
        /// <summary>
        /// Delegate declaration.
        /// </summary>
        /// <param name="status">Status</param>
        /// <param name="frm">Lock Mode Password Form</param>
        /// <param name="driveLetter">Drive Letter</param>
        /// <param name="showMainForm">Show Main Form</param>
        /// <param name="encryptionError">Encryption Error</param>
        public delegate void DoneCallback(bool status, LockModePasswordForm frm, string driveLetter, bool showMainForm, bool encryptionError);
        #endregion

        /// <summary>
        /// Timer which limits the display of form.
        /// </summary>
        private Timer passwordTimeLimit = new Timer();

        /// <summary>
        /// Main menu status
        /// </summary>
        Dictionary<int, bool> menuStatus = new Dictionary<int, bool>();

        /// <summary>
        /// Gets status of Main menu items
        /// </summary>
        public Dictionary<int, bool> MenuStatus
        {
            // This returns the live dictionary, which becomes null once the menus are restored.
            get { return menuStatus; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LockModePasswordForm" /> class.
        /// </summary>
        /// <param name="device">Device Settings</param>
        public LockModePasswordForm(DeviceSettings device)
        {
            // Intializing the componenets.
            InitializeComponent();

            // Device reference
            this.deviceSettings = device;

            // The button stays disabled until TxtPassword_TextChanged sees text.
            this.btnOk.Enabled = false;

            // Timer to start when load.
            this.passwordTimeLimit.Enabled = true;

            // Time limit for Lock Mode State.30 seconds
            this.passwordTimeLimit.Interval = 30000;

            // Timer ticks event
            this.passwordTimeLimit.Tick += new EventHandler(this.PasswordTimeLimit_Tick);

            // Starts the timer.
            this.passwordTimeLimit.Start();
            
            // Setting the form size.
            this.SetFontFactorDPIChange(Common.CurrentScaleFactor);

            // The size is set after font scaling, and the round region is built from it. The
            // region must come after the size, or the corners are cut at the old bounds.
            this.Size = new System.Drawing.Size(418, 380);
            // Making the form with round corner
            this.Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, this.Width, this.Height, 25, 25));

            // Setting the captions.
            this.SetCaptions(device);
        }

        /// <summary>
        /// Set Captions
        /// </summary>
        /// <param name="device">Device Settings</param>
        private void SetCaptions(DeviceSettings device)
        {
            // The resource text takes the drive letter as its {0} placeholder.
            this.lblEnterPassword.Text = string.Format(Properties.Resources.LockModePasswordForm_lblEnterPassword, device.GetSetting("device.driveletter").ToString());
            this.lnkNoBackup.Text = Properties.Resources.LockModePasswordForm_lnkNoBackup;
            this.btnOk.Text = Properties.Resources.LockModePasswordForm_Ok_Text;

            // The link auto-sizes to its translated text, so it is right-aligned 25 px from the
            // panel's right edge. Example: 418 - 146 - 25 = 247.
            this.lnkNoBackup.Location = new Point(this.lnkNoBackup.Parent.Width - this.lnkNoBackup.Width - 25, this.lnkNoBackup.Location.Y);
        }

        /// <summary>
        /// Passwords the time limit_ tick.
        /// </summary>
        /// <param name="sender">Object of sender</param>
        /// <param name="e">Argument object of EventArgs</param>
        private void PasswordTimeLimit_Tick(object sender, EventArgs e)
        {
            if (this.passwordTimeLimit != null)
            {
                // Stops the timer.
                this.passwordTimeLimit.Stop();

                // Disposes the timer.
                this.passwordTimeLimit.Dispose();

                this.passwordTimeLimit.Tick -= new EventHandler(this.PasswordTimeLimit_Tick);
            }

            // The deviceSettings field is read directly here, so this path expects the form to
            // have been given a device, either in the constructor or through DeviceSettings.
            string driveLetter = ((DeviceSettings)deviceSettings).GetSetting("device.driveletter").ToString();

            if (this.Tag != null)
            {
                ((JALREMEXMainForm)this.Tag).RestoreMenuItemState(menuStatus);
                // Clearing the dictionary after the restore lets the Shown handler capture a fresh
                // state next time. Any later restore call passes null.
                menuStatus = null;
            }
            
            if (this.OnDone != null)
            {
                // Status false means the drive was not unlocked. The timeout, the skip link, the
                // close button and device removal all end here, so OnDone cannot tell them apart.
                this.OnDone(false, this, driveLetter, ((JALREMEXMainForm)this.Tag).Visible, false);
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkNoBackup control.
        /// </summary>
        /// <param name="sender">Object of sender</param>
        /// <param name="e">Argument object for LinkLabelLinkClickedEventArgs</param>
        private void LnkNoBackup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Skipping backup uses the timeout path and reports status false.
            this.PasswordTimeLimit_Tick(null, null);
        }

        /// <summary>
        /// Handles the Click event of the lblOk control.
        /// </summary>
        /// <param name="sender">Object of sender</param>
        /// <param name="e">Argument object for EventArgs</param>
        private void LblOk_Click(object sender, EventArgs e)
        {
            // This repeats the Ok-button rule, so an empty box is never checked, even through the
            // AcceptButton.
            if (!string.IsNullOrEmpty(this.txtPassword.Text))
            {
                // This keeps the last submitted text even if the check later fails, and Password
                // returns it.
                this.password = this.txtPassword.Text;
                try
                {
                    ExportData exportData = new ExportData();
                    string driveLetter = string.Empty;
                    bool retvalue = false;
                    // With no device given, the check falls back to
                    // HostController.Instance.CurrentDevice. The entered password is written into
                    // the device settings before the check, and every failure path below clears it
                    // again.
                    if (this.deviceSettings == null)
                    {
                        HostController.Instance.CurrentDevice.SetSetting("device.password", this.password);
                        driveLetter = HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString();
                        retvalue = exportData.CheckPassword(HostController.Instance.GetAKEK(driveLetter), driveLetter);
                    }
                    else
                    {
                        this.deviceSettings.SetSetting("device.password", this.password);
                        driveLetter = this.deviceSettings.GetSetting("device.driveletter").ToString();
                        retvalue = exportData.CheckPassword(HostController.Instance.GetAKEK(driveLetter), driveLetter);
                    }

                    if (retvalue)
                    {
                        if (this.Tag != null)
                        {
                            ((JALREMEXMainForm)this.Tag).RestoreMenuItemState(menuStatus);
                            menuStatus = null;
                        }
                        
                        if (this.OnDone != null)
                        {
                            this.OnDone(true, this, driveLetter, ((JALREMEXMainForm)this.Tag).Visible, false);
                        }

                        // The handler is detached before the timer is stopped and disposed, so a
                        // successful check cannot also fire the timeout report.
                        this.passwordTimeLimit.Tick -= new EventHandler(this.PasswordTimeLimit_Tick);

                        // Stops the timer.
                        this.passwordTimeLimit.Stop();

                        // Disposes the timer.
                        this.passwordTimeLimit.Dispose();
                    }
                    else
                    {
                        // On a wrong password the rejected value is removed from the settings. The
                        // form stays open for another try, and the timer keeps counting.
                        if (this.deviceSettings != null)
                        {
                            this.deviceSettings.SetSetting("device.password", string.Empty);
                        }
                        else
                        {
                            if (HostController.Instance.CurrentDevice != null)
                            {
                                HostController.Instance.CurrentDevice.SetSetting("device.password", string.Empty);
                            }
                        }

                        this.pnlError.Visible = true;
                        this.lblError.Text = Properties.Resources.ResourceManager.GetString("Error_213");
                    }
                }
                catch (JALREMEXException exception)
                {
                    if (this.deviceSettings != null)
                    {
                        this.deviceSettings.SetSetting("device.password", string.Empty);
                    }

                    // Only a decryption error gets special handling. For any other JALREMEXException
                    // code the password is cleared and nothing else changes on screen.
                    if (exception.Code == JALREMEXExceptionCode.DeviceDecryptionError)
                    {
                        // A decryption error is shown as a wrong password unless the device
                        // version is exactly "1.0.7". For that version it is reported to OnDone as
                        // an encryption error instead.
                        if (!((this.deviceSettings.GetSetting("device.version")).ToString().Equals("1.0.7")))
                        {
                            this.pnlError.Visible = true;
                            this.lblError.Text = Properties.Resources.ResourceManager.GetString("Error_213");
                        }
                        else
                        {
                            if (this.Tag != null)
                            {
                                ((JALREMEXMainForm)this.Tag).RestoreMenuItemState(menuStatus);
                                menuStatus = null;
                            }

                            // The flag is set before OnDone runs, so the handler already sees it
                            // on the device.
                            this.deviceSettings.SetSetting("device.encryptionError", true);
                            if (this.OnDone != null)
                            {
                                this.OnDone(false, this, this.deviceSettings.GetSetting("device.driveletter").ToString(), ((JALREMEXMainForm)this.Tag).Visible, true);
                            }

                            this.passwordTimeLimit.Tick -= new EventHandler(this.PasswordTimeLimit_Tick);

                            // Stops the timer.
                            this.passwordTimeLimit.Stop();

                            // Disposes the timer.
                            this.passwordTimeLimit.Dispose();
                        }
                    }
                }
                catch
                {
                    // Any other failure shows Error_500 rather than Error_213, so the user sees a
                    // different message for an unexpected failure than for a wrong password.
                    if (this.deviceSettings != null)
                    {
                        this.deviceSettings.SetSetting("device.password", string.Empty);
                    }

                    this.pnlError.Visible = true;
                    this.lblError.Text = Properties.Resources.ResourceManager.GetString("Error_500");
                }
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the txtPassword control.
        /// </summary>
        /// <param name="sender">Object of sender</param>
        /// <param name="e">Argument object for EventArgs</param>
        private void TxtPassword_TextChanged(object sender, EventArgs e)
        {
            // Each non-empty edit restarts the full 30 seconds. A key typed 25 seconds in gives
            // another 30 seconds. Clearing the box does not restart the countdown.
            if (!string.IsNullOrEmpty(this.txtPassword.Text))
            {
                // Enable Ok button if text box not empty
                this.btnOk.Enabled = true;

                // Stops the timer.
                this.passwordTimeLimit.Stop();

                // Starts the timer.
                this.passwordTimeLimit.Start();
            }
            else
            {
                // Sets the state for Ok button to false
                this.btnOk.Enabled = false;
            }
        }

        /// <summary>
        /// Handles the Click event of the pictBoxClose control.
        /// </summary>
        /// <param name="sender">Object of sender</param>
        /// <param name="e">Argument object for EventArgs</param>
        private void PictBoxClose_Click(object sender, EventArgs e)
        {
            // Closing the dialog is treated the same as skipping backup.
            this.PasswordTimeLimit_Tick(null, null);
        }

        /// <summary>
        /// Handles the Shown event of the LockModePasswordForm control.
        /// </summary>
        /// <param name="sender">Object of sender</param>
        /// <param name="e">Argument object for EventArgs</param>
        private void LockModePasswordForm_Shown(object sender, EventArgs e)
        {
            if (this.Tag != null)
            {
                // The menu state is captured only when none is held, so showing the form again
                // before a restore does not overwrite the saved state.
                if (menuStatus == null || menuStatus.Count == 0)
                {
                    menuStatus = ((JALREMEXMainForm)this.Tag).StoreMenuItemState();
                }
            }
        }

        /// <summary>
        /// Set Font Factor DPI Change
        /// </summary>
        /// <param name="currentScaleFactor">Current Scale Factor</param>
        private void SetFontFactorDPIChange(float currentScaleFactor)
        {
            // For each control, resize using currentScaleFactor
            foreach (Control control in this.Controls)
            {
                // Setting the control font.
                control.Font = new System.Drawing.Font(control.Font.Name, control.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            }

            // Setting the control label font.
            this.lblEnterPassword.Font = new System.Drawing.Font(this.lblEnterPassword.Font.Name, this.lblEnterPassword.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            // The loop above reaches only pnlbase, the form's single direct child, so the controls
            // inside it are scaled one by one here. Example: a 9 pt font at factor 1.25 becomes
            // 11.25 pt.
            this.lblError.Font = new System.Drawing.Font(this.lblError.Font.Name, this.lblError.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            this.btnOk.Font = new System.Drawing.Font(this.btnOk.Font.Name, this.btnOk.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            this.lnkNoBackup.Font = new System.Drawing.Font(this.lnkNoBackup.Font.Name, this.lnkNoBackup.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
        }

        /// <summary>
        /// Devices the removed.
        /// </summary>
        internal void DeviceRemoved()
        {
            // Removing the device ends the dialog through the timeout path, reporting status
            // false.
            this.PasswordTimeLimit_Tick(null, null);
        }

        /// <summary>
        /// Handles the Paint event of the LockModePasswordForm control.
        /// </summary>
        /// <param name="sender">Object of sender</param>
        /// <param name="e">Argument object for PaintEventArgs</param>
        private void LockModePasswordForm_Paint(object sender, PaintEventArgs e)
        {
            // Drawing the border for form.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.White, 1, ButtonBorderStyle.Solid, Color.White, 1, ButtonBorderStyle.Solid, Color.White, 1, ButtonBorderStyle.Solid, Color.White, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        internal void StopTimer()
        {
            // This ends the countdown and restores the menus without calling OnDone.
            if (this.passwordTimeLimit != null)
            {
                // Stops the timer.
                this.passwordTimeLimit.Stop();

                // Disposes the timer.
                this.passwordTimeLimit.Dispose();

                this.passwordTimeLimit.Tick -= new EventHandler(this.PasswordTimeLimit_Tick);

                if (this.Tag != null)
                {
                    ((JALREMEXMainForm)this.Tag).RestoreMenuItemState(menuStatus);
                    menuStatus = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets Device Settings
        /// </summary>
        public DeviceSettings DeviceSettings
        {
            get
            {
                return this.deviceSettings;
            }

            set
            {
                this.deviceSettings = value;
            }
        }

        /// <summary>
        /// Gets password
        /// </summary>
        public string Password
        {
            get
            {
                return this.password;
            }
        }

        #region Round Corners
        /// <summary>
        /// Round corner function using RoundRectRgn
        /// </summary>
        /// <param name="nLeftRect">Top left x</param>
        /// <param name="nTopRect">Top left y</param>
        /// <param name="nRightRect">Bottom right x</param>
        /// <param name="nBottomRect">Bottom right y</param>
        /// <param name="nWidthEllipse">Width of ellipse</param>
        /// <param name="nHeightEllipse">Height of ellipse</param>
        /// <returns>An System.IntPtr that represents the handle of the Gdi RoundRectRgn.</returns>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);
        #endregion
    }
}
