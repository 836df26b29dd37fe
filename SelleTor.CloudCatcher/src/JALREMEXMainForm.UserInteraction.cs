/*
 * Handles the main window's side of a backup run and its user actions. When the backup service
 * reports a finished run, the handler recomputes the result from Detail and checks the device's
 * queue to decide whether more work follows. It writes device, service and application settings
 * through HostController and the config manager. Screen changes are queued onto the form's thread
 * with BeginInvoke, and none are queued once formIsClosing is set. The remaining handlers route
 * pane and tray buttons to popups, backup start/stop and window sizing, pause the service pane
 * timer while a popup is open, and save or restore tray menu states.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Microsoft.Win32;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.DeviceInterface;
using Selletor.CloudBackup.ExceptionBlock;
using SelleTor.CloudCatcher.Code;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Main Backup Saga Project Window Form
    /// </summary>
    public partial class JALREMEXMainForm : Form, ISCBUPluginVisible
    {
        #region Service Event Handler

        /// <summary>
        /// Runs once for each service that ends its part of a backup. Flags shared with the rest of
        /// the form (backupInProgress, backupStopping, backupStoppingForAll, isSetupDeviceClicked,
        /// systemStandBy) are read and reset here. The settings writes below happen in order, so an
        /// early return or exception leaves the earlier ones in place.
        /// </summary>
        void srvFacade_OnBackupFinished(BackupEventArgs backupEventArgs)
        {
            try
            {
                // The drive letter is both the key HostController uses for the device and the path
                // tested with Directory.Exists below.
                string deviceId = backupEventArgs.DeviceSettings.GetSetting("device.driveletter").ToString();
                // Each plug-in names its finish in its own words (Success, Completed, Done, Hold,
                // ERROR...); all of them, and the engine, give an error code in Detail on a failure
                // and a wait reason on a wait, so the finish is read from Detail.
                string detail = backupEventArgs.Detail;
                // The status sent by the service is overwritten. A Detail of SERVICE_LIMITATION or
                // NETWORK_POLITNESS gives Waiting, a null or empty Detail gives Success, and any
                // other text gives Error. For example, Detail "154" becomes Error and an empty
                // Detail becomes Success.
                backupEventArgs.BackupStatus = detail == BackupStatusWaitingReasons.SERVICE_LIMITATION || detail == BackupStatusWaitingReasons.NETWORK_POLITNESS ? BackupStatus.Waiting
                    : String.IsNullOrEmpty(detail) ? BackupStatus.Success : BackupStatus.Error;
                bool restartBackup = true;
                // The queue that is left decides whether the engine carries on with this device.
                // An empty or null queue means the run is over. The same list is counted again
                // further down.
                List<BackupRequest> request = BackupEngine.Instance.GetBackupQueueStatus(backupEventArgs.DeviceSettings);
                if (request == null || request.Count == 0)
                {
                    restartBackup = false;
                }

                // After a forced stop, whatever is still queued for the device is discarded, so
                // nothing is restarted.
                if (backupEventArgs.BackupStoppedForceFully)
                {
                    restartBackup = false;
                    BackupEngine.Instance.ClearBackupQueue(backupEventArgs.DeviceSettings);
                }

                // Also drops the remaining queue for this error code. The device is looked up
                // again by drive letter rather than taken from the event.
                if (backupEventArgs.BackupStatus == BackupStatus.Error && backupEventArgs.Detail == "154")
                {
                    // POB stop
                    DeviceSettings device = HostController.Instance.GetDevice(deviceId);
                    BackupEngine.Instance.ClearBackupQueue(device);
                    restartBackup = false;
                }

                // The busy flag and tray text are reset here and then set again if any connected
                // drive still has queued requests. The loop stops at the first such drive, so one
                // busy device keeps the Stop label.
                backupInProgress = false;
                toolStripMenuItmBackup.Text = Properties.Resources.TrayMenu_BackupNow_Text;                

                foreach (string driveLetter in HostController.Instance.GetDriveLettersCollection())
                {
                    DeviceSettings dev = HostController.Instance.GetDevice(driveLetter);
                    List<BackupRequest> request1 = BackupEngine.Instance.GetBackupQueueStatus(dev);
                    if (request1 != null && request1.Count > 0)
                    {
                        backupInProgress = true;
                        toolStripMenuItmBackup.Text = Properties.Resources.TrayMenu_StopBackup_Text;
                        break;
                    }
                }

                // This only applies when a stop-all is pending and this device has nothing left to
                // do. The flag is cleared and start is re-enabled once for each drive whose queue
                // is empty, so several UI updates may be queued.
                if (!restartBackup && backupStoppingForAll)
                {
                    foreach (string driveLetter in HostController.Instance.GetDriveLettersCollection())
                    {
                        DeviceSettings dev = HostController.Instance.GetDevice(driveLetter);
                        List<BackupRequest> request1 = BackupEngine.Instance.GetBackupQueueStatus(dev);

                        if (request1 == null || request1.Count <= 0)
                        {
                            backupStoppingForAll = false;
                            if (!formIsClosing)
                            {
                                // BeginInvoke queues the cursor reset and button enabling onto the
                                // thread that owns the form, so this handler does not touch those
                                // controls itself.
                                this.BeginInvoke(new MethodInvoker(() =>
                                {
                                    this.Cursor = Cursors.Default;
                                    EnableStartBackup(true);
                                }));
                            }
                        }
                    }
                }

                // Completes a single-device stop request once the queue is empty. A stop with work
                // still queued keeps the flag set until a later finish event.
                if (!restartBackup && backupStopping)
                {
                    backupStopping = false;
                    if (!formIsClosing)
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            this.Cursor = Cursors.Default;
                            EnableStartBackup(true);
                        }));
                    }
                }

                // While a device setup is in progress, the finish only clears the current device's
                // service list, and only when the event is for that drive. It then returns without
                // saving any status, error, or date.
                if (isSetupDeviceClicked)
                {
                    if (backupEventArgs.DeviceSettings.GetSetting("device.driveletter").ToString().Equals(HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString()))
                    {
                        HostController.Instance.CurrentDevice.ServiceSettings = new List<ServiceSettings>();                        
                    }
                    
                    isSetupDeviceClicked = false;

                    return;
                }
                
                // If the device folder is still accessible
                if (Directory.Exists(deviceId))
                {
                    // Save the back backup status to the device settings
                    HostController.Instance.SetDeviceSettings(deviceId, "device.backupStatus", backupEventArgs.BackupStatus.ToString());

                    // For errors, a readable message is stored on the service, and its state is
                    // set to Error.
                    if (backupEventArgs.BackupStatus == BackupStatus.Error)
                    {
                        // Detail "501" is replaced by "502" once while the standby flag is set.
                        // Clearing the flag means later errors with the same code are left
                        // unchanged.
                        if (backupEventArgs.Detail == "501" && systemStandBy)
                        {
                            backupEventArgs.Detail = "502";
                            systemStandBy = false;
                        }

                        Common.GetErrorMessage(backupEventArgs.Detail, backupEventArgs.ServiceName);

                        // The message is built from the code and the service id by
                        // GetErrorMessageWithPlaceHolder. The same builder produces the entries in
                        // device.lastBackupError further down.
                        backupEventArgs.ServiceSettings.SetSetting("service.backupError", GetErrorMessageWithPlaceHolder(backupEventArgs.Detail, backupEventArgs.ServiceSettings.GetSetting("service.serviceId").ToString()));

                        // Set to the state. Until device disconnect, this will not change.
                        backupEventArgs.ServiceSettings.SetSetting("service.backupState", backupEventArgs.BackupStatus.ToString());
                    }
                    else if (backupEventArgs.BackupStatus == BackupStatus.Waiting &&
                            backupEventArgs.Detail == "SERVICE_LIMITATION")
                    {
                        // On a service-limit wait, the wait reason is stored in
                        // service.backupError and service.backupState is left as it was.
                        backupEventArgs.ServiceSettings.SetSetting("service.backupError", backupEventArgs.Detail);
                    }
                    else if (backupEventArgs.BackupStatus == BackupStatus.Waiting &&
                            backupEventArgs.Detail == "NETWORK_POLITNESS")
                    {
                        backupEventArgs.ServiceSettings.SetSetting("service.backupState", backupEventArgs.BackupStatus.ToString());
                    }
                    else
                    {
                        backupEventArgs.ServiceSettings.SetSetting("service.backupState", backupEventArgs.BackupStatus.ToString());
                    }

                    // After updating the status, shift the update date to the device settings.
                    HostController.Instance.SetDeviceSettings(deviceId, "device.lastStatusUpdateDateTime", DateTime.Now);

                    // Save the service settings to the device
                    HostController.Instance.SaveDeviceServiceSettings(backupEventArgs.DeviceSettings.GetSetting("device.driveletter").ToString(), backupEventArgs.ServiceSettings);

                    // Changes to back up a status UI 
                    if (!formIsClosing && isCurrentDevice(backupEventArgs.DeviceSettings))
                    {
                        // The service pane is only refreshed when the event belongs to the device
                        // on screen. Other devices get their settings updated without a visible
                        // change.
                        this.BeginInvoke(new SetBackupStatusServicePaneCallback(SetServicePaneBackupStatus), new object[] { backupEventArgs });
                    }

                    // If every request left in the queue comes from Source.Service, the device is
                    // marked as waiting on SERVICE_LIMITATION and the handler returns. It skips
                    // notification, counter reset and the app date update. For example, a queue of
                    // three Service requests gives count 3 == 3, so it returns; a queue with one
                    // request from another source goes on.
                    if (restartBackup)
                    {
                        int count = 0;

                        foreach (BackupRequest br in request)
                        {
                            if (br.BackupRequestSourceType == Source.Service)
                            {
                                count++;
                            }
                        }

                        if (count == request.Count)
                        {
                            HostController.Instance.SetDeviceSettings(deviceId, "device.backupWaitReason", "SERVICE_LIMITATION");
                            if (!formIsClosing && isCurrentDevice(backupEventArgs.DeviceSettings))
                            {
                                this.BeginInvoke(new SetBackupStatusCallback(SetBackupStatus), new object[] { BackupStatus.Waiting, backupEventArgs.DeviceSettings, false, false });
                            }
                            
                            return;
                        }
                    }

                    // Update the device status in screen.
                    showNotification = true;

                    switch (backupEventArgs.BackupStatus)
                    {
                        // Each service's success removes that service's entry from the device
                        // error list. The device only counts as successful once the queue is empty
                        // and GetBackupErrorMessage returns nothing.
                        case BackupStatus.Success:
                            // status will be error if any of the service failed
                            string backupError = HostController.Instance.GetDeviceSettings(deviceId, "device.lastBackupError").ToString();
                            if (!String.IsNullOrEmpty(backupError))
                            {
                                string serviceId = backupEventArgs.ServiceSettings.GetSetting("service.serviceId").ToString();
                                if (backupError.Contains(serviceId))
                                {
                                    // Removes the service id together with the four characters
                                    // before it, then trims a leading or trailing separator. For
                                    // example, "AAAA1234|BBBB5678" with id "5678" has the id at
                                    // index 13, so 8 characters are removed from index 9, giving
                                    // "AAAA1234|" and then "AAAA1234". If the id starts fewer than
                                    // four characters in, Remove throws and the outer catch ends
                                    // the handler.
                                    backupError = backupError.Remove(backupError.IndexOf(serviceId) - 4, serviceId.Length + 4);
                                    if (backupError.StartsWith("|"))
                                    {
                                        backupError = backupError.Remove(0, 1);
                                    }
                                    if (backupError.EndsWith("|"))
                                    {
                                        backupError = backupError.Remove(backupError.Length - 1);
                                    }
                                }
                                HostController.Instance.SetDeviceSettings(deviceId, "device.lastBackupError", backupError);
                            }

                            if (!restartBackup)
                            {
                                // When GetBackupErrorMessage returns text, the device is shown as
                                // Error even though this service succeeded.
                                string deviceError = GetBackupErrorMessage(backupEventArgs.DeviceSettings);
                                if (String.IsNullOrEmpty(deviceError))
                                {
                                    // The date is stored as today's date in the settings string
                                    // format, and the stored error list is emptied along with it.
                                    HostController.Instance.SetDeviceSettings(deviceId, "device.lastSuccessfulBackupDate", Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(DateTime.Today, false));
                                    HostController.Instance.SetDeviceSettings(deviceId, "device.lastBackupError", string.Empty);
                                    if (!formIsClosing && isCurrentDevice(backupEventArgs.DeviceSettings))
                                        this.BeginInvoke(new SetBackupStatusCallback(SetBackupStatus), new object[] { backupEventArgs.BackupStatus, backupEventArgs.DeviceSettings, true, false });
                                }
                                else if (!formIsClosing && isCurrentDevice(backupEventArgs.DeviceSettings))
                                {
                                    backupEventArgs.DeviceSettings.SetSetting("device.backupStatus", BackupStatus.Error);
                                    this.BeginInvoke(new SetBackupStatusCallback(SetBackupStatus), new object[] { BackupStatus.Error, backupEventArgs.DeviceSettings, true, false });
                                }
                            }
                            break;

                        // The error list is rebuilt: earlier entries are kept, this service's old
                        // entry is removed, and the new entry is added at the end with "|" between
                        // them. For example, "X|Y" becomes "X|Y|Z", and if the service had entry Y
                        // the result is "X|Z".
                        case BackupStatus.Error:
                            StringBuilder sb = new StringBuilder();

                            string lastBackupError = HostController.Instance.GetDeviceSettings(deviceId, "device.lastBackupError").ToString();
                            if (!String.IsNullOrEmpty(lastBackupError))
                            {
                                string serviceId = backupEventArgs.ServiceSettings.GetSetting("service.serviceId").ToString();
                                if (lastBackupError.Contains(serviceId))
                                {
                                    lastBackupError = lastBackupError.Remove(lastBackupError.IndexOf(serviceId) - 4, serviceId.Length + 4);
                                    if (lastBackupError.StartsWith("|"))
                                    {
                                        lastBackupError = lastBackupError.Remove(0, 1);
                                    }
                                    if (lastBackupError.EndsWith("|"))
                                    {
                                        lastBackupError = lastBackupError.Remove(lastBackupError.Length - 1);
                                    }
                                }
                                if (!String.IsNullOrEmpty(lastBackupError))
                                {
                                    sb.Append(lastBackupError);
                                    sb.Append("|");
                                }
                            }

                            // The new entry goes last, so the list keeps at most one entry for
                            // each service id.
                            sb.Append(GetErrorMessageWithPlaceHolder(backupEventArgs.Detail, backupEventArgs.ServiceSettings.GetSetting("service.serviceId").ToString()));

                            HostController.Instance.SetDeviceSettings(deviceId, "device.lastBackupError", sb.ToString());

                            // The error state is only shown once the queue is finished. Errors
                            // from earlier services stay in the stored list until then.
                            if (!restartBackup && !formIsClosing && isCurrentDevice(backupEventArgs.DeviceSettings))
                            {
                                this.BeginInvoke(new SetBackupStatusCallback(SetBackupStatus), new object[] { backupEventArgs.BackupStatus, backupEventArgs.DeviceSettings, true, false });
                            }
                            break;

                        case BackupStatus.Waiting:
                            // The wait reason stays on the device so the status display can show
                            // why the backup is paused.
                            HostController.Instance.SetDeviceSettings(deviceId, "device.backupWaitReason", backupEventArgs.Detail);
                            if (!formIsClosing && isCurrentDevice(backupEventArgs.DeviceSettings))
                            {
                                this.BeginInvoke(new SetBackupStatusCallback(SetBackupStatus), new object[] { backupEventArgs.BackupStatus, backupEventArgs.DeviceSettings, false, false });
                            }
                            break;
                    }

                    // Clear the current backup information and ready for the next backup
                    if (!restartBackup)
                    {
                        // Once the run is finished, the device's progress values and the form's
                        // running totals return to zero. The settings are saved before the tray is
                        // updated.
                        HostController.Instance.SetDeviceSettings(deviceId, "device.backupInProgress", "false");
                        HostController.Instance.SetDeviceSettings(deviceId, "device.totalBackupItemCount", 0);
                        HostController.Instance.SetDeviceSettings(deviceId, "device.totalBackupItemSize", 0);
                        
                        // Save the settings
                        HostController.Instance.SaveDeviceSettings(deviceId);

                        // Clear the current backup information
                        totalBackedupItemCount = 0;
                        totalBackedupItemSize = 0;

                        // bring back the menu states
                        BackupStatus backupStatus = (BackupStatus)Enum.Parse(typeof(BackupStatus), backupEventArgs.DeviceSettings.GetSetting("device.backupStatus").ToString());
                        // The status is parsed into a local before the delegate is queued, so the
                        // tray uses the value at this moment. If the stored text is not a
                        // BackupStatus name, Enum.Parse throws and the outer catch takes over.
                        if (!formIsClosing)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                SetTrayMenuStates(backupStatus, backupEventArgs.DeviceSettings, false, true);                                
                            }));
                        }
                    }
                }
                else
                {
                    // When the drive folder is gone, any queued work for it is dropped. Otherwise
                    // the tray is set to Error. Either way, code "153" is written to the device
                    // object in memory only.
                    if (restartBackup)
                    {
                        BackupEngine.Instance.ClearBackupQueue(backupEventArgs.DeviceSettings);
                    }
                    else if (!formIsClosing)
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            SetTrayMenuStates(BackupStatus.Error, backupEventArgs.DeviceSettings, true, true);
                        }));
                    }

                    backupEventArgs.DeviceSettings.SetSetting("device.lastBackupError", "153");
                }

                // When nothing is running anywhere, the status of the device on screen is redrawn
                // from its own stored status. This only happens when the event came from another
                // device.
                if (!backupInProgress && HostController.Instance.CurrentDevice != null)
                {
                    if (!formIsClosing && !isCurrentDevice(backupEventArgs.DeviceSettings))
                    {
                        // update current device backup status
                        this.BeginInvoke(new SetBackupStatusCallback(SetBackupStatus), new object[] { (BackupStatus)Enum.Parse(typeof(BackupStatus), HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString()), HostController.Instance.CurrentDevice, false, false });
                    }
                }

                //update app date in config file
                ApplicationSettings app = HostController.Instance.AppSettings;
                // The app-wide last-backup date is written and saved on every path that reaches
                // this point, including errors and waits.
                app.SetSetting("backup.lastBackupDate", DateTime.Today);
                // Save app settings
                configMgr.SetApplicationConfiguration(app);
            }
            catch (Exception exp)
            {
                // Only the stack trace is logged, and the exception is swallowed. Settings already
                // written in this call stay in place.
                Logger.LogMessage(exp.StackTrace);
            }
        }
        #endregion

        #region user interaction

        /// <summary>
        /// The only action handled is ServiceSetup, which opens the service settings UI for the
        /// pane's service. A pane with no service settings is ignored.
        /// </summary>
        private void ctrldataViewerPane_ControlButtons_Click(object sender, ControlButtonsClickEventHandler e)
        {
            try
            {
                switch (e.Action)
                {
                    case "ServiceSetup":
                        {
                            ServiceSettings srvSettings = ((DataViewerPane)sender).SrvSettings;
                            if (srvSettings != null)
                            {
                                LoadServiceSettingUI(srvSettings.GetSetting("service.name").ToString(), srvSettings);
                            }
                            break;
                        }
                }
            }
            catch (Exception exp)
            {
                Logger.LogMessage(exp.StackTrace);
            }
        }

        /// <summary>
        /// Handles the same ServiceSetup action for the message pane, reading the service from that
        /// pane.
        /// </summary>
        private void ctrlAppMessagePane_ControlButtons_Click(object sender, ControlButtonsClickEventHandler e)
        {
            try
            {
                switch (e.Action)
                {
                    case "ServiceSetup":
                        {
                            ServiceSettings srvSettings = ((AppMessagePane)sender).SrvSettings;
                            if (srvSettings != null)
                            {
                                LoadServiceSettingUI(srvSettings.GetSetting("service.name").ToString(), srvSettings);
                            }
                            break;
                        }
                }
            }
            catch (Exception exp)
            {
                Logger.LogMessage(exp.StackTrace);
            }
        }
        
        /// <summary>
        /// Catch events on Setting Button Click and launch Backup Settings
        /// UI to let user inetract with it
        /// </summary>               
        private void TopPane_ControlButtonClick(object sender, ControlButtonsClickEventHandler e)
        {
            // Button actions from the top pane are handled by their action name. Unknown names are
            // ignored, and exceptions are logged and swallowed.
            try
            {
                switch (e.Action)
                {
                    case "About":
                        {
                            AboutForm frmAbout = new AboutForm();
                            frmAbout.Owner = (Form)this;
                            currentopenLightBox = frmAbout;
                            frmAbout.FormClosing += new FormClosingEventHandler(frmAbout_FormClosing);
                            // The service pane timer is paused while a popup is open. The popup's
                            // FormClosing handler turns it back on.
                            serPane.ActivateTimer(false);
                            ShowPopUpForm(frmAbout, true, true);
                        }
                        break;
                    case "Settings":
                        {
                            CloudBackupSettings frmBkupSetting = new CloudBackupSettings();
                            currentopenLightBox = frmBkupSetting;
                            frmBkupSetting.FormClosing += new FormClosingEventHandler(frmBkupSetting_FormClosing);
                            frmBkupSetting.AppSettings = HostController.Instance.AppSettings;
                            frmBkupSetting.DeviceSettings = HostController.Instance.CurrentDevice;
                            frmBkupSetting.onUserAction += new CloudBackupSettings.UserAction(frmBkupSetting_onUserAction);
                            if (HostController.Instance.CurrentDevice != null)
                            {
                                string deviceId = HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString();
                                // The settings form is opened unlocked while a backup runs or the
                                // device viewer is showing. Otherwise it uses the current lock
                                // mode, and with no device it is unlocked.
                                if (backupInProgress || pnlDeviceViewer.Visible)
                                {
                                    // Unlock it when backup is in progress, reset is happen or service settings is selected from left panel
                                    frmBkupSetting.SetDeviceInformation(deviceId, "Unlocked");
                                }
                                else
                                {
                                    frmBkupSetting.SetDeviceInformation(deviceId, strLockMode);
                                }
                            }
                            else
                            {
                                frmBkupSetting.SetDeviceInformation(null, "Unlocked");
                            }
                            frmBkupSetting.Owner = (Form)this;
                            // A locked device shifts the popup up 30 pixels. For example, with Top
                            // 100 and a top pane 80 high, the popup's Top is 150 when locked and
                            // 180 otherwise.
                            if (HostController.Instance.CurrentDevice != null && HostController.Instance.CurrentDevice.GetSetting("device.mode").ToString().ToLower() == "locked")
                            {
                                frmBkupSetting.Top = this.Top + 10 + ctrlTopPane.Height / 2;
                            }
                            else
                            {
                                frmBkupSetting.Top = this.Top + 40 + ctrlTopPane.Height / 2;
                            }
                            
                            // Centres the popup horizontally over the main form. For example, a
                            // form at Left 50 and 800 wide with a 400-wide popup places it at 250.
                            frmBkupSetting.Left = this.Left + (this.Width - frmBkupSetting.Width) / 2;
                            frmBkupSetting.ShowInTaskbar = false;
                            serPane.ActivateTimer(false);
                            ShowPopUpForm(frmBkupSetting, true,true);                            

                            break;
                        }
                    case "Close":
                        {
                            Hide();
                        }
                        break;

                    case "Minimize":
                        {
                            WindowState = FormWindowState.Minimized;
                        }
                        break;
                    case "Maximize":
                        // Switches between the minimum size and the full primary working area. The
                        // choice depends only on whether the form is wider than its minimum.
                        this.SuspendLayout();

                        if (this.Width > this.MinimumSize.Width)
                        {
                            this.Width = this.MinimumSize.Width;
                            this.Height = this.MinimumSize.Height;

                            // Centres the minimum-size window in the working area. For example, a
                            // 1920x1040 area and a 1000x700 window give Left 460 and Top 170.
                            int yAxis = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
                            int xAxis = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
                            this.Top = yAxis;
                            this.Left = xAxis;
                        }
                        else
                        {
                            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
                            this.Height = Screen.PrimaryScreen.WorkingArea.Height;
                            this.Location = new System.Drawing.Point(0, 0);

                        }
                        this.ResumeLayout(true);
                        break;

                    case "BackupNow":
                        {
                            // A backup only starts when at least one of the current device's
                            // services has service.enabled set to "true", compared without case.
                            // The zoom button is turned off while the backup runs.
                            if (HostController.Instance.CurrentDevice.ServiceSettings.Count > 0)
                            {
                                ServiceSettings setting = HostController.Instance.CurrentDevice.ServiceSettings.Find(delegate(ServiceSettings setting1)
                                {
                                    return setting1.GetSetting("service.enabled").ToString().ToLower() == "true";
                                });
                                if (setting != null)
                                {
                                    StartBackupNow(false);
                                    ctrlDeviceStorage.EnableZoominButton(false);
                                }
                            }
                            break;
                        }
                    case "StopBackup":
                        StopBackup(false, HostController.Instance.CurrentDevice);
                        break;
                }
            }
            catch (Exception exp)
            {
                Logger.LogMessage(exp.StackTrace);
            }
        }

        /// <summary>
        /// Turns the service pane timer back on once the settings popup closes.
        /// </summary>
        void frmBkupSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            serPane.ActivateTimer(true);
        }

        /// <summary>
        /// Turns the service pane timer back on once the About popup closes.
        /// </summary>
        void frmAbout_FormClosing(object sender, FormClosingEventArgs e)
        {
            serPane.ActivateTimer(true);
        }
        
        void frmBkupSetting_onUserAction(object sender, BackupSchedulingEventArgs eventArgs)
        {
            try
            {
                Control ctrlSender = (Control)sender;
                // Settings are only applied when the sending control's Tag is "Done" and settings
                // were returned. They are saved first, then given to the host controller and
                // scheduler so a backup started right away uses them.
                if (ctrlSender.Tag.ToString() == "Done" && eventArgs.AppSettings != null)
                {
                    configMgr.SetApplicationConfiguration(eventArgs.AppSettings);

                    // Update application settigns to host controller. As user can directly call backup now
                    HostController.Instance.UpdateAppSettings_temp(eventArgs.AppSettings);

                    SetBackupScheduler(true);
                    ctrlTopPane.UpdateScheduledInformation();
                }
                // The main form is brought back to the front whatever action the settings form
                // reported.
                Activate();
                this.BringToFront();
            }
            catch (Exception exp)
            {
                Logger.LogMessage(exp.StackTrace);
            }
        }

        private void iconSelleTorLogo_Click(object sender, EventArgs e)
        {
            // Only a left mouse click opens the home page. Other kinds of EventArgs, such as a
            // keyboard click, are ignored.
            if (e.GetType().Name == "MouseEventArgs")
            {
                if (((MouseEventArgs)e).Button == MouseButtons.Left)
                {
                    LaunchBrowser(HostController.Instance.AppSettings.GetSetting("app.ccHomePageURL").ToString());
                }
            }            
        }

        /// <summary>
        /// Opens the URL through the shell and falls back to starting IExplore.exe. Returns true
        /// only if both attempts fail and the user closes the message box with OK.
        /// </summary>
        private bool LaunchBrowser(string url)
        {
            bool showOkDailog = false;
            
            try
            {
                // Process.Start with a URL relies on the shell to pick the registered browser.
                Process.Start(url);
            }
            catch (Exception exp)
            {
                // browser not registered
                if (exp.GetType().ToString() != "System.ComponentModel.Win32Exception")
                {
                    // The fallback is skipped when the first failure is exactly a Win32Exception,
                    // matched by type name. In that case the method returns false and shows
                    // nothing.
                    try
                    {
                        // See if IE is installed (essential for launching HTML URLs)
                        ProcessStartInfo info = new ProcessStartInfo("IExplore.exe", url);
                        // Launch it without error checking (ensure it's installed)
                        Process.Start(info);

                        info = null;
                    }
                    catch (Exception e)
                    {
                        // Failed, so show error
                        if (MessageBox.Show("Unable to launch web browser: " + e.Message + "\nPlease launch web browser and press OK") == DialogResult.OK)
                        {
                            showOkDailog =  true;
                        }
                    }
                }
            }
            return showOkDailog;
        }
        #endregion

        /// <summary>
        /// The storage pane's start and stop work the same way as the top pane's. Zoom-in opens a
        /// borderless popup filled with the form's current size and value fields. Exceptions here
        /// are wrapped and passed to the exception manager instead of just being logged.
        /// </summary>
        private void ctrldataStorage_Control_Click(object sender, ControlButtonsClickEventHandler e)
        {
            try
            {
                switch (e.Action)
                {
                    case "BackupNow":
                        {
                            if (HostController.Instance.CurrentDevice.ServiceSettings.Count > 0)
                            {
                                ServiceSettings setting = HostController.Instance.CurrentDevice.ServiceSettings.Find(delegate(ServiceSettings setting1)
                                {
                                    return setting1.GetSetting("service.enabled").ToString().ToLower() == "true";
                                });
                                if (setting != null)
                                {
                                    StartBackupNow(false);
                                    ctrlDeviceStorage.EnableZoominButton(false);
                                }
                            }
                            break;
                        }

                    case "StopBackup":
                        {
                            StopBackup(false, HostController.Instance.CurrentDevice);
                            break;
                        }

                    case "Zoom-in":
                        {
                            ZoominViewForm frmZoomin = new ZoominViewForm();
                            frmZoomin.FormBorderStyle = FormBorderStyle.None;
                            frmZoomin.BackupSize = lBackupSize;
                            frmZoomin.TotalSize = lTotalSize;
                            frmZoomin.MediaValue = mediaValue;
                            frmZoomin.ServiceValue = servicesValue;
                            // The zoom popup is placed 45 pixels right of the form's left edge and
                            // 22 pixels above the left-centre panel's top.
                            frmZoomin.Left = this.Left + 45;
                            frmZoomin.Top = this.Top + pnlLeftCenter.Top - 22;
                            ShowPopUpForm(frmZoomin, true, false);                            
                        }
                        break;
                }
            }
            catch (Exception exMain)
            {
                JALREMEXException jalremexException = new JALREMEXException("Exception inside ctrldataZoomin_Control_Click event.", exMain);
                exMgr.LogException(jalremexException);
            }
        }

        #region Form events
        
        /// <summary>
        /// we need to use single form at a time. Like only backup or setting etc
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void frmPopUpForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // A closing popup carries its parent form in Tag. That parent is hidden and closed
                // only while a form named "FaddedForm" is still open.
                Form form = (Form)sender;
                Form parentForm = (Form)form.Tag;

                FormCollection openForms = Application.OpenForms;

                Form fadedFrm = openForms["FaddedForm"];

                if (fadedFrm != null)
                {
                    parentForm.Hide();
                    parentForm.Close();
                }

                // With no backup running, start is enabled again. During a backup, only the tray's
                // backup item is re-enabled so the user can still stop it.
                if (!backupInProgress)
                {
                    EnableStartBackup(true);
                }
                else
                {
                    toolStripMenuItmBackup.Enabled = true;
                }

                Activate();
                this.BringToFront();
            }
            catch (Exception exp)
            {
                Logger.LogMessage(exp.StackTrace);
            }
        }

        private void JALREMEXMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Stops the scheduler and releases the pane bubble, header animations and tray
                // animation as the window closes.
                timerScheduler.Enabled = false;
                
                // call service pane method to dispose off undisposed resources
                serPane.CloseBubbleForm();

                ctrlTopPane.StopAllAnimations();              

                StopTrayIconAnimation();
            }
            catch (Exception exp)
            {
                Logger.LogMessage(exp.StackTrace);
            }
        }

        /// <summary>
        /// method to store and restore all menu items of trayicon
        /// </summary>
        public Dictionary<int, bool> StoreMenuItemState()
        {
            // Records each tray item's enabled state by its index, then disables them all except
            // exit, help and setup-new-device. The dictionary is meant for RestoreMenuItemState,
            // and it only works if the menu has the same items in the same order when restored.
            Dictionary<int, bool> dicMenuItemsStatus = new Dictionary<int, bool>();
            var traymenu = TrayMenu.Items;
            for (int menuIndex = 0; menuIndex < traymenu.Count; menuIndex++)
            {
                dicMenuItemsStatus.Add(menuIndex, traymenu[menuIndex].Enabled);
                traymenu[menuIndex].Enabled = false;
            }

            // The menu's Tag records whether it is in the disabled state ("disabled") or not
            // ("enabled").
            notiIconTray.ContextMenuStrip.Tag = "disabled";
            toolStripMenuItmExit.Enabled = true;
            toolStripMenuItmHelp.Enabled = true;
            toolStripMenuItmSetupNewDevice.Enabled = true;
            return dicMenuItemsStatus;
        }

        public void RestoreMenuItemState(Dictionary<int, bool> menuStatus)
        {
            // Nothing is restored while the form is closing. Each saved index gets its recorded
            // state back, and exit and help are then forced on.
            if (!formIsClosing)
            {
                var traymenu = TrayMenu.Items;
                foreach (int menuIndex in menuStatus.Keys)
                {
                    traymenu[menuIndex].Enabled = menuStatus[menuIndex];
                }

                notiIconTray.ContextMenuStrip.Tag = "enabled";
                toolStripMenuItmExit.Enabled = true;
                toolStripMenuItmHelp.Enabled = true;
            }
        }

        /// <summary>
        /// Forbid main form close event.
        /// </summary>
        private void JALREMEXMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is always allowed while an upgrade is pending. Otherwise a close is
            // cancelled unless formIsClosing is set, and a Windows shutdown also stops every
            // backup first.
            if (HostController.Instance.IsAppWaitingforUpgrade)
            {
                e.Cancel = false;
            }
            else if (!formIsClosing)
            {
                e.Cancel = true;
            }
            else
            {
                if (e.CloseReason == CloseReason.WindowsShutDown)
                {
                    Logger.LogMessage("Received Shutdown/Log-off/Restart system event. Stopping all backup (fi any) and closing application.");
                    
                    StopBackup(true, null);

                    e.Cancel = false;
                }
            }
            
            // The power-mode unsubscribe runs on every call, including ones that cancel the close.
            SystemEvents.PowerModeChanged -= new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
        }

        private void JALREMEXMainForm_Shown(object sender, EventArgs e)
        {
            HideFormOnSingleLockModeDevice();
        }

        private void JALREMEXMainForm_Activated(object sender, EventArgs e)
        {
            // Each activation shows the form in the taskbar again. The single-lock-mode check may
            // then hide the form, and both panes are redrawn.
            ShowInTaskbar = true;

            HideFormOnSingleLockModeDevice();

            serPane.Refresh();
            ctrlTopPane.Refresh();
        }
        #endregion

        private void pictBoxMainBkgOR_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void pictBoxMainBkgOR_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void pictBoxMainBkgOR_MouseUp(object sender, MouseEventArgs e)
        {

        }

        private void pictBoxMainBkgOR_MouseHover(object sender, EventArgs e)
        {            
            // Hovering shows the hover background image, and leaving restores the normal one.
            pictBoxMainBkgOR.BackgroundImage = SelleTor.CloudCatcher.Properties.Resources.MainForm_MainBckgrnd_OR_M;
        }

        private void pictBoxMainBkgOR_MouseLeave(object sender, EventArgs e)
        {
            pictBoxMainBkgOR.BackgroundImage = SelleTor.CloudCatcher.Properties.Resources.MainForm_MainBckgrnd_OR_main;
        }
    }
}
