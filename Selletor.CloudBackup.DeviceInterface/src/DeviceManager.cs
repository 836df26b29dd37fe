using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Host.Common;
using Selletor.CloudBackup.HostServices;

namespace Selletor.CloudBackup.DeviceInterface
{
    /// <summary>
    /// Reads and writes what the program keeps on a backup device. Under
    /// &lt;drive&gt;/&lt;CloudBackup_FolderName&gt;/Settings: DeviceSettings.xml, one
    /// &lt;serviceId&gt;.xml per service (its credentials encrypted with the AKEK, its CEK left out)
    /// and KeyStore.xml, the services' CEKs in one document encrypted with the AKEK. The keys are
    /// handed in by the caller.
    /// </summary>
    public class DeviceManager
    {
        private const string SETTINGS_FOLDER = "Settings";
        private const string DEVICE_SETTINGS_FILE = "DeviceSettings.xml";
        private const string KEYSTORE_FILE = "KeyStore.xml";
        /// <summary>
        /// The program's window and the backup's threads save the same device at once; its files
        /// are written, and the key store read, one at a time.
        /// </summary>
        private static readonly object settingsLock = new object();

        /// <summary>
        /// Device keys known only while the program runs; they are not written to the device.
        /// </summary>
        private static readonly string[] TRANSIENT_DEVICE_KEYS = { "device.driveletter", "device.password", "CloudBackup_FolderName", "BackupSize", "TotalSize", "FreeSize" };

        /// <summary>
        /// The service keys ServiceSettings stores encrypted with the AKEK.
        /// </summary>
        private static readonly string[] ENCRYPTED_SERVICE_KEYS = { "service.autheticationId", "service.authenticationPwd", "service.autheticationToken", "service.tokenSecret", "service.tokenVerifier", "service.tokenFrob" };

        private static readonly string[][] MEDIA_EXTENSIONS =
        {
            new string[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tif", ".tiff" },
            new string[] { ".flv", ".mp4", ".m4v", ".avi", ".wmv", ".mov", ".mpg", ".mpeg", ".3gp", ".webm", ".mkv" },
            new string[] { ".eml", ".msg" },
            new string[] { ".vcf" },
            new string[] { ".doc", ".docx", ".xls", ".xlsx", ".ppt", ".pptx", ".pdf", ".txt", ".rtf", ".odt", ".ods", ".odp", ".csv" }
        };

        private static readonly MediaTypes[] MEDIA_TYPES = { MediaTypes.Images, MediaTypes.Videos, MediaTypes.Messages, MediaTypes.Contacts, MediaTypes.Docs };

        #region Device settings

        /// <summary>
        /// The settings stored on the device at driveLetter; a device never set up gets the
        /// settings of a new, unconfigured one. CloudBackup_FolderName is the folder that holds
        /// the settings.
        /// </summary>
        public DeviceSettings GetDeviceSettings(string driveLetter)
        {
            try
            {
                DeviceSettings device = new DeviceSettings();
                string settingsFile = FindDeviceSettingsFile(driveLetter);
                if (settingsFile != null)
                {
                    foreach (KeyValuePair<string, object> setting in new XMLParser().Parse(FileUtility.ReadFile(settingsFile)))
                    {
                        device.SetSetting(setting.Key, setting.Value);
                    }
                    device.SetSetting("CloudBackup_FolderName", Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(settingsFile))));
                }
                else
                {
                    device.SetSetting("device.isConfigured", "false");
                    device.SetSetting("device.mode", "Unlocked");
                    device.SetSetting("device.backupStatus", BackupStatus.NoServicesConfigured.ToString());
                    device.SetSetting("device.backupInProgress", "false");
                    device.SetSetting("device.lastBackupError", string.Empty);
                    device.SetSetting("device.lastSuccessfulBackupDate", string.Empty);
                    device.SetSetting("device.encryptionError", "false");
                }
                device.SetSetting("device.driveletter", driveLetter);
                device.SetSetting("device.password", string.Empty);
                device.SetSetting("device.driveName", GetDeviceName(driveLetter));
                return device;
            }
            catch (Exception error)
            {
                throw new JALREMEXException("Error while reading the device settings of " + driveLetter, error) { Code = JALREMEXExceptionCode.DEVICE_ERROR };
            }
        }

        /// <summary>
        /// Writes the device settings, and an empty key store when the device has none yet, so a
        /// lock-mode password can be checked before any service is set up.
        /// </summary>
        public void SetDeviceSettings(DeviceSettings device, byte[] AKEK)
        {
            lock (settingsLock)
            {
                string settingsFolder = GetSettingsFolder(device, true);
                XmlDocument settingsXml = LoadXml(device.GetSettingsXml(null, AKEK));
                foreach (string key in TRANSIENT_DEVICE_KEYS)
                {
                    RemoveSetting(settingsXml, key);
                }
                File.WriteAllText(Path.Combine(settingsFolder, DEVICE_SETTINGS_FILE), settingsXml.OuterXml);
                if (!File.Exists(Path.Combine(settingsFolder, KEYSTORE_FILE)))
                {
                    WriteKeyStore(settingsFolder, LoadXml("<KeyStore/>"), AKEK);
                }
            }
        }

        /// <summary>
        /// True when the device's key store opens with this key.
        /// </summary>
        public bool CheckDeviceKey(DeviceSettings device, byte[] AKEK)
        {
            string settingsFolder = GetSettingsFolder(device, false);
            if (settingsFolder == null || !File.Exists(Path.Combine(settingsFolder, KEYSTORE_FILE)))
            {
                return false;
            }
            try
            {
                ReadKeyStore(settingsFolder, AKEK);
                return true;
            }
            catch (JALREMEXException)
            {
                return false;
            }
        }

        /// <summary>
        /// Re-encrypts the key store and the services' credentials with a new device key.
        /// </summary>
        public void ChangeDeviceKey(DeviceSettings device, byte[] oldAKEK, byte[] newAKEK)
        {
            string settingsFolder = GetSettingsFolder(device, false);
            XmlDocument keyStore = ReadKeyStore(settingsFolder, oldAKEK);
            foreach (ServiceSettings service in GetAllServices(device, oldAKEK))
            {
                WriteServiceSettings(settingsFolder, service, null, newAKEK);
            }
            WriteKeyStore(settingsFolder, keyStore, newAKEK);
        }

        /// <summary>
        /// Deletes the device's backup folder with everything in it.
        /// </summary>
        public void DeleteCloudbackup(DeviceSettings device)
        {
            string cloudBackupFolder = GetCloudBackupFolder(device);
            if (cloudBackupFolder != null && Directory.Exists(cloudBackupFolder))
            {
                Directory.Delete(cloudBackupFolder, true);
            }
        }

        /// <summary>
        /// Copies the viewer resources (Settings/Resources beside the program) into the device's
        /// Settings folder, where the backed-up index pages find them.
        /// </summary>
        public void WriteDeviceResources(DeviceSettings device)
        {
            string source = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), SETTINGS_FOLDER, "Resources");
            if (Directory.Exists(source))
            {
                CopyFolder(source, Path.Combine(GetSettingsFolder(device, true), "Resources"));
            }
        }

        #endregion

        #region Service settings

        /// <summary>
        /// The services set up on the device, with their credentials as stored.
        /// </summary>
        public List<ServiceSettings> GetAllServices(DeviceSettings device)
        {
            return GetAllServices(device, null);
        }

        /// <summary>
        /// The services set up on the device. With the device key, their credentials are
        /// decrypted and their CEKs come from the key store; a key that does not open the key
        /// store throws DeviceDecryptionError.
        /// </summary>
        public List<ServiceSettings> GetAllServices(DeviceSettings device, byte[] AKEK)
        {
            List<ServiceSettings> services = new List<ServiceSettings>();
            string settingsFolder = GetSettingsFolder(device, false);
            if (settingsFolder == null || !Directory.Exists(settingsFolder))
            {
                return services;
            }
            XmlDocument keyStore = AKEK == null ? null : ReadKeyStore(settingsFolder, AKEK);
            string[] files = Directory.GetFiles(settingsFolder, "*.xml");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                string fileName = Path.GetFileName(file);
                if (fileName == DEVICE_SETTINGS_FILE || fileName == KEYSTORE_FILE)
                {
                    continue;
                }
                services.Add(ReadServiceSettings(file, AKEK, keyStore));
            }
            return services;
        }

        /// <summary>
        /// Writes the service's settings and puts its CEK in the key store.
        /// </summary>
        public void SetServiceSettings(ServiceSettings service, DeviceSettings device, byte[] PKEK, byte[] AKEK)
        {
            lock (settingsLock)
            {
                string settingsFolder = GetSettingsFolder(device, true);
                XmlDocument keyStore = ReadKeyStore(settingsFolder, AKEK);
                WriteServiceSettings(settingsFolder, service, PKEK, AKEK);
                XmlNode entry = FindKeyStoreEntry(keyStore, service.GetSetting("service.name").ToString());
                if (entry != null)
                {
                    keyStore.DocumentElement.RemoveChild(entry);
                }
                keyStore.DocumentElement.AppendChild(keyStore.ImportNode(LoadXml(service.GetKeyStoreXML(PKEK, AKEK)).DocumentElement, true));
                WriteKeyStore(settingsFolder, keyStore, AKEK);
            }
        }

        /// <summary>
        /// Whether the device still holds this service, written with these keys: its settings
        /// file is there and the key store opens with the AKEK and holds the service's key.
        /// </summary>
        public bool IsDeviceStillValid(DeviceSettings device, ServiceSettings service, byte[] PKEK, byte[] AKEK)
        {
            string settingsFolder = GetSettingsFolder(device, false);
            if (settingsFolder == null || !File.Exists(GetServiceSettingsFile(settingsFolder, service)))
            {
                return false;
            }
            try
            {
                return FindKeyStoreEntry(ReadKeyStore(settingsFolder, AKEK), service.GetSetting("service.name").ToString()) != null;
            }
            catch (JALREMEXException)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the service's backed-up data (its folder and its plug-in's root folder
        /// &lt;serviceId&gt;_*), its settings and its key.
        /// </summary>
        public void DeleteServiceBackup(ServiceSettings service, DeviceSettings device, byte[] PKEK, byte[] AKEK)
        {
            string cloudBackupFolder = GetCloudBackupFolder(device);
            if (cloudBackupFolder == null || !Directory.Exists(cloudBackupFolder))
            {
                return;
            }
            string serviceId = service.GetSetting("service.serviceId").ToString();
            List<string> folders = new List<string>(Directory.GetDirectories(cloudBackupFolder, serviceId + "_*"));
            if (service.GetSetting("service.folderName") != null)
            {
                folders.Add(Path.Combine(cloudBackupFolder, service.GetSetting("service.folderName").ToString()));
            }
            foreach (string folder in folders)
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }

            string settingsFolder = GetSettingsFolder(device, false);
            File.Delete(GetServiceSettingsFile(settingsFolder, service));
            XmlDocument keyStore = ReadKeyStore(settingsFolder, AKEK);
            XmlNode entry = FindKeyStoreEntry(keyStore, service.GetSetting("service.name").ToString());
            if (entry != null)
            {
                keyStore.DocumentElement.RemoveChild(entry);
                WriteKeyStore(settingsFolder, keyStore, AKEK);
            }
        }

        #endregion

        #region Storage

        /// <summary>
        /// Free bytes on the device.
        /// </summary>
        public double GetFreeSpace(DeviceSettings device)
        {
            return new DriveInfo(device.GetSetting("device.driveletter").ToString()).AvailableFreeSpace;
        }

        /// <summary>
        /// DeviceName, BackupSize (bytes in the backup folder), TotalSize and FreeSize.
        /// </summary>
        public Dictionary<string, string> GetStorageInfo(DeviceSettings device)
        {
            DriveInfo drive = new DriveInfo(device.GetSetting("device.driveletter").ToString());
            string cloudBackupFolder = GetCloudBackupFolder(device);
            Dictionary<string, string> info = new Dictionary<string, string>();
            info.Add("DeviceName", GetDeviceName(device.GetSetting("device.driveletter").ToString()));
            info.Add("BackupSize", (cloudBackupFolder == null ? 0 : GetFolderSize(cloudBackupFolder)).ToString());
            info.Add("TotalSize", drive.TotalSize.ToString());
            info.Add("FreeSize", drive.AvailableFreeSpace.ToString());
            return info;
        }

        /// <summary>
        /// Count and Size of the files under folderPath, by media type (file extension; the
        /// extension stays in clear on a locked device). For the device's backup folder
        /// (isCloudBackupFolder) the device's own Settings folder is left out; so is stats.txt, the
        /// bookkeeping file PluginChannelServerV2 keeps in each service folder.
        /// </summary>
        public Dictionary<MediaTypes, Dictionary<string, long>> GetStorageDetailsByMedia(string folderPath, bool isCloudBackupFolder)
        {
            Dictionary<MediaTypes, Dictionary<string, long>> details = new Dictionary<MediaTypes, Dictionary<string, long>>();
            if (!Directory.Exists(folderPath))
            {
                return details;
            }
            string settingsFolder = Path.Combine(folderPath, SETTINGS_FOLDER) + Path.DirectorySeparatorChar;
            foreach (string file in Directory.GetFiles(folderPath, "*", SearchOption.AllDirectories))
            {
                string parent = Path.GetDirectoryName(file);
                if ((isCloudBackupFolder && file.StartsWith(settingsFolder, StringComparison.OrdinalIgnoreCase))
                    || (Path.GetFileName(file) == "stats.txt" && (isCloudBackupFolder ? Path.GetDirectoryName(parent) : parent) == folderPath.TrimEnd(Path.DirectorySeparatorChar)))
                {
                    continue;
                }
                string extension = Path.GetExtension(file).ToLowerInvariant();
                for (int i = 0; i < MEDIA_TYPES.Length; i++)
                {
                    if (Array.IndexOf(MEDIA_EXTENSIONS[i], extension) >= 0)
                    {
                        if (!details.ContainsKey(MEDIA_TYPES[i]))
                        {
                            details.Add(MEDIA_TYPES[i], new Dictionary<string, long> { { "Count", 0 }, { "Size", 0 } });
                        }
                        details[MEDIA_TYPES[i]]["Count"]++;
                        details[MEDIA_TYPES[i]]["Size"] += new FileInfo(file).Length;
                    }
                }
            }
            return details;
        }

        /// <summary>
        /// Size (bytes in the service's folder) and Color (the service's legend), by service name.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> GetStorageDetailsByServices(List<ServiceSettings> services, DeviceSettings device)
        {
            Dictionary<string, Dictionary<string, string>> details = new Dictionary<string, Dictionary<string, string>>();
            string cloudBackupFolder = GetCloudBackupFolder(device);
            foreach (ServiceSettings service in services)
            {
                object folderName = service.GetSetting("service.folderName");
                long size = cloudBackupFolder == null || folderName == null ? 0 : GetFolderSize(Path.Combine(cloudBackupFolder, folderName.ToString()));
                object legend = service.GetSetting("service.legend");
                details[service.GetSetting("service.name").ToString()] = new Dictionary<string, string>
                {
                    { "Size", size.ToString() },
                    { "Color", legend == null ? string.Empty : legend.ToString() }
                };
            }
            return details;
        }

        /// <summary>
        /// The stored path of a file on a locked device, obfuscated as HostBackupDataService
        /// stores it. The drive root is the folder above the backup folder, the one that holds
        /// Settings/DeviceSettings.xml.
        /// </summary>
        public string GetobfuscatedFilePath(string filePath)
        {
            string folder = Path.GetDirectoryName(filePath);
            while (folder != null && !File.Exists(Path.Combine(folder, SETTINGS_FOLDER, DEVICE_SETTINGS_FILE)))
            {
                folder = Path.GetDirectoryName(folder);
            }
            string root = folder == null ? Path.GetPathRoot(filePath) : Path.GetDirectoryName(folder);
            return new HostBackupDataService(string.Empty, root, false, null).GetobfuscatedFilePath(filePath, false);
        }

        #endregion

        #region Private

        private static string FindDeviceSettingsFile(string driveLetter)
        {
            if (!Directory.Exists(DriveRoot(driveLetter)))
            {
                return null;
            }
            foreach (string folder in Directory.GetDirectories(DriveRoot(driveLetter)))
            {
                string file = Path.Combine(folder, SETTINGS_FOLDER, DEVICE_SETTINGS_FILE);
                if (File.Exists(file))
                {
                    return file;
                }
            }
            return null;
        }

        /// <summary>
        /// "E:" and a stand-in folder alike, ending with a separator.
        /// </summary>
        private static string DriveRoot(string driveLetter)
        {
            return driveLetter.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        private static string GetDeviceName(string driveLetter)
        {
            string name = Path.GetFileName(driveLetter.TrimEnd(Path.DirectorySeparatorChar));
            return string.IsNullOrEmpty(name) ? new DriveInfo(driveLetter).VolumeLabel : name;
        }

        private static string GetCloudBackupFolder(DeviceSettings device)
        {
            object folderName = device.GetSetting("CloudBackup_FolderName");
            return folderName == null ? null : DriveRoot(device.GetSetting("device.driveletter").ToString()) + folderName;
        }

        private static string GetSettingsFolder(DeviceSettings device, bool create)
        {
            string cloudBackupFolder = GetCloudBackupFolder(device);
            if (cloudBackupFolder == null)
            {
                if (create)
                {
                    throw new JALREMEXException("The device has no backup folder name", null) { Code = JALREMEXExceptionCode.DEVICE_ERROR };
                }
                return null;
            }
            string settingsFolder = Path.Combine(cloudBackupFolder, SETTINGS_FOLDER);
            if (create)
            {
                Directory.CreateDirectory(settingsFolder);
            }
            return settingsFolder;
        }

        private static string GetServiceSettingsFile(string settingsFolder, ServiceSettings service)
        {
            return Path.Combine(settingsFolder, service.GetSetting("service.serviceId") + ".xml");
        }

        private static void WriteServiceSettings(string settingsFolder, ServiceSettings service, byte[] PKEK, byte[] AKEK)
        {
            XmlDocument settingsXml = LoadXml(service.GetSettingsXml(PKEK, AKEK));
            RemoveSetting(settingsXml, "service.CEK");
            File.WriteAllText(GetServiceSettingsFile(settingsFolder, service), settingsXml.OuterXml);
        }

        private static ServiceSettings ReadServiceSettings(string file, byte[] AKEK, XmlDocument keyStore)
        {
            ServiceSettings service = new ServiceSettings();
            Security security = new Security();
            foreach (KeyValuePair<string, object> setting in new XMLParser().Parse(FileUtility.ReadFile(file)))
            {
                object value = setting.Value;
                if (AKEK != null && Array.IndexOf(ENCRYPTED_SERVICE_KEYS, setting.Key) >= 0)
                {
                    value = security.DecryptString(value.ToString(), AKEK);
                }
                service.SetSetting(setting.Key, value);
            }
            XmlNode entry = keyStore == null ? null : FindKeyStoreEntry(keyStore, service.GetSetting("service.name").ToString());
            if (entry != null)
            {
                service.SetSetting("service.CEK", entry.InnerText);
            }
            return service;
        }

        private static XmlDocument ReadKeyStore(string settingsFolder, byte[] AKEK)
        {
            string path = Path.Combine(settingsFolder, KEYSTORE_FILE);
            if (!File.Exists(path))
            {
                return LoadXml("<KeyStore/>");
            }
            try
            {
                byte[] content;
                lock (settingsLock)
                {
                    content = new Security().DecryptBytes(File.ReadAllBytes(path), AKEK);
                }
                return LoadXml(Encoding.ASCII.GetString(content));
            }
            catch (Exception error)
            {
                throw new JALREMEXException("The key does not open the device's key store", error) { Code = JALREMEXExceptionCode.DeviceDecryptionError };
            }
        }

        private static void WriteKeyStore(string settingsFolder, XmlDocument keyStore, byte[] AKEK)
        {
            lock (settingsLock)
            {
                File.WriteAllBytes(Path.Combine(settingsFolder, KEYSTORE_FILE), new Security().EncryptBytes(Encoding.ASCII.GetBytes(keyStore.OuterXml), AKEK));
            }
        }

        private static XmlNode FindKeyStoreEntry(XmlDocument keyStore, string serviceName)
        {
            foreach (XmlNode entry in keyStore.DocumentElement.SelectNodes("Service"))
            {
                if (entry.Attributes["name"] != null && entry.Attributes["name"].Value == serviceName)
                {
                    return entry;
                }
            }
            return null;
        }

        private static XmlDocument LoadXml(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);
            return document;
        }

        private static void RemoveSetting(XmlDocument settingsXml, string key)
        {
            List<XmlNode> removed = new List<XmlNode>();
            foreach (XmlNode setting in settingsXml.SelectNodes("//setting"))
            {
                if (setting.Attributes["name"].Value == key)
                {
                    removed.Add(setting);
                }
            }
            foreach (XmlNode setting in removed)
            {
                setting.ParentNode.RemoveChild(setting);
            }
        }

        private static long GetFolderSize(string folder)
        {
            long size = 0;
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                {
                    size += new FileInfo(file).Length;
                }
            }
            return size;
        }

        private static void CopyFolder(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            }
            foreach (string folder in Directory.GetDirectories(source))
            {
                CopyFolder(folder, Path.Combine(target, Path.GetFileName(folder)));
            }
        }

        #endregion
    }
}
