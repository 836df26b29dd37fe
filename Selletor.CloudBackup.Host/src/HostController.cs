using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Utility;
using Selletor.CloudBackup.DeviceInterface;
using Selletor.CloudBackup.ExceptionBlock;

namespace Selletor.CloudBackup.Host
{
    /// <summary>
    /// Process-wide entry point of the host: the application settings, the backup engine and the
    /// devices attached. A device is known by its drive letter ("E:"); a folder named in the
    /// program's config under StandInDeviceFolders stands for a USB drive, with its absolute path
    /// as the letter, and its appearing or vanishing is reported like a drive's.
    /// </summary>
    public class HostController
    {
        private static readonly HostController instance = new HostController();

        /// <summary>
        /// App setting of the program's config: folders (';'-separated, relative to the program
        /// folder or absolute) that stand for USB drives.
        /// </summary>
        private const string STAND_IN_DEVICES_SETTING = "StandInDeviceFolders";

        private const int DEVICE_WATCH_INTERVAL = 1000;

        private const string DEVICE_KEY_SALT = "<device-security-salt>";

        private readonly object sync = new object();
        private readonly List<string> driveLetters = new List<string>();
        private readonly Dictionary<string, DeviceSettings> devices = new Dictionary<string, DeviceSettings>();
        private readonly DeviceManager deviceManager = new DeviceManager();
        private ApplicationSettings appSettings;
        private DeviceSettings currentDevice;
        private bool isBackUpInProgress;
        private bool isAppWaitingforUpgrade;
        private bool isEngineInitialized;
        private List<string> standInFolders = new List<string>();
        private HashSet<string> presentStandInFolders = new HashSet<string>();
        private Timer deviceWatcher;
        private int isWatching;
        private FileStream instanceLock;

        /// <summary>
        /// Raised with the drive letter and true when a device is attached, false when it is
        /// removed; a removed device stays known until RemoveDevice.
        /// </summary>
        public event DeviceOperation OnDeviceEvent;

        private HostController()
        {
        }

        public static HostController Instance
        {
            get { return instance; }
        }

        public ApplicationSettings AppSettings
        {
            get { return appSettings; }
        }

        public DeviceSettings CurrentDevice
        {
            get { return currentDevice; }
            set { currentDevice = value; }
        }

        public bool IsBackUpInProgress
        {
            get { return isBackUpInProgress; }
            set { isBackUpInProgress = value; }
        }

        public bool IsAppWaitingforUpgrade
        {
            get { return isAppWaitingforUpgrade; }
            set { isAppWaitingforUpgrade = value; }
        }

        /// <summary>
        /// True while the current device is locked and its password has not been given.
        /// </summary>
        public bool ShowPasswordPromptOnStartup
        {
            get
            {
                DeviceSettings device = currentDevice;
                return device != null && IsLocked(device) && string.IsNullOrEmpty((string)device.GetSetting("device.password"));
            }
        }

        public PluginRepository PluginRepository
        {
            get { return PluginRepository.Instance; }
        }

        public void UpdateAppSettings_temp(ApplicationSettings applicationSettings)
        {
            appSettings = applicationSettings;
        }

        #region Start and stop

        /// <summary>
        /// Whether another copy of the program runs: it holds a lock on a file in the user's
        /// application data folder, which this copy takes otherwise and keeps until
        /// StopApplication.
        /// </summary>
        public bool IsApplicationRunning()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SCC");
            Directory.CreateDirectory(folder);
            FileStream lockFile = new FileStream(Path.Combine(folder, "CloudCatcher.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                lockFile.Lock(0, 1);
            }
            catch (IOException)
            {
                lockFile.Close();
                return true;
            }
            instanceLock = lockFile;
            return false;
        }

        /// <summary>
        /// Keeps the settings, initializes the backup engine (once per process: it loads the
        /// plug-ins), loads the devices attached now and starts watching the stand-in folders.
        /// </summary>
        public void StartApplication(ApplicationSettings applicationSettings)
        {
            appSettings = applicationSettings;
            if (!isEngineInitialized)
            {
                BackupEngine.Instance.Initialize();
                isEngineInitialized = true;
            }

            standInFolders = ReadStandInFolders();
            List<string> attached = new List<string>();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType == DriveType.Removable && drive.IsReady)
                {
                    attached.Add(drive.Name.TrimEnd(Path.DirectorySeparatorChar));
                }
            }
            presentStandInFolders = new HashSet<string>();
            foreach (string folder in standInFolders)
            {
                if (Directory.Exists(folder))
                {
                    attached.Add(folder);
                    presentStandInFolders.Add(folder);
                }
            }
            foreach (string driveLetter in attached)
            {
                if (GetDevice(driveLetter) == null)
                {
                    AddDevice(driveLetter, true);
                }
            }

            if (deviceWatcher == null && standInFolders.Count > 0)
            {
                deviceWatcher = new Timer(WatchStandInDevices, null, DEVICE_WATCH_INTERVAL, DEVICE_WATCH_INTERVAL);
            }
        }

        public void StopApplication()
        {
            lock (sync)
            {
                if (deviceWatcher != null)
                {
                    deviceWatcher.Dispose();
                    deviceWatcher = null;
                }
                if (instanceLock != null)
                {
                    instanceLock.Close();
                    instanceLock = null;
                }
            }
        }

        #endregion

        #region Devices

        /// <summary>
        /// Called when a drive is attached or removed (WM_DEVICECHANGE on Windows, the stand-in
        /// folders' watcher here). An attached device is loaded before OnDeviceEvent is raised; it
        /// is not made current, as the main window shows it only while no device is current.
        /// </summary>
        public void DeviceAttachedOrDettached(bool attached, string driveLetter)
        {
            if (attached && GetDevice(driveLetter) == null)
            {
                AddDevice(driveLetter, false);
            }
            DeviceOperation handler = OnDeviceEvent;
            if (handler != null)
            {
                handler(driveLetter, attached);
            }
        }

        public DeviceSettings GetDevice(string driveLetter)
        {
            lock (sync)
            {
                DeviceSettings device;
                return driveLetter != null && devices.TryGetValue(driveLetter, out device) ? device : null;
            }
        }

        public List<string> GetDriveLettersCollection()
        {
            lock (sync)
            {
                return new List<string>(driveLetters);
            }
        }

        public void RemoveDevice(string driveLetter)
        {
            lock (sync)
            {
                devices.Remove(driveLetter);
                driveLetters.Remove(driveLetter);
                if (currentDevice != null && currentDevice.GetSetting("device.driveletter").ToString() == driveLetter)
                {
                    currentDevice = driveLetters.Count > 0 ? devices[driveLetters[0]] : null;
                }
            }
        }

        public int GetNumberOfConfiguredDevices()
        {
            int count = 0;
            foreach (string driveLetter in GetDriveLettersCollection())
            {
                DeviceSettings device = GetDevice(driveLetter);
                if (device != null && device.GetSetting("device.isConfigured").ToString().ToLower() == "true")
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// The known devices still attached.
        /// </summary>
        public int GetNumberOfValidDevicesAttached()
        {
            int count = 0;
            foreach (string driveLetter in GetDriveLettersCollection())
            {
                if (Directory.Exists(driveLetter))
                {
                    count++;
                }
            }
            return count;
        }

        public object GetDeviceSettings(string driveLetter, string key)
        {
            DeviceSettings device = GetDevice(driveLetter);
            return device == null ? null : device.GetSetting(key);
        }

        public void SetDeviceSettings(string driveLetter, string key, object value)
        {
            DeviceSettings device = GetDevice(driveLetter);
            if (device != null)
            {
                device.SetSetting(key, value);
            }
        }

        /// <summary>
        /// Writes the device's settings to the device.
        /// </summary>
        public void SaveDeviceSettings(string driveLetter)
        {
            new ConfigurationManager().SetDeviceConfiguration(GetDevice(driveLetter));
        }

        /// <summary>
        /// Puts the service in the device's list (in place of the one with its id) and writes it
        /// to the device.
        /// </summary>
        public void SaveDeviceServiceSettings(string driveLetter, ServiceSettings serviceSettings)
        {
            DeviceSettings device = GetDevice(driveLetter);
            string serviceId = serviceSettings.GetSetting("service.serviceId").ToString();
            int index = device.ServiceSettings.FindIndex(delegate(ServiceSettings service) { return service.GetSetting("service.serviceId").ToString() == serviceId; });
            if (index < 0)
            {
                device.ServiceSettings.Add(serviceSettings);
            }
            else
            {
                device.ServiceSettings[index] = serviceSettings;
            }
            new ConfigurationManager().SetServiceConfiguration(serviceSettings, device);
        }

        /// <summary>
        /// Reads the device's services with its key; each gets its folder name from the
        /// program's resources in the device's culture. A key that does not open the device
        /// throws DeviceDecryptionError.
        /// </summary>
        public void PopulateServiceList(DeviceSettings device)
        {
            List<ServiceSettings> services = deviceManager.GetAllServices(device, GetDeviceKey(device));
            object deviceCulture = device.GetSetting("device.culture");
            CultureInfo culture = deviceCulture == null ? CultureInfo.CurrentUICulture : new CultureInfo(deviceCulture.ToString());
            foreach (ServiceSettings service in services)
            {
                string folderName = ApplicationResources.GetString(service.GetSetting("service.name").ToString().Replace(" ", "") + "_FolderName", culture);
                if (folderName != null)
                {
                    service.SetSetting("service.folderName", folderName);
                }
            }
            device.ServiceSettings = services;
        }

        /// <summary>
        /// The device key: derived from device.password in lock mode, from no password otherwise.
        /// </summary>
        public byte[] GetAKEK(string driveLetter)
        {
            return GetDeviceKey(GetDevice(driveLetter));
        }

        /// <summary>
        /// False when the current password does not open the device; otherwise the device's
        /// key store and credentials are encrypted again with the key of the new password.
        /// </summary>
        public bool ChangeDevicePassword(string currentPassword, string newPassword, string driveLetter)
        {
            DeviceSettings device = GetDevice(driveLetter);
            byte[] currentKey = new Security().GenerateKey(currentPassword, DEVICE_KEY_SALT, EncryptionALGOKeySizes.AES_CBC_256);
            if (device == null || !deviceManager.CheckDeviceKey(device, currentKey))
            {
                return false;
            }
            device.SetSetting("device.password", newPassword);
            deviceManager.ChangeDeviceKey(device, currentKey, GetDeviceKey(device));
            return true;
        }

        #endregion

        #region Private

        private static bool IsLocked(DeviceSettings device)
        {
            object mode = device.GetSetting("device.mode");
            return mode != null && mode.ToString().ToLower() == "locked";
        }

        private static byte[] GetDeviceKey(DeviceSettings device)
        {
            string password = device != null && IsLocked(device) ? (string)device.GetSetting("device.password") : string.Empty;
            return new Security().GenerateKey(password, DEVICE_KEY_SALT, EncryptionALGOKeySizes.AES_CBC_256);
        }

        /// <summary>
        /// Loads the device's settings and, unless it is locked, its services; a device whose
        /// services don't open with its key is marked with device.encryptionError.
        /// </summary>
        private void AddDevice(string driveLetter, bool makeCurrent)
        {
            DeviceSettings device = deviceManager.GetDeviceSettings(driveLetter);
            lock (sync)
            {
                devices[driveLetter] = device;
                if (!driveLetters.Contains(driveLetter))
                {
                    driveLetters.Add(driveLetter);
                }
                if (currentDevice == null && makeCurrent)
                {
                    currentDevice = device;
                }
            }
            if (device.GetSetting("device.isConfigured").ToString().ToLower() == "true" && !IsLocked(device))
            {
                try
                {
                    PopulateServiceList(device);
                }
                catch (JALREMEXException error)
                {
                    if (error.Code != JALREMEXExceptionCode.DeviceDecryptionError)
                    {
                        throw;
                    }
                    device.SetSetting("device.encryptionError", "true");
                }
            }
        }

        private static List<string> ReadStandInFolders()
        {
            List<string> folders = new List<string>();
            string setting = System.Configuration.ConfigurationManager.AppSettings[STAND_IN_DEVICES_SETTING];
            if (!string.IsNullOrEmpty(setting))
            {
                foreach (string folder in setting.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    folders.Add(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder.Trim())).TrimEnd(Path.DirectorySeparatorChar));
                }
            }
            return folders;
        }

        /// <summary>
        /// Timer callback: reports each stand-in folder that appeared or vanished since the last
        /// look. A look still running makes the next one skip.
        /// </summary>
        private void WatchStandInDevices(object state)
        {
            if (Interlocked.Exchange(ref isWatching, 1) == 1)
            {
                return;
            }
            try
            {
                foreach (string folder in standInFolders)
                {
                    bool present = Directory.Exists(folder);
                    if (present != presentStandInFolders.Contains(folder))
                    {
                        if (present)
                        {
                            presentStandInFolders.Add(folder);
                        }
                        else
                        {
                            presentStandInFolders.Remove(folder);
                        }
                        DeviceAttachedOrDettached(present, folder);
                    }
                }
            }
            catch (Exception error)
            {
                new ExceptionManager().LogException(new JALREMEXException("Error while watching the stand-in devices", error) { Code = JALREMEXExceptionCode.DEVICE_ERROR });
            }
            finally
            {
                isWatching = 0;
            }
        }

        #endregion
    }
}
