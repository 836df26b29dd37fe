/*
 * Fronts the backup operations by relaying the BackupEngine singleton's finished, error, started
 * and state-update events to its own subscribers, and by turning a device's settings into queued
 * backup requests. StartBackup orders the device's services by the app's ServiceList setting,
 * queues each enabled one through BackUp, and marks completed services as fully backed up. The
 * stop methods and EnableNetworkManager pass straight to the engine. Unexpected exceptions are
 * rethrown as JALREMEXException with BACKUP_FAILED.
 */
using System;
using System.Collections.Generic;

using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Utility;
using Selletor.CloudBackup.ExceptionBlock; 
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.DeviceInterface;

namespace Selletor.CloudBackup.Host
{
    /// <summary>
    /// Delegate for Backup Errors.
    /// </summary>
    /// <param name="arg">An instance of <see cref="ExceptionEventArgs"/>.</param>
    public delegate void BackupError(ExceptionEventArgs arg);

    /// <summary>
    /// Delegate const for Backup Start Event.
    /// </summary>
    /// <param name="backupEventArgs">Details of the started backup.</param>
    public delegate void BackupStarted(BackupEventArgs backupEventArgs);

    /// <summary>
    /// Request Source.
    /// </summary>
    public enum Source
    {
        MANUAL = 1,
        /// <summary>
        /// MANUAL is 1 and IMPLICIT_SCHEDULER is 2, and Service shares the value 2, so comparing a
        /// Source cannot tell a service-requested rerun from a scheduler run.
        /// </summary>
        IMPLICIT_SCHEDULER,

        /// <summary>
        /// A rerun the service itself asked for (the plug-in's OnSchedulingRequired), which the
        /// implicit scheduler queues.
        /// </summary>
        Service = IMPLICIT_SCHEDULER
    }

    /// <summary>
    /// Service Facade exposing the backup functionalities.
    /// </summary>
    public class ServiceFacade
    {
        #region Events

        public event BackupFinished OnBackupFinished;

        public event BackupError OnBackupError;

        public event BackupStateUpdate OnBackupStateUpdate;

        public event BackupStarted OnBackupStarted;

        #endregion

        private DeviceManager deviceManager = new DeviceManager();
        
        #region Ctor
        /// <summary>
        /// Each constructed facade adds its own handlers to the shared engine's events, so every
        /// instance relays the same engine events to its own subscribers.
        /// </summary>
        public ServiceFacade()
        {
           BackupEngine.Instance.OnBackupFinished += new BackupFinished(Instance_OnBackupFinished); 
           BackupEngine.Instance.OnBackupError += new BackupError(Instance_OnBackupError);
           BackupEngine.Instance.OnBackupStarted += new BackupStarted(Instance_OnBackupStarted);
           BackupEngine.Instance.OnBackupStateUpdate += new BackupStateUpdate(Instance_OnBackupStateUpdate);
        }

        void Instance_OnBackupStateUpdate(long totItemsBackedUp, double totSizeOfItemsBackeupBytes, DeviceSettings deviceSettings)
        {
            // The event is null when nothing has subscribed to this facade, and the check avoids
            // invoking it in that case.
            if (null != OnBackupStateUpdate)
            {
                OnBackupStateUpdate(totItemsBackedUp, totSizeOfItemsBackeupBytes, deviceSettings);
            }
        }

        #endregion

        #region Delegate Callbacks

        private void Instance_OnBackupError(ExceptionEventArgs arg)
        {
            if (null != OnBackupError)
                OnBackupError(arg);
        }

        private void Instance_OnBackupStarted(BackupEventArgs backupEventArgs)
        {
            if (null != OnBackupStarted)
                OnBackupStarted(backupEventArgs);
        }

        private void Instance_OnBackupFinished(BackupEventArgs backupEventArgs)
        {
            if (null != OnBackupFinished)
                OnBackupFinished(backupEventArgs);
        }

        #endregion

        #region Backup Functionalities

        /// <summary>
        /// Starts a full backup.
        /// </summary>
        public void StartBackup(DeviceSettings deviceSettings)
        {
            // Stays null when the setting is missing or is not a List<string>, and
            // SortSettingsForSequence then keeps the device's own service order.
            List<string> syncSequence = null;
            try
            {              
                syncSequence = (List<string>)HostController.Instance.AppSettings.GetSetting("ServiceList");
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
            
            List<ServiceSettings> serviceSettingsList = SortSettingsForSequence(deviceSettings.ServiceSettings, syncSequence);

            string driveLetter = deviceSettings.GetSetting("device.driveletter").ToString();

            // Set to "false" before any service is queued, while HostController.IsBackUpInProgress
            // is set to true only after the loop has queued them all.
            deviceSettings.SetSetting("device.backupInProgress", "false");
            foreach (ServiceSettings srvSettings in serviceSettingsList)
            {
                // The enabled flag is compared case-insensitively, so "True" and "TRUE" both
                // count.
                if (srvSettings.GetSetting("service.enabled").ToString().ToLower() == "true")
                {
                    // An exception from BackUp leaves the loop, so services later in the sequence
                    // are not queued and IsBackUpInProgress is not set.
                    int status = BackUp(srvSettings, driveLetter);
                    if (status > 0)
                    {
                        // Only a service whose request was accepted (status above zero) and whose
                        // state reads BACKUP_COMPLETED is moved to BACKUPPED_FULL with its error
                        // text cleared.
                        bool checkIfExists = ((Settings)srvSettings).GetSetting("service.backupState").ToString().Equals(BackupStatus.BACKUP_COMPLETED.ToString());
                        if (checkIfExists)
                        {
                            ((Selletor.CloudBackup.Common.DomainModel.Settings)srvSettings).SetSetting("service.backupState", BackupStatus.BACKUPPED_FULL.ToString());
                            ((Selletor.CloudBackup.Common.DomainModel.Settings)srvSettings).SetSetting("service.backupError", "");
                        }
                    }
                }
            }
            HostController.Instance.IsBackUpInProgress = true;
            
        }

        /// <summary>
        /// Returns services in the order of the id list. For example, services A, B, C with the
        /// sequence ["C", "A"] give [C, A], and B is dropped because the sequence omits it. Find
        /// takes the first service with a matching service.serviceId, and a repeated id adds that
        /// service twice.
        /// </summary>
        public List<ServiceSettings> SortSettingsForSequence(List<ServiceSettings> settings, List<string> sequence)
        {
            List<ServiceSettings> sortedSettings = new List<ServiceSettings>();
            
            try
            {
                if (null != sequence && sequence.Count > 0)
                {

                    foreach (string seq in sequence)
                    {
                        ServiceSettings matchingSettings = settings.Find(delegate(ServiceSettings setting) { return ((Settings)setting).GetSetting("service.serviceId").ToString() == seq; });
                        if (null != matchingSettings)
                        {
                            sortedSettings.Add(matchingSettings);
                        }
                    }
                }
                else
                {
                    // With a null or empty sequence, the caller's list itself is returned, not a
                    // copy.
                    sortedSettings = settings;
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
                // Any failure while matching discards the partial result and falls back to the
                // caller's list in its original order.
                sortedSettings = settings;
            }

            return sortedSettings;
        }

        /// <summary>
        /// Queues a backup request for a service on the given drive.
        /// </summary>
        /// <param name="srvSettings">Settings of the service to back up.</param>
        /// <param name="driveLetter">Drive letter of the device.</param>
        public int BackUp(ServiceSettings srvSettings, string driveLetter)
        {
            try
            {
                BackupEngine backupEngine = BackupEngine.Instance;
                BackupRequest backupRequest = new BackupRequest();
                // The device is looked up by drive letter through HostController. When none is
                // found, the method returns 0 without queuing, which StartBackup treats as not
                // accepted.
                backupRequest.DeviceSettings = HostController.Instance.GetDevice(driveLetter);
                backupRequest.ServiceSettings = srvSettings;
                if (backupRequest.DeviceSettings != null)
                    return backupEngine.AddBackupRequestToQueue(backupRequest);
                else
                    return 0;
            }
            catch (JALREMEXException jalremexException)
            {
                // JALREMEXExceptions pass through as they are. Any other exception is wrapped with
                // BACKUP_FAILED.
                throw jalremexException;
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception, so any exception leaving
                // this method is a JALREMEXException.
                JALREMEXException jalremexException = new JALREMEXException("Error during Backup", e);
                jalremexException.Code = JALREMEXExceptionCode.BACKUP_FAILED;
                throw jalremexException;
            }
        }

        /// <summary>
        /// Stop backup Complete Backup
        /// </summary>
        public void StopWaitingBackup(DeviceSettings deviceSettings)
        {
            // A paused backup is restated first, and then the engine is told to stop the device's
            // backup.
            try
            {
                BackupEngine backupEngine = BackupEngine.Instance;
                //if its paused during pause need to cancell that
                if (backupEngine.IsBackupPaused())
                {
                    backupEngine.ReStatePausedBackup();
                }
                //if its running backup cancell that
                backupEngine.StopBackup(deviceSettings);
            }
            catch (JALREMEXException jalremexException)
            {
                throw jalremexException;
            }
            catch (Exception e)
            {
                JALREMEXException jalremexException = new JALREMEXException("Error during Stop backup", e);
                jalremexException.Code = JALREMEXExceptionCode.BACKUP_FAILED;
                throw jalremexException;
            }
        }


        /// <summary>
        /// Stop backup Complete Backup
        /// </summary>
        public void StopBackup(DeviceSettings deviceSettings)
        {
            try
            {
                BackupEngine backupEngine = BackupEngine.Instance;
                // Unlike StopWaitingBackup, a paused backup is not restated before stopping.
                backupEngine.StopBackup(deviceSettings);
            }
            catch (JALREMEXException jalremexException)
            {
                throw jalremexException;
            }
            catch (Exception e)
            {
                JALREMEXException jalremexException = new JALREMEXException("Error during Stop backup", e);
                jalremexException.Code = JALREMEXExceptionCode.BACKUP_FAILED;
                throw jalremexException;
            }
        }

        /// <summary>
        /// Passes the flag unchanged to the engine's network manager switch.
        /// </summary>
        public void EnableNetworkManager(bool Enable)
        {
            BackupEngine backupEngine = BackupEngine.Instance;
            backupEngine.EnableNetworkManager(Enable);
        }        
     
        #endregion         
    }
}
