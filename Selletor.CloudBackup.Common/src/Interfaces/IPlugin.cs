/*
 * Declares the contract a backup plugin fulfils for its host: identity, version and key values,
 * the data types it handles, and calls to initialize, authenticate, start and stop a backup.
 * Progress, completion and rescheduling are reported back to the host through events rather than
 * return values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selletor.CloudBackup.Common.DomainModel;
using System.Text;

namespace Selletor.CloudBackup.Common.Interfaces
{
    /// <summary>
    /// IPlugin interface
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// Plugin guid
        /// </summary>
        string Id { get; }

        string TargetHostVersion { get; }

        string AutheticationMechanism { get; }

        /// <summary>
        /// Plugin Name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Plugin Version
        /// </summary>
        string Version { get; }

        string ServiceCEK { get; }

        byte[] PKEK { get; }

        List<string> SupportedDataType { get; }

        void Initialize();

        /// <summary>
        /// Takes three separate settings objects, for application, service and device scope.
        /// </summary>
        void BeginBackup(string backupMetaDataConnectionString, Settings appSettings, Settings srvSettings, Settings deviceSettings);

        bool Authenticate(Settings srvSettings);
        /// <summary>
        /// Also passes an error code out alongside the boolean result.
        /// </summary>
        bool Authenticate(Settings srvSettings, out int errorCode);
        bool IsImapEnabled(Settings srvSettings, out int errorCode);
        StringBuilder GetImapStatus(Settings srvSettings, out int errorCode);

        void StopBackup();

        ServiceSettings GetPluginSettings();

        event BackupFinished OnBackupDone;

        event ServiceRerunSchedule OnSchedulingRequired;

        event BackupStateUpdate OnStatusUpdate;

        string Legend { get; }
    }
}
