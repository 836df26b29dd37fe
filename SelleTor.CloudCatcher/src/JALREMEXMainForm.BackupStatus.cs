/*
 * Stops backups and shows backup status in the main window and tray icon. StopBackup sends stop
 * requests through srvFacade, either for one device or for every attached drive. It then updates
 * the device's status setting and works out again whether any backup is still running, using the
 * backupInProgress field. SetBackupStatus turns a BackupStatus and a device's settings into a pair
 * of status and info dictionary, which it passes to the top pane and storage controls. For
 * InProgress and Waiting it also calls SetTrayMenuStates, which sets the tray icon, its animation
 * and the notification balloons. Progress totals come from the device's stored item count and size
 * plus the form's running counters, and each method catches and logs its own exceptions.
 */
#region
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using SelleTor.CloudCatcher.Code;
using SelleTor.CloudCatcher.Properties;
using Selletor.CloudBackup.BootStrapper;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Host;
#endregion

namespace SelleTor.CloudCatcher
{
    public partial class JALREMEXMainForm : Form, ISCBUPluginVisible
    {
        #region StopBackup

        /// <summary>
        /// This helper method stops the backup for a particular device or for all devices
        /// </summary>
        /// <param name="all">true to stop the backup for all devices or false to stop for a particular device only</param>
        /// <param name="theDevice">Device settings. applicable only when 'false' for <paramref name="all"/> parameter</param>
        private void StopBackup(bool all, DeviceSettings theDevice)
        {
            try
            {
                // Single-device path. Here theDevice may be null; deviceDriveletter then stays
                // empty, so the later scan treats every attached drive as "another" drive.
                if (!all)
                {
                    string deviceDriveletter = string.Empty;
                    if (theDevice != null)
                    {
                        deviceDriveletter = theDevice.GetSetting("device.driveletter").ToString();
                        
                        string status = string.Empty;
                        // Convert.ToString turns a null setting into an empty string. A missing or
                        // empty status is treated as InProgress, so the stop request is still sent
                        // rather than skipped.
                        if (!string.IsNullOrEmpty(Convert.ToString(theDevice.GetSetting("device.backupStatus"))))
                        {
                            status =
                                theDevice.GetSetting("device.backupStatus").ToString();
                        }
                        else
                        {
                            status = BackupStatus.InProgress.ToString();
                        }



                        // Only running or waiting backups are stopped. Devices in Success, Error
                        // or NotYetRun state fall through without any facade call.
                        if (status.Equals(BackupStatus.InProgress.ToString())||status.Equals(BackupStatus.Waiting.ToString()))
                        {
                            // Sets the stopping flag and a wait cursor, and disables Backup Now
                            // before the stop request goes out, so the user cannot start another
                            // backup while the stop is pending.
                            backupStopping = true;
                            Cursor = Cursors.WaitCursor;


                            EnableStartBackup(false);
                            // A waiting backup and a running backup are stopped through different
                            // facade calls. The status string read above decides which one is
                            // used.
                            if (status.Equals(BackupStatus.Waiting.ToString()))
                            {
                                srvFacade.StopWaitingBackup(theDevice);
                            }
                            else
                            {
                               
                                    srvFacade.StopBackup(theDevice);
                            }
                            

                            #region Set stopping state in UI

                            // This is a reference comparison with the host's current device. Only
                            // then is the status written back through HostController as Error,
                            // keyed by drive letter. The all-devices branch instead writes Error
                            // straight onto each device.
                            if (theDevice == HostController.Instance.CurrentDevice)
                            {
                                HostController.Instance.SetDeviceSettings(deviceDriveletter,
                                                                          "device.backupStatus",
                                                                          BackupStatus.Error.ToString());
                            }

                            #endregion
                        }
                    }

                    // backupInProgress is cleared first and then set again only if another drive
                    // still has work. This keeps the tray menu and icon from showing a backup that
                    // has just been stopped.
                    backupInProgress = false;

                    //Code to check for other attached clouds in Host that has a backup in progress
                    string currentDevice = deviceDriveletter;
                    foreach (string driveLetter in HostController.Instance.GetDriveLettersCollection())
                    {
                        if (driveLetter != currentDevice)
                        {
                            DeviceSettings deviceToCheck = HostController.Instance.GetDevice(driveLetter);

                            List<BackupRequest> queuedRequests =
                                BackupEngine.Instance.GetBackupQueueStatus(deviceToCheck);
                            // A drive counts as busy if its queue holds requests, or if the
                            // engine-wide IsBackupInProgress flag is set. That flag does not
                            // depend on the drive, so when it is set the first other drive scanned
                            // already ends the loop.
                            if (queuedRequests != null && queuedRequests.Count > 0 ||
                                BackupEngine.Instance.IsBackupInProgress)
                            {
                                //Some devices still have a backup in progress
                                backupInProgress = true;
                                // Another drive is still busy, so the tray item keeps its Stop
                                // Backup caption and the scan stops at the first match.
                                toolStripMenuItmBackup.Text = Resources.TrayMenu_StopBackup_Text;
                                break;
                            }
                        }
                    }

                    // No drive has work left. The tray animation is stopped, the menu caption goes
                    // back to Backup Now, and starting a backup is enabled again.
                    if (!backupInProgress)
                    {
                        StopTrayIconAnimation();
                        toolStripMenuItmBackup.Text = Resources.TrayMenu_BackupNow_Text;
                        EnableStartBackup(true);
                    }
                }
                else
                {
                    // All-devices path. Every attached drive is checked with the same status rules
                    // as above. This branch does not recompute backupInProgress and does not touch
                    // the tray caption or animation.
                    foreach (string driveLetter in HostController.Instance.GetDriveLettersCollection())
                    {
                      
                        DeviceSettings attachedDevice = HostController.Instance.GetDevice(driveLetter);
                        string status = string.Empty;
                        if (!string.IsNullOrEmpty(Convert.ToString(attachedDevice.GetSetting("device.backupStatus"))))
                        {
                            status =
                                attachedDevice.GetSetting("device.backupStatus").ToString();
                        }
                        else
                        {
                            status = BackupStatus.InProgress.ToString();
                        }



                        if (status.Equals(BackupStatus.InProgress.ToString()) ||status.Equals(BackupStatus.Waiting.ToString()))
                        {
                            // Status is set to Error on the device object before the stop call.
                            // Any later status read sees the device as no longer running.
                            attachedDevice.SetSetting("device.backupStatus", BackupStatus.Error.ToString());
                            backupStoppingForAll = true;
                            Cursor = Cursors.WaitCursor;


                            EnableStartBackup(false);
                            if (status.Equals(BackupStatus.Waiting.ToString()))
                            {
                                srvFacade.StopWaitingBackup(attachedDevice);
                            }
                            else
                            {
                              
                                    srvFacade.StopBackup(attachedDevice);
                            }
                        }
                        // The queue is cleared for every attached device, whatever its status.
                        // Requests queued for idle devices are dropped as well.
                        BackupEngine.Instance.ClearBackupQueue(attachedDevice);
                    }
                }
                // When the current device is in locked mode and the data viewer is shown, the
                // viewer is refreshed with the running state worked out above. In the all-devices
                // path backupInProgress is left as it was.
                if (HostController.Instance.CurrentDevice != null && HostController.Instance.CurrentDevice.GetSetting("device.mode").ToString().Equals("locked") && ctrldataViewerPane.Visible)
                {
                    ctrldataViewerPane.SetDataViewerForLockedMode(backupInProgress);
                }
            }
            catch (Exception ex) { Logger.LogMessage(ex.StackTrace); }

        }
        #endregion

        #region Backup Status

        /// <summary>
        /// Two paths. With forBackupStateUpdates, a device that has service settings and a hidden
        /// device viewer only gets its progress totals refreshed, and the method returns early.
        /// Every other call builds a full status for type and updates the panes, the tray and the
        /// upgrade handling.
        /// </summary>
        private void SetBackupStatus(BackupStatus type, DeviceSettings device, bool showTrayNotificationBalloon,
                                     bool forBackupStateUpdates)
        {
            try
            {
                KeyValuePair<BackupStatus, Dictionary<string, string>> status = new KeyValuePair<BackupStatus, Dictionary<string, string>>();

                Dictionary<string, string> infoData = new Dictionary<string, string>();

                // The progress-only path needs service settings and a hidden device viewer. If
                // either check fails, a progress update falls through to the full path below.
                if (forBackupStateUpdates && device.ServiceSettings != null && device.ServiceSettings.Count > 0 &&
                    !pnlDeviceViewer.Visible)
                {
                    #region For Backup state updates

                    // Missing totals are set to 0 first, so the Convert calls below get a number.
                    if (device.GetSetting("device.totalBackupItemCount") == null)
                    {
                        device.SetSetting("device.totalBackupItemCount", 0);
                    }

                    if (device.GetSetting("device.totalBackupItemSize") == null)
                    {
                        device.SetSetting("device.totalBackupItemSize", 0);
                    } //Added to prevent exception in the below convert statements when the app runs for the first time


                    // Stored totals plus this session's counters. For example, a stored count of
                    // 120 plus totalBackedupItemCount 30 gives NOF "150"; size is added the same
                    // way as a double.
                    long totalNofSOFar =
                        Convert.ToInt64(device.GetSetting("device.totalBackupItemCount")) + totalBackedupItemCount;
                    double totalSizeofSOFar =
                        Convert.ToDouble(device.GetSetting("device.totalBackupItemSize")) + totalBackedupItemSize;

                    infoData.Add("NOF", totalNofSOFar.ToString());
                    infoData.Add("SIZE", totalSizeofSOFar.ToString());

                    status = new KeyValuePair<BackupStatus, Dictionary<string, string>>(type, infoData);
                    // The third argument is true for progress-only updates and false for the full
                    // status update further down.
                    ctrlTopPane.SetBackupStatus(status, backupInProgress, true);
                    ctrlDeviceStorage.SetBackupStatus(status, backupInProgress);
                    pictBoxLogo.BringToFront();
                    #endregion

                    return;
                }

                // Service setup links are turned off while a backup is running or waiting, and
                // back on for every other state.
                if (type == BackupStatus.InProgress || type==BackupStatus.Waiting)
                {
                    ctrldataViewerPane.ActivateServiceSetupLink = false;
                    ctrlAppMessagePane.ActivateServiceSetupLink = false;
                }
                else
                {
                    ctrldataViewerPane.ActivateServiceSetupLink = true;
                    ctrlAppMessagePane.ActivateServiceSetupLink = true;
                }

                DateTime lastSuccessfulBackupDate =
                    Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(device.GetSetting("device.lastSuccessfulBackupDate"));
                // The error message read here is used in two places. It turns a Success into an
                // Error, and it supplies the ERROR entry.
                string errorMessage = GetBackupErrorMessage(device);

                // A Success that still has an error message is reported as Error. The switch below
                // and the tray handling then show a failure.
                if (type == BackupStatus.Success && !string.IsNullOrEmpty(errorMessage))
                {
                    //If error occurred, reset the backup state.
                    type = BackupStatus.Error;
                }

                // The DriveInfo is built from the device's drive letter. Its VolumeLabel is read
                // only in the Success, Error and InProgress cases.
                var device1 = new DriveInfo(device.GetSetting("device.driveletter").ToString());

                switch (type)
                {
                    case BackupStatus.Success:
                        // Success shows device name, drive letter and last successful backup date,
                        // refreshes storage information, and resets the stored running totals to
                        // 0.
                        infoData.Add("DEVICENAME", device1.VolumeLabel.ToString());
                        infoData.Add("DRIVELETTER", device.GetSetting("device.driveletter").ToString());
                        infoData.Add("LASTSUCCESSFULBACKUPDATE",
                                     Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(lastSuccessfulBackupDate, false));

                        SetStorageInformation();
                        SetNotificationIconText(lastSuccessfulBackupDate);
                        ctrlDeviceStorage.EnableZoominButton(true);

                        //After backup is good, set back total counts to '0'
                        device.SetSetting("device.totalBackupItemCount", 0);
                        device.SetSetting("device.totalBackupItemSize", 0);
                        break;
                    // Error fills the same entries as Success plus ERROR, and also resets the
                    // stored totals.
                    case BackupStatus.Error:
                        infoData.Add("DEVICENAME", device1.VolumeLabel);
                        infoData.Add("DRIVELETTER", device.GetSetting("device.driveletter").ToString());
                        // Pipe characters are removed from the message before display; for example
                        // "a|b" becomes "ab".
                        errorMessage = errorMessage.Replace("|", "");
                        infoData.Add("ERROR", errorMessage);
                        infoData.Add("LASTSUCCESSFULBACKUPDATE",
                                     Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(lastSuccessfulBackupDate, false));
                        SetStorageInformation();
                        SetNotificationIconText(lastSuccessfulBackupDate);
                        ctrlDeviceStorage.EnableZoominButton(true);

                        device.SetSetting("device.totalBackupItemCount", 0);
                        device.SetSetting("device.totalBackupItemSize", 0);
                        break;

                    // NotYetRun only passes an empty next-backup date and refreshes storage. It
                    // does not touch the notification text or the totals.
                    case BackupStatus.NotYetRun:
                        infoData.Add("NEXTBACKUPDATE", "");
                        SetStorageInformation();

                        ctrlDeviceStorage.EnableZoominButton(true);
                        break;

                    // InProgress shows device details and the running item count and size. The
                    // zoom-in button is disabled while the backup runs.
                    case BackupStatus.InProgress:
                        infoData.Add("DEVICENAME", device1.VolumeLabel.ToString());
                        infoData.Add("DRIVELETTER", device.GetSetting("device.driveletter").ToString());
                        infoData.Add("LASTSUCCESSFULBACKUPDATE",
                                     Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(lastSuccessfulBackupDate, false));
                        SetNotificationIconText(lastSuccessfulBackupDate);

                        if (device.GetSetting("device.totalBackupItemCount") == null)
                        {
                            device.SetSetting("device.totalBackupItemCount", 0);
                        }

                        if (device.GetSetting("device.totalBackupItemSize") == null)
                        {
                            device.SetSetting("device.totalBackupItemSize", 0);
                        } //Added to prevent exception in the below convert statements when the app runs for the first time

                        long totalNofSOFar = 0;
                        double totalSizeofSOFar = 0;

                        // isOpenTrayMenuClicked is a one-shot flag. When it is set, the stored
                        // totals are kept and added to the session counters, and the flag is then
                        // cleared.
                        if (isOpenTrayMenuClicked)
                        {//1. When user clicks On 'StopBackup' on Tray when dettached and attached the same backup NOF is displayed
                            //2. While backup is in progress Open app from Tray and Clcik backupnow displays 0 bytes (since Device Backup status is changed to backup in progress...n
                            //Added this to avoid above two defects
                            totalNofSOFar =
                                   Convert.ToInt64(device.GetSetting("device.totalBackupItemCount")) + totalBackedupItemCount;
                            totalSizeofSOFar =
                                Convert.ToDouble(device.GetSetting("device.totalBackupItemSize")) + totalBackedupItemSize;
                            isOpenTrayMenuClicked = false;
                        }
                        else
                        {

                            // Without the flag, stored totals are reset to 0 once the count is
                            // positive, so only this session's counters are shown. With a stored
                            // count of 120 and 30 items this session, the flagged path shows 150
                            // and this path shows 30.
                            if (Convert.ToInt64(device.GetSetting("device.totalBackupItemCount")) > 0)
                            {
                                device.SetSetting("device.totalBackupItemCount", 0);
                                device.SetSetting("device.totalBackupItemSize", 0);
                            }

                            totalNofSOFar =
                                    Convert.ToInt64(device.GetSetting("device.totalBackupItemCount")) + totalBackedupItemCount;

                            totalSizeofSOFar =
                                Convert.ToDouble(device.GetSetting("device.totalBackupItemSize")) + totalBackedupItemSize;
                        }
                        infoData.Add("NOF", totalNofSOFar.ToString());
                        infoData.Add("SIZE", totalSizeofSOFar.ToString());


                        ctrlDeviceStorage.EnableZoominButton(false);


                        break;
                        
                    // Waiting shows the last successful backup date and the reason the backup is
                    // waiting, which is read from device.backupWaitReason.
                    case BackupStatus.Waiting:
                        infoData.Add("LASTSUCCESSFULBACKUPDATE",
                                     Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(lastSuccessfulBackupDate, false));
                        infoData.Add("BACKUPPAUSEDREASON",
                                     device.GetSetting("device.backupWaitReason").ToString());
                        SetStorageInformation();
                        SetNotificationIconText(lastSuccessfulBackupDate);

                        break;
                }

                // The final status pair is built from the possibly downgraded type and the entries
                // added by the switch.
                showNotification = false;
                status = new KeyValuePair<BackupStatus, Dictionary<string, string>>(type, infoData);

                // Same device check as the progress path. Devices without service settings, or a
                // visible device viewer, get the no-device view instead of the status.
                if (device.ServiceSettings != null && device.ServiceSettings.Count > 0 && !pnlDeviceViewer.Visible)
                {
                    ctrlTopPane.SetBackupStatus(status, backupInProgress, false);
                    ctrlDeviceStorage.SetBackupStatus(status, backupInProgress);
                    pictBoxLogo.BringToFront();
                }
                else
                {
                    ctrlTopPane.SetNoDeviceConnectedInfo();
                    // The storage pane gets false when no current device exists or the device
                    // viewer is shown, and true otherwise.
                    if (HostController.Instance.CurrentDevice == null || pnlDeviceViewer.Visible)
                    {
                        ctrlDeviceStorage.SetNoDeviceConnectedInfo(false);
                    }
                    else
                    {
                        ctrlDeviceStorage.SetNoDeviceConnectedInfo(true);
                    }
                }

                // Tray icon and menu are only updated here for InProgress and Waiting, always
                // without error detail. The balloon flag is passed through.
                if (type == BackupStatus.InProgress || type == BackupStatus.Waiting)
                {
                    SetTrayMenuStates(type, HostController.Instance.CurrentDevice,false ,showTrayNotificationBalloon);
                }
                // The locked-mode data viewer is refreshed with the current backupInProgress
                // value, the same way as at the end of StopBackup.
                if(HostController.Instance.CurrentDevice != null && HostController.Instance.CurrentDevice.GetSetting("device.mode").ToString().Equals("locked") && ctrldataViewerPane.Visible)
                {
                    ctrldataViewerPane.SetDataViewerForLockedMode(backupInProgress);
                }

                // Any full update whose state is not InProgress, including Waiting, clears the
                // host's in-progress flag. If an app upgrade is pending, it then starts the
                // restarter through AppUpdateManager.
                if (!forBackupStateUpdates && type != BackupStatus.InProgress)
                {
                    HostController.Instance.IsBackUpInProgress = false;

                    if (HostController.Instance.IsAppWaitingforUpgrade)
                    {
                        AppUpdateManager manager = new AppUpdateManager(this);
                        manager.StartTheRestarter();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the status update is wrapped with the method name and passed to
                // the exception manager rather than rethrown.
                JALREMEXException jalremexException = new JALREMEXException("Exception inside SetBackupStatus method.", ex);


                exMgr.LogException(jalremexException);
            }
        }

        /// <summary>
        /// Does nothing when the date is DateTime.MinValue. Otherwise it builds a text from the
        /// application name and the formatted last backup date.
        /// </summary>
        private void SetNotificationIconText(DateTime lastSuccessfulBackupDate)
        {
            try
            {
                if (lastSuccessfulBackupDate != DateTime.MinValue)
                {
                    string lastSuccessfulBackupDateInJALREMEXFormat = Common.GetDateInJALREMEXFormat(lastSuccessfulBackupDate);

                    string trayIconStatus =
                        string.Format(Resources.TopPane_LastSuccessfulBackupDate, lastSuccessfulBackupDateInJALREMEXFormat);

                    string trayIconText = Resources.Application_Name + ", " + trayIconStatus;

                    //Truncate the text to avoid .Net Exception due to Tray icon not supporting more than 63 char
                    if (trayIconText.Length > 63)
                    {
                        // Text longer than 63 characters is cut to its first 62, so a 70-character
                        // string keeps 62 characters.
                        trayIconText = trayIconText.Substring(0, 62);
                    }


                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// If a device is connected, the tray menus for Backup/Stop Backup and Restore should be enabled else disabled.
        /// If a backup is in progress, the Tray icon should be Animated else static.
        /// If a backup error is shown, the tray menus should be enabled.
        /// </summary>
        /// <param name="showErrorDetail">
        /// Show error message as tray notification is needed or not.
        /// </param>
        /// <param name="showBalloon">If a tray notification balloon for success or failure should be shown or not</param>
        private void SetTrayMenuStates(BackupStatus status, DeviceSettings device, bool showErrorDetail, bool showBalloon)
        {
            // The current culture's TextInfo is used only to title-case volume labels in the
            // error-detail balloons.
            TextInfo txtinfo = System.Globalization.CultureInfo.CurrentCulture.TextInfo;
            try
            {
                switch (status)
                {
                    // NotYetRun stops any tray animation and shows the not-yet-backed-up icon.
                    case BackupStatus.NotYetRun:
                        StopTrayIconAnimation();
                        notiIconTray.Icon = Resources.Tray_Icon_NotYetBackedUp;
                        break;
                    case BackupStatus.InProgress:
                        // The tray animation is started from the current icon's bitmap unless it
                        // is already running, so repeated InProgress updates do not restart it.
                        if (aniNotifyIconAniMgr == null ||
                            !aniNotifyIconAniMgr.IsAnimationStarted(AnimationManager.ANIMATION_TYPE.TRAY))
                        {
                            aniNotifyIconAniMgr.StartAnimation(notiIconTray, AnimationManager.ANIMATION_TYPE.TRAY,
                                                               AnimationManager.ANIMATION_SPEED.FAST,
                                                               notiIconTray.Icon.ToBitmap());
                        }
                        break;
                    // In this case the condition holds whatever backupInProgress is, so any
                    // animation is stopped before the waiting icon is set.
                    case BackupStatus.Waiting:
                        if (!backupInProgress || status == BackupStatus.Waiting)
                        {
                            StopTrayIconAnimation();
                        }
                        notiIconTray.Icon = Resources.Tray_Icon_Waiting;
                        break;
                    // Success enables Backup Now only when no backup is running. The device's
                    // error message then decides between the success icon and balloon, or the
                    // failure handling.
                    case BackupStatus.Success:
                        if (!backupInProgress)
                        {
                            EnableStartBackup(true);
                        }

                        string errorMessage = GetBackupErrorMessage(device);
                        if (String.IsNullOrEmpty(errorMessage))
                        {
                            notiIconTray.Icon = Resources.Tray_Icon_Success;

                            if (showBalloon)
                            {
                                string show = string.Format(Resources.Backup_State_Success_Tray_Message,
                                                            device.GetSetting("device.driveletter").ToString());
                                ShowNotificationBalloon(show, Resources.Tray_NotBalloon_Success, 10000, false, device);
                            }
                        }
                        else
                        {
                            if (showBalloon)
                            {
                                string show = string.Format(Resources.Backup_State_Failure_Tray_Message,
                                                            device.GetSetting("device.driveletter").ToString());

                                // With error detail, the Error_153 resource is appended on a new
                                // line, formatted with the title-cased volume label and drive
                                // letter. A label "MY CLOUD" becomes "My Cloud". The balloon is
                                // shown directly, bypassing ShowNotificationBalloon.
                                if (showErrorDetail)
                                {
                                    var devicetmp = new DriveInfo(device.GetSetting("device.driveletter").ToString());

                                    string errorMessageToAppend =
                                        string.Format(
                                            Resources.ResourceManager.GetString("Error_153"),
                                            txtinfo.ToTitleCase(devicetmp.VolumeLabel.ToLower()),
                                            device.GetSetting("device.driveletter").ToString());
                                    show = show + "\n" + errorMessageToAppend;
                                    notiIconTray.ShowBalloonTip(10000, "Cloud Catcher™", show,
                                                                ToolTipIcon.Error);
                                }
                                else
                                {
                                    ShowNotificationBalloon(show, Resources.Tray_NoteBalloon_Error, 10000, true, device);
                                }
                            }
                            // With no current device the default icon is shown instead of the
                            // error icon.
                            if (HostController.Instance.CurrentDevice == null)
                            {
                                notiIconTray.Icon = Resources.Tray_Icon_Default;
                            }
                            else
                            {
                                notiIconTray.Icon = Resources.Tray_Icon_Error;
                            }
                        }
                        break;
                    // Error does the same as the failure branch of Success, without checking the
                    // error message first.
                    case BackupStatus.Error:

                        if (!backupInProgress)
                        {
                            EnableStartBackup(true);
                        }

                        if (showBalloon)
                        {
                            string show = string.Format(Resources.Backup_State_Failure_Tray_Message,
                                                        device.GetSetting("device.driveletter").ToString());

                            if (showErrorDetail)
                            {
                                var devicetmp = new DriveInfo(device.GetSetting("device.driveletter").ToString());

                                string errorMessageToAppend =
                                    string.Format(
                                        Resources.ResourceManager.GetString("Error_153"),
                                        txtinfo.ToTitleCase(devicetmp.VolumeLabel.ToLower()),
                                        device.GetSetting("device.driveletter").ToString());
                                show = show + "\n" + errorMessageToAppend;
                                notiIconTray.ShowBalloonTip(10000, "Cloud Catcher™", show,
                                                            ToolTipIcon.Error);
                            }
                            else
                            {
                                ShowNotificationBalloon(show, Resources.Tray_NoteBalloon_Error, 10000, true, device);
                            }
                        }
                        if (HostController.Instance.CurrentDevice == null)
                        {
                            notiIconTray.Icon = Resources.Tray_Icon_Default;
                        }
                        else
                        {
                            notiIconTray.Icon = Resources.Tray_Icon_Error;
                        }

                        break;
                }
            }
            catch (Exception ex) { Logger.LogMessage(ex.StackTrace); }
        }

        /// <summary>
        /// Stops the tray animation only when a manager exists and the tray animation has started.
        /// Otherwise the call does nothing, so it can be made repeatedly.
        /// </summary>
        private void StopTrayIconAnimation()
        {
            if (aniNotifyIconAniMgr != null &&
                aniNotifyIconAniMgr.IsAnimationStarted(AnimationManager.ANIMATION_TYPE.TRAY))
            {
                aniNotifyIconAniMgr.StopAnimation();
            }
        }

        /// <summary>
        /// The balloon is shown when the device has no status setting, or a status other than
        /// InProgress. isError picks the Error or Info tip icon.
        /// </summary>
        private void ShowNotificationBalloon(string message, Image image, int showTime, bool isError, DeviceSettings device)
        {
            try
            {
                if (device.GetSetting("device.backupStatus") == null)
                {
                    if (isError)
                    {
                        notiIconTray.ShowBalloonTip(showTime, "Cloud Catcher™", message,
                                                    ToolTipIcon.Error);
                    }
                    else
                    {
                        notiIconTray.ShowBalloonTip(showTime, "Cloud Catcher™", message,
                                                    ToolTipIcon.Info);
                    }
                }
                else if (!device.GetSetting("device.backupStatus").ToString().Equals(BackupStatus.InProgress.ToString()))
                {
                    if (isError)
                    {
                        notiIconTray.ShowBalloonTip(showTime, "Cloud Catcher™", message,
                                                    ToolTipIcon.Error);
                    }
                    else
                    {
                        notiIconTray.ShowBalloonTip(showTime, "Cloud Catcher™", message,
                                                    ToolTipIcon.Info);
                    }
                }

                // The click handler is attached on each call, even when no balloon was shown.
                notiIconTray.BalloonTipClicked += notiIconTray_BackupResultMessageBalloonTipClicked;
                // Records the drive letter of the device the balloon refers to in pnlBase.Tag.
                pnlBase.Tag = device.GetSetting("device.driveletter").ToString();
            }
            catch (Exception ex) { Logger.LogMessage(ex.StackTrace); }
        }

        /// <summary>
        /// Closes the form that raised the click, then restores the main form to its normal window
        /// state.
        /// </summary>
        private void frmNotificationBalloon_Click(object sender, EventArgs e)
        {
            ((Form)sender).Close();
            ShowFormInNormalState();
        }

        #endregion

    }
}
