/*
 * Holds two classes: BackupRequest, a mutable record that bundles one device's and one service's
 * settings with their hashes, source type, next run time and two status flags; and
 * ConfigurationManager, which reads and writes application, device and service configuration. The
 * device and service operations take a drive letter and a service id from the settings. They fetch
 * one key from HostController for that drive and another from the plugin that PluginRepository
 * holds for that service, then pass both keys to a DeviceManager instance. Application
 * configuration lives in the user's application data folder and is seeded on first read from a
 * base file next to the executing assembly. It is then merged with two more XML files from that
 * folder. Every public method of ConfigurationManager rethrows JALREMEXException as it is and
 * wraps any other exception in one with code ErrorWhileAccessingServiceData.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.DeviceInterface;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Host.Common;

namespace Selletor.CloudBackup.Host
{
	#region Class Backup Client
    /// <summary>
    /// Plain state holder with no validation or logic of its own; IsValid starts as true and
    /// IsBackupInProgress as false until a caller changes them.
    /// </summary>
    public class BackupRequest
    {
        private ServiceSettings serviceSettings;

        private DeviceSettings deviceSettings;

        private string serviceHash;

        private string deviceHash;

        private Source backupRequestSourceType;

        /// <summary>
        /// Holds DateTime.MinValue until NextRunTime is assigned.
        /// </summary>
        private DateTime nextRunTime;

        private bool isValid = true;

        private bool isBackupInProgress = false;

        public bool IsValid
        {
            get
            {
                return this.isValid;
            }
            set
            {
                this.isValid = value;
            }
        }

        public bool IsBackupInProgress
        {
            get { return this.isBackupInProgress; }
            set { this.isBackupInProgress = value; }
        }

        public DateTime NextRunTime
        {
            get { return this.nextRunTime; }
            set { this.nextRunTime = value; }
        }

        public Source BackupRequestSourceType
        {
            get { return this.backupRequestSourceType; }
            set { this.backupRequestSourceType = value; }
        }

        public string DeviceHash
        {
            get { return this.deviceHash; }
            set { this.deviceHash = value; }
        }

        public string ServiceHash
        {
            get { return this.serviceHash; }
            set { this.serviceHash = value; }
        }

        public DeviceSettings DeviceSettings
        {
            get { return this.deviceSettings; }
            set { this.deviceSettings = value; }
        }

        public ServiceSettings ServiceSettings
        {
            get { return this.serviceSettings; }
            set { this.serviceSettings = value; }
        }
    }

	/// <summary>
	/// Paths are computed per instance when it is constructed, and each instance owns its own
	/// DeviceManager.
	/// </summary>
	public class ConfigurationManager
	{
        /// <summary>
        /// Ends with a directory separator; GetApplicationConfiguration creates this folder when it
        /// is missing.
        /// </summary>
        private string APPFOLDER = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SCC") + System.IO.Path.DirectorySeparatorChar;

        private string APPCONFIGPATH = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SCC", "ApplicationConfig.xml");

        /// <summary>
        /// This file, the links file and the base config are read from the folder of the executing
        /// assembly, so they are shared by all users of that install, unlike the per-user
        /// APPCONFIGPATH.
        /// </summary>
        private string PLUGINCONFIGPATH = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "PluginConfig.xml");

        private string APPLINKSCONFIGPATH = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ApplicationLinks.xml");

        private string DEFAULTAPPCONFIGPATH = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ApplicationConfigBase.xml");

        private DeviceManager objDeviceManager = new DeviceManager();

        /// <summary>
        /// Asks DeviceManager whether the device still holds valid data for the service, using both
        /// keys from GenerateSecurityKeys; a failed setting lookup or a missing plugin key ends in
        /// a wrapped JALREMEXException rather than a false result.
        /// </summary>
        public bool IsDeviceStillValid(DeviceSettings device, ServiceSettings service)
        {
            try
            {
                byte[] secAEKey;
                byte[] secPEKey;

                string driveLetter = device.GetSetting("device.driveletter").ToString();
                string serviceId = service.GetSetting("service.serviceId").ToString();

                // Both keys must exist before DeviceManager is called; a null plugin key is turned
                // into the exception below.
                this.GenerateSecurityKeys(driveLetter, serviceId, out secAEKey, out secPEKey);

                if (secPEKey != null)
                {
                    return (this.objDeviceManager.IsDeviceStillValid(device, service, secPEKey, secAEKey));
                }
                else
                {
                    // This plain Exception is caught by the second catch and rethrown as a
                    // JALREMEXException.
                    throw new Exception("Unable to load plugin " + serviceId + " while reading service configurations");
                }
            }
            catch (JALREMEXException error)
            {
                throw error;
            }
            catch (Exception error)
            {
                throw new JALREMEXException("Error while loading service configurations", error) { Code = JALREMEXExceptionCode.ErrorWhileAccessingServiceData };
            }

        }

        /// <summary>
        /// Returns the drive's key from HostController and the plugin's PKEK; unlike the inline
        /// copies of this logic in the methods below, it does not throw when the plugin is missing
        /// but logs and returns a null plugin key for the caller to check.
        /// </summary>
        private void GenerateSecurityKeys(string driveLetter, string serviceId, out byte[] secAEKey, out byte[] secPEKey)
        {
            Security secPEK = new Security();  
            secAEKey = HostController.Instance.GetAKEK(driveLetter);

            IPlugin plugin;
            // GetPlugin reports success as an int code; any value other than NO_ERROR leaves the
            // plugin unusable.
            int ret = PluginRepository.Instance.GetPlugin(serviceId, out plugin);
            if (ret == (int)HOSTERROR_WHILECALLINGPLUGIN.NO_ERROR)
            {
                secPEKey = plugin.PKEK;
            }
            else
            {
                Logger.LogMessage("Unable to load plugin " + serviceId + " while reading service configurations");
                secPEKey = null;
            }
        }

        /// <summary>
        /// Removes the service's backup from the device through DeviceManager, which needs both the
        /// plugin key and the drive key.
        /// </summary>
        public void DeleteServiceBackup(ServiceSettings serviceSettings, DeviceSettings deviceSettings)
        {
            try
            {
                string driveLetter = deviceSettings.GetSetting("device.driveletter").ToString();
                // The drive letter setting is used as a directory path; when no such directory
                // exists the method returns without error and deletes nothing.
                if (System.IO.Directory.Exists(driveLetter))
                {
                    Security secPEK = new Security();
                    byte[] secAEKey = HostController.Instance.GetAKEK(driveLetter);
                    byte[] secPEKey;

                    string serviceId = serviceSettings.GetSetting("service.serviceId").ToString();
                    IPlugin plugin;
                    int ret = PluginRepository.Instance.GetPlugin(serviceId, out plugin);
                    if (ret == (int)HOSTERROR_WHILECALLINGPLUGIN.NO_ERROR)
                    {
                        secPEKey = plugin.PKEK;
                        this.objDeviceManager.DeleteServiceBackup(serviceSettings, deviceSettings, secPEKey, secAEKey);
                    }
                    else
                    {
                        // A missing plugin ends up wrapped by the catch below with code
                        // ErrorWhileAccessingServiceData.
                        throw new Exception("Unable to load plugin " + serviceId + " while reading service configurations");
                    }
                }
            }
            catch (JALREMEXException error)
            {
                throw error;
            }
            catch (Exception error)
            {
                throw new JALREMEXException("Error while setting service configurations", error) { Code = JALREMEXExceptionCode.ErrorWhileAccessingServiceData };
            }
        }

		/// <summary>
		/// Saves the service's settings onto the device; it gathers the same two keys as
		/// DeleteServiceBackup and likewise does nothing when the drive path does not exist.
		/// </summary>
		public void SetServiceConfiguration(ServiceSettings serviceSettings , DeviceSettings device )
		{
            try
            {
                string driveLetter = device.GetSetting("device.driveletter").ToString();
                if (System.IO.Directory.Exists(driveLetter))
                {
                    Security secPEK = new Security();
                    byte[] secAEKey = HostController.Instance.GetAKEK(driveLetter);
                    byte[] secPEKey;

                    string serviceId = serviceSettings.GetSetting("service.serviceId").ToString();
                    IPlugin plugin;
                    int ret = PluginRepository.Instance.GetPlugin(serviceId, out plugin);
                    if (ret == (int)HOSTERROR_WHILECALLINGPLUGIN.NO_ERROR)
                    {
                        secPEKey = plugin.PKEK;
                        this.objDeviceManager.SetServiceSettings(serviceSettings, device, secPEKey, secAEKey);
                    }
                    else
                    {
                        throw new Exception("Unable to load plugin " + serviceId + " while reading service configurations");
                    }
                }
            }
            catch (JALREMEXException error)
            {
                throw error;
            }
            catch (Exception error)
            {
                throw new JALREMEXException("Error while setting service configurations", error) { Code = JALREMEXExceptionCode.ErrorWhileAccessingServiceData };
            }
		}

        /// <summary>
        /// Serializes the whole settings object with GetSettingsXml(null, null) and writes it over
        /// APPCONFIGPATH.
        /// </summary>
        public void SetApplicationConfiguration(ApplicationSettings appSettings)
        {
            try
            {
                string appConfig = string.Empty;

                appConfig = appSettings.GetSettingsXml(null, null);

                // StreamWriter(path) replaces any existing file; if the folder is missing it
                // throws, and the catch below wraps that error.
                System.IO.StreamWriter Writer = new System.IO.StreamWriter(this.APPCONFIGPATH);
                Writer.Write(appConfig);
                Writer.Flush();
                Writer.Close();
            }
            catch (JALREMEXException error)
            {
                throw error;
            }
            catch (Exception error)
            {
                throw new JALREMEXException("Error while setting application configurations", error) { Code = JALREMEXExceptionCode.ErrorWhileAccessingServiceData };
            }
        }

        /// <summary>
        /// Saves device settings, which need only the drive key because no plugin is involved.
        /// </summary>
        public void SetDeviceConfiguration(DeviceSettings deviceSettings)
        {
            try
            {
                string driveLetter = deviceSettings.GetSetting("device.driveletter").ToString();

                if (System.IO.Directory.Exists(driveLetter))
                {
                    byte[] secAEKey = HostController.Instance.GetAKEK(driveLetter);
                    // Stamps the device record with the running application's app.Version before
                    // it is saved, so the stored settings show which version last wrote them.
                    deviceSettings.SetSetting("device.version", HostController.Instance.AppSettings.GetSetting("app.Version").ToString());
                    this.objDeviceManager.SetDeviceSettings(deviceSettings, secAEKey);
                }
            }
            catch (JALREMEXException error)
            {
                throw error;
            }
            catch (Exception error)
            {
                throw new JALREMEXException("Error while setting device configurations", error) { Code = JALREMEXExceptionCode.ErrorWhileAccessingServiceData };
            }
        }

        /// <summary>
        /// Builds application settings from three XML sources in a fixed order: the user config,
        /// then the plugin config, then the application links. The SetSetting calls for a later
        /// file run after those for an earlier one.
        /// </summary>
        public ApplicationSettings GetApplicationConfiguration()
        {
            ApplicationSettings appSettings = null;

            try
            {
                // On first run the user config does not exist yet, so the folder is created and
                // the base config is copied in; File.Copy cannot clash because the target was just
                // found absent.
                if (!System.IO.File.Exists(APPCONFIGPATH))
                {
                    if (!System.IO.Directory.Exists(APPFOLDER))
                    {
                        System.IO.Directory.CreateDirectory(APPFOLDER);
                    }

                    System.IO.File.Copy(this.DEFAULTAPPCONFIGPATH, this.APPCONFIGPATH);
                }

                string appconfigxml = FileUtility.ReadFile(APPCONFIGPATH);

                appSettings = new ApplicationSettings();

                // XMLParser turns the XML into a flat key-to-value dictionary, and each pair is
                // copied into the settings.
                Dictionary<string, object> appConfig = new XMLParser().Parse(appconfigxml);

                foreach (string key in appConfig.Keys)
                {
                    appSettings.SetSetting(key, appConfig[key]);
                }

                string pluginxml = FileUtility.ReadFile(PLUGINCONFIGPATH);
                appConfig = new XMLParser().Parse(pluginxml);

                foreach (string key in appConfig.Keys)
                {
                    appSettings.SetSetting(key,appConfig[key]);
                }

                string applinksxml = FileUtility.ReadFile(APPLINKSCONFIGPATH);
                appConfig = new XMLParser().Parse(applinksxml);

                foreach (string key in appConfig.Keys)
                {
                    appSettings.SetSetting(key, appConfig[key]);
                }

            }
            catch (JALREMEXException error)
            {
                throw error;
            }
            catch (Exception error)
            {
                throw new JALREMEXException("Error while loading application configurations", error) { Code = JALREMEXExceptionCode.ErrorWhileAccessingServiceData };
            }



            // Reached only when all three files loaded; every failure leaves through the catches
            // above, so this never returns the initial null.
            return appSettings;
        }

	}
	#endregion
}
