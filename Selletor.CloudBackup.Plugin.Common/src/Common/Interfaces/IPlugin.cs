using System;
using System.Collections.Generic;
using System.Text;
using Selletor.CloudBackup.Common.DomainModel;

namespace Selletor.CloudBackup.Common.Interfaces
{
    /// <summary>
    /// Represents the plugins implemented for CloudBackup solution
    /// </summary>
    public interface IPlugin
    {
        #region Properties

        /// <summary>
        /// Name of the plugin
        /// </summary>
        string Name { get; }
        
        /// <summary>
        /// Version of the plugin
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Unique identifier for the plugin
        /// </summary>
        string Id { get; }

        /// <summary>
        /// A small text giving description about the plugin
        /// </summary>
        string Legend { get; }

        /// <summary>
        /// Host Application (like our "SelletorBackup.exe) version that supports the plugin
        /// </summary>
        string TargetHostVersion { get; }

        /// <summary>
        /// List of data types (like "Contacts, Messages, Media, Call_Logs") supported by the plugin
        /// </summary>
        List<string>SupportedDataType { get; }

        /// <summary>
        /// Client Encryption Key used for encrypting the data.
        /// </summary>
        byte[] PKEK { get; }

        /// <summary>
        /// CEK provided by the backup service
        /// </summary>
        string ServiceCEK { get; }

        /// <summary>
        /// The member name stays as declared; every implementing plugin and caller must use this
        /// exact spelling.
        /// </summary>
        string AutheticationMechanism { get; }

        #endregion Properties
        
        #region Delegations
        /// <summary>
        /// Raised with a file count, a total size and the device settings while a backup runs;
        /// PluginBase raises it only when a handler is attached.
        /// </summary>
        event BackupStateUpdate OnStatusUpdate;

        /// <summary>
        /// An event based mechanism to notify the entity starting the backup that backup data transfer is done.
        /// </summary>
        event BackupFinished OnBackupDone;
        #endregion

        #region Method Implementations

        /// <summary>
        /// Async API Call to authenticate the user so that backup service is ready for him to use. 
        /// </summary>
        /// <param name="srvSettings">Pop3 Setting like pop3 server, pop3 port, user name, password</param>
        /// <returns>Returns the 'true' if authentication is success, 'false' otherwise</returns>
        bool Authenticate(Settings srvSettings);

        /// <summary>
        /// Sync API Call to authenticate the user so that backup service is ready for him to use. 
        /// </summary>
        /// <param name="srvSettings">Pop3 Setting like pop3 server, pop3 port, user name, password</param>
        /// <param name="errorCode">Return detailed error code through "out" variable in case authentication fails</param> 
        /// <returns> Returns the 'true' if authentication is success, 'false' otherwise</returns>
        bool Authenticate(Settings srvSettings, out int errorCode);

        /// <summary>
        /// errorCode is an out parameter, so every implementation must assign it on every return
        /// path, including success.
        /// </summary>
        bool IsImapEnabled(Settings srvSettings, out int errorCode);

        /// <summary>
        /// Returns a StringBuilder rather than a string, so the caller gets a buffer it can append
        /// to; errorCode must likewise be assigned on every path.
        /// </summary>
        StringBuilder GetImapStatus(Settings srvSettings, out int errorCode);
        /// <summary>
        /// Initializes the plugin
        /// </summary>
        void Initialize();

        /// <summary>
        /// Starts the backup for backing up user information to the cloud.
        /// </summary>
        /// <param name="backupMetaDataConnectionString">Connection String for the SQLLite database</param>
        /// <param name="appSettings">Pop3 Settings of this application to be reported in the email.</param>
        /// <param name="srvSettings">Pop3 Setting like pop3 server, pop3 port, user name, password</param>
        /// <param name="deviceSettings">Pop3 Setting like pop3 server, pop3 port, user name, password</param>
        void BeginBackup(string backupMetaDataConnectionString, Settings appSettings,  Settings srvSettings, Settings deviceSettings);

        /// <summary>
        /// It gets the 'Service' specific settings and sends to the calling entity
        /// </summary>
        /// <returns>ServiceSettings containing different service settings</returns>
        ServiceSettings GetPluginSettings();

        /// <summary>
        /// Stops the backup operation
        /// </summary>
        void StopBackup();
        #endregion
    }
}
