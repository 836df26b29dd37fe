/*
 * Handles the main form's service pane. A click on a service icon shows that service's backed-up
 * index page, setup information or settings panel. Backup progress events update the pane, persist
 * device settings and add to running item totals. SetStorageInformation rebuilds the per-media and
 * per-service size tables. StartBackupNow starts backups for the current device or for every
 * configured device, asking for passwords on locked devices one at a time;
 * LockModePasswordfrm_OnDone then either starts that device's backup or removes the device. These
 * methods share lastServiceControl, backupInProgress, the totals and LockModePasswordfrm.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Threading;
using Selletor.CloudBackup.DeviceInterface;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Common.DomainModel;
using DomainModel = Selletor.CloudBackup.Common.DomainModel;

namespace SelleTor.CloudCatcher
{
    public partial class JALREMEXMainForm : Form, ISCBUPluginVisible
    {
        #region Service call back function
        /// <summary>
        /// This function would be called when the a service is clicked on
        /// This work when the any of the launched service icons are clicked. This would call the overriden function in the active service plugin's service setting, 
        /// which extends UserControl which is to be loaded to display the service setings, and hooks a click event.
        /// </summary>
        /// <param name="sender">serviceControl that sent this call</param>
        /// <param name="e">ControlButtonsClickEventArgs which was created in the firing side</param>
        private void serPane_ControlClicked(ServiceControl sender, ControlButtonsClickEventHandler e)
        {
            // The whole handler sits in one try, so any exception raised while reading settings or
            // switching panes is wrapped in a JALREMEXException and logged through exMgr instead
            // of reaching the caller.
            try
            {
                // GetState selects between two behaviours. True shows the service's backed-up data
                // or setup information in the main area. False opens the service's settings UI in
                // pnlServiceSettings.
                if (sender.GetState())
                {
                    // A service that has never been backed up shows setup information instead of
                    // data. lastServiceControl is still recorded so that StartBackupNow can
                    // reselect it. The plug-ins store NotStarted (Facebook, Twitter, YouTube),
                    // NOT_STARTED (Picasa), Inprogress (Google Docs) or Completed (Gmail) for a new
                    // service; Completed, which Facebook and Google Docs also store after a backup,
                    // counts only while the service has no index page (below).
                    string backupState = ((DomainModel.Settings)sender.ServiceObject).GetSetting("service.backupState").ToString();
                    // Statuses are compared as enum names, so the stored setting must match a
                    // BackupStatus member name exactly, including case; NotStarted and NOT_STARTED
                    // are separate members and both are checked.
                    if (backupState == BackupStatus.NotStarted.ToString() || backupState == BackupStatus.NOT_STARTED.ToString() || backupState == BackupStatus.Inprogress.ToString())
                    {
                        // The message pane gets the service's settings before
                        // ShowNoServiceDataMessage. The display name comes from the resource key
                        // "PluginName_" plus the service id with hyphens removed, so id "ab-cd"
                        // looks up "PluginName_abcd".
                        ShowServiceSetupInformation();
                        ctrlAppMessagePane.SrvSettings = sender.ServiceObject;
                        ctrlAppMessagePane.ShowNoServiceDataMessage(Properties.Resources.ResourceManager.GetString("PluginName_" + sender.ServiceId.Replace("-", "")));
                        lastServiceControl = sender;
                        return;
                    }

                    // If ServiceName is empty and the status was not caught above, the click
                    // changes nothing on screen.
                    if (!string.IsNullOrEmpty(sender.ServiceName))
                    {
                        // The view switches from the message or settings panes to the data viewer
                        // only when the viewer is hidden; an already open viewer is left as it is.
                        if (!ctrldataViewerPane.Visible)
                        {
                            ctrlAppMessagePane.Visible = false;
                            ctrldataViewerPane.Visible = true;
                            pnlServiceSettings.Visible = false;
                        }
                        DeviceSettings deviceDetails = HostController.Instance.CurrentDevice;
                        string driveLetter = ((DomainModel.Settings)deviceDetails).GetSetting("device.driveletter").ToString();
                        string CloudFolderName = ((DomainModel.Settings)deviceDetails).GetSetting("CloudBackup_FolderName").ToString();
                        lastServiceControl = sender;
                        // The index path is CLOUD_BACKUP_PATH filled with the drive letter and
                        // cloud folder name, then the service's folder name, the platform
                        // separator and "index.htm". The device used is HostController's current
                        // device.
                        string fileName = string.Format(CLOUD_BACKUP_PATH, driveLetter, CloudFolderName);
                        fileName += ((DomainModel.Settings)sender.ServiceObject).GetSetting("service.folderName").ToString() + Path.DirectorySeparatorChar + "index.htm";
                        // A locked device stores its files under different paths, so the plain
                        // path is mapped through the device manager; the existence checks below
                        // test the mapped path.
                        if (HostController.Instance.CurrentDevice.GetSetting("device.mode").ToString().Equals("locked"))
                        {
                            fileName = deviceMgr.GetobfuscatedFilePath(fileName);
                        }

                        // History and breadcrumbs are cleared before a new page is set, so back
                        // navigation in the viewer cannot lead into the previously selected
                        // service.
                        ctrldataViewerPane.ServiceHistory.Clear();
                        ctrldataViewerPane.ClearBreadCrumbs();

                        // A Completed status with no index page is treated like a new service and
                        // shows setup information. lastServiceControl has already been set above.
                        if (!File.Exists(fileName) && backupState == BackupStatus.Completed.ToString())
                        {
                            ShowServiceSetupInformation();
                            ctrlAppMessagePane.SrvSettings = sender.ServiceObject;
                            ctrlAppMessagePane.ShowNoServiceDataMessage(Properties.Resources.ResourceManager.GetString("PluginName_" + sender.ServiceId.Replace("-", "")));
                            return;
                        }
                        else
                        {
                            // The link text and settings are set before the viewer mode or page,
                            // so whichever view follows shows this service's name.
                            ctrldataViewerPane.ServiceSettingsLinkText = Properties.Resources.ResourceManager.GetString("PluginName_" + sender.ServiceId.Replace("-", ""));
                            ctrldataViewerPane.SrvSettings = sender.ServiceObject;

                            // A locked device never navigates to the index page. The viewer shows
                            // its locked-mode view, marked busy when the device status is
                            // InProgress or UpdateInProgress; a null status counts as not busy.
                            if (HostController.Instance.CurrentDevice.GetSetting("device.mode").ToString().Equals("locked"))
                            {
                                bool isCloudBackupInProgress = false;
                                if (HostController.Instance.CurrentDevice.GetSetting("device.backupStatus") != null)
                                {
                                    if (HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString().Equals(BackupStatus.InProgress.ToString()) || HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString().Equals(BackupStatus.UpdateInProgress.ToString()))
                                    {
                                        isCloudBackupInProgress = true;
                                    }
                                }

                                ctrldataViewerPane.SetDataViewerForLockedMode(isCloudBackupInProgress);
                            }
                            else
                            {
                                // If an unlocked device has no index page, the viewer shows the
                                // successful-backup-with-no-data view, using the same busy test as
                                // the locked branch, and receives the path it looked for.
                                if (!File.Exists(fileName))
                                {
                                    bool isCloudBackupInProgress = false;
                                    if (HostController.Instance.CurrentDevice.GetSetting("device.backupStatus") != null)
                                    {
                                        if (HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString().Equals(BackupStatus.InProgress.ToString()) || HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString().Equals(BackupStatus.UpdateInProgress.ToString()))
                                        {
                                            isCloudBackupInProgress = true;
                                        }
                                    }

                                    ctrldataViewerPane.SetDataViewerForSuccessfullBackupWithNoData(isCloudBackupInProgress, fileName);
                                }
                                else
                                {
                                    // Setting NavigateToPage loads the existing index page into
                                    // the viewer.
                                    ctrldataViewerPane.NavigateToPage = fileName;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Service settings open unless the device status is InProgress. A null
                    // status also opens them, and so does UpdateInProgress.
                    if (HostController.Instance.CurrentDevice.GetSetting("device.backupStatus") != null && !HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString().Equals(BackupStatus.InProgress.ToString()))
                    {
                        LoadServiceSettingUI(sender.ServiceName, sender.ServiceObject);
                    }
                    else if (HostController.Instance.CurrentDevice.GetSetting("device.backupStatus") == null)
                    {
                        LoadServiceSettingUI(sender.ServiceName, sender.ServiceObject);
                    }

                    // The settings panel's Tag holds the clicked control so later code can tell
                    // which service the open settings belong to. The bubble form is closed and the
                    // form activated and repainted whether or not the settings were loaded.
                    pnlServiceSettings.Tag = sender;
                    serPane.CloseBubbleForm();
                    Activate();
                    Refresh();
                }
            }
            catch (Exception excep)
            {
                JALREMEXException ex = new JALREMEXException("Exception inside serPane_ControlClicked method.", excep);
                exMgr.LogException(ex);
            }
        }
        
        #endregion

        #region Common Button methods

        /// <summary>
        /// Applies one backup progress event to the service pane and saves it. The unconfigured
        /// panel is disabled while the current device is InProgress or UpdateInProgress and enabled
        /// for any other status. For Error events, Detail is first turned into a display message
        /// together with the service name; other statuses pass Detail unchanged.
        /// </summary>
        private void SetServicePaneBackupStatus(BackupEventArgs backupEventArgs)
        {
            try
            {
                if (HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString().Equals(BackupStatus.InProgress.ToString()) || HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString().Equals(BackupStatus.UpdateInProgress.ToString()))
                {
                    serPane.EnableUnConfiguredPanel(false);
                }
                else
                {
                    serPane.EnableUnConfiguredPanel(true);
                }

                if (backupEventArgs.BackupStatus == BackupStatus.Error)
                {
                    string error = Common.GetErrorMessage(backupEventArgs.Detail, backupEventArgs.ServiceName);
                    serPane.SetServiceBackupStatus(backupEventArgs.ServiceSettings, backupEventArgs.BackupStatus, error);
                }
                else
                {
                    serPane.SetServiceBackupStatus(backupEventArgs.ServiceSettings, backupEventArgs.BackupStatus, backupEventArgs.Detail);
                }
                // The timestamp and the event's service settings are saved under the drive letter
                // from the event's own device settings. That drive can differ from the current
                // device when StartBackupNow has started several devices.
                HostController.Instance.SetDeviceSettings(((DomainModel.Settings)backupEventArgs.DeviceSettings).GetSetting("device.driveletter").ToString(), "device.lastStatusUpdateDateTime", DateTime.Now);
                HostController.Instance.SaveDeviceServiceSettings(((DomainModel.Settings)backupEventArgs.DeviceSettings).GetSetting("device.driveletter").ToString(), backupEventArgs.ServiceSettings);

                if (backupEventArgs.BackupStatus != BackupStatus.Started)
                {
                    // Each event that is not Started adds the device's current totals to
                    // the running sums. For example, events reading counts of 10 and then 25 leave
                    // totalBackedupItemCount at 35.
                    totalBackedupItemCount += Convert.ToInt64(HostController.Instance.CurrentDevice.GetSetting("device.totalBackupItemCount"));
                    // Both totals read the current device's settings, not the event's device.
                    // StartBackupNow sets both sums back to zero before each run.
                    totalBackedupItemSize += Convert.ToDouble(HostController.Instance.CurrentDevice.GetSetting("device.totalBackupItemSize"));
                }
            }
            catch (Exception ex)
            {
                JALREMEXException se = new JALREMEXException("Exception inside SetServicePaneBackupStatus method.", ex);
                exMgr.LogException(se);
            }
        }

        /// <summary>
        /// Joins an error code and a service id with a semicolon, so "E1" and "svc" give "E1;svc".
        /// </summary>
        private string GetErrorMessageWithPlaceHolder(string errorCode, string serviceId)
        {
            return errorCode + ";" + serviceId;
        }

        /// <summary>
        /// Refreshes storage data for the current device. Both branches reload the storage device
        /// view. After that, mediaValue gets a size and colour for each media type, and
        /// servicesValue gets a size and colour for each service in configured order.
        /// </summary>
        private void SetStorageInformation()
        {
            try
            {
                // A null device.backupStatus is treated as InProgress.
                string backupStatus = string.Empty;
                if (HostController.Instance.CurrentDevice.GetSetting("device.backupStatus") != null)
                {
                    backupStatus = HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString();
                }
                else
                {
                    backupStatus = BackupStatus.InProgress.ToString();
                }

                // When the status is InProgress and this form's backupInProgress flag is set, only
                // the device view is reloaded; mediaValue and servicesValue keep their previous
                // contents.
                if (backupStatus.Equals(BackupStatus.InProgress.ToString()) && backupInProgress)
                {
                    LoadStorageDevice();
                }
                else
                {
                    this.LoadStorageDevice();
                    #region UpdateMediaDetails
                    // Media details and service details each have their own try, so a failure
                    // while reading media sizes is logged and the service sizes are still rebuilt.
                    try
                    {
                        DeviceSettings device = HostController.Instance.CurrentDevice;
                        string CloudFolderName = ((DomainModel.Settings)device).GetSetting("CloudBackup_FolderName").ToString();
                        string driveLetter = ((DomainModel.Settings)device).GetSetting("device.driveletter").ToString();
                        dMediaStorageDetails = deviceMgr.GetStorageDetailsByMedia(string.Format(CLOUD_BACKUP_PATH, driveLetter, CloudFolderName), true);
                        // mediaValue is cleared before it is refilled, so media types that are no
                        // longer reported do not stay in it. Each entry maps "Value" to the Size
                        // as a string and "Color" to a resource colour.
                        mediaValue.Clear();
                        foreach (KeyValuePair<MediaTypes, Dictionary<string, long>> kp in dMediaStorageDetails)
                        {
                            Dictionary<string, string> iconDetails = new Dictionary<string, string>();
                            iconDetails.Add("Value", kp.Value["Size"].ToString());
                            string color = "";
                            // Contacts, Videos, Images and Messages each have their own colour;
                            // every other media type gets the documents colour.
                            if (kp.Key == MediaTypes.Contacts)
                            {
                                color = Properties.Resources.ZoominForm_pbContacts_Color;
                            }
                            else if (kp.Key == MediaTypes.Videos)
                            {
                                color = Properties.Resources.ZoominForm_pbVideos_Color;
                            }
                            else if (kp.Key == MediaTypes.Images)
                            {
                                color = Properties.Resources.ZoominForm_pbImages_Color;
                            }
                            else if (kp.Key == MediaTypes.Messages)
                            {
                                color = Properties.Resources.ZoominForm_pbMessages_Color;
                            }
                            else
                            {
                                color = Properties.Resources.ZoominForm_pbDocs_Color;
                            }

                            iconDetails.Add("Color", color);
                            mediaValue.Add(kp.Key, iconDetails);
                        }
                    }
                    catch (Exception ex)
                    {
                        JALREMEXException se = new JALREMEXException("Exception inside SetStorageInformation method", ex);
                        exMgr.LogException(se);
                    }
                    #endregion
                    #region UpdateServiceStorageDetails
                    try
                    {
                        //Get Service folder List
                        dServiceStorageDetails = deviceMgr.GetStorageDetailsByServices(HostController.Instance.CurrentDevice.ServiceSettings, HostController.Instance.CurrentDevice);

                        // Each service entry is copied into a new dictionary under the key
                        // GetStorageDetailsByServices returned. Only "Value" (the Size string) and
                        // "Color" are kept.
                        Dictionary<string, Dictionary<string, string>> sDictionary = new Dictionary<string, Dictionary<string, string>>();

                        foreach (KeyValuePair<string, Dictionary<string, string>> kp in dServiceStorageDetails)
                        {
                            Dictionary<string, string> serviceDictionary = new Dictionary<string, string>();
                            serviceDictionary.Add("Value", kp.Value["Size"]);
                            string color = kp.Value["Color"];
                            serviceDictionary.Add("Color", color);
                            sDictionary.Add(kp.Key, serviceDictionary);
                        }

                        // With one entry or none there is nothing to order, so servicesValue
                        // simply refers to sDictionary. With more entries, they are copied in the
                        // order of the app's ServiceList setting, and each listed id is matched
                        // through its "PluginName_" resource name.
                        if (sDictionary.Count > 1)
                        {
                            int dCount = 0;
                            string serviceName = string.Empty;
                            Dictionary<string, string> tempDictionary = new Dictionary<string, string>();
                            servicesValue.Clear();
                            //Making order of device files(other folders) according to the service order (already configured with .conf file
                            List<string> svcList = (List<string>)HostController.Instance.AppSettings.GetSetting("ServiceList");
                            foreach (string item in svcList)
                            {
                                serviceName = Properties.Resources.ResourceManager.GetString("PluginName_" + item.Replace("-", ""));
                                // Only listed names that appear in the storage details are added.
                                // Entries whose names are not in ServiceList are left out of
                                // servicesValue.
                                if (sDictionary.ContainsKey(serviceName))
                                {
                                    sDictionary.TryGetValue(serviceName, out tempDictionary);
                                    servicesValue.Add(serviceName, tempDictionary);
                                    dCount++;
                                }

                                // The loop stops once it has added as many entries as the current
                                // device has service settings. For example, with 3 configured
                                // services it ends after the third match even if ServiceList goes
                                // on.
                                if (HostController.Instance.CurrentDevice.ServiceSettings.Count == dCount)
                                    break;
                            }
                        }
                        else
                        {
                            servicesValue = sDictionary;
                        }
                    }
                    catch (Exception ex)
                    {
                        JALREMEXException se = new JALREMEXException("Exception inside SetStorageInformation method.", ex);
                        exMgr.LogException(se);
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                JALREMEXException se = new JALREMEXException("Exception inside SetStorageInformation method.", ex);
                exMgr.LogException(se);
            }
        }

        /// <summary>
        /// Passes the URL to the shell through Process.Start, so the system's registered handler
        /// opens it.
        /// </summary>
        private void OpenNativeBrowser(string navigateURL)
        {
            try
            {
                Process.Start(navigateURL);
            }
            catch (System.ComponentModel.Win32Exception wex)
            {
                // nativeBrowser may not be registered/defined in JALREMEX;
                if (wex.ErrorCode == -2147467259)
                {
                    MessageBox.Show(wex.Message);
                }
            }
        }

        /// <summary>
        /// Starts backups. With all false, only the current device is backed up. With all true,
        /// every known drive letter is scanned: configured devices are updated or skipped by
        /// version, plain devices start at once, and locked devices without a stored password are
        /// prompted one at a time.
        /// </summary>
        private void StartBackupNow(bool all)
        {
            try
            {
                if (isSetupDeviceClicked)
                    isSetupDeviceClicked = false;

                totalBackedupItemCount = 0;
                totalBackedupItemSize = 0.0;
                
                // Open service settings are closed and cleared first. With no configured services
                // the no-service messages are shown; otherwise the last clicked service is
                // selected again so the main area shows its data.
                if (pnlServiceSettings.Visible)
                {
                    pnlServiceSettings.Visible = false;
                    pnlServiceSettings.Controls.Clear();
                    List<ServiceSettings> servSettings = null;
                    servSettings = HostController.Instance.CurrentDevice.ServiceSettings;
                    if (servSettings == null || servSettings.Count == 0)
                    {
                        serPane.SetConfiguredServicesList(string.Empty, isInitialized);
                        ShowServiceSetupInformation();
                        ctrlAppMessagePane.ShowNoServiceConfiguredMessage();
                        ctrlTopPane.SetNoDeviceConnectedInfo();
                        // The storage info gets true only when a current device exists and the
                        // device viewer is hidden.
                        if (HostController.Instance.CurrentDevice == null || pnlDeviceViewer.Visible)
                        {
                            ctrlDeviceStorage.SetNoDeviceConnectedInfo(false);
                        }
                        else
                        {
                            ctrlDeviceStorage.SetNoDeviceConnectedInfo(true);
                        }
                    }
                    else if (lastServiceControl != null)
                    {
                        lastServiceControl.SelectControl();
                    }
                }

                // A locked device whose data viewer is visible switches to its busy locked view
                // straight away.
                if (HostController.Instance.CurrentDevice != null && HostController.Instance.CurrentDevice.GetSetting("device.mode").ToString().Equals("locked") && ctrldataViewerPane.Visible)
                {
                    ctrldataViewerPane.SetDataViewerForLockedMode(true); ;
                }

                // For a single device, the device totals are zeroed even if it has no services,
                // but its status and the UI change only when services exist.
                if (!all)
                {
                    if (HostController.Instance.CurrentDevice != null)
                    {

                        string driveLetter = HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString();

                        HostController.Instance.SetDeviceSettings(driveLetter, "device.totalBackupItemCount", 0);
                        HostController.Instance.SetDeviceSettings(driveLetter, "device.totalBackupItemSize", 0);

                        if (HostController.Instance.CurrentDevice.ServiceSettings != null && HostController.Instance.CurrentDevice.ServiceSettings.Count > 0)
                        {
                            // The device is marked BackupInProgress before StartBackup; each service's
                            // start marks it InProgress, which the click and storage handlers read
                            // as busy.
                            HostController.Instance.SetDeviceSettings(driveLetter, "device.backupStatus", BackupStatus.BackupInProgress.ToString());
                            serPane.CloseErrorBubbleForm();
                            ctrldataViewerPane.ActivateServiceSetupLink = false;
                            ctrlAppMessagePane.ActivateServiceSetupLink = false;
                            backupInProgress = true;
                            toolStripMenuItmBackup.Text = Properties.Resources.TrayMenu_StopBackup_Text;
                            srvFacade.StartBackup(HostController.Instance.CurrentDevice);
                        }
                    }
                }
                else
                {
                    bool isBackupStarted = false;
                    List<DeviceSettings> lstLockModeEmptyPasswordDevices = new List<DeviceSettings>();
                    List<DeviceSettings> lstNonLockModePlainDevices = new List<DeviceSettings>();
                    // Totals are zeroed for every drive letter, whether configured or not.
                    foreach (string driveLetter in HostController.Instance.GetDriveLettersCollection())
                    {
                        DeviceSettings tempDevice = HostController.Instance.GetDevice(driveLetter);
                        HostController.Instance.SetDeviceSettings(driveLetter, "device.totalBackupItemCount", 0);
                        HostController.Instance.SetDeviceSettings(driveLetter, "device.totalBackupItemSize", 0);

                        // Only devices whose isConfigured setting reads "true", in any case, are
                        // considered.
                        if (((DomainModel.Settings)tempDevice).GetSetting("device.isConfigured").ToString().ToLower().Equals("true"))
                        {
                            string deviceVersion = ((DomainModel.Settings)tempDevice).GetSetting("device.version").ToString();
                            string deviceCurrentVersion = HostController.Instance.AppSettings.GetSetting("app.Version").ToString();
                            // Compares the app version with the device version. A result of 2
                            // skips the device for this run. A result of 1 rewrites the device
                            // resources and stores the app version on the device, unless the
                            // device version is "1.0.7". Any other result changes nothing.
                            switch (Selletor.CloudBackup.Common.Common.CompareVersionWithAppVersion(deviceCurrentVersion, deviceVersion))
                            {
                                case 2:
                                    continue;
                                case 1:
                                    if (!deviceVersion.Equals("1.0.7"))
                                    {
                                        deviceMgr.WriteDeviceResources(tempDevice);
                                        ((DomainModel.Settings)tempDevice).SetSetting("device.version", deviceCurrentVersion);
                                        HostController.Instance.SaveDeviceSettings(driveLetter);
                                    }
                                    break;
                            }



                            // Devices in locked mode (any case) with an empty stored password go
                            // to the prompt list; all others go to the plain list. A device still
                            // at version "1.0.7" goes in neither list, so this call does not back
                            // it up.
                            if (((DomainModel.Settings)tempDevice).GetSetting("device.mode").ToString().ToLower().Equals("locked") && (((DomainModel.Settings)tempDevice).GetSetting("device.password").ToString().Equals(string.Empty)))
                            {
                                if (!((DomainModel.Settings)tempDevice).GetSetting("device.version").ToString().Equals("1.0.7"))
                                {
                                    lstLockModeEmptyPasswordDevices.Add(tempDevice);
                                }
                            }
                            else
                            {
                                if (!((DomainModel.Settings)tempDevice).GetSetting("device.version").ToString().Equals("1.0.7"))
                                {
                                    lstNonLockModePlainDevices.Add(tempDevice);
                                }
                            }
                        }
                    }

                    //start backup for non-lockmode devices.
                    foreach (DeviceSettings tempDevice in lstNonLockModePlainDevices)
                    {

                        // Devices without services are passed over. isBackupStarted records
                        // whether at least one plain device started.
                        if (tempDevice.ServiceSettings != null && tempDevice.ServiceSettings.Count > 0)
                        {
                            srvFacade.StartBackup(tempDevice);
                            isBackupStarted = true;
                        }
                    }

                    // The tray text and start controls change once, after all plain devices have
                    // been started.
                    if (isBackupStarted)
                    {
                        //hide bubble forms 
                        serPane.CloseErrorBubbleForm();
                        backupInProgress = true;

                        toolStripMenuItmBackup.Text = Properties.Resources.TrayMenu_StopBackup_Text;
                        EnableStartBackup(false);
                    }


                    isBackupStarted = false;
                    foreach (DeviceSettings tempDevice in lstLockModeEmptyPasswordDevices)
                    {
                        // ShowDialog blocks until the form closes. LockModePasswordfrm_OnDone
                        // clears LockModePasswordfrm, so the next device in the list gets its own
                        // prompt.
                        if (LockModePasswordfrm == null)
                        {

                            LockModePasswordfrm = new LockModePasswordForm(tempDevice);
                            LockModePasswordfrm.DeviceSettings = tempDevice;
                            LockModePasswordfrm.OnDone += new LockModePasswordForm.DoneCallback(LockModePasswordfrm_OnDone);
                            LockModePasswordfrm.StartPosition = FormStartPosition.Manual;
                            // The prompt is placed at the bottom-right corner of the primary
                            // screen's working area and kept on top.
                            LockModePasswordfrm.Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - LockModePasswordfrm.Width, Screen.PrimaryScreen.WorkingArea.Bottom - LockModePasswordfrm.Height);
                            LockModePasswordfrm.TopMost = true;
                            LockModePasswordfrm.Tag = this;
                            LockModePasswordfrm.ShowDialog();
                        }
                    }

                    // backupInProgress can be set by the plain devices above or by the done
                    // callback for a prompted device, so this block runs when either path started
                    // a backup. It starts the tray animation unless that animation is already
                    // running.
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
                // IsBackUpInProgress is set whenever execution reaches this point, whichever
                // branch ran.
                HostController.Instance.IsBackUpInProgress = true;
            }
            catch (Exception ex)
            {
                // Only the exception's stack trace is logged.
                Logger.LogMessage(ex.StackTrace);
            }
        }
        #endregion Common Button methods

        #region Lock Mode Password Form
        /// <summary>
        /// Callback from LockModePasswordForm. The form is closed and the field cleared first, so
        /// StartBackupNow can show the next prompt. On success, the device's service list is filled
        /// and, if it has services, its backup is started; the UI flags change only if no backup
        /// was already running.
        /// </summary>
        void LockModePasswordfrm_OnDone(bool status, LockModePasswordForm frm, string driveLetter, bool showMainForm, bool encryptionError)
        {
            try
            {
                DeviceSettings tempDevice = frm.DeviceSettings;
                frm.Visible = false;
                frm.Close();
                frm = null;
                LockModePasswordfrm = null;

                if (status)
                {
                    HostController.Instance.PopulateServiceList(tempDevice);
                    if (tempDevice.ServiceSettings != null && tempDevice.ServiceSettings.Count > 0)
                    {
                        srvFacade.StartBackup(tempDevice);
                        if (!backupInProgress)
                        {
                            backupInProgress = true;
                            toolStripMenuItmBackup.Text = Properties.Resources.TrayMenu_StopBackup_Text;
                            ctrldataViewerPane.ActivateServiceSetupLink = false;
                            ctrlAppMessagePane.ActivateServiceSetupLink = false;

                            EnableStartBackup(false);
                            serPane.CloseErrorBubbleForm();
                        }

                        // Normalises the case, so "Week" becomes "week"; any other value stays as
                        // it is before the scheduler interval is reset.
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

                        SetBackupSchedulerInterval(false, false);
                    }
                }
                else
                {
                    //Clean device info if password is wrong or not given.
                    if (!encryptionError)
                    {
                        DeviceSettings device = HostController.Instance.GetDevice(driveLetter);
                        if (device != null)
                        {
                            HostController.Instance.RemoveDevice(driveLetter);
                            if (HostController.Instance.CurrentDevice != null && HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString().Equals(driveLetter))
                            {
                                HostController.Instance.CurrentDevice = null;
                            }
                            SetUILandingScenarios(driveLetter, true);
                        }
                    }
                }

                // The schedule restarts after every prompt, successful or not, unless the main
                // form is closing.
                if (!formIsClosing)
                    StartScheduledBackup(backupScheduleFrequency, backupScheduleDay);
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }
        #endregion Lock Mode Password Form
    }
}
