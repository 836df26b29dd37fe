/*
 * Drives the tray icon side of the main form: it watches Windows messages for volume arrival and
 * removal and passes them to the host controller through an asynchronous delegate call, and it
 * builds the hover text for the tray icon from the settings of the most recently updated attached
 * device. Hovering the icon runs notiIconTray_MouseMove, which picks a device and asks
 * ComputeDeviceStatus for its status line. ComputeDeviceStatus writes derived status back into the
 * device settings and calls CreateStatusTextForTooltip, which uses GetScheduledText to predict the
 * next run for a device not yet backed up. The text appears in a custom balloon form kept in
 * notiIconTray.Tag, and a 200 ms timer closes it once the cursor leaves the spot recorded in
 * notifyIconPos. The flags showTooltip and registerTrayIconClick are shared by the hover, click,
 * balloon and menu handlers, keeping the custom balloon off the system balloon and keeping clicks
 * from re-entering.
 */
#pragma warning disable 1591
using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Collections.Generic;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.BootStrapper;
using SelleTor.CloudCatcher.Code;
using System.Globalization;
using System.Threading;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Main window of the application, also hosting the tray icon.
    /// </summary>
    public partial class JALREMEXMainForm : Form, ISCBUPluginVisible
    {
        #region Private Methods
        //
        private string GetScheduledText(DeviceSettings theDevice)
        {
            // Predicts the next scheduled run from the application-wide backup settings rather
            // than from the device passed in, and returns it as a localized sentence. An empty
            // frequency setting returns the plain not-yet-backed-up text at once. The daily,
            // weekly and monthly branches each only set nextRun, so any other frequency leaves it
            // at today. The time setting is parsed with Convert.ToDateTime several times, so a
            // value it cannot parse throws to the caller.
            string currentFreq = HostController.Instance.AppSettings.GetSetting(
                "backup.backupFrequency").ToString();

            if (!string.IsNullOrEmpty(currentFreq))
            {
                string weekDay = HostController.Instance.AppSettings.GetSetting(
                    "backup.weeklyBackupDay").ToString();
                string time = HostController.Instance.AppSettings.GetSetting(
                    "backup.dayTime").ToString();

                

                if (time != string.Empty || time != "")
                {
                    DateTime dateTime = Convert.ToDateTime(time);
                    // The stored time is rewritten in the current culture's long time format
                    // before the branches parse it again.
                    time = dateTime.ToLongTimeString();
                }
                DateTime nextRun = DateTime.Today;
               
                    // Daily: if the scheduled time of day has already passed, the next run is
                    // tomorrow, otherwise today; at 18:00 with a 09:00 schedule the result is
                    // tomorrow.
                    if (currentFreq.ToUpper() == "DAY")
                    {
                        if (time != null)
                    {
                        if (DateTime.Now.TimeOfDay > Convert.ToDateTime(time).TimeOfDay)
                        {
                            nextRun = DateTime.Today.AddDays(1);
                        }
                        else
                        {
                            nextRun = DateTime.Today;
                        }
                    }
                }
                else if (currentFreq.ToUpper() == "WEEK")
                {
                    DayOfWeek dow;
                    // The weekday name is compared in upper case, so case does not matter; a name
                    // matching none of Monday to Saturday, an empty one included, falls through to
                    // Sunday.
                    if (weekDay.ToUpper() == "MONDAY")
                    {
                        dow = DayOfWeek.Monday;
                    }
                    else if (weekDay.ToUpper() == "TUESDAY")
                    {
                        dow = DayOfWeek.Tuesday;
                    }
                    else if (weekDay.ToUpper() == "WEDNESDAY")
                    {
                        dow = DayOfWeek.Wednesday;
                    }
                    else if (weekDay.ToUpper() == "THURSDAY")
                    {
                        dow = DayOfWeek.Thursday;
                    }
                    else if (weekDay.ToUpper() == "FRIDAY")
                    {
                        dow = DayOfWeek.Friday;
                    }
                    else if (weekDay.ToUpper() == "SATURDAY")
                    {
                        dow = DayOfWeek.Saturday;
                    }
                    else
                    {
                        dow = DayOfWeek.Sunday;
                    }
                    // DayOfWeek runs from Sunday = 0 to Saturday = 6. On the scheduled day after
                    // the scheduled time the run moves a week on. If today is later in the week
                    // than the target, the gap wraps past Sunday: Thursday (4) to Monday (1) gives
                    // 7 + 1 - 4 = 4 days. Otherwise the gap is forward in the same week: Monday
                    // (1) to Friday (5) gives 4 days, and 0 on the scheduled day before the time.
                    if (DateTime.Now.DayOfWeek == dow && DateTime.Now.TimeOfDay > Convert.ToDateTime(time).TimeOfDay)
                    {
                            nextRun = DateTime.Now.AddDays(7);
                    }
                    else if (DateTime.Now.DayOfWeek > dow)
                    {
                        nextRun = DateTime.Today.AddDays(7 + (int)dow - (int)DateTime.Now.DayOfWeek);
                    }
                    else
                    {
                        nextRun = DateTime.Today.AddDays((int)dow - (int)DateTime.Now.DayOfWeek);
                    }

                }
                else if (currentFreq.ToUpper() == "MONTH")
                {
                    // Monthly: the following month is worked out first, with December rolling over
                    // to January of the next year, for the cases where this month's run has
                    // already passed.
                    int month = 1;
                    int year = DateTime.Now.Year;
                    if (DateTime.Now.Month == 12)
                    {
                        month = 1;
                        year = (DateTime.Now.Year) + 1;
                    }
                    else
                    {
                        month = (DateTime.Now.Month) + 1;
                    }

                    // For the monthly schedule the day setting is a day number followed by two
                    // characters, which are cut off before parsing, so a value such as 21st
                    // becomes 21.
                    weekDay = weekDay.Substring(0, weekDay.Length - 2);
                    // A target day earlier than today, or today's day once the scheduled time has
                    // passed, moves the run into next month; otherwise it stays in this month.
                    // Math.Min clamps the day to the month's length, so day 31 in a 30-day month
                    // gives the 30th.
                    if (DateTime.Now.Day > Convert.ToInt16(weekDay))
                    {
                        nextRun = new DateTime(year, month, Math.Min(Convert.ToInt16(weekDay), DateTime.DaysInMonth(year, month)));
                    }
                    else if ((DateTime.Now.Day == Convert.ToInt16(weekDay)) && (DateTime.Now.TimeOfDay > Convert.ToDateTime(time).TimeOfDay))
                    {
                        nextRun = new DateTime(year, month, Math.Min(Convert.ToInt16(weekDay), DateTime.DaysInMonth(year, month)));

                    }
                    else
                    {
                        nextRun = new DateTime(DateTime.Now.Year, DateTime.Now.Month, Math.Min(Convert.ToInt16(weekDay), DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)));
                    }

                }
                // The time is formatted with the invariant culture, so the designator is always AM
                // or PM, and those two literals are then swapped for the localized resource texts;
                // 14:30 becomes 02:30 PM before the PM replacement.
                string statusText = Properties.Resources.TopPane_StatusInfo_NotBackedupYet_Text + " " + 
                    Common.GetDateInJALREMEXFormat(nextRun) + " " + Properties.Resources.BackupSettings_lblAt_Text
                    + " " + Convert.ToDateTime(time).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                statusText = statusText.Replace("AM", Properties.Resources.AM_Text);
                statusText = statusText.Replace("PM", Properties.Resources.PM_Text);
                return statusText;
            }
            else
            {                
                return Properties.Resources.TopPane_NotYetBackedUpStateText;
            }          
        }
        /// <summary>
        /// Builds the tray tooltip text describing the backup status of the device.
        /// </summary>
        /// <param name="backupStatus">The backup status.</param>
        /// <param name="device">The device.</param>
        /// <param name="status">The status.</param>

        private void CreateStatusTextForTooltip(BackupStatus backupStatus, DeviceSettings device, out string status)
        {
            // The device name is the volume label of the drive given by device.driveletter,
            // lower-cased and then title-cased for the current culture, so DATA DRIVE shows as
            // Data Drive. Reading VolumeLabel throws when the drive is not ready. Any status the
            // switch does not handle leaves status as an empty string.
            TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;
            StringBuilder sb = new StringBuilder();
            string driveletter = (string)device.GetSetting("device.driveletter");
            DriveInfo d = new DriveInfo(driveletter);
            string deviceName = textInfo.ToTitleCase(d.VolumeLabel.ToLower());
            switch (backupStatus)
            {
                case BackupStatus.Success: //LastBackupSucceeded
                    sb.Append(Properties.Resources.TopPane_StatusInfo_Success_Text);
                    sb.Append(string.Format(Properties.Resources.TopPane_StatusInfo_DeviceInfo_Text, deviceName, driveletter));
                    break;
                case BackupStatus.Failure:
                    sb.Append(Properties.Resources.TopPane_StatusInfo_Failure_Text);
                    sb.Append(string.Format(Properties.Resources.TopPane_StatusInfo_DeviceInfo_Text, deviceName, driveletter));
                    break;
                //Scheduled Text
                case BackupStatus.NotBackedupYet:
                    // With at least one service configured the predicted next run is shown; with
                    // none the text asks the user to set up a service instead.
                    if (device.ServiceSettings.Count > 0)
                    //if acount is added then display schedued text else display acount not added
                    {
                        string schedText = GetScheduledText(device);
                        // A trailing period is dropped from the scheduled sentence so the device
                        // information can follow after a space.
                        if(schedText.LastIndexOf('.')==(schedText.Length-1))
                        {
                            schedText=schedText.Remove(schedText.LastIndexOf('.'), 1);
                        }
                        sb.Append(schedText);
                        sb.Append(" ");
                        sb.Append(string.Format(Properties.Resources.TrayIcon_Tooltip_DeviceInfo, deviceName, driveletter));
                    }
                    else
                    {
                        sb.Append(string.Format(Properties.Resources.TrayIcon_Tooltip_SetupServiceMsg, deviceName, driveletter));
                    }
                    break;
                case BackupStatus.Ongoing://Ongoing
                    sb.Append(Properties.Resources.TopPane_StatusInfo_Ongoing_Text);
                    sb.Append(string.Format(Properties.Resources.TopPane_StatusInfo_DeviceInfo_Text, " " + deviceName, " " + driveletter));

                    sb.Append(", ");
                    // The count and size shown add the totals stored in the device settings to the
                    // form fields totalBackedupItemCount and totalBackedupItemSize.
                    long count = Convert.ToInt64(device.GetSetting("device.totalBackupItemCount")) + totalBackedupItemCount;
                    double size = Convert.ToDouble(device.GetSetting("device.totalBackupItemSize")) + totalBackedupItemSize;
                    string toShowInUIDataSizeMeasurementKeyword = string.Empty;
                    // The text returned by DataSizeToShow and the unit keyword from its out
                    // parameter both go into the ongoing-details format along with the item count.
                    string dataSize = Common.DataSizeToShow(size, 1, out toShowInUIDataSizeMeasurementKeyword);
                    sb.Append(" ");
                    sb.Append(string.Format(Properties.Resources.TopPane_StatusInfo_OnGoing_Details, dataSize, toShowInUIDataSizeMeasurementKeyword, count));
                    break;
                case BackupStatus.Waiting:
                    // Only the exact wait reason NETWORK_POLITNESS selects the polite waiting
                    // text; any other reason, including an empty one, is shown as a service
                    // limitation.
                    string waittype = device.GetSetting("device.backupWaitReason").ToString();

                    if (waittype == "NETWORK_POLITNESS")
                    {
                        sb.Append(Properties.Resources.TopPane_StatusInfo_Waiting_Polite_Text);
                    }
                    else
                    {
                        sb.Append(Properties.Resources.TopPane_StatusInfo_Waiting_ServiceLimitations_Text);
                    }
                    sb.Append(" ");
                    sb.Append(string.Format(Properties.Resources.TrayIcon_Tooltip_DeviceInfo, deviceName, driveletter));
                    break;
            }
            status = sb.ToString();
        }

        private void ComputeDeviceStatus(DeviceSettings theDevice, out string status)
        {
            // Decides which status the tooltip shows for a device and, as a side effect, writes
            // derived status back into the device settings. A null device yields an empty status.
            // Any exception is logged through Logger and exMgr and leaves status empty unless it
            // had already been set.
            status = string.Empty;
            if (theDevice == null)
            {
                return;
            }
            DateTime lastSucceededDate = DateTime.MinValue;
            status = string.Empty;

            string driveletter = theDevice.GetSetting("device.driveletter").ToString();
            try
            {

                // A device with no services shows nothing when it is unconfigured or flagged with
                // an encryption error; otherwise it takes the NotBackedupYet path, which for zero
                // services produces the set-up-a-service message.
                if (theDevice.ServiceSettings.Count < 1)
                {

                    if (theDevice.GetSetting("device.isConfigured").ToString().ToLower().Equals("false")
                        || (HostController.Instance.CurrentDevice.GetSetting("device.encryptionError") != null
                        && theDevice.GetSetting("device.encryptionError").ToString().ToLower().Equals("true")))
                    {
                        status = string.Empty;
                    }
                    else
                    {
                        CreateStatusTextForTooltip(BackupStatus.NotBackedupYet, theDevice, out status);
                    }
                    return;
                }

                // A backup marked in progress with no recorded status is turned into a failure:
                // error code 153 is recorded against a service and the device status is set to
                // Failure. The single & evaluates both settings reads even when the first
                // comparison is false.
                if (theDevice.GetSetting("device.backupInProgress").ToString().Equals("true")
                    & theDevice.GetSetting("device.backupStatus") == null)
                {
                    string serviceId = "";
                    //update error
                    string errorInfo = theDevice.GetSetting("device.lastBackupError").ToString();

                    if (theDevice.ServiceSettings.Count > 0)
                    {
                        // The error is charged to the service whose state is Started, or to the
                        // first service when none is.
                        ServiceSettings ss = theDevice.ServiceSettings.Find(servSet => servSet.GetSetting("service.backupState").ToString() == BackupStatus.Started.ToString());
                        if (ss != null)
                            serviceId = ss.GetSetting("service.serviceId").ToString();
                        else
                        {
                            ss = theDevice.ServiceSettings[0];
                            serviceId = ss.GetSetting("service.serviceId").ToString();
                        }
                        if (!string.IsNullOrEmpty(serviceId))
                        {
                            // device.lastBackupError is a |-separated list, and the removal here
                            // assumes the service id is preceded by a four-character code such as
                            // 153;. That entry is cut out, then a leftover leading or trailing |
                            // is trimmed. For 153;A|201;B and service B, B is found at index 10, 5
                            // characters are removed from index 6, leaving 153;A| and then 153;A.
                            if (errorInfo.Contains(serviceId))
                            {
                                errorInfo = errorInfo.Remove(errorInfo.IndexOf(serviceId) - 4, serviceId.Length + 4);
                                if (errorInfo.StartsWith("|"))
                                {
                                    errorInfo = errorInfo.Remove(0, 1);
                                }
                                if (errorInfo.EndsWith("|"))
                                {
                                    errorInfo = errorInfo.Remove(errorInfo.Length - 1);
                                }
                            }

                            // The chosen service also gets code 153 with its id as its own backup
                            // error.
                            ss.SetSetting("service.backupError", "153;" + serviceId);
                        }

                    }
                    // The new entry is appended, so the example above ends as 153;A|153;B; with no
                    // other errors the list is just 153; followed by the id.
                    if (string.IsNullOrEmpty(errorInfo))
                    {
                        errorInfo = "153;" + serviceId;
                    }
                    else
                    {
                        errorInfo = errorInfo + "|" + "153;" + serviceId;
                    }

                    // Both settings are written through HostController, keyed by drive letter, and
                    // the tooltip text is then built for Failure directly rather than read back
                    // from the settings.
                    HostController.Instance.SetDeviceSettings(driveletter, "device.lastBackupError", (object)errorInfo);
                    HostController.Instance.SetDeviceSettings(driveletter, "device.backupStatus", (object)BackupStatus.Failure.ToString());
                    CreateStatusTextForTooltip(BackupStatus.Failure, theDevice, out status);
                }
                else
                {
                    // An empty last-success date leaves lastSucceededDate at DateTime.MinValue,
                    // which later rules out the Success branch, and the empty value is written
                    // back through HostController.
                    if (!string.IsNullOrEmpty(theDevice.GetSetting("device.lastSuccessfulBackupDate").ToString()))
                    {
                        lastSucceededDate = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(
                            (object)theDevice.GetSetting("device.lastSuccessfulBackupDate"));
                    }
                    else
                    {
                        HostController.Instance.SetDeviceSettings(driveletter, "device.lastSuccessfulBackupDate", (object)"");
                    }
                    string lastErrorInfo = theDevice.GetSetting("device.lastBackupError").ToString();
                    string errorMessage = GetBackupErrorMessage(theDevice);



                    // The branches are tried in priority order: a recorded InProgress or Waiting
                    // status comes first, then any stored error gives Failure, then a known
                    // success date gives Success, and only a missing, empty or NotBackedupYet
                    // status gives the schedule text. A status that fits none of these, such as a
                    // stored Failure with an empty error list and no success date, leaves the
                    // tooltip line empty.
                    if (theDevice.GetSetting("device.backupStatus") != null && theDevice.GetSetting("device.backupStatus").ToString() == BackupStatus.InProgress.ToString())
                    {
                        CreateStatusTextForTooltip(BackupStatus.Ongoing, theDevice, out status);
                    }
                    else if (theDevice.GetSetting("device.backupStatus") != null && theDevice.GetSetting("device.backupStatus").ToString() == BackupStatus.Waiting.ToString())
                    {
                        CreateStatusTextForTooltip(BackupStatus.Waiting, theDevice, out status);
                    }
                    else if (!string.IsNullOrEmpty(lastErrorInfo))
                    {
                        // A missing status is filled in as Failure; this branch writes to the
                        // device object directly, while the Success branch below goes through
                        // HostController.
                        if (theDevice.GetSetting("device.backupStatus") == null)
                            theDevice.SetSetting("device.backupStatus", (object)BackupStatus.Failure.ToString());

                        CreateStatusTextForTooltip(BackupStatus.Failure, theDevice, out status);


                    }
                    else if (lastSucceededDate != DateTime.MinValue)
                    {
                        // A missing status is stored as Success through HostController before the
                        // text is built.
                        if (theDevice.GetSetting("device.backupStatus") == null)
                            HostController.Instance.SetDeviceSettings(driveletter, "device.backupStatus", (object)BackupStatus.Success.ToString());

                        CreateStatusTextForTooltip(BackupStatus.Success, theDevice, out status);

                    }
                    else if (theDevice.GetSetting("device.backupStatus") == null
                        || string.IsNullOrEmpty(theDevice.GetSetting("device.backupStatus").ToString())
                        || theDevice.GetSetting("device.backupStatus").ToString() == BackupStatus.NotBackedupYet.ToString())
                    {
                        CreateStatusTextForTooltip(BackupStatus.NotBackedupYet, theDevice, out status);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
                JALREMEXException jalremexEx = new JALREMEXException("Exception inside compute device status method.", ex);
                exMgr.LogException(jalremexEx);
            }

        }

        #endregion

        #region Form Control Events
       

        private void notiIconTray_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // showTooltip is cleared while the system balloon tip is shown and set again when
                // that balloon closes or the tray menu opens, so this custom tooltip is not opened
                // over a system balloon.
                if (showTooltip)
                {
                    // Record the position of the mouse that is required by the Timer (it checks when the mouse moved.))
                    notifyIconPos = Cursor.Position;

                    StringBuilder toolTopText = new StringBuilder();
                    //Add Product name
                    toolTopText.Append(Properties.Resources.Application_Name);

                    //To set the Date&Time based on Recently Attached Device
                    DateTime recentlyAttchedDeviceDate = new DateTime();
                    DeviceSettings latestDevice = null;

                    // The chosen device is a configured one whose version matches the application
                    // version and whose device.lastStatusUpdateDateTime is latest; a locked device
                    // with no stored password is skipped. recentlyAttchedDeviceDate starts at
                    // DateTime.MinValue and the comparison is strict, so a device dated exactly
                    // MinValue is not picked here, and on equal dates the first device found wins.
                    foreach (string driveLetter in HostController.Instance.GetDriveLettersCollection())
                    {
                        DeviceSettings device = HostController.Instance.GetDevice(driveLetter);
                        if (device != null && device.GetSetting("device.isConfigured").ToString().ToLower().Equals("true") &&
                            device.GetSetting("device.version").ToString().Equals(HostController.Instance.AppSettings.GetSetting("app.Version").ToString()))
                        {
                            DateTime sDateTime = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(device.GetSetting("device.lastStatusUpdateDateTime"), true);
                            if (device.GetSetting("device.mode").ToString().Equals("locked")
                                && string.IsNullOrEmpty(device.GetSetting("device.password").ToString()))
                            {
                                //do not pick this device
                            }
                            else
                            {
                                if (recentlyAttchedDeviceDate < sDateTime)
                                {
                                    recentlyAttchedDeviceDate = sDateTime;
                                    latestDevice = device;
                                }
                            }
                        }
                    }
                    // When no device qualified but exactly one valid device is attached, the
                    // fallback takes the last device in the drive list that has no services
                    // configured.
                    if (latestDevice == null &&
                        HostController.Instance.GetNumberOfValidDevicesAttached() == 1)
                    {
                        //if there is a not configured device, then just get that info..
                        //jalremex device attached, but app not started, so no settings info pulled, 
                        //so no didimensions, so gettign null here. So get that one not configured device info
                        foreach (string driveLetter in HostController.Instance.GetDriveLettersCollection())
                        {
                            DeviceSettings device = HostController.Instance.GetDevice(driveLetter);
                            if (device.ServiceSettings.Count < 1)
                            {
                                latestDevice = device;
                            }

                        }
                    }

                    // Without a chosen device the tooltip shows only the application name.
                    if (latestDevice != null)
                    {
                         string tipOnDevice = string.Empty;
                            ComputeDeviceStatus(latestDevice, out tipOnDevice);
                                toolTopText.Append(Environment.NewLine);
                                toolTopText.Append(tipOnDevice);
                    }


                    TrayNotificationBalloon frmBalloon = null;
                    // The balloon form is kept in notiIconTray.Tag between events and reused while
                    // it is not disposed; closing a modeless form disposes it, so after any close
                    // the next hover creates a new one.
                    if (notiIconTray.Tag != null && notiIconTray.Tag is TrayNotificationBalloon
                        && !((TrayNotificationBalloon)notiIconTray.Tag).IsDisposed)
                    {
                        frmBalloon = (TrayNotificationBalloon)notiIconTray.Tag;
                    }
                    else
                    {
                        frmBalloon = new TrayNotificationBalloon();
                    }
                    // Nothing is shown while the balloon is already visible or the tray menu is
                    // open, which also keeps repeated mouse-move events from stacking balloons and
                    // timers.
                    if (!frmBalloon.Visible && !mnuTrayMenu.Visible)
                    {
                        frmBalloon.ShowToolTip(toolTopText.ToString(), null, 0);
                        notiIconTray.Tag = (object)frmBalloon;
                        // setBalloonPosition places the balloon from its current Width and Height.
                        setBalloonPosition(frmBalloon);

                        frmBalloon.TopMost = true;

                        if (frmBalloon != null && !frmBalloon.IsDisposed)
                        {
                            frmBalloon.TopMost = true;
                            frmBalloon.Show();

                        }

                        // A new timer is created for each balloon shown; it ticks every 200 ms,
                        // and timer_Tick stops it only when the cursor has moved away and a
                        // balloon is found in the Tag.
                        System.Windows.Forms.Timer timerToTrackTheMouse = new System.Windows.Forms.Timer();

                        timerToTrackTheMouse.Interval = 200; // 0.2 Seconds
                        timerToTrackTheMouse.Tick += new EventHandler(timer_Tick);
                        timerToTrackTheMouse.Enabled = true;
                        timerToTrackTheMouse.Start();
                    }
                }                
            }
            catch (Exception ex)
            {
                // Errors are only logged, not rethrown from this event handler.
                Logger.LogMessage(ex.Message + "    " + ex.StackTrace);
                Logger.LogMessage("Error while showing nitify icon tooltip text");
            }
        }

        private void setBalloonPosition(TrayNotificationBalloon frmBalloon)
        {
            // The working area is compared with the screen bounds to find the taskbar edge. A
            // positive working-area top means a top taskbar, so the balloon goes at the top right.
            // A full working width means a bottom taskbar or none, so it sits at the bottom right
            // of the working area. A positive left means a left taskbar, and it opens just above
            // and right of the cursor. Otherwise it goes at the screen's right edge above the
            // cursor. The +5 terms push it five pixels past the right or bottom edge.
            if (Screen.PrimaryScreen.WorkingArea.Top > 0)
            {
                frmBalloon.Location = new Point(Screen.PrimaryScreen.WorkingArea.Right + 5 - frmBalloon.Width, Screen.PrimaryScreen.Bounds.Top + 20);
            }
            else if (Screen.PrimaryScreen.WorkingArea.Width == Screen.PrimaryScreen.Bounds.Width)
            {
                frmBalloon.Location = new Point(Screen.PrimaryScreen.WorkingArea.Right + 5 - frmBalloon.Width
                    , Screen.PrimaryScreen.WorkingArea.Bottom + 5 - frmBalloon.Height);
            }
            else if (Screen.PrimaryScreen.WorkingArea.Left > 0)
            {
                frmBalloon.Location = new Point(Cursor.Position.X + 2, Cursor.Position.Y - frmBalloon.Height - 5);
            }
            else
            {
                frmBalloon.Location = new Point(Screen.PrimaryScreen.Bounds.Right + 5 - frmBalloon.Width, Cursor.Position.Y - 10 - frmBalloon.Height);
            }
        }


        private void timer_Tick(object sender, EventArgs e)
        {

            // Check the current position of the mouse with the last recorded position (recorded in the NotifyIcon MouseMove event.
            int diffX = Math.Abs(Cursor.Position.X - notifyIconPos.X), diffY = Math.Abs(Cursor.Position.Y - notifyIconPos.Y);

            //close the balloon once the mouse has moved more than 2 pixels
            if (diffX > 2 || diffY > 2)
            {
                if (notiIconTray.Tag != null && notiIconTray.Tag is TrayNotificationBalloon)
                {
                    TrayNotificationBalloon frmBalloon = (TrayNotificationBalloon)notiIconTray.Tag;
                    if (frmBalloon.Visible)
                    {
                        frmBalloon.Close();
                    }
                    frmBalloon = null;
                    notiIconTray.Tag = null;
                    System.Windows.Forms.Timer timerToStopTimer = (System.Windows.Forms.Timer)sender;
                    timerToStopTimer.Stop();
                    timerToStopTimer.Enabled = false;
                    timerToStopTimer = null;                    
                    return;
                }
            }
        }

        #endregion

        #region System Hot Plugin Ejection Events

        protected override void WndProc(ref Message m)
        {

            // Only a few messages get extra handling here; every message, handled or not, is still
            // passed to base.WndProc afterwards.
            switch (m.Msg)
            {
                case USBDeviceEventHelper.WM_QUERYENDSESSION:
                    {
                        // formIsClosing records that the session is ending; the message itself
                        // still goes on to the default handling.
                        formIsClosing = true;
                        break;
                    }
                // This message is handled exactly like a double-click on the tray icon. The
                // handler does not read its null arguments. Mono sends this number when the mouse
                // enters the window, and no other copy of the program can send it there.
                case WM_USER + 1:
                    // The tray double-click handler runs only when the Mono.Runtime type cannot be
                    // found, that is, when not running under Mono; under Mono this message is
                    // ignored.
                    if (Type.GetType("Mono.Runtime") == null)
                        notiIconTray_MouseDoubleClick(null, null);
                    break;
                case USBDeviceEventHelper.WM_DEVICECHANGE:                    
                    // For WM_DEVICECHANGE, WParam holds the event type and LParam points to a
                    // DEV_BROADCAST_HDR whose device-type field sits at byte offset 4, after the
                    // size field; only volume events are read further.
                    switch (m.WParam.ToInt32())
                    {
                        case USBDeviceEventHelper.DBT_DEVICEARRIVAL:

                            int devType = Marshal.ReadInt32(m.LParam, 4);
                            if (devType == USBDeviceEventHelper.DBT_DEVTYP_VOLUME)
                            {
                                USBDeviceEventHelper.DEV_BROADCAST_VOLUME vol;
                                vol = (USBDeviceEventHelper.DEV_BROADCAST_VOLUME)
                                    Marshal.PtrToStructure(m.LParam, typeof(USBDeviceEventHelper.DEV_BROADCAST_VOLUME));
                                // The structure is read as DEV_BROADCAST_VOLUME and its unit mask
                                // is turned into a drive letter. The host controller is then
                                // called through the delegate's BeginInvoke, so the attach work
                                // runs on a thread-pool thread and does not hold up the message
                                // loop; true marks an arrival.
                                string driveLetter = USBDeviceEventHelper.DriveMaskToLetter(vol.dbcv_unitmask);
                                DeviceEvent de = new DeviceEvent(HostController.Instance.DeviceAttachedOrDettached);
                                de.BeginInvoke(true, driveLetter, null, null);
                            }
                            break;
                        case USBDeviceEventHelper.DBT_DEVICEREMOVECOMPLETE:

                            int devTypeV = Marshal.ReadInt32(m.LParam, 4);
                            if (devTypeV == USBDeviceEventHelper.DBT_DEVTYP_VOLUME)
                            {
                                USBDeviceEventHelper.DEV_BROADCAST_VOLUME vol;
                                vol = (USBDeviceEventHelper.DEV_BROADCAST_VOLUME)
                                    Marshal.PtrToStructure(m.LParam, typeof(USBDeviceEventHelper.DEV_BROADCAST_VOLUME));
                                string driveLetter = USBDeviceEventHelper.DriveMaskToLetter(vol.dbcv_unitmask);
                                DeviceEvent de = new DeviceEvent(HostController.Instance.DeviceAttachedOrDettached);
                                // Removal decodes the message the same way and passes false.
                                de.BeginInvoke(false, driveLetter, null, null);
                            }
                            break;

                        default:
                            break;
                    }
                    break;

            }
            base.WndProc(ref m);

            // WM_NCHITTEST is handled after the default processing, so only the result for the two
            // picture boxes is replaced and every other hit-test result stands.
            if (m.Msg == WM_NCHITTEST) { HandleNcHitTest(ref m); }
        }
        private void HandleNcHitTest(ref Message m)
        {
            // LParam packs the cursor's screen x in its low 16 bits and y in its high 16 bits,
            // which the Point(int) constructor splits. Over pictBoxMainBkgOR the result becomes a
            // sizing code, and over picBoxMainBkgTC the caption code 2, so dragging those images
            // resizes or moves the form.
            Point screenpoint = new Point(m.LParam.ToInt32());
            Point windowpoint = PointToWindow(screenpoint);
            Control child = GetChildAtPoint(windowpoint);
            if (child == pictBoxMainBkgOR) m.Result = (IntPtr)17;//HTBOTTOM
            else if (child == picBoxMainBkgTC) m.Result = (IntPtr)2;//HTCAPTION
        }
        private Point PointToWindow(Point screenPoint)
        {
            // Subtracting the form's Location gives a position relative to the form's outer
            // top-left corner, which is the point HandleNcHitTest passes to GetChildAtPoint.
            return new Point(screenPoint.X - this.Location.X, screenPoint.Y - this.Location.Y);
        }

        #endregion

        #region System Event Handlers

        private void JALREMEXMainForm_Resize(object sender, EventArgs e)
        {

            // The pane's timer stops while the form is minimized and restarts on restore only once
            // UIReady is set.
            if (this.WindowState == FormWindowState.Minimized)
            {
                serPane.ActivateTimer(false);
            }
            else
            {
                if (UIReady)
                {
                    serPane.ActivateTimer(true);
                }
            }
        }

        private void JALREMEXMainForm_Load(object sender, EventArgs e)
        {
            // Level 0x4ff is the highest shutdown level, so the system asks this process to end
            // before processes at lower levels; flag 1 lets the system end it without showing a
            // retry dialog.
            SetProcessShutdownParameters(0x4ff, 1);//SHUTDOWN_CRITICAL, (os event flag) SHUTDOWN_NORETY
            SystemEvents.SessionSwitch += new SessionSwitchEventHandler(SystemEvents_SessionSwitch);
            SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
        }


        private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            // Only a console disconnect stops an active backup; other session switch reasons, such
            // as locking, are ignored here.
            if (e.Reason == SessionSwitchReason.ConsoleDisconnect)
            {
                Logger.LogMessage("User has disconnected from console due to Switch User. Stopping active backup (if any)");
                StopBackup(true, null);
            }
        }


        #endregion

        #region TrayMenu Event Handlers

        private void notiIconTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // registerTrayIconClick is cleared while the handler runs so that a click arriving
                // meanwhile is ignored; it is set back to true on the early returns, at the end,
                // and in the catch.
                if (registerTrayIconClick)
                {
                    //Hide the tray menu if the already disaplyed
                    TrayMenu.Hide();

                    registerTrayIconClick = false;//ignoring second click....
                    //if no valid device found dont allow
                    if (notiIconTray.ContextMenuStrip.Tag.ToString().ToLower().Equals("disabled"))
                    {
                        registerTrayIconClick = true;
                        return;
                    }
                    if (LockModePasswordfrm != null && HostController.Instance.GetDriveLettersCollection().Count == 1)
                    {
                        registerTrayIconClick = true;
                        return;
                    }

                    if (LockModePasswordfrm != null && HostController.Instance.GetDriveLettersCollection().Count == 1)
                    {
                        return;
                    }

                    // Otherwise any open password form is closed before SetUILandingScenarios is
                    // called with an empty string and true, and isOpenTrayMenuClicked records that
                    // the UI was opened from the tray.
                    if (LockModePasswordfrm != null)
                    {
                        LockModePasswordfrm.Close();
                        LockModePasswordfrm = null;
                    }
                    SetUILandingScenarios(string.Empty, true);
                    isOpenTrayMenuClicked = true;
                    // Only way I found to truly steal focus on an app.  Even a proper use of SetForegroundWindow
                    // will only flash the Taskbar button.
                    Activate();

                    registerTrayIconClick = true;
                }
            }
            catch (Exception ex)
            {
                registerTrayIconClick = true; //if some bug happened , appln should not stop for notification area
                Logger.LogMessage(ex.StackTrace);
            }
        }

        private void notiIconTray_MouseClick(object sender, MouseEventArgs e)
        {
            // After a 50 ms pause, any visible custom balloon is closed before the menu opens.
            System.Threading.Thread.Sleep(50);
            if (notiIconTray.Tag != null && notiIconTray.Tag is TrayNotificationBalloon)
            {
                TrayNotificationBalloon frmBalloon = (TrayNotificationBalloon)notiIconTray.Tag;
                if (frmBalloon.Visible)
                {
                    frmBalloon.Close();
                }
            }

            if (registerTrayIconClick)
            {
                registerTrayIconClick = false;//ignoring second click....
                // Show more context menu items than mouse-over, notification style  
                System.Reflection.MethodInfo mi = typeof(NotifyIcon).GetMethod("ShowContextMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                mi.Invoke(this.notiIconTray, null);

                registerTrayIconClick = true;
            }
        }
        /// <summary>
        /// Handles the BalloonTipShown event of the notiIconTray control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void notiIconTray_BalloonTipShown(object sender, EventArgs e)
        {
            // A system balloon tip replaces the custom balloon: the custom one is closed, and
            // showTooltip stays false until notiIconTray_BalloonTipClosed sets it again.
            if (notiIconTray.Tag != null && notiIconTray.Tag is TrayNotificationBalloon)
            {
                TrayNotificationBalloon frmBalloon = (TrayNotificationBalloon)notiIconTray.Tag;
                if (frmBalloon.Visible)
                {
                    frmBalloon.Close();
                }
            }
            showTooltip = false;
        }
        /// <summary>
        /// Handles the BalloonTipClosed event of the notiIconTray control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void notiIconTray_BalloonTipClosed(object sender, EventArgs e)
        {
            // Re-enables the custom hover tooltip once the system balloon has gone.
            showTooltip = true;
        }
        /// <summary>
        /// Handles the Opened event of the mnuTrayMenu control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mnuTrayMenu_Opened(object sender, EventArgs e)
        {
            // Opening the tray menu also re-enables the hover tooltip, though
            // notiIconTray_MouseMove still holds it back while the menu is visible.
            showTooltip = true;
        }
        #endregion

        #region Dispose Method

        // Clean up any resources being used.
        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.Control and
        /// its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on the managed-disposal path; base.Dispose
            // then releases the control's own resources in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
#pragma warning restore 1591
