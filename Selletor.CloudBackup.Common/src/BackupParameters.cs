/*
 * Groups what a backup run needs: the connection string for backup metadata and the service,
 * device and application settings, all as public fields a caller can fill directly or through the
 * constructor.
 */
namespace Selletor.CloudBackup.Common
{
    /// <summary>
    /// Parameters passed on to a backup run.
    /// </summary>
    public class BackupParameters
    {
        #region Field(s)
        public string BackupMetaDataConnectionString;
        public DomainModel.ServiceSettings ServiceSettings;
        public DomainModel.DeviceSettings DeviceSettings;
        public DomainModel.Settings AppSettings;
        #endregion

        #region Constructor(s)
        public BackupParameters()
        {

        }

        /// <summary>
        /// Every settings argument arrives as the base Settings type; the service and device ones
        /// are cast to their concrete types, so a different Settings subtype throws
        /// InvalidCastException while null passes through, and AppSettings keeps the base type.
        /// </summary>
        public BackupParameters(string backupMetaDataConnectionString, DomainModel.Settings srvSettings, DomainModel.Settings deviceSettings, DomainModel.Settings appSettings)
        {
            BackupMetaDataConnectionString = backupMetaDataConnectionString;
            DeviceSettings = (DomainModel.DeviceSettings)deviceSettings;
            ServiceSettings = (DomainModel.ServiceSettings)srvSettings;
            AppSettings = appSettings;
        }
        #endregion
    }
}
