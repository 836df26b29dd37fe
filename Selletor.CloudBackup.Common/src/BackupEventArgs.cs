/*
 * Carries data from backup and settings code to event handlers through three EventArgs classes.
 * BackupEventArgs reports the outcome of a run. It holds a BackupStatus plus either a service name
 * or the device and service settings, depending on which constructor is used, and Detail and the
 * forced-stop flag are set afterwards through properties. PluginSettingsEventArgs hands one
 * ServiceSettings object to whoever opens a plug-in's settings. BackupSchedulingEventArgs hands an
 * ApplicationSettings object to the scheduler settings handler.
 */
using System;

namespace Selletor.CloudBackup.Common
{
    /// <summary>
    /// Backup information to be passed on to the backup finished event. 
    /// </summary>
    public class BackupEventArgs : EventArgs
    {
        #region Field(s)
        /// <summary>
        /// Name of the service.
        /// </summary>
        private string serviceName;

        /// <summary>
        /// Backup status.
        /// </summary>
        private BackupStatus backupStatus;

        /// <summary>
        /// Detail pertaining to the event.
        /// </summary>
        private string detail;

        /// <summary>
        /// Device Settings.
        /// </summary>
        private DomainModel.DeviceSettings deviceSettings;

        /// <summary>
        /// Service Settings.
        /// </summary>
        private DomainModel.ServiceSettings serviceSettings;

        /// <summary>
        /// to check whether backup is terminated using quitbackup Context Menu.
        /// </summary>
        private bool backupStoppedForcefully;
        #endregion

        #region Property(s)
        /// <summary>
        /// Only the three-argument constructor fills this, so it is null when the two-argument or
        /// empty constructor was used unless a caller assigns it later.
        /// </summary>
        public DomainModel.ServiceSettings ServiceSettings
        {
            get { return serviceSettings; }
            set { serviceSettings = value; }
        }

        /// <summary>
        /// The property is spelled ForceFully while its field is backupStoppedForcefully; no
        /// constructor sets it, so it stays false until a caller assigns it after construction.
        /// </summary>
        public bool BackupStoppedForceFully
        {
            get { return backupStoppedForcefully; }
            set { backupStoppedForcefully = value; }
        }
        /// <summary>
        /// Sets or retrieves device settings.
        /// </summary>
        public DomainModel.DeviceSettings DeviceSettings
        {
            get { return deviceSettings; }
            set { deviceSettings = value; }
        }

        /// <summary>
        /// Sets or retrieves  the detail.
        /// </summary>
        public string Detail
        {
            get { return detail; }
            set { detail = value; }
        }

        /// <summary>
        /// Sets or retrieves backup status.
        /// </summary>
        public BackupStatus BackupStatus
        {
            get { return backupStatus; }
            set { backupStatus = value; }
        }

        /// <summary>
        /// Sets or retrieves the service name.
        /// </summary>
        public string ServiceName
        {
            get { return serviceName; }
            set { serviceName = value; }
        }
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Initializes BackupEventArgs.
        /// </summary>
        public BackupEventArgs()
        {

        }

        /// <summary>
        /// Initializes BackupEventArgs class.
        /// </summary>
        /// <param name="backupStatus">backup status.</param>
        /// <param name="serviceName">service name.</param>
        public BackupEventArgs(BackupStatus backupStatus, string serviceName)
        {
            // Only the name and status are stored, so DeviceSettings, ServiceSettings and Detail
            // stay null and the forced-stop flag stays false.
            this.serviceName = serviceName;
            this.backupStatus = backupStatus;
        }

        /// <summary>
        /// Initializes BackupEventArgs class.
        /// </summary>
        /// <param name="backupStatus">backup status.</param>
        /// <param name="deviceSettings">device settings.</param>
        /// <param name="serviceSettings">service settings.</param>
        public BackupEventArgs(BackupStatus backupStatus, DomainModel.DeviceSettings deviceSettings, DomainModel.ServiceSettings serviceSettings)
        {
            // This overload leaves ServiceName and Detail null; nothing here derives ServiceName
            // from the service settings passed in.
            this.deviceSettings = deviceSettings;
            this.serviceSettings = serviceSettings;
            this.backupStatus = backupStatus;
        }
        #endregion
    }

    /// <summary>
    /// event arguments for launching the Service's settings
    /// </summary>
    public class PluginSettingsEventArgs : EventArgs
    {
        #region Field(s)
        private DomainModel.ServiceSettings srvSettings;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// The constructor takes the only payload, and the public setter lets a handler replace it
        /// after the event is raised.
        /// </summary>
        public PluginSettingsEventArgs(DomainModel.ServiceSettings srvSettings)
        {
            this.srvSettings = srvSettings;
        }
        #endregion

        #region Property(s)
        public DomainModel.ServiceSettings ServiceSettings
        {
            get { return srvSettings; }
            set { srvSettings = value; }
        }
        #endregion

    }

    /// <summary>
    /// event arguments for launching the Scheduler Settings
    /// </summary>
    public class BackupSchedulingEventArgs : EventArgs
    {
        #region Field(s)
        private DomainModel.ApplicationSettings appSettings;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// The application settings are the only payload, set here or later through the AppSettings
        /// setter.
        /// </summary>
        public BackupSchedulingEventArgs(DomainModel.ApplicationSettings appSettings)
        {
            this.appSettings = appSettings;
        }
        #endregion

        #region Property(s)
        public DomainModel.ApplicationSettings AppSettings
        {
            get { return appSettings; }
            set { appSettings = value; }
        }
        #endregion
    }
}
