/*
 * Builds the main window's device and backup-status view for an attached device whose settings
 * mark it as configured. SetMainUI compares the device's recorded version with the application's.
 * It then opens the unsupported-version dialog, opens the lock-mode password dialog, or lays out
 * the panes through InitializeDeviceStorage, InitializeTopPaneCtrl and InitializeServicePane. The
 * dialogs report back through unsupportedVersionFrm_OnControlClicked and frm_OnDone, which close
 * them, clear the fields that held them, and rebuild or reset the UI. Device and service state is
 * read from and written back to HostController.Instance, chiefly its CurrentDevice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SelleTor.CloudCatcher.Properties;

using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.DeviceInterface;
using Selletor.CloudBackup.ExceptionBlock;


namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// This class shows the main CAM user interface.
    /// </summary>
    public partial class JALREMEXMainForm : Form, ISCBUPluginVisible
    {
        /// <summary>
        /// Set storage information in case of supported device.
        /// </summary>
        private void SetMainUI()
        {
            // Any exception thrown while building the UI is caught here and only its stack trace
            // is logged, so a partly built screen can remain.
            try
            {
                // Nothing happens unless the device setting reads "true", compared
                // case-insensitively; an unconfigured device leaves the UI untouched.
                if (HostController.Instance.CurrentDevice.GetSetting("device.isConfigured").ToString().ToLower().Equals("true"))
                {
                    string deviceVersion = HostController.Instance.CurrentDevice.GetSetting("device.version").ToString();
                    string appVersion = HostController.Instance.AppSettings.GetSetting("app.Version").ToString();
                    string deviceLetter = HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString();
                    // The result drives the branches below: 2 takes the unsupported-version path,
                    // and 1 takes the upgrade step before the supported path. Any other value goes
                    // straight to the supported path.
                    int compareReturn = Selletor.CloudBackup.Common.Common.CompareVersionWithAppVersion(appVersion, deviceVersion);

                    if (compareReturn == 2)
                    {
                        //Unsupported version
                        if (unsupportedVersionFrm != null)
                        {
                            // The field is dropped without closing the earlier form, so the check
                            // below always finds it null and a fresh dialog is built on every
                            // call.
                            unsupportedVersionFrm = null;
                        }
                        if (unsupportedVersionFrm == null)
                        {
                            unsupportedVersionFrm = new UnSupportedVersionForm();
                            // The drive letter is stored on the dialog so the click handler can
                            // still remove the right device after the form has closed.
                            unsupportedVersionFrm.DriveLetter = deviceLetter;

                            unsupportedVersionFrm.OnControlClicked += new UnSupportedVersionForm.ControlClicked(unsupportedVersionFrm_OnControlClicked);
                            unsupportedVersionFrm.Owner = this;
                            // The dialog is owned by this form and kept on top. Its button clicks
                            // are routed to unsupportedVersionFrm_OnControlClicked.
                            unsupportedVersionFrm.TopMost = true;

                            // The popup is shown one of two ways, depending on whether the main
                            // window is visible and not minimized. If UIReady is false, the dialog
                            // is created but not shown at all.
                            if (this.UIReady && this.Visible && (this.WindowState != FormWindowState.Minimized))
                            {
                                ShowPopUpForm(unsupportedVersionFrm, true, true);
                            }
                            else
                                if (this.UIReady)
                                {
                                    ShowPopUpForm(unsupportedVersionFrm, false, true);
                                }
                        }
                    }
                    else
                    {
                        //Upgrade
                        if (compareReturn == 1 && !deviceVersion.Equals("1.0.7"))
                        {
                            // Upgrade step: the device's resources are rewritten, its version is
                            // stamped with the application version, and the settings are saved for
                            // that drive letter. A device whose version is exactly "1.0.7" skips
                            // this step even when the comparison returns 1.
                            deviceMgr.WriteDeviceResources(HostController.Instance.CurrentDevice);
                            HostController.Instance.CurrentDevice.SetSetting("device.version", appVersion);
                            HostController.Instance.SaveDeviceSettings(deviceLetter);
                        }

                        //Supported version
                        if (HostController.Instance.CurrentDevice.GetSetting("device.mode").ToString().ToLower().Equals("locked") && HostController.Instance.CurrentDevice.GetSetting("device.password").ToString().Equals(string.Empty))
                        {
                            //Device is in locked mode, then prompt to enter password.

                            //Because device is in LOCKED mode,
                            //the UI is configured for new device through the event in "frm_OnDone()" method.
                            if (this.UIReady)
                            {
                                // The device panes are hidden while the password is asked for, so
                                // no device data shows before the device is unlocked.
                                pnlLeftCenter.Visible = false;
                                pnlRight.Visible = false;
                                // Any password dialog still open from an earlier call is closed
                                // first, so only one password dialog exists at a time.
                                if (LockModePasswordfrm != null)
                                {
                                    LockModePasswordfrm.Close();
                                    LockModePasswordfrm = null;
                                }
                                if (LockModePasswordfrm == null)
                                {
                                    LockModePasswordfrm = new LockModePasswordForm(HostController.Instance.CurrentDevice);
                                    // frm_OnDone receives the outcome and rebuilds or resets the
                                    // UI. The form instance is also passed in Tag.
                                    LockModePasswordfrm.OnDone += new LockModePasswordForm.DoneCallback(frm_OnDone);
                                    LockModePasswordfrm.StartPosition = FormStartPosition.CenterScreen;
                                    LockModePasswordfrm.TopMost = true;
                                    LockModePasswordfrm.Tag = this;
                                    // ShowDialog blocks here until the password dialog closes. The
                                    // rest of this method, including bringing the logo to the
                                    // front, runs only after that.
                                    LockModePasswordfrm.ShowDialog();
                                }
                            }
                        }
                        else
                        {
                            // While a backup is running, the backup menu text, the start-backup
                            // button and the message pane are left as they are.
                            if (!backupInProgress)
                            {
                                this.toolStripMenuItmBackup.Text = Properties.Resources.TrayMenu_BackupNow_Text;
                                EnableStartBackup(true);
                                ctrlAppMessagePane.Visible = false;
                            }
                            pnlDeviceViewer.Controls.Clear();
                            pnlDeviceViewer.Visible = false;
                            pnlDeviceViewer.SendToBack();
                            pnlRight.Visible = true;
                            // Order matters: storage first, then the top pane, then the service
                            // pane. The service pane reads isInitialized, which is reset to false
                            // only after all three have run.
                            InitializeDeviceStorage();
                            InitializeTopPaneCtrl();
                            InitializeServicePane();
                            isInitialized = false;
                        }
                    }
                    // The logo is raised last, because the pane operations above can cover it.
                    pictBoxLogo.BringToFront();
                    Refresh();
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }
               

        /// <summary>
        /// Event handler to perform actions when user click's on upgrade/remove/cancel
        /// </summary>
        /// <param name="e">Holds the action selected by the user.</param>
        /// <param name="frm">UnSupportedVersionForm Form.</param>
        private void unsupportedVersionFrm_OnControlClicked(ControlButtonsClickEventHandler e, UnSupportedVersionForm frm)
        {
            // Handles the three buttons of the unsupported-version dialog. The drive letter is
            // read before the form is closed and the handler is detached, because both the form
            // reference and the field are cleared afterwards.
            try
            {
                string driveLetter = frm.DriveLetter;
                frm.Visible = false;
                frm.Close();

                // The service pane timer is reactivated here, before any button-specific action
                // runs.
                serPane.ActivateTimer(true);

                frm.OnControlClicked -= new UnSupportedVersionForm.ControlClicked(unsupportedVersionFrm_OnControlClicked);
                frm = null;
                unsupportedVersionFrm = null;

                // An action string other than the three below only closes the dialog; nothing
                // further happens.
                switch (e.Action)
                {
                    case "ApplicationUpgrade"://Clicked continue button
                        // Continue: the device is kept and the landing screen is rebuilt.
                        SetUILandingScenarios(string.Empty, true);
                        break;

                    case "RemoveDevice"://Clicked Remove device button
                        // Remove: the device is dropped from the host first, then the landing
                        // screen is rebuilt without it.
                        removeUnsupportedDevice(driveLetter);
                        SetUILandingScenarios(string.Empty, true);
                        break;

                    case "ExitApp"://Clicked Cancel button
                        removeUnsupportedDevice(driveLetter);
                        // Cancel removes the device and runs the tray Exit handler. The landing
                        // screen is rebuilt only if that handler did not leave formIsClosing set.
                        toolStripMenuItmExit_Click(null, new EventArgs());
                        if (!this.formIsClosing)
                        {
                            SetUILandingScenarios(string.Empty, true);
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Removes the device on the given drive letter from the host. If the open password dialog
        /// belongs to that drive, the dialog is notified and the removal happens through
        /// BeginInvoke. In that case it runs later on the UI thread, after this method has already
        /// checked CurrentDevice.
        /// </summary>
        public void removeUnsupportedDevice(String deviceLetter)
        {

            if (LockModePasswordfrm != null)
            {
                if (LockModePasswordfrm.DeviceSettings.GetSetting("device.driveletter").ToString().Equals(deviceLetter))
                {
                    // Queued with BeginInvoke, so DeviceRemoved and RemoveDevice run after the
                    // current handler returns, not inline.
                    this.BeginInvoke(new MethodInvoker(
        delegate
        {
            LockModePasswordfrm.DeviceRemoved();
            HostController.Instance.RemoveDevice(deviceLetter);
        }));

                }
                else
                {
                    // When the password dialog belongs to another drive, the device is removed and
                    // the method returns early, so CurrentDevice is not cleared on this path.
                    HostController.Instance.RemoveDevice(deviceLetter);
                    return;
                }

            }
            else
            {
                HostController.Instance.RemoveDevice(deviceLetter);

            }

            // CurrentDevice is cleared only when its drive letter matches the removed one; a
            // different current device stays selected.
            if (HostController.Instance.CurrentDevice != null && deviceLetter.Equals(HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString()))
            {
                HostController.Instance.CurrentDevice = null;
            }
        }


        /// <summary>
        /// Event performed when user enters correct password and clicked on OK button.
        /// </summary>
        /// <param name="status">true/false</param>
        /// <param name="frm">LockModePasswordForm Form.</param>
        private void frm_OnDone(bool status, LockModePasswordForm frm, string driveLetter, bool showMainForm, bool encryptionError)
        {
            // Callback from the password dialog. status true means the device was unlocked;
            // otherwise encryptionError picks between showing the error box and dropping the
            // device. The dialog is closed and the field cleared first in every case, so a later
            // SetMainUI starts with no dialog.
            try
            {
                if (frm != null)
                {
                    frm.Visible = false;
                    frm.Close();
                    frm = null;
                }
                LockModePasswordfrm = null;
                if (status)
                {
                    //Set UI to DVB (Device viewer box)


                    pnlDeviceViewer.SendToBack();
                    pnlDeviceViewer.Controls.Clear();
                    pnlDeviceViewer.Visible = false;
                    pnlDeviceViewer.Refresh();
                    pnlLeftCenter.BringToFront();
                    pnlLeftCenter.Visible = true;
                    // The right panel is placed 10 pixels to the right of the left-centre panel;
                    // for example, a left panel ending at x = 400 puts pnlRight.Left at 410.
                    pnlRight.Left = pnlLeftCenter.Right + 10;
                    pnlRight.Visible = true;
                    pnlRight.BringToFront();
                    pnlRight.Refresh();
                    ctrlAppMessagePane.Visible = false;
                    // The service list is populated before InitializeServicePane, which reads
                    // CurrentDevice.ServiceSettings to decide what to show.
                    HostController.Instance.PopulateServiceList(HostController.Instance.CurrentDevice);
                    EnableStartBackup(true);

                    InitializeDeviceStorage();
                    InitializeTopPaneCtrl();
                    InitializeServicePane();
                    isInitialized = false;
                    // With showMainForm true, the window is restored only if it is already visible
                    // and not minimized; with false, the main form is hidden.
                    if (showMainForm)
                    {
                        if (this.Visible && (this.WindowState != FormWindowState.Minimized))
                        {
                            ShowFormInNormalState();
                        }
                    }
                    else
                    {
                        this.Visible = false;
                    }
                }
                else//To show encryption error
                    if (encryptionError)
                    {
                        // The error box is shown only when the main window is wanted, visible and
                        // not minimized. It also needs more than one configured device and a ready
                        // UI. ShowFormInNormalState runs in the outer branch whether or not the
                        // box was shown.
                        if (showMainForm && this.Visible && (this.WindowState != FormWindowState.Minimized))
                        {
                            if (HostController.Instance.GetNumberOfConfiguredDevices() > 1 && this.UIReady)
                            {
                                // The box field is recreated only after it has been disposed; an
                                // undisposed instance is reused.
                                if (box.IsDisposed)
                                {
                                    box = new EncryptionErrorBox();
                                }
                                box.ShowDialog(this);
                                // SetupDevice runs after the modal box has been dismissed.
                                SetupDevice();
                            }
                            ShowFormInNormalState();
                        }
                    }
                    else
                    {
                        // Unlock failed with no encryption error: the current device is removed
                        // only if it is on the drive the dialog reported, then the landing screen
                        // is rebuilt if the window is visible.
                        if (HostController.Instance.CurrentDevice != null && HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString().Equals(driveLetter))
                        {
                            HostController.Instance.RemoveDevice(HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString());
                            HostController.Instance.CurrentDevice = null;
                        }
                        if (this.Visible)
                        {
                            SetUILandingScenarios(string.Empty, false);
                        }
                    }

            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Initialize the device storage options in the device viewer pane.
        /// </summary>
        private void InitializeDeviceStorage()
        {
            // With no current device, the storage control is reset with null details and -1 for
            // both storage values, then its device info is hidden.
            try
            {
                ctrlDeviceStorage.Visible = true;
                if (HostController.Instance.CurrentDevice == null)
                {
                    ctrlDeviceStorage.SetDeviceInfo(null, null, 0, null);
                    ctrlDeviceStorage.SetStorageInfo(-1, -1);
                    ctrlDeviceStorage.ShowDeviceInfo(false);
                }
                else
                {
                    SetStorageInformation();
                    // The device info is shown only while the device viewer panel is hidden, so
                    // the two do not overlap.
                    if (!pnlDeviceViewer.Visible)
                    {
                        ctrlDeviceStorage.ShowDeviceInfo(true);
                    }
                }
                pictBoxLogo.BringToFront();
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Initialize the Top Pane with Backup name, last backup time and related status icon.
        /// </summary>
        private void InitializeTopPaneCtrl()
        {
            // DateTime.MinValue marks "no successful backup recorded". The branches below test for
            // it to tell a new device from one that has backed up.
            DateTime lastBackupDate = DateTime.MinValue;
            string driveLetter = HostController.Instance.CurrentDevice != null ? HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString() : null;


            try
            {
                DeviceSettings deviceSetting = HostController.Instance.CurrentDevice;
                // Either no device or the device viewer being visible shows the "no device
                // connected" state in both the top pane and the storage control.
                if (deviceSetting == null || pnlDeviceViewer.Visible)
                {
                    ctrlTopPane.SetNoDeviceConnectedInfo();
                    if (HostController.Instance.CurrentDevice == null || pnlDeviceViewer.Visible)
                    {
                        ctrlDeviceStorage.SetNoDeviceConnectedInfo(false);
                    }
                    else
                    {
                        ctrlDeviceStorage.SetNoDeviceConnectedInfo(true);
                    }
                }
                else if (deviceSetting.GetSetting("device.backupInProgress").ToString().Equals("true") & deviceSetting.GetSetting("device.backupStatus") == null)
                {
                    string serviceId = "";
                    // Entries in lastBackupError are "code;serviceId" pairs joined by '|'. The
                    // code is three characters, so the code and its ';' take the four characters
                    // before the id.
                    string errorString = deviceSetting.GetSetting("device.lastBackupError").ToString();

                    
                    if(deviceSetting.ServiceSettings.Count >0)
                    {
                        // The service still marked Started is blamed first. If no service is
                        // Started, the first service in the list is used.
                        ServiceSettings servSett = deviceSetting.ServiceSettings.Find(servSet => servSet.GetSetting("service.backupState").ToString() == BackupStatus.Started.ToString());
                        
                        // The fallback to the first service means that, with at least one service,
                        // serviceId is set from a service entry even when none is Started.
                        if (servSett != null)
                        {
                            serviceId = servSett.GetSetting("service.serviceId").ToString();
                        }
                        else
                        {

                            servSett = deviceSetting.ServiceSettings[0];
                            serviceId = servSett.GetSetting("service.serviceId").ToString();    
                        }
                        if (!String.IsNullOrEmpty(serviceId))
                        {
                           if(errorString.Contains(serviceId))
                            {
                                // Removes this service's earlier entry so it is not listed twice.
                                // For "101;A|153;B" and id "B", IndexOf gives 10, so Remove(6, 5)
                                // leaves "101;A|", and the trailing '|' is trimmed below to
                                // "101;A".
                                errorString = errorString.Remove(errorString.IndexOf(serviceId)-4, serviceId.Length+4);// to remove [|xxx;xxx-xxx-xxxx]
                                // A leading separator is left when the removed entry was first:
                                // "153;B|101;A" becomes "|101;A" and then "101;A".
                                if (errorString.StartsWith("|"))
                                {
                                    errorString = errorString.Remove(0,1);
                                }
                                if(errorString.EndsWith("|"))
                                {
                                    errorString = errorString.Remove(errorString.Length-1);
                                }
                            }
                            // 153 is the same code GetBackupErrorMessage uses for a service whose
                            // backupState is Started, so both places report this case the same
                            // way.
                            servSett.SetSetting("service.backupError", "153" + ";" + serviceId);
                        }
                    }
                    // The new 153 entry is appended with a '|' separator, or stands alone if
                    // nothing else remains. With no services, serviceId is empty and the entry is
                    // just "153;".
                    if (String.IsNullOrEmpty(errorString))
                        errorString = "153" + ";" + serviceId;
                    else
                        errorString = errorString + "|" + "153" + ";" + serviceId;

                    // Both writes go through the host for the current drive letter, so the error
                    // string and the Error status are stored in the device settings.
                    HostController.Instance.SetDeviceSettings(driveLetter, "device.lastBackupError", errorString);
                    HostController.Instance.SetDeviceSettings(driveLetter, "device.backupStatus", BackupStatus.Error.ToString());

                    notiIconTray.Icon = Resources.Tray_Icon_Error;
                    // The tray icon and the status are both set to Error on this path.
                    SetBackupStatus(BackupStatus.Error, deviceSetting, true, false);
                }
                else
                {
                    if (!String.IsNullOrEmpty(deviceSetting.GetSetting("device.lastSuccessfulBackupDate").ToString()))
                    {
                        // The stored date is parsed only when the setting is non-empty; otherwise
                        // lastBackupDate keeps its MinValue marker.
                        lastBackupDate = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(deviceSetting.GetSetting("device.lastSuccessfulBackupDate"));
                    }
                    else
                    {
                        // An empty date setting is written back as an empty string through the
                        // host.
                        HostController.Instance.SetDeviceSettings(driveLetter, "device.lastSuccessfulBackupDate", "");
                    }

                    #region "Error Details"

                    string lastBackupErrorString = deviceSetting.GetSetting("device.lastBackupError").ToString();

                    // Builds the readable per-service error text from the same settings read just
                    // above.
                    string deviceSpecificErrorString = GetBackupErrorMessage(deviceSetting);

                    #endregion

                    // The order of these checks decides the status shown: Interrupted first, then
                    // SettingsChanged, then never backed up, then error, then success. An
                    // Interrupted or SettingsChanged status wins even when an error string or date
                    // is present.
                    if ((deviceSetting.GetSetting("device.backupStatus") != null) && (deviceSetting.GetSetting("device.backupStatus").ToString() == BackupStatus.Interrupted.ToString()))
                    {
                        SetBackupStatus(BackupStatus.Interrupted, deviceSetting, false, false);
                    }
                    else if ((deviceSetting.GetSetting("device.backupStatus") != null) && (deviceSetting.GetSetting("device.backupStatus").ToString() == BackupStatus.SettingsChanged.ToString()))
                    {
                        notiIconTray.Icon = Resources.Tray_Icon_Waiting;
                        SetBackupStatus(BackupStatus.SettingsChanged, HostController.Instance.CurrentDevice, false, false);
                    }
                    else if ((lastBackupDate == DateTime.MinValue) & (string.IsNullOrEmpty(lastBackupErrorString)))
                    {
                        // Where no status is stored yet, the derived status is written to the
                        // settings before it is shown. The same holds in the Error and Success
                        // branches below.
                        if (deviceSetting.GetSetting("device.backupStatus") == null)
                        {
                            HostController.Instance.SetDeviceSettings(driveLetter, "device.backupStatus", BackupStatus.NewService.ToString());
                        }
                        notiIconTray.Icon = Resources.Tray_Icon_NotYetBackedUp;
                        
                        SetBackupStatus(BackupStatus.NewService, HostController.Instance.CurrentDevice, false, false);
                    }
                    else if (!String.IsNullOrEmpty(lastBackupErrorString))
                    {
                        if (deviceSetting.GetSetting("device.backupStatus") == null)
                        {
                           // This branch writes the status straight onto the DeviceSettings object
                           // instead of going through the host.
                           deviceSetting.SetSetting("device.backupStatus", BackupStatus.Error.ToString());
                        }
                        notiIconTray.Icon = Resources.Tray_Icon_Error;
                        SetBackupStatus(BackupStatus.Error, deviceSetting, true, false);
                    }
                    else if (lastBackupDate != DateTime.MinValue)
                    {
                        if (deviceSetting.GetSetting("device.backupStatus") == null)
                        {
                            HostController.Instance.SetDeviceSettings(driveLetter, "device.backupStatus", BackupStatus.Success.ToString());
                        }
                        notiIconTray.Icon = Resources.Tray_Icon_Success;
                        SetBackupStatus(BackupStatus.Success, deviceSetting, true, false);
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures here are both logged as a stack trace and wrapped in a
                // JALREMEXException for the exception manager.
                Logger.LogMessage(ex.StackTrace);
                JALREMEXException e = new Selletor.CloudBackup.ExceptionBlock.JALREMEXException("Exception inside InitializeTopPaneCtrl method.", ex);
                exMgr.LogException(e);
            }
        }

        /// <summary>
        /// Builds the display text for a device's last backup errors. For each service in the
        /// application's ServiceList that is enabled on the device and named in lastBackupError,
        /// one message is appended, followed by two spaces. Bare three-character codes with no
        /// service id are appended at the end. Returns an empty string when there is no error or
        /// when an exception is caught.
        /// </summary>
        private string GetBackupErrorMessage(DeviceSettings device)
        {
            StringBuilder deviceSpecificErrorString = new System.Text.StringBuilder();

            try
            {
                #region "Error Details"

                // With an empty lastBackupError, nothing is appended and an empty string is
                // returned.
                if (!String.IsNullOrEmpty(device.GetSetting("device.lastBackupError").ToString()))
                {
                    string lastBackupErrorString = device.GetSetting("device.lastBackupError").ToString();

                    if (lastBackupErrorString.StartsWith("|"))
                    {
                        lastBackupErrorString.Remove(0,1);
                    }
                    if (lastBackupErrorString.EndsWith("|"))
                    {
                        lastBackupErrorString.Remove(lastBackupErrorString.Length - 1); 
                    }
                    // The application-wide ServiceList fixes the order of the per-service
                    // messages, not the order of the device's ServiceSettings.
                    List<string> lstServices = (List<string>)((List<string>)HostController.Instance.AppSettings.GetSetting("ServiceList"));
                    foreach (string serviceId in lstServices)
                    {
                        // Services in the application list that the device does not have are
                        // skipped.
                        ServiceSettings serviceSetting = device.ServiceSettings.Find(setting => setting.GetSetting("service.serviceId").ToString() == serviceId);
                        if (serviceSetting != null)
                        {
                            // Disabled services are skipped even when their id appears in the
                            // error string.
                            bool isEnabled = Convert.ToBoolean(serviceSetting.GetSetting("service.enabled"));
                            if (isEnabled && (lastBackupErrorString.IndexOf(serviceId) > -1))
                            {
                                // A service still marked Started is reported with code 153, the
                                // same code InitializeTopPaneCtrl records for an unfinished
                                // backup.
                                if (serviceSetting.GetSetting("service.backupState").ToString().Equals(BackupStatus.Started.ToString()))
                                {
                                    //Service is interrupted!
                                    string errorCode = "153";
                                    // The plugin display name comes from the resource
                                    // "PluginName_" plus the service id with its hyphens removed.
                                    deviceSpecificErrorString.Append(Common.GetErrorMessage(errorCode, Properties.Resources.ResourceManager.GetString("PluginName_" + serviceId.Replace("-",""))) + "  ");
                                }
                                else if (!String.IsNullOrEmpty(serviceSetting.GetSetting("service.backupError").ToString()))
                                {
                                    //Service Backup error string!
                                    string setting = serviceSetting.GetSetting("service.backupError").ToString();
                                    // The service's own error setting has the form
                                    // "code;serviceId", so the three characters starting four
                                    // before the id are the code: for "153;B", IndexOf("B") is 4,
                                    // giving Substring(0, 3) = "153".
                                    string errorCode = setting.Substring(setting.IndexOf(serviceId) - 4, 3);
                                    deviceSpecificErrorString.Append(Common.GetErrorMessage(errorCode, Properties.Resources.ResourceManager.GetString("PluginName_" + serviceId.Replace("-", ""))) + "  ");
                                }
                                else
                                {
                                    //Device error string!
                                    
                                    string errorCode = lastBackupErrorString.Substring(lastBackupErrorString.IndexOf(serviceId) - 4, 3);
                                    deviceSpecificErrorString.Append(Common.GetErrorMessage(errorCode, Properties.Resources.ResourceManager.GetString("PluginName_" + serviceId.Replace("-", ""))) + "  ");
                                }
                            }
                        }
                    }
                    // Second pass over the '|'-separated entries, for codes that carry no service
                    // id.
                    string[] arrErrorMessage = lastBackupErrorString.ToString().Split('|');
                    for (int i = 0; i < arrErrorMessage.Length; i++)
                    {
                        // Only entries exactly three characters long pass both checks. For
                        // "101;A|204", only "204" is appended, and it has no plugin name.
                        if (arrErrorMessage[i].Length >= 3)
                        {
                            string errorCode = arrErrorMessage[i].Substring(0, 3);
                            // This statement is to append the XML Read/Copy errors to the error string
                            if (arrErrorMessage[i].Length <= 3)
                            {
                                deviceSpecificErrorString.Append(Common.GetErrorMessage(errorCode, ""));
                            }
                        }
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
            // Messages accumulated before an exception are still returned, because the builder is
            // read after the catch.
            return deviceSpecificErrorString.ToString();
        }

        /// <summary>
        /// Display all the services in the service pane, with appropriate status and backup button.
        /// </summary>
        private void InitializeServicePane()
        {
            try
            {
                // The device viewer panel is emptied and hidden first, so the service pane is not
                // drawn beneath it.
                pnlDeviceViewer.Controls.Clear();
                pnlDeviceViewer.Visible = false;
                pnlDeviceViewer.SendToBack();
                if (HostController.Instance.CurrentDevice == null)
                {
                    // With no current device, the left-centre panel is hidden and the service pane
                    // is not refreshed.
                    pnlLeftCenter.Visible = false;
                }
                else
                {
                    int nonConfiguredServiceCount = 0;

                    List<ServiceSettings> lstServiceSettings = HostController.Instance.CurrentDevice.ServiceSettings;
                    // A device with zero services gets the setup message, backup disabled and the
                    // "no device" top pane state. The service pane is still refreshed below.
                    if (lstServiceSettings.Count == 0)
                    {
                        EnableStartBackup(false);

                        ShowServiceSetupInformation();

                        ctrlAppMessagePane.ShowNoServiceConfiguredMessage();

                        this.ctrlTopPane.SetNoDeviceConnectedInfo();
                        if (HostController.Instance.CurrentDevice == null || pnlDeviceViewer.Visible)
                        {
                            ctrlDeviceStorage.SetNoDeviceConnectedInfo(false);
                        }
                        else
                        {
                            ctrlDeviceStorage.SetNoDeviceConnectedInfo(true);
                        }
                    }
                    else
                    {
                        // Counts the services still in the NewService state; if every service is
                        // new, the setup message is shown, but backup is not disabled here.
                        foreach (ServiceSettings serviceSetting in lstServiceSettings)
                        {
                            if (serviceSetting.GetSetting("service.backupState").ToString() == BackupStatus.NewService.ToString())
                            {
                                nonConfiguredServiceCount = nonConfiguredServiceCount + 1;
                            }
                        }
                        if (nonConfiguredServiceCount == lstServiceSettings.Count)
                        {
                            ShowServiceSetupInformation();
                            ctrlAppMessagePane.ShowNoServiceConfiguredMessage();
                        }
                    }
                    // isInitialized is passed before SetMainUI or frm_OnDone reset it to false, so
                    // the pane sees the value from before this rebuild.
                    serPane.SetConfiguredServicesList(string.Empty, isInitialized);
                    serPane.BringToFront();
                }

            }

            catch (Exception ex)
            {
                // Errors here go to the exception manager wrapped in a JALREMEXException; no stack
                // trace is written to the Logger.
                JALREMEXException e = new Selletor.CloudBackup.ExceptionBlock.JALREMEXException("Exception inside InitializeServicePane method.", ex);
                exMgr.LogException(e);
            }

        }

        /// <summary>
        /// Show message to configure the service, when non configured services are found.
        /// </summary>
        private void ShowServiceSetupInformation()
        {
            // Swaps the data viewer for the message pane and hides the service settings panel.
            ctrldataViewerPane.Visible = false;
            ctrlAppMessagePane.Visible = true;
            pnlServiceSettings.Visible = false;
            // The message pane control's Name is changed to "ctrldataViewerPane".
            ctrlAppMessagePane.Name = "ctrldataViewerPane";
            // The right panel is stretched to leave a 53-pixel margin at the right and bottom. For
            // example, a form 900 wide with pnlRight.Left at 300 gives a width of 547, and a form
            // 700 high with a 100-pixel pnlTop gives a height of 547.
            pnlRight.Width = this.Width - pnlRight.Left - 53;
            pnlRight.Height = this.Height - pnlTop.Height - 53;
        }
    }
}
