/*
 * Handles the form's reactions to tray balloon clicks, device viewer pane buttons, service
 * settings pane buttons and backup engine events, and decides when a scheduled device backup is
 * due. All handlers work through the shared HostController.Instance, reading and writing
 * per-device settings keyed by drive letter and relying on CurrentDevice being set before they
 * run. Balloon handlers detach themselves on their first click, so each subscription fires only
 * once. Backup engine handlers store progress in the device settings first, then pass UI updates
 * to the form through BeginInvoke, and only while the form is not closing. Every handler catches
 * its own exceptions and logs them instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Security.Authentication;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.ExceptionBlock;
using Microsoft.Win32;
using Selletor.CloudBackup.DeviceInterface;
using System.Reflection;
using System.ServiceProcess;
using Selletor.CloudBackup.Common.Interfaces;
using Application = System.Windows.Forms.Application;
namespace SelleTor.CloudCatcher
{
    public partial class JALREMEXMainForm : Form, ISCBUPluginVisible
    {
        /// <summary>
        /// Starts the scheduled backup of the device when it is due.
        /// </summary>
        /// <param name="deviceLetter">Drive letter of the device.</param>
        private void StartDeviceBackup(string deviceLetter)
        {
            // Reference date for the schedule checks. A device that has never been backed up gets
            // a date one month back, so each frequency branch finds it overdue and only the day or
            // weekday test remains.
            DateTime lastBackupdate;
            //Get the device settings
            DeviceSettings deviceSettings = HostController.Instance.GetDevice(deviceLetter);
            // A drive letter unknown to HostController yields null, and then no backup is started.
            if (deviceSettings != null)
            {
                //Check if this is the First time when the Device is connected so set to a month ago
                if (deviceSettings.GetSetting("device.lastSuccessfulBackupDate").ToString() == "")
                {
                    lastBackupdate = DateTime.Now.AddMonths(-1);
                }
                else
                {
                    lastBackupdate = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(deviceSettings.GetSetting("device.lastSuccessfulBackupDate"));
                }

                // The frequency is compared case-insensitively. Any value other than day, week or
                // month starts nothing.
                if (backupScheduleFrequency.ToLower() == "day")
                {
                    // Only dates are compared, so at most one daily run happens per calendar day.
                    // A backup at 23:59 yesterday allows a run today, but one at 00:01 today
                    // blocks another.
                    if (DateTime.Today > lastBackupdate.Date)
                    {
                        StartDeviceScheduledBackup(deviceSettings);
                    }
                }
                else if (backupScheduleFrequency.ToLower() == "week")
                {
                    DateTime currentdate = DateTime.Now;
                    // Weekly runs need a gap of at least seven calendar days and today must be the
                    // scheduled weekday. For example, with the last backup on a Monday the 3rd,
                    // Monday the 10th qualifies. If that day is missed, the gap keeps growing and
                    // the next matching Monday fires.
                    if ((currentdate.Date - lastBackupdate.Date) >= new TimeSpan(7, 0, 0, 0))
                    {
                        DateTime day = DateTime.Today;
                        // The invariant culture yields English full day names such as "Monday", so
                        // backupScheduleDay must hold that form whatever the user's culture.
                        if (day.ToString("dddd", CultureInfo.InvariantCulture) == backupScheduleDay)
                        {
                            StartDeviceScheduledBackup(deviceSettings);
                        }

                    }
                }
                else if (backupScheduleFrequency.ToLower() == "month")
                {
                    // The last two characters of the monthly schedule day are dropped before
                    // parsing, so a value such as "15th" becomes "15". Convert.ToInt16 throws on
                    // anything non-numeric that is left over.
                    string scheduleDayNumber = backupScheduleDay.Substring(0, backupScheduleDay.Length - 2);
                    // Blocks a second monthly run on a day that already has a successful backup.
                    if (lastBackupdate.Date < DateTime.Today)
                    {
                        if (Convert.ToInt16(scheduleDayNumber) == DateTime.Now.Day)
                        {
                            StartDeviceScheduledBackup(deviceSettings);
                        }
                    }
                }
            }
        }

        
        /// <summary>
        /// Opens the data viewer for the device whose drive letter was stored in pnlBase.Tag when
        /// the backup result balloon was shown.
        /// </summary>
        void notiIconTray_BackupResultMessageBalloonTipClicked(object sender, EventArgs e)
        {
            try
            {
                DeviceSettings deviceSettings = null;
                String deviceLetter = String.Empty;

                // Detached first, so later balloons carrying other messages do not trigger this
                // handler again.
                this.notiIconTray.BalloonTipClicked -= this.notiIconTray_BackupResultMessageBalloonTipClicked;
                NotifyIcon icon = (NotifyIcon)sender;
                // A null or non-string Tag leaves the letter empty, and the click then does
                // nothing.
                if (pnlBase.Tag != null && pnlBase.Tag is String)
                {
                    deviceLetter = (String)pnlBase.Tag;
                }
                if (!String.IsNullOrEmpty(deviceLetter))
                {
                    deviceSettings = HostController.Instance.GetDevice(deviceLetter);
                    if (deviceSettings != null)
                    {
                        // CurrentDevice must be set before the call below, because
                        // deviceViewerPane_ControlButtons_Click reads the drive letter from it.
                        HostController.Instance.CurrentDevice = deviceSettings;
                        ControlButtonsClickEventHandler eventHandler = new ControlButtonsClickEventHandler();
                        
                        //Fire deviceViewerPane_ControlButtons_Click with explore action to show data viewer for the corresponding device
                        eventHandler.Action = "Explore";
                        // A null sender tells the handler that there is no viewer pane to hide or
                        // reshow.
                        this.deviceViewerPane_ControlButtons_Click(null, eventHandler);
                        this.ShowFormInNormalState();
                    }
                }
            }
            catch (Exception balloonTipClickExcep)
            {
                // Failures are only logged, so a bad click leaves the window as it was.
                Logger.LogMessage("Error on backup result balloon click : " + balloonTipClickExcep.Message + " :: " + balloonTipClickExcep.StackTrace);
            }
        }

        /// <summary>
        /// Runs a backup when the backup-offer balloon is clicked. Today is recorded as
        /// backup.lastBackupDate and persisted before the backup starts.
        /// </summary>
        void notiIconTray_BalloonTipClicked(object sender, EventArgs e)
        {
            this.notiIconTray.BalloonTipClicked -= this.notiIconTray_BalloonTipClicked;
            ApplicationSettings appsettings = HostController.Instance.AppSettings;
            appsettings.SetSetting("backup.lastBackupDate", DateTime.Today);
            configMgr.SetApplicationConfiguration(appsettings);

            StartBackupNow(true);
            showTooltip = true;
        }

        /// <summary>
        /// Records that the first backup prompt was acknowledged, persists it, and then resets the
        /// landing screen with no device letter.
        /// </summary>
        void notiIconTray_MaidenBackup_BalloonTipClicked(object sender, EventArgs e)
        {
            this.notiIconTray.BalloonTipClicked -= this.notiIconTray_MaidenBackup_BalloonTipClicked;
            ApplicationSettings appsettings = HostController.Instance.AppSettings;
            appsettings.SetSetting("backup.maidenBackupTaken", true);
            configMgr.SetApplicationConfiguration(appsettings);
            this.SetUILandingScenarios(String.Empty, false);
            this.showTooltip = true;
        }

        /// <summary>
        /// Applies a viewer pane button action to HostController's current device. "Explore" shows
        /// the device's data or an encryption error. "SetupDevice" wipes the device's backups and
        /// settings back to a freshly configured state. Any other action only brings the logo to
        /// the front.
        /// </summary>
        void deviceViewerPane_ControlButtons_Click(object sender, ControlButtonsClickEventHandler e)
        {
            try
            {
                // Needs CurrentDevice to be set. A null device throws here, and the catch below
                // only logs it.
                String deviceLetter = HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString();
                DeviceViewerPane ctrlDeviceViewerPane = null;
                if (sender != null)
                {
                    ctrlDeviceViewerPane = (DeviceViewerPane)sender;
                }
                switch (e.Action)
                {
                    case "Explore":
                        // When the device has an encryption error, the error box appears only if
                        // more than one device is configured and the UI is ready. Otherwise the
                        // click does nothing.
                        if (HostController.Instance.CurrentDevice.GetSetting("device.encryptionError") != null && HostController.Instance.CurrentDevice.GetSetting("device.encryptionError").ToString().ToLower().Equals("true"))
                        {
                            if (HostController.Instance.GetNumberOfConfiguredDevices() > 1 && UIReady)
                            {
                                // A closed dialog is disposed and cannot be shown again, so a new
                                // box is created.
                                if (box.IsDisposed)
                                {
                                    box = new EncryptionErrorBox();
                                }
                                // ShowDialog blocks until the box closes, and only then does
                                // device setup run.
                                box.ShowDialog(this);
                                SetupDevice();
                                this.ShowFormInNormalState();
                            }
                        }
                        else
                        {
                            SetMainUI();
                            DeviceSettings deviceSettings = HostController.Instance.GetDevice(deviceLetter);
                            // Looks the device up again by letter after SetMainUI. If it reports
                            // an encryption error under the same conditions as above, only the
                            // window is restored.
                            if (deviceSettings != null && deviceSettings.GetSetting("device.encryptionError") != null && deviceSettings.GetSetting("device.encryptionError").ToString().ToLower().Equals("true") && HostController.Instance.GetNumberOfConfiguredDevices() > 1 && UIReady)
                            {
                                this.ShowFormInNormalState();
                            }
                            else
                            {
                                // A locked device with an empty password that is still known
                                // returns early, leaving the viewer pane visible and the
                                // start-backup state untouched.
                                if (HostController.Instance.CurrentDevice != null && HostController.Instance.CurrentDevice.GetSetting("device.mode").ToString().ToLower().Equals("locked") && HostController.Instance.CurrentDevice.GetSetting("device.password").ToString().Equals(String.Empty))
                                {
                                    DeviceSettings dSettings = HostController.Instance.GetDevice(deviceLetter);
                                    if (dSettings != null)
                                    {
                                        return;
                                    }
                                }
                                if (ctrlDeviceViewerPane != null)
                                {
                                    ctrlDeviceViewerPane.Visible = false;
                                }
                                // Lays out the right panel 10 pixels past the left-center panel,
                                // filling the form less a 53-pixel margin. For example, with Width
                                // 900 and pnlLeftCenter.Right 250, Left is 260 and Width is 900 -
                                // 260 - 53 = 587. Skipped while an unsupported-version form
                                // exists.
                                if (HostController.Instance.CurrentDevice != null && UIReady)
                                {
                                    DeviceSettings device = HostController.Instance.GetDevice(deviceLetter);
                                    if (device != null && unsupportedVersionFrm == null)
                                    {
                                        pnlLeftCenter.Visible = true;
                                        pnlRight.Left = pnlLeftCenter.Right + 10;
                                        pnlRight.Width = Width - pnlRight.Left - 53;
                                        pnlRight.Height = Height - pnlTop.Height - 53;
                                    }
                                }
                                EnableStartBackup(true);
                                // The pane comes back for a locked device or when the UI is not
                                // ready. This "locked" test is case-sensitive, unlike the
                                // lower-cased one above.
                                if (((HostController.Instance.CurrentDevice != null && HostController.Instance.CurrentDevice.GetSetting("device.mode").ToString().Equals("locked")) || !UIReady) && ctrlDeviceViewerPane != null)
                                {
                                    ctrlDeviceViewerPane.Visible = true;
                                }
                            }
                        }
                        break;

                    // Resets the current device as if newly set up. Any running backup is stopped,
                    // its cloud backup data is deleted, and every status, count and service entry
                    // is cleared.
                    case "SetupDevice":
                        if (ctrlDeviceViewerPane != null)
                        {
                            ctrlDeviceViewerPane.Visible = false;
                        }
                        pnlLeftCenter.Visible = true;
                        pnlRight.Left = pnlLeftCenter.Right + 10;
                        // Seeds a missing status so that the ToString calls on the next line do
                        // not hit null.
                        if (HostController.Instance.CurrentDevice.GetSetting("device.backupStatus") == null)
                        {
                            HostController.Instance.SetDeviceSettings(deviceLetter, "device.backupStatus", BackupStatus.NoServicesConfigured.ToString());
                        }
                        // The flag is set before StopBackup runs, and only when a backup is in
                        // progress or partially done.
                        if (HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString().Equals(BackupStatus.InProgress.ToString()) || HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString().Equals(BackupStatus.PartialBackupDone.ToString()))
                        {
                            this.isSetupDeviceClicked = true;
                            this.StopBackup(false, HostController.Instance.CurrentDevice);
                        }
                        // Deletes the device's backed-up data before the settings are reset.
                        deviceMgr.DeleteCloudbackup(HostController.Instance.CurrentDevice);
                        HostController.Instance.SetDeviceSettings(deviceLetter, "device.isConfigured", "true");
                        HostController.Instance.SetDeviceSettings(deviceLetter, "device.lastBackupError", "");
                        // An empty date makes StartDeviceBackup treat the device as never backed
                        // up, that is, as one month overdue.
                        HostController.Instance.SetDeviceSettings(deviceLetter, "device.lastSuccessfulBackupDate", "");
                        HostController.Instance.SetDeviceSettings(deviceLetter, "device.backupStatus", BackupStatus.NoServicesConfigured.ToString());
                        HostController.Instance.SetDeviceSettings(deviceLetter, "device.backupInProgress", "false");
                        HostController.Instance.SetDeviceSettings(deviceLetter, "device.lastStatusUpdateDateTime", DateTime.Now);
                        // Version and culture are copied from the application settings, so the
                        // device takes the app's current values.
                        HostController.Instance.SetDeviceSettings(deviceLetter, "device.version", HostController.Instance.AppSettings.GetSetting("app.Version").ToString());
                        HostController.Instance.SetDeviceSettings(deviceLetter, "device.culture", HostController.Instance.AppSettings.GetSetting("app.culture"));
                        HostController.Instance.SetDeviceSettings(deviceLetter, "device.encryptionError", "false");

                        // Looks up the backup folder name in the entry assembly's resources,
                        // localized to the app culture. The resulting name is stored on the
                        // device.
                        ResourceManager objResourceMgr = new ResourceManager("SelleTor.CloudCatcher.Properties.Resources",
                        Assembly.GetEntryAssembly());

                        CultureInfo culture = new CultureInfo(HostController.Instance.AppSettings.GetSetting("app.culture").ToString());
                        String folderName = objResourceMgr.GetString("CloudBackup_FolderName", culture);
                        HostController.Instance.SetDeviceSettings(deviceLetter, "CloudBackup_FolderName", folderName);

                        // Replaces the service list with an empty one and persists the device. The
                        // counters and configured flag that follow are set after this save.
                        HostController.Instance.CurrentDevice.ServiceSettings = new List<ServiceSettings>();
                        configMgr.SetDeviceConfiguration(HostController.Instance.CurrentDevice);
                        HostController.Instance.SetDeviceSettings(deviceLetter, "device.totalBackupItemCount", 0);
                        HostController.Instance.SetDeviceSettings(deviceLetter, "device.totalBackupItemSize", 0);
                        HostController.Instance.SetDeviceSettings(deviceLetter, "device.isConfigured", "true");
                        notiIconTray.Icon = Properties.Resources.Tray_Icon_Default;
                        this.SetMainUI();
                        pictBoxLogo.BringToFront();
                        break;
                }
            }
            catch (Exception controlButtonsClickEventHandlerExcep)
            {
                // Only the stack trace is logged. In every case, the finally block below keeps the
                // logo on top.
                Logger.LogMessage(controlButtonsClickEventHandlerExcep.StackTrace);
            }
            finally
            {
                pictBoxLogo.BringToFront();
            }
        }

        /// <summary>
        /// Handles the backup engine's start notification for one service on one device. Status is
        /// stored and saved first, and the UI is then updated through BeginInvoke.
        /// </summary>
        void srvFacade_OnBackupStarted(BackupEventArgs backupEventArgs)
        {
            try
            {
                String deviceLetter = backupEventArgs.DeviceSettings.GetSetting("device.driveletter").ToString();
                // A drive letter that no longer exists as a directory means the device was
                // removed, and the event is ignored.
                if (Directory.Exists(deviceLetter))
                {
                    // The device is marked in progress and saved before the service's own result
                    // is recorded.
                    HostController.Instance.SetDeviceSettings(deviceLetter, "device.backupStatus", BackupStatus.InProgress.ToString());
                    HostController.Instance.SetDeviceSettings(deviceLetter, "device.backupInProgress", "true");
                    HostController.Instance.SaveDeviceSettings(deviceLetter);
                    // Three outcomes are stored on the service. A start failure gets a message
                    // with a placeholder built from the detail and service id. A partial backup
                    // gets the raw detail. Anything else records the status name as the service's
                    // state.
                    if (backupEventArgs.BackupStatus == BackupStatus.BackupStartFail)
                    {
                        string errorString = Common.GetErrorMessage(backupEventArgs.Detail, backupEventArgs.ServiceName);
                        backupEventArgs.ServiceSettings.SetSetting("service.backupError",
                            GetErrorMessageWithPlaceHolder(backupEventArgs.Detail,backupEventArgs.ServiceSettings.GetSetting("service.serviceId").ToString()));
                    }
                    else if (backupEventArgs.BackupStatus == BackupStatus.PartialBackupDone)
                    {
                        backupEventArgs.ServiceSettings.SetSetting("service.backupError", backupEventArgs.Detail);
                    }
                    else
                    {
                        backupEventArgs.ServiceSettings.SetSetting("service.backupState", backupEventArgs.BackupStatus.ToString());
                    }
                    HostController.Instance.SetDeviceSettings(deviceLetter, "device.lastStatusUpdateDateTime", DateTime.Now);
                    HostController.Instance.SaveDeviceServiceSettings(deviceLetter, backupEventArgs.ServiceSettings);
                    // For the current device, the status and service pane show the in-progress
                    // state.
                    if (!formIsClosing && isCurrentDevice(backupEventArgs.DeviceSettings))
                    {
                        this.BeginInvoke(new SetBackupStatusCallback(SetBackupStatus), BackupStatus.InProgress, HostController.Instance.CurrentDevice, false, false);
                        this.BeginInvoke(new SetBackupStatusServicePaneCallback(SetServicePaneBackupStatus), backupEventArgs);
                    }
                    // When the event belongs to another device, the current device's own stored
                    // status is redisplayed, so that the other device's backup does not appear as
                    // its progress.
                    if (HostController.Instance.CurrentDevice != null && !formIsClosing && !isCurrentDevice(backupEventArgs.DeviceSettings))
                    {
                        // Seeds the enum value itself. The Enum.Parse below works on its ToString
                        // either way, while an unknown string would throw there and be logged.
                        if (HostController.Instance.CurrentDevice.GetSetting("device.backupStatus") == null)
                        {
                            HostController.Instance.CurrentDevice.SetSetting("device.backupStatus", BackupStatus.NoServicesConfigured);
                        }
                        this.BeginInvoke(new SetBackupStatusCallback(SetBackupStatus),
                            (BackupStatus)Enum.Parse(typeof(BackupStatus), HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString()),
                            HostController.Instance.CurrentDevice, false, false);
                    }
                }
            }
            catch (Exception backupStartedExcep)
            {
                Logger.LogMessage(backupStartedExcep.StackTrace);
            }
        }

        /// <summary>
        /// Handles the buttons of the service settings pane. The sender's Tag selects the branch:
        /// save on Done, remove the service on TerminateService, close without saving on Back or
        /// Cancel, and re-enable backup on Error.
        /// </summary>
        void settings_SettingsDoneClicked(object sender, PluginSettingsEventArgs settingArgs)
        {
            try
            {
                Control settingClickedcontrol = (Control)sender;
                List<ServiceSettings> deviceServices = null;
                // A sender whose Tag is null throws here, and the catch only logs it.
                switch (settingClickedcontrol.Tag.ToString())
                {
                    case "Done":
                        if (settingArgs != null && settingArgs.ServiceSettings != null)
                        {
                            //On done button click, save settings to the config file
                            //2.update the setting in the device settings.
                            String serviceId = settingArgs.ServiceSettings.GetSetting("service.serviceId").ToString();

                            // Builds resource keys from the service id and name. For example, id
                            // "ab-12" reads "PluginName_ab12", and a name "My Drive" then reads
                            // "MyDrive_FolderName" in the device's culture.
                            string tempServiceName = Properties.Resources.ResourceManager.GetString("PluginName_" + serviceId.Replace("-", ""));
                            CultureInfo culture = new CultureInfo(HostController.Instance.CurrentDevice.GetSetting("device.culture").ToString());
                            string folderName = Properties.Resources.ResourceManager.GetString(tempServiceName.Replace(" ", "") + "_FolderName", culture);
                            settingArgs.ServiceSettings.SetSetting("service.folderName", folderName);
                            //clear the backup queue of the service when it is disabled
                            if (settingArgs.ServiceSettings.GetSetting("service.enabled").ToString().ToLower().Equals("false"))
                            {
                                BackupEngine.Instance.ClearBackupQueue(HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString(), settingArgs.ServiceSettings.GetSetting("service.serviceId").ToString());
                            }

                            // If the save fails, the error is shown in the settings control and
                            // the method returns. The pane stays open so the user can retry.
                            try
                            {
                                HostController.Instance.SetDeviceSettings(HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString(), "device.lastStatusUpdateDateTime", DateTime.Now);
                                HostController.Instance.SaveDeviceSettings(HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString());
                                HostController.Instance.SaveDeviceServiceSettings(HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString(), settingArgs.ServiceSettings);
                            }
                            catch (JALREMEXException cmSetSvcEx)
                            {
                                // Assumes that the pane's first child control implements
                                // IPluginSettings.
                                IPluginSettings settings = (IPluginSettings)this.pnlServiceSettings.Controls[0];
                                settings.ShowError(Properties.Resources.Error_513);
                                Logger.LogMessage(cmSetSvcEx.StackTrace);
                                return;
                            }

                            deviceServices = HostController.Instance.CurrentDevice.ServiceSettings;
                            this.serPane.SetConfiguredServicesList(serviceId, this.isInitialized);
                            this.EnableStartBackup(true);
                            // Called directly rather than through BeginInvoke. An empty stored
                            // status falls back to NoServicesConfigured.
                            if (!String.IsNullOrEmpty(HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString()))
                            {
                                SetBackupStatus((BackupStatus)Enum.Parse(typeof(BackupStatus), HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString()), HostController.Instance.CurrentDevice, false, false);
                            }
                            else
                            {
                                SetBackupStatus(BackupStatus.NoServicesConfigured, HostController.Instance.CurrentDevice, false, false);
                            }
                        }
                        // The pane is cleared and hidden even when the arguments carried no
                        // settings.
                        this.pnlServiceSettings.Controls.Clear();
                        this.pnlServiceSettings.Visible = false;
                        break;
                    case "TerminateService":
                        // Clears browser data first, then deletes the service's backup data,
                        // removes it from the device's list and drops its queued items.
                        this.ctrldataViewerPane.ClearBrowserData();
                        if (settingArgs != null && settingArgs.ServiceSettings != null)
                        {
                            configMgr.DeleteServiceBackup(settingArgs.ServiceSettings, HostController.Instance.CurrentDevice);
                            HostController.Instance.CurrentDevice.ServiceSettings.Remove(settingArgs.ServiceSettings);
                            serPane.SetConfiguredServicesList(String.Empty, this.isInitialized);
                            this.SetStorageInformation();
                            this.EnableStartBackup(true);
                            BackupEngine.Instance.ClearBackupQueue(HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString(), settingArgs.ServiceSettings.GetSetting("service.serviceId").ToString());
                            // When the last service is removed, the device returns to the
                            // no-services state. Date and error are cleared, the status is saved,
                            // the icon is reset and start is disabled.
                            if (HostController.Instance.CurrentDevice.ServiceSettings.Count == 0)
                            {
                                HostController.Instance.CurrentDevice.SetSetting("device.lastBackupError", "");
                                HostController.Instance.CurrentDevice.SetSetting("device.lastSuccessfulBackupDate", "");
                                HostController.Instance.CurrentDevice.SetSetting("device.backupStatus", BackupStatus.NoServicesConfigured.ToString());
                                HostController.Instance.SaveDeviceSettings(HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString());
                                notiIconTray.Icon = Properties.Resources.Tray_Icon_Default;
                                this.EnableStartBackup(false);
                                this.ShowServiceSetupInformation();
                                ctrlAppMessagePane.ShowNoServiceConfiguredMessage();
                                ctrlTopPane.SetNoDeviceConnectedInfo();
                                // The storage pane gets false when there is no current device or
                                // the device viewer is showing, and true otherwise.
                                if (HostController.Instance.CurrentDevice == null || pnlDeviceViewer.Visible == true)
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
                                // The error text holds entries separated by "|". The service id is
                                // cut out together with the four characters before it, and then a
                                // stray leading or trailing "|" is trimmed. Only the first
                                // occurrence is cut. For example, "abcd1111|wxyz2222" with id
                                // "2222" loses indices 9 to 16, leaving "abcd1111|", which is
                                // trimmed to "abcd1111".
                                String deviceBackupError = HostController.Instance.CurrentDevice.GetSetting("device.lastBackupError").ToString();
                                if (!String.IsNullOrEmpty(deviceBackupError))
                                {
                                    String serId = settingArgs.ServiceSettings.GetSetting("service.serviceId").ToString();
                                    if (deviceBackupError.Contains(serId))
                                    {
                                        deviceBackupError = deviceBackupError.Remove(deviceBackupError.IndexOf(serId) - 4, serId.Length + 4);
                                        if (deviceBackupError.StartsWith("|"))
                                        {
                                            deviceBackupError = deviceBackupError.Remove(0, 1);
                                        }
                                        if (deviceBackupError.EndsWith("|"))
                                        {
                                            deviceBackupError = deviceBackupError.Remove(deviceBackupError.Length - 1);
                                        }
                                    }
                                    // Saved and the top pane rebuilt whenever any error text
                                    // existed, even if it did not mention this service.
                                    HostController.Instance.CurrentDevice.SetSetting("device.lastBackupError", deviceBackupError);
                                    HostController.Instance.SaveDeviceSettings(HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString());
                                    InitializeTopPaneCtrl();
                                }
                            }
                        }
                        // Clearing AcceptButton stops Enter from triggering a button of the closed
                        // pane.
                        this.AcceptButton = null;
                        break;
                    // Closes the pane without saving. With no services left, the setup prompts are
                    // shown. Otherwise the previously selected service control is selected again.
                    case "Back":
                    case "Cancel":
                        this.pnlServiceSettings.Visible = false;
                        this.pnlServiceSettings.Controls.Clear();
                        deviceServices = HostController.Instance.CurrentDevice.ServiceSettings;
                        if (deviceServices == null || deviceServices.Count == 0)
                        {
                            this.serPane.SetConfiguredServicesList(String.Empty, this.isInitialized);
                            this.ShowServiceSetupInformation();
                            ctrlAppMessagePane.ShowNoServiceConfiguredMessage();
                            if (HostController.Instance.CurrentDevice == null || pnlDeviceViewer.Visible == true)
                            {
                                ctrlDeviceStorage.SetNoDeviceConnectedInfo(false);
                            }
                            else
                            {
                                ctrlDeviceStorage.SetNoDeviceConnectedInfo(true);
                            }
                            ctrlTopPane.SetNoDeviceConnectedInfo();
                        }
                        else
                        {
                            if (this.lastServiceControl != null)
                            {
                                this.lastServiceControl.SelectControl();
                            }
                        }
                        this.EnableStartBackup(true);
                        this.AcceptButton = null;
                        break;

                    case "Error":
                        this.EnableStartBackup(true);
                        break;
                }
                // Runs after every branch, including unknown tags, to bring the form forward.
                this.Activate();
                this.BringToFront();
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
            finally
            {
                pictBoxLogo.BringToFront();
            }
        }

        /// <summary>
        /// Stores running totals for the device on every update. The UI is refreshed only for the
        /// current device while a backup is in progress and the form is open.
        /// </summary>
        void srvFacade_OnBackupStateUpdate(Int64 totBackeupItmcount, Double totSizeOfItemsBackeupBytes, DeviceSettings deviceSettings)
        {
            try
            {
                String deviceLetter = deviceSettings.GetSetting("device.driveletter").ToString();
                if (Directory.Exists(deviceLetter))
                {
                    HostController.Instance.SetDeviceSettings(deviceLetter, "device.totalBackupItemCount", totBackeupItmcount);
                    HostController.Instance.SetDeviceSettings(deviceLetter, "device.totalBackupItemSize", totSizeOfItemsBackeupBytes);
                    if (backupInProgress && !formIsClosing && isCurrentDevice(deviceSettings))
                    {
                        HostController.Instance.SetDeviceSettings(deviceLetter, "device.lastStatusUpdateDateTime", DateTime.Now);
                        // When both totals are still zero, the displayed status is left as it was.
                        if (totBackeupItmcount != 0 || totSizeOfItemsBackeupBytes != 0)
                        {
                            this.BeginInvoke(new SetBackupStatusCallback(SetBackupStatus), BackupStatus.InProgress, deviceSettings, false, true);
                        }
                    }
                }
            }
            catch (Exception updateBackupEventExcep)
            {
                Logger.LogMessage(updateBackupEventExcep.StackTrace);
            }
        }

        /// <summary>
        /// Compares drive letters with exact, case-sensitive string equality. It returns false when
        /// there is no current device and throws if deviceSettings is null.
        /// </summary>
        private static bool isCurrentDevice(DeviceSettings deviceSettings)
        {
            return (HostController.Instance.CurrentDevice != null && deviceSettings.GetSetting("device.driveletter").ToString().Equals(HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString()));
        }
    }
}
