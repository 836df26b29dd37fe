/*
 * Reacts to devices being connected or removed and runs two timers: one starts backups of the
 * connected devices that are due, the other checks for application updates. SetBackupScheduler
 * copies the frequency, day and time settings into form fields and arms timerScheduler through
 * SetBackupSchedulerInterval. Each scheduler tick re-arms the timer for the same time tomorrow and
 * queues StartScheduledBackup onto the form's thread with BeginInvoke. SetUILandingScenarios
 * rebuilds the device viewer and decides whether the window is shown, minimized to the tray or
 * left as it is. The schedule fields and the backupInProgress flag are shared by all of these
 * methods, so SetBackupScheduler has to run before the scheduler timer first fires.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Globalization;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Drawing.Drawing2D;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.DeviceInterface;
using SelleTor.CloudCatcher.Code;
using Selletor.CloudBackup.Common;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// The main form of this application.
    /// </summary>
    public partial class JALREMEXMainForm : System.Windows.Forms.Form, ISCBUPluginVisible
    {
        /// <summary>
        /// Set Form UI for No Device
        /// </summary>
        private void SetFormForNoDevice()
        {
            // Hides the device panes and shows the message pane's no-device text. It also restores
            // the default tray icon and disables starting a backup, because there is nothing to
            // back up.
            pnlLeftCenter.Visible = false;
            serPane.CloseBubbleForm();
            ShowServiceSetupInformation();
            pnlRight.Left = 150;
            pnlRight.Visible = true;
            ctrlAppMessagePane.ShowNoDeviceConnectedMessage();
            ctrlAppMessagePane.BringToFront();
            pnlBase.Visible = true;
            ctrlAppMessagePane.Visible = true;
            notiIconTray.Icon = Properties.Resources.Tray_Icon_Default;
            ctrlDeviceStorage.ShowDeviceInfo(false);
            pictBoxLogo.BringToFront();
            EnableStartBackup(false);
        }

        /// <summary>
        /// Gives code outside the form access to the tray context menu.
        /// </summary>
        public ContextMenuStrip TrayMenu
        {
            get { return mnuTrayMenu; }
        }

        /// <summary>
        /// Method to handle the Landing
        /// </summary>
        /// <param name="driveLetter"></param>
        private void SetUILandingScenarios(string driveLetter, bool isLanding)
        {
            try
            {
                // Closes or hides any overlay left open from the previous state before the panes
                // are reset to their no-device defaults.
                if (frmFadded != null)
                {
                    frmFadded.Close();
                }
                if (currentopenLightBox != null)
                {
                    currentopenLightBox.Hide();
                }
                ctrlTopPane.SetNoDeviceConnectedInfo();
                ctrlDeviceStorage.SetNoDeviceConnectedInfo(false);
                ctrldataViewerPane.Visible = false;
                // The rest of this block rebuilds the device viewer only when at least one drive
                // letter is known. Otherwise the else branch lays the form out for no device.
                if (HostController.Instance.GetDriveLettersCollection().Count > 0)
                {
                    ctrlAppMessagePane.Visible = false;
                    bool isSetupDeviceClicked = false;
                    // The setup-mode flag is read from the existing pane before Controls.Clear
                    // removes it, so a refresh that is not a landing keeps setup mode. A landing
                    // always starts with the flag false.
                    if (pnlDeviceViewer.Visible && pnlDeviceViewer.Controls.Count > 0 && !isLanding)
                    {
                        isSetupDeviceClicked = ((DeviceViewerPane)pnlDeviceViewer.Controls[0]).IsForDeviceSetup;
                    }
                    pnlDeviceViewer.Controls.Clear();
                    DeviceViewerPane deviceViewerPane = new DeviceViewerPane();
                    deviceViewerPane.ControlButtons_Click += new JALREMEXControlBase.ControlButtonsClickHandler(deviceViewerPane_ControlButtons_Click);
                    pnlLeftCenter.Visible = false;
                    serPane.CloseBubbleForm();
                    serPane.CloseErrorBubbleForm();
                    // The notification bubble's handlers are detached from the form's Move,
                    // FormClosing, Resize and VisibleChanged events before it is closed. This
                    // keeps the closed bubble from receiving further events. Setting the field to
                    // null lets the next notification create a fresh bubble.
                    if (frmDeviceFullNotification != null)
                    {
                        this.Move -= new EventHandler(frmDeviceFullNotification.ParentMoved);
                        this.FormClosing -= new FormClosingEventHandler(frmDeviceFullNotification.ParentFormClosing);
                        this.Resize -= new EventHandler(frmDeviceFullNotification.ParentFormResize);
                        this.VisibleChanged -= new EventHandler(frmDeviceFullNotification.VisibleChanged);
                        frmDeviceFullNotification.OnControlClicked -= new BubbleForm.ControlClicked(this.frmDeviceFullNotification_OnControlClicked);
                        frmDeviceFullNotification.Close();
                        frmDeviceFullNotification = null;
                    }
                    pnlRight.Left = 150;
                    pnlRight.Visible = true;
                    pnlDeviceViewer.Controls.Add(deviceViewerPane);
                    pnlDeviceViewer.Dock = DockStyle.Fill;
                    pnlDeviceViewer.Visible = true;
                    pnlDeviceViewer.BringToFront();
                    deviceViewerPane.SetDevices(isSetupDeviceClicked);

                    // Applies when the current device is in locked mode with no stored password.
                    // Both exits below return early, so the storage info, EnableStartBackup and
                    // the scheduled-backup start at the end of the method are skipped.
                    if (HostController.Instance.CurrentDevice.GetSetting("device.mode").ToString().ToLower().Equals("locked") && HostController.Instance.CurrentDevice.GetSetting("device.password").ToString().Equals(string.Empty))
                    {
                        if (HostController.Instance.CurrentDevice.GetSetting("device.encryptionError") != null && HostController.Instance.CurrentDevice.GetSetting("device.encryptionError").ToString().ToLower().Equals("true"))
                        {
                            // With an encryption error, the form is brought up only when no drive
                            // letter was passed and the form is not closing.
                            if (driveLetter == string.Empty && !formIsClosing)
                            {
                                this.ShowFormInNormalState();
                            }
                            return;
                        }
                        DeviceSettings deviceSettings = HostController.Instance.GetDevice(driveLetter);
                        if (deviceSettings != null)
                        {
                            this.Refresh();
                            pictBoxLogo.BringToFront();
                            return;
                        }
                    }
                    // When the form is meant to stay hidden, it appears only on first run, before
                    // any backup has been taken, and only if the current device has no services
                    // set up. After a first backup it is minimized and hidden to the tray.
                    if (HideForm)
                    {
                        DeviceSettings currentDeviceSetting = HostController.Instance.CurrentDevice;
                        if (currentDeviceSetting != null)
                        {
                            if (!(bool)HostController.Instance.AppSettings.GetSetting("backup.maidenBackupTaken")) // is FTE
                            {                                
                                if (currentDeviceSetting.ServiceSettings.Count <= 0)
                                {
                                    this.ShowFormInNormalState(); // show form
                                }
                            }
                            else
                            {
                                WindowState = FormWindowState.Minimized; // minimize it to tray
                                this.Visible = false;
                            }
                        }
                    }
                    else if (driveLetter == string.Empty || this.Visible)
                    {
                        // The drive list is checked again here. If it has emptied since the first
                        // check, the no-device layout replaces the viewer that was just added.
                        if (HostController.Instance.GetDriveLettersCollection().Count == 0)
                        {
                            SetFormForNoDevice();
                            notiIconTray.Icon = Properties.Resources.Tray_Icon_Default;
                            pnlDeviceViewer.Controls.Clear();
                            pnlDeviceViewer.Visible = false;
                        }
                        if (!formIsClosing)
                        {
                            this.ShowFormInNormalState();
                        }
                    }
                    else if (!String.IsNullOrEmpty(driveLetter))
                    {

                        DeviceSettings deviceSettings = HostController.Instance.GetDevice(driveLetter);
                        Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage("line number 1585");
                        if (!(bool)HostController.Instance.AppSettings.GetSetting("backup.maidenBackupTaken") && deviceSettings != null && deviceSettings.ServiceSettings.Count <= 0)  // is FTE
                        {
                            this.ShowFormInNormalState();
                        }
                        if (deviceSettings != null)
                        {
                            // The tray backup item is enabled when at least one of the device's
                            // services has service.enabled equal to "true", compared without
                            // regard to case.
                            ServiceSettings isEnabled = deviceSettings.ServiceSettings.Find(setting => setting.GetSetting("service.enabled").ToString().ToLower() == "true");
                            if (isEnabled != null)
                            {
                                toolStripMenuItmBackup.Enabled = true;
                            }
                        }
                    }
                }
                else
                {
                    SetFormForNoDevice();
                    notiIconTray.Icon = Properties.Resources.Tray_Icon_Default;
                    pnlDeviceViewer.Controls.Clear();
                    pnlDeviceViewer.Visible = false;
                    // With no devices, the window is brought forward only if the call carried no
                    // drive letter or the window is already visible. A device removal while the
                    // app sits in the tray therefore leaves it hidden.
                    if (driveLetter == string.Empty || this.Visible)
                    {
                        this.ShowFormInNormalState();
                    }
                }
                // Storage details are shown only when the device viewer is hidden and a current
                // device exists. In all other cases they stay hidden.
                if ((pnlDeviceViewer.Visible == true) || (HostController.Instance.CurrentDevice == null))
                {
                    ctrlDeviceStorage.ShowDeviceInfo(false);
                }
                else
                {
                    ctrlDeviceStorage.ShowDeviceInfo(true);
                }
                pictBoxLogo.BringToFront();
                EnableStartBackup(true);
                if (driveLetter != string.Empty && !String.IsNullOrEmpty(backupScheduleFrequency))
                {
                    StartDeviceBackup(driveLetter);
                }
                // Flags a reminder only when more than 40 whole days have passed since the last
                // backup. For example, a last backup 45 days ago gives TotalDays of 45, which sets
                // wakeupBalloon40Days. DateTime.MinValue means no backup has ever been taken, so
                // it never raises the reminder.
                if (isLanding && !backupInProgress)
                {
                    DateTime lastBackupDate = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(HostController.Instance.AppSettings.GetSetting("backup.lastBackupDate"));
                    TimeSpan span = DateTime.Now.Subtract(lastBackupDate);
                    if (lastBackupDate > DateTime.MinValue && span.TotalDays > 40)
                    {
                        wakeupBalloon40Days = true;
                    }
                }
                this.Refresh();
                pictBoxLogo.BringToFront();
            }
            catch (Exception ex)
            {
                // Any failure is logged with its stack trace and swallowed, which can leave the
                // form only partly updated.
                Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage(ex.Message);
                Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Set Backup Scheduler Details from Config File
        /// </summary>
        private void SetBackupScheduler(bool SchedulingModified)
        {
            bool isPolite = false;

            // Each GetSetting result is converted with ToString, so these three fields hold the
            // raw configured text. SetBackupSchedulerInterval parses the time, and
            // StartScheduledBackup compares the frequency and day against that text.
            backupScheduleFrequency = HostController.Instance.AppSettings.GetSetting("backup.backupFrequency").ToString();
            backupScheduleDay = HostController.Instance.AppSettings.GetSetting("backup.weeklyBackupDay").ToString();
            backupScheduleTime = HostController.Instance.AppSettings.GetSetting("backup.dayTime").ToString();
            // TryParse leaves isPolite false when the politeness setting is not "true" or "false"
            // text.
            bool.TryParse(HostController.Instance.AppSettings.GetSetting("backup.politeness").ToString(), out isPolite);

            // An empty frequency turns scheduled backups off. Otherwise the first interval is
            // computed before the timer is enabled, so the first tick lands on the configured
            // time.
            if (backupScheduleFrequency == null || backupScheduleFrequency == "")
                timerScheduler.Enabled = false;
            else
            {
                SetBackupSchedulerInterval(true, SchedulingModified);
                timerScheduler.Enabled = true;
            }
            srvFacade.EnableNetworkManager(isPolite);

        }

        /// <summary>
        /// Checks for upgrade available every week one time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerUpgrader_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            ApplicationSettings appSettings = HostController.Instance.AppSettings;
            try
            {
                DateTime lastUpgradeChecked = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(appSettings.GetSetting("appUpdate.LastUpdateCheck"));
                // On the very first run there is no stored check date, so today is saved as the
                // starting point and no check is made.
                if (lastUpgradeChecked.Equals(DateTime.MinValue))
                {
                    appSettings.SetSetting("appUpdate.LastUpdateCheck", DateTime.Today);
                    configMgr.SetApplicationConfiguration(appSettings);
                }
                else
                {
                    TimeSpan span = DateTime.Today.Subtract(lastUpgradeChecked);
                    // Days > 7 means eight or more whole days. For example, a last check on the
                    // 1st and today the 9th gives 8, which forces a check. Within seven days, a
                    // check runs only on the configured weekday. That weekday name is compared
                    // against today's en-US name, such as "monday", without regard to case.
                    if (span.Days > 7)
                    {
                        CheckIfApplicationUpdateAvailable();
                    }
                    else if (appSettings.GetSetting("appUpdate.dayOfWeek").ToString().ToLower().Equals(DateTime.Now.DayOfWeek.ToString((new System.Globalization.CultureInfo("en-US"))).ToLower()))
                    {
                        CheckIfApplicationUpdateAvailable();
                    }
                }
                // After the first tick the upgrade timer fires once a day: 1000 × 60 × 60 × 24 =
                // 86,400,000 ms.
                timerUpgrader.Interval = 1000 * 60 * 60 * 24;
            }
            catch (Exception ex)
            {
                  Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage("Error while checking upgrades");
                  Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage(ex.Message);

            }
        }

        /// <summary>
        /// OnTimer will trigger the backup process as per the scheduling process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerScheduler_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            MethodInvoker mi = null;

            // Known frequency values are normalized to lower case. Any other value is left
            // unchanged and matches none of the schedule rules in StartScheduledBackup.
            if (backupScheduleFrequency.ToLower() == "day")
            {
                backupScheduleFrequency = "day";
            }
            else if (backupScheduleFrequency.ToLower() == "week")
            {
                backupScheduleFrequency = "week";
            }
            else if (backupScheduleFrequency.ToLower() == "month")
            {
                backupScheduleFrequency = "month";
            }
            // Re-arms the timer for the configured time tomorrow before deciding whether to start,
            // so skipped ticks still keep the daily cadence.
            SetBackupSchedulerInterval(false, false);
            if (!backupInProgress && !formIsClosing)
            {
                if (mi == null)
                {
                    mi = delegate
                    {
                        StartScheduledBackup(backupScheduleFrequency, backupScheduleDay);
                    };
                }
                // The Elapsed event comes from System.Timers, so the backup start is queued
                // through BeginInvoke onto the thread that owns the form's controls. Nothing is
                // queued while a backup runs or the form is closing.
                this.BeginInvoke(mi);
            }
        }

        #region Application Upgrade Management

        /// <summary>
        /// Checks for application update if available
        /// </summary>
        private void CheckIfApplicationUpdateAvailable()
        {
            // No check is made while an upgrade is already waiting to be applied.
            if (!HostController.Instance.IsAppWaitingforUpgrade)
            {
                ApplicationSettings appSettings = HostController.Instance.AppSettings;
                AppUpdateManager updateMgr = new AppUpdateManager(this);
                int status = updateMgr.IsUpgradeAvailable();
                switch (status)
                {
                    case 1: //update available
                        // With automatic updates on, the download starts at once. Otherwise a tray
                        // balloon is shown with a 30000 ms (30 second) timeout, and clicking it
                        // starts the download through the handler subscribed here.
                        if (appSettings.GetSetting("appUpdate.checkUpdate").ToString().ToLower().Equals("true"))
                        {
                            updateMgr.StartDownload();
                        }
                        else
                        {
                            notiIconTray.BalloonTipClicked +=new EventHandler(notiIconTray_UpdateBalloonTipClicked);
                            notiIconTray.ShowBalloonTip(30000, "Cloud Catcher™", SelleTor.CloudCatcher.Properties.Resources.AppUpdate_BalloonMessage, ToolTipIcon.Info);
                           
                        }
                        break;
                    default: //not avaialble
                        break;
                }
            }
        }

        /// <summary>
        /// Downloads update when user checks the baloon tip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void notiIconTray_UpdateBalloonTipClicked(object sender, EventArgs e)
        {
            // Unsubscribes itself first so one balloon click triggers one download attempt.
            // Availability is checked again because it may have changed since the balloon was
            // shown.
            notiIconTray.BalloonTipClicked -= new EventHandler(notiIconTray_UpdateBalloonTipClicked);
            try
            {
                AppUpdateManager updateMgr = new AppUpdateManager(this);
                int status = updateMgr.IsUpgradeAvailable();
                switch (status)
                {
                    case 1: //update available
                        updateMgr.StartDownload();
                        break;
                    default: //not avaialble
                        break;
                }
            }
            catch (Exception ex)
            {
                   Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage("Exception while app update start download - " + ex.Message);
            }
        }
        #endregion

        #region Backup Scheduling Methods

        /// <summary>
        /// Set timer with next time instances based on Frequency and time instances
        /// </summary>
        /// <param name="FirstTimeSchedule">First time or periodic schedule.</param>
        /// <param name="SchedulingModified"></param>
        private void SetBackupSchedulerInterval(bool FirstTimeSchedule, bool SchedulingModified)
        {

            // backupScheduleTime holds only a time of day, so Convert.ToDateTime yields that time
            // on today's date. For example, "14:00" gives today at 14:00.
            DateTime currentDayTime = Convert.ToDateTime(backupScheduleTime);

            if (FirstTimeSchedule)
            {
                // When the schedule was just changed, the timer fires in 5 seconds if the set time
                // equals the current time to the second. It fires at the set time if that time is
                // still ahead today. If the time has already passed, the interval is left
                // unchanged.
                if (SchedulingModified)
                {
                    if (currentDayTime.ToLongTimeString() == DateTime.Now.ToLongTimeString())
                    {
                        timerScheduler.Interval = 5000;
                    }
                    else if (currentDayTime > DateTime.Now)
                    {
                        TimeSpan span = currentDayTime - DateTime.Now;
                        timerScheduler.Interval = span.TotalMilliseconds;
                    }
                }
                else
                {
                    // At startup, a time already passed today makes the timer fire in 5 seconds,
                    // so a missed backup is tried at once. A later time fires after the gap; for
                    // example, 14:00 at 10:00 gives 14,400,000 ms.
                    if ((currentDayTime - DateTime.Now) <= TimeSpan.Zero)
                    {
                        timerScheduler.Interval = 5000;
                    }
                    else if (currentDayTime > DateTime.Now)
                    {
                        TimeSpan span = currentDayTime - DateTime.Now;
                        timerScheduler.Interval = span.TotalMilliseconds;
                    }
                }
            }
            else
            {
                // Periodic re-arm from a tick: the same time tomorrow minus now. A tick at
                // 14:00:00.2 therefore gives about 86,399,800 ms.
                currentDayTime = currentDayTime.AddDays(1);

                TimeSpan span = currentDayTime - DateTime.Now;
                timerScheduler.Interval = span.TotalMilliseconds;
            }
        }


        /// <summary>
        /// Starts device backup based on the configured frequency.
        /// </summary>
        /// <param name="Frequency">Defines the number of times to backup daily/weekly/monthly.</param>
        /// <param name="Day">Defines the weekday or date of month to backup.</param> 
        private void StartScheduledBackup(string Frequency, string Day)
        {
            DateTime lastBackupDate;
            bool validDevice = false;
            // While the lock-mode password dialog is open, the scheduler is set to fire again in
            // 10 seconds and nothing is started.
            if (this.LockModePasswordfrm != null)
            {
                timerScheduler.Interval = 10000;
                return;
            }
            if (isSetupDeviceClicked)
            {
                isSetupDeviceClicked = false;
            }
            // Running totals are cleared before each scheduled pass so the counts cover only this
            // run.
            totalBackedupItemCount = 0;
            totalBackedupItemSize = 0;
            List<DeviceSettings> lockedModeDevices = new List<DeviceSettings>();
            List<DeviceSettings> nonLockedModeDevices = new List<DeviceSettings>();

            List<string> driveLetters = HostController.Instance.GetDriveLettersCollection();
            foreach (string driveLetter in driveLetters)
            {
                validDevice = false;
                DeviceSettings device = HostController.Instance.GetDevice(driveLetter);
                if (device != null && device.GetSetting("device.isConfigured").ToString().ToLower().Equals("true"))
                {
                    string str = device.GetSetting("device.version").ToString();
                    string appVersion = HostController.Instance.AppSettings.GetSetting("app.Version").ToString();
                    // A status of 2 rules the device out. A status of 1 rewrites the device
                    // resources and stamps the device with the app version, unless the device
                    // version is "1.0.7".
                    int status = Selletor.CloudBackup.Common.Common.CompareVersionWithAppVersion(appVersion, str);
                    if (status == 2)
                    {
                        validDevice = false;
                    }
                    else
                    {
                        if (status == 1 && !str.Equals("1.0.7"))
                        {
                            deviceMgr.WriteDeviceResources(device);
                            device.SetSetting("device.version", appVersion);
                            HostController.Instance.SaveDeviceSettings(driveLetter);
                        }
                        // skip a device that has never backed up successfully but was already attempted without error since the scheduled time
                        string lastSuccessfulBackupDate = device.GetSetting("device.lastSuccessfulBackupDate").ToString();
                        if (lastSuccessfulBackupDate.Equals(DateTime.MinValue.ToString()) && string.IsNullOrEmpty(device.GetSetting("device.lastBackupError").ToString())
                            && Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(device.GetSetting("device.lastStatusUpdateDateTime"), true) > Convert.ToDateTime(backupScheduleTime))
                        {
                            validDevice = false;
                        }
                        else
                        {
                            // Without a usable last-success date, the last backup is taken as one
                            // month ago. That satisfies the day rule, and the 7-day and 28-day
                            // gaps, so the device is due on its next matching day.
                            if (!(device.GetSetting("device.lastSuccessfulBackupDate").ToString().Equals(string.Empty) || device.GetSetting("device.lastSuccessfulBackupDate").ToString().Equals(DateTime.MinValue.ToString())))
                            {
                                lastBackupDate = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(device.GetSetting("device.lastSuccessfulBackupDate"));
                            }
                            else
                            {
                                lastBackupDate = DateTime.Now.AddMonths(-1);
                            }
                            // Daily: due when today's date is later than the last backup's date.
                            // Weekly: at least 7 days have passed and today's invariant weekday
                            // name equals Day exactly, such as "Sunday".
                            if (Frequency.ToLower() == "day")
                            {
                                if (DateTime.Today > lastBackupDate.Date)
                                {
                                    validDevice = true;
                                }
                            }
                            else if (Frequency.ToLower() == "week")
                            {
                                if ((DateTime.Now.Date - lastBackupDate.Date) >= new TimeSpan(7, 0, 0, 0))
                                {
                                    if (DateTime.Today.ToString("dddd", System.Globalization.CultureInfo.InvariantCulture) ==
                                          Day)
                                    {
                                        validDevice = true;
                                    }
                                }
                            }
                            else if (Frequency.ToLower() == "month")
                            {
                                // Monthly: Day carries a two-character suffix, which is removed.
                                // For example, "15th" becomes "15" and "1st" becomes "1". The
                                // device is due when at least 28 days have passed and today's day
                                // of month equals that number.
                                string day = Day.Substring(0, Day.Length - 2);
                                if ((DateTime.Now.Date - lastBackupDate.Date) >= new TimeSpan(28, 0, 0, 0))
                                {
                                    if (Convert.ToInt16(day) == DateTime.Now.Day)
                                    {
                                        validDevice = true;
                                    }
                                }
                            }
                        }
                    }
                    // Due devices are sorted. A locked device with no stored password goes to the
                    // list that needs a password prompt. Other devices are queued only if a
                    // service is enabled and no encryption error is flagged. Devices at version
                    // "1.0.7" are queued in neither list.
                    if (validDevice && device.GetSetting("device.isConfigured").ToString().ToLower().Equals("true"))
                    {
                        if (device.GetSetting("device.mode").ToString().ToLower().Equals("locked") && device.GetSetting("device.password").ToString().Equals(string.Empty))
                        {
                            if (!device.GetSetting("device.version").ToString().Equals("1.0.7"))
                            {
                                lockedModeDevices.Add(device);
                            }
                        }
                        else
                        {
                            ServiceSettings isEnabled = device.ServiceSettings.Find(setting => setting.GetSetting("service.enabled").ToString().ToLower() == "true" );
                            if (isEnabled != null)
                            {
                                if (device.GetSetting("device.EncryptionError") != null && device.GetSetting("device.EncryptionError").ToString().ToLower().Equals("true"))
                                {

                                }
                                else
                                {
                                    if (device.GetSetting("device.mode").ToString().ToLower().Equals("locked") && device.GetSetting("device.password").ToString().Equals(string.Empty))
                                    {
                                        if (!device.GetSetting("device.version").ToString().Equals("1.0.7"))
                                        {
                                            lockedModeDevices.Add(device);
                                        }
                                    }
                                    else
                                    {
                                        if (!device.GetSetting("device.version").ToString().Equals("1.0.7"))
                                        {
                                            nonLockedModeDevices.Add(device);
                                        }
                                    }
                                }
                            }
                        }
                        // The stored backup counters are reset for every due device, including
                        // devices that were not queued.
                        HostController.Instance.SetDeviceSettings(driveLetter, "device.totalBackupItemCount", 0);
                        HostController.Instance.SetDeviceSettings(driveLetter, "device.totalBackupItemSize", 0);
                    }
                }
            }

            if (lockedModeDevices.Count > 0 || nonLockedModeDevices.Count > 0)
            {
                // A visible service settings panel is closed before backups start. The form then
                // shows either the no-service message or the last selected service again.
                if (pnlServiceSettings.Visible)
                {
                    pnlServiceSettings.Visible = false;
                    pnlServiceSettings.Controls.Clear();

                    List<ServiceSettings> sets = null;
                    sets = HostController.Instance.CurrentDevice.ServiceSettings;
                    if (sets == null || sets.Count == 0)
                    {
                        serPane.SetConfiguredServicesList(string.Empty, isInitialized);
                        ShowServiceSetupInformation();
                        ctrlAppMessagePane.ShowNoServiceConfiguredMessage();
                        if ((HostController.Instance.CurrentDevice == null) || (pnlDeviceViewer.Visible == true))
                        {
                            ctrlDeviceStorage.SetNoDeviceConnectedInfo(false);
                        }
                        else
                        {
                            ctrlDeviceStorage.SetNoDeviceConnectedInfo(true);
                        }
                        ctrlTopPane.SetNoDeviceConnectedInfo();
                    }
                    else if (lastServiceControl != null)
                    {
                        lastServiceControl.SelectControl();
                    }
                }
                if (HostController.Instance.CurrentDevice != null && HostController.Instance.CurrentDevice.GetSetting("device.mode").ToString().Equals("locked") && ctrldataViewerPane.Visible)
                {
                    ctrldataViewerPane.SetDataViewerForLockedMode(true);
                }

                bool start = false;

                // Every queued device that has at least one service starts backing up here. The
                // start flag records whether any actually began, so the tray menu and start button
                // change only in that case.
                foreach (DeviceSettings item in nonLockedModeDevices)
                {
                    if (item.ServiceSettings != null && item.ServiceSettings.Count > 0)
                    {
                        HostController.Instance.IsBackUpInProgress = true;
                        srvFacade.StartBackup(item);
                        start = true;
                    }
                }

                if (start)
                {
                    serPane.CloseErrorBubbleForm();
                    backupInProgress = true;
                    toolStripMenuItmBackup.Text = Properties.Resources.TrayMenu_StopBackup_Text;
                    toolStripMenuItmBackup.Enabled = true;
                    EnableStartBackup(false);
                }

                start = false;

                // Only the first locked device is handled on each run; the others wait for a later
                // tick. Its version status decides between the unsupported-version popup, a
                // resource rewrite, or the password prompt.
                if (lockedModeDevices.Count > 0)
                {
                    DeviceSettings device = lockedModeDevices[0];
                    if (device.GetSetting("device.isConfigured").ToString().ToLower().Equals("true"))
                    {
                        string str = device.GetSetting("device.version").ToString();
                        string appVersion = HostController.Instance.AppSettings.GetSetting("app.Version").ToString();
                        string drive = device.GetSetting("device.driveletter").ToString();
                        int status = Selletor.CloudBackup.Common.Common.CompareVersionWithAppVersion(appVersion, str);
                        switch (status)
                        {
                            case 2:
                                // The unsupported-version form is created once and reused on later
                                // runs. It is shown only when UIReady is set, with the first
                                // ShowPopUpForm flag set only while the window is visible and not
                                // minimized.
                                if (unsupportedVersionFrm == null)
                                {
                                    unsupportedVersionFrm = new UnSupportedVersionForm();
                                    unsupportedVersionFrm.OnControlClicked += new UnSupportedVersionForm.ControlClicked(unsupportedVersionFrm_OnControlClicked);
                                    unsupportedVersionFrm.Owner = this;
                                    unsupportedVersionFrm.TopMost = true;
                                    unsupportedVersionFrm.DriveLetter = drive;
                                }
                                if (UIReady && this.Visible && WindowState != FormWindowState.Minimized)
                                {
                                    ShowPopUpForm(unsupportedVersionFrm, true, true);
                                }
                                else if (UIReady)
                                {
                                    ShowPopUpForm(unsupportedVersionFrm, false, true);
                                }
                                break;
                            case 1:
                                {
                                    if (str.Equals("1.0.7"))
                                    {

                                    }
                                    else
                                    {
                                        deviceMgr.WriteDeviceResources(device);
                                        device.SetSetting("device.version", appVersion);
                                        HostController.Instance.SaveDeviceSettings(drive);
                                    }
                                }
                                break;
                            default:
                                {
                                    // The password prompt opens only if none is already open. It
                                    // is placed at the bottom-right of the primary screen's
                                    // working area; for example, a working area whose right edge
                                    // is 1920 with a 400-wide form gives x = 1520. ShowDialog
                                    // blocks this method until the prompt closes.
                                    if (LockModePasswordfrm == null)
                                    {
                                        LockModePasswordfrm = new LockModePasswordForm(device);
                                        LockModePasswordfrm.DeviceSettings = device;
                                        LockModePasswordfrm.OnDone += new LockModePasswordForm.DoneCallback(LockModePasswordfrm_OnDone);
                                        LockModePasswordfrm.StartPosition = FormStartPosition.Manual;
                                        LockModePasswordfrm.Location = new System.Drawing.Point((Screen.PrimaryScreen.WorkingArea.Right - LockModePasswordfrm.Width), (Screen.PrimaryScreen.WorkingArea.Bottom - LockModePasswordfrm.Height));
                                        LockModePasswordfrm.TopMost = true;
                                        LockModePasswordfrm.Tag = this;
                                        LockModePasswordfrm.ShowDialog();
                                    }
                                }
                                break;
                        }
                    }
                }

                // While a backup runs, the service setup links are disabled and the tray icon
                // animation is started if it is not already running.
                if (backupInProgress)
                {
                    ctrldataViewerPane.ActivateServiceSetupLink = false;
                    ctrlAppMessagePane.ActivateServiceSetupLink = false;
                    toolStripMenuItmBackup.Text = Properties.Resources.TrayMenu_StopBackup_Text;
                    if (aniNotifyIconAniMgr == null || !aniNotifyIconAniMgr.IsAnimationStarted(AnimationManager.ANIMATION_TYPE.TRAY))
                    {
                        aniNotifyIconAniMgr.StartAnimation(notiIconTray, AnimationManager.ANIMATION_TYPE.TRAY, AnimationManager.ANIMATION_SPEED.FAST, notiIconTray.Icon.ToBitmap());
                    }
                }
            }

        }

        /// <summary>
        /// Starts the backup of a single configured device.
        /// </summary>
        /// <param name="device">Settings of the device to back up.</param>
        private void StartDeviceScheduledBackup(DeviceSettings device)
        {

            if (device.GetSetting("device.isConfigured").ToString().ToLower().Equals("true"))
            {
                // skip a device that has never backed up successfully but was already attempted without error since the scheduled time
                string lastSuccessfulBackupDate = device.GetSetting("device.lastSuccessfulBackupDate").ToString();
                // Uses the same skip rule as the scheduled pass, but no frequency, day or version
                // test is applied to this single device.
                if (lastSuccessfulBackupDate.Equals(DateTime.MinValue.ToString()) && string.IsNullOrEmpty(device.GetSetting("device.lastBackupError").ToString())
                    && Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(device.GetSetting("device.lastStatusUpdateDateTime"), true) > Convert.ToDateTime(backupScheduleTime))
                {
                    return;
                }

                // A locked device with no stored password is left alone, because it needs a
                // password before it can be backed up.
                if (device.GetSetting("device.mode").ToString().ToLower().Equals("locked") && device.GetSetting("device.password").ToString().Equals(string.Empty))
                {
                    return;
                }
                else
                {
                    // The backup starts whenever the device has any services, whether or not they
                    // are enabled. Only the progress flag and tray menu text are updated here.
                    if (device.ServiceSettings.Count != 0)
                    {
                        backupInProgress = true;
                        srvFacade.StartBackup(device);
                        toolStripMenuItmBackup.Text = Properties.Resources.TrayMenu_StopBackup_Text;
                    }
                }
            }
        }
        
        #endregion
    }
}
