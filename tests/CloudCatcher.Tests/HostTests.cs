/*
 * Integration tests that run the host singletons (HostController, BackupEngine, DeviceManager,
 * ConfigurationManager) against folders in the temp directory, which the host handles as attached
 * devices. HostFixture points XDG_CONFIG_HOME at a fresh folder, writes the settings of one
 * configured device and then starts the application once for all tests. Each HostTests instance
 * attaches its own device folders through SetUpDevice and detaches and deletes them in Dispose.
 * Test plug-ins are put into PluginRepository and BackupEngine by reflection, so a test decides
 * when a backup finishes, stops or asks for a rerun. Backup and device events arrive on other
 * threads, so tests poll with WaitUntil, and any change to the shared AppSettings is undone in a
 * finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.DeviceInterface;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Host;
using Xunit;
using ConfigurationManager = Selletor.CloudBackup.Host.ConfigurationManager;

namespace CloudCatcher.Tests
{
    /// <summary>
    /// Starts the host once for the process, with the user's application data in a temp folder
    /// (XDG_CONFIG_HOME under Mono) and the stand-in devices of App.config (StandInDeviceFolders)
    /// under build/TestDevices; AtStart is set up before the start.
    /// </summary>
    public class HostFixture : IDisposable
    {
        /// <summary>
        /// A new GUID in the name gives each run its own configuration folder, so no user file from
        /// an earlier run is found. Dispose deletes the folder.
        /// </summary>
        public readonly string AppData = Path.Combine(Path.GetTempPath(), "scc-appdata-" + Guid.NewGuid().ToString("N"));
        public readonly string AtStart;
        public readonly string Added;
        /// <summary>
        /// This folder sits under the build output. It is wiped and recreated at every fixture
        /// start, so folders left by an earlier run are not picked up as devices.
        /// </summary>
        readonly string devices = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestDevices");
        /// <summary>
        /// This is read at field initialisation, before the constructor overwrites the variable, so
        /// Dispose can put back the caller's value. If the variable was unset, restoring null
        /// removes it.
        /// </summary>
        readonly string oldAppData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public HostFixture()
        {
            // This must happen before any ConfigurationManager or HostController call, so the user
            // configuration is created under AppData and not under the real profile.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppData);
            AtStart = Path.Combine(devices, "AtStart");
            Added = Path.Combine(devices, "Added");
            // Recursive delete clears devices left over from a run that ended without Dispose.
            if (Directory.Exists(devices))
            {
                Directory.Delete(devices, true);
            }
            // CreateDirectory also creates the devices folder above AtStart, and Added is left
            // absent on purpose: creating it later is what the device test watches for.
            Directory.CreateDirectory(AtStart);
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins"));

            // These settings make AtStart a configured, unlocked device. They are written to the
            // folder with the key GetAKEK returns for it, before the host starts, so the start
            // finds them on disk.
            DeviceSettings device = new DeviceSettings();
            device.SetSetting("device.driveletter", AtStart);
            device.SetSetting("CloudBackup_FolderName", "Cloud Catcher");
            device.SetSetting("device.isConfigured", "true");
            device.SetSetting("device.mode", "Unlocked");
            device.SetSetting("device.culture", "en-US");
            new DeviceManager().SetDeviceSettings(device, HostController.Instance.GetAKEK(AtStart));

            // Starting comes last, after the device settings exist. Because of this order, AtStart
            // is listed as configured from the first moment.
            HostController.Instance.StartApplication(new ConfigurationManager().GetApplicationConfiguration());
        }

        public void Dispose()
        {
            // The application is stopped before its folders are deleted, so the host no longer
            // holds or watches them.
            HostController.Instance.StopApplication();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldAppData);
            Directory.Delete(devices, true);
            Directory.Delete(AppData, true);
        }
    }

    /// <summary>
    /// xUnit makes a new instance for each test, so the drives list only holds the devices that one
    /// test attached.
    /// </summary>
    public class HostTests : IClassFixture<HostFixture>, IDisposable
    {
        /// <summary>
        /// The same key is saved with every service and returned by the test plug-in's ServiceCEK,
        /// so tests can check that it comes back unchanged.
        /// </summary>
        const string CEK = "1804289383";
        /// <summary>
        /// This matches the CloudBackup_FolderName set on every device; service data and the
        /// Settings folder are placed under it.
        /// </summary>
        const string CloudFolder = "Cloud Catcher";
        readonly HostFixture fixture;
        readonly List<string> drives = new List<string>();

        public HostTests(HostFixture fixture)
        {
            this.fixture = fixture;
        }

        public void Dispose()
        {
            foreach (string drive in drives)
            {
                // The device is removed from the host before its files are deleted, so the host
                // drops its cached settings first.
                HostController.Instance.RemoveDevice(drive);
                Directory.Delete(drive, true);
            }
        }

        [Fact]
        public void FirstRunCopiesTheBaseSettingsAndSavedSettingsAreReadBack()
        {
            // A fresh folder means no ApplicationConfig.xml exists yet, so
            // GetApplicationConfiguration takes the first-run path. The fixture's folder already
            // holds the file from the host start.
            string appData = Path.Combine(Path.GetTempPath(), "scc-appdata-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            try
            {
                ConfigurationManager configuration = new ConfigurationManager();
                ApplicationSettings settings = configuration.GetApplicationConfiguration();
                string userFile = Path.Combine(appData, "SCC", "ApplicationConfig.xml");
                // Comparing the full text shows the base file is copied as it is, with nothing
                // rewritten.
                Assert.Equal(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ApplicationConfigBase.xml")), File.ReadAllText(userFile));
                Assert.Equal(new Version(1, 1, 0, 0), new Version(settings.GetSetting("app.Version").ToString()));
                Assert.Equal(6, ((List<string>)settings.GetSetting("ServiceList")).Count);
                Assert.NotNull(settings.GetSetting("gmail.setupURL"));

                settings.SetSetting("backup.backupFrequency", "Week");
                settings.SetSetting("backup.maidenBackupTaken", true);
                configuration.SetApplicationConfiguration(settings);
                // A new ConfigurationManager reads the file back from disk, not from the object
                // that was just saved.
                ApplicationSettings saved = new ConfigurationManager().GetApplicationConfiguration();

                Assert.Equal("Week", saved.GetSetting("backup.backupFrequency"));
                // Assert.Equal on object compares against a boxed true, so a value read back as
                // the string "True" would fail. The bool type survives the save.
                Assert.Equal(true, saved.GetSetting("backup.maidenBackupTaken"));
            }
            finally
            {
                // The variable is set back to the fixture's folder, not the old value, because the
                // running host keeps using that folder for the remaining tests.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", fixture.AppData);
                Directory.Delete(appData, true);
            }
        }

        [Fact]
        public void StandInDeviceAttachedAtStartIsListedWithItsSettings()
        {
            // The host reports the device's name as the folder's own last path segment.
            Assert.Contains(fixture.AtStart, HostController.Instance.GetDriveLettersCollection());
            DeviceSettings device = HostController.Instance.GetDevice(fixture.AtStart);
            Assert.Equal("true", device.GetSetting("device.isConfigured"));
            Assert.Equal(CloudFolder, device.GetSetting("CloudBackup_FolderName"));
            Assert.Equal("AtStart", device.GetSetting("device.driveName"));
        }

        [Fact]
        public void StandInDeviceAddedOrRemovedWhileRunningRaisesOnDeviceEvent()
        {
            // Only events for the Added folder are recorded, so attaches of other folders cannot
            // shift the counts waited on below.
            List<bool> events = new List<bool>();
            DeviceOperation handler = delegate(string driveLetter, bool attached)
            {
                if (driveLetter == fixture.Added)
                {
                    // The handler runs on the host's thread while the test thread reads the list,
                    // so additions are locked.
                    lock (events) { events.Add(attached); }
                }
            };
            HostController.Instance.OnDeviceEvent += handler;
            try
            {
                // Creating a folder in the watched devices folder counts as attaching. No settings
                // exist for it yet, so the host lists it as not configured.
                Directory.CreateDirectory(fixture.Added);
                WaitUntil(() => events.Count == 1);
                Assert.True(events[0]);
                Assert.Equal("false", HostController.Instance.GetDevice(fixture.Added).GetSetting("device.isConfigured"));

                // Deleting the folder raises the detach event with false, but the device stays in
                // the host's list until RemoveDevice is called, as the next assertions show.
                Directory.Delete(fixture.Added);
                WaitUntil(() => events.Count == 2);
                Assert.False(events[1]);
                Assert.NotNull(HostController.Instance.GetDevice(fixture.Added));
                HostController.Instance.RemoveDevice(fixture.Added);
                Assert.DoesNotContain(fixture.Added, HostController.Instance.GetDriveLettersCollection());
            }
            finally
            {
                // The handler is removed in finally, so a failed test leaves no handler on the
                // shared singleton.
                HostController.Instance.OnDeviceEvent -= handler;
            }
        }

        [Fact]
        public void LockedDeviceOpensWithItsPasswordOnlyAndThePasswordCanBeChanged()
        {
            // A non-empty password makes SetUpDevice mark the device as locked.
            string drive = SetUpDevice("pw1");
            FakePlugin plugin = FakePlugin.Register();
            HostController.Instance.SaveDeviceServiceSettings(drive, Service(plugin.Id, true));
            string settingsFolder = Path.Combine(drive, CloudFolder, "Settings");
            // Neither the device password nor the service's password and key appear as plain text
            // in the files written to the device.
            Assert.DoesNotContain("pw1", File.ReadAllText(Path.Combine(settingsFolder, "DeviceSettings.xml")));
            string stored = File.ReadAllText(Path.Combine(settingsFolder, plugin.Id + ".xml"));
            Assert.DoesNotContain("secret", stored);
            Assert.DoesNotContain(CEK, stored);
            // As the program's password check reads it: KeyStore.xml decrypts with the device key.
            byte[] keyStore = new Security().DecryptBytes(File.ReadAllBytes(Path.Combine(settingsFolder, "KeyStore.xml")), HostController.Instance.GetAKEK(drive));
            // LoadXml throws on anything that is not XML. A clean parse therefore shows the file
            // decrypted with the key GetAKEK returns.
            new XmlDocument().LoadXml(Encoding.ASCII.GetString(keyStore));
            // The viewer's index page as the data service stores it on a locked device.
            Assert.Equal(Path.Combine(drive, CloudFolder, "Gmail", Convert.ToBase64String(Encoding.UTF8.GetBytes("index")) + ".htm"),
                new DeviceManager().GetobfuscatedFilePath(Path.Combine(drive, CloudFolder, "Gmail", "index.htm")));

            // Reattach makes the host read the device again from disk. A locked device shows no
            // service settings until its password is supplied.
            DeviceSettings device = Reattach(drive);
            Assert.Equal("locked", device.GetSetting("device.mode"));
            Assert.Empty(device.ServiceSettings);
            device.SetSetting("device.password", "wrong");
            // With the wrong password, PopulateServiceList throws JALREMEXException with
            // DeviceDecryptionError, and ChangeDevicePassword returns false.
            Assert.Equal(JALREMEXExceptionCode.DeviceDecryptionError, Assert.Throws<JALREMEXException>(() => HostController.Instance.PopulateServiceList(device)).Code);
            Assert.False(HostController.Instance.ChangeDevicePassword("wrong", "pw2", drive));

            device.SetSetting("device.password", "pw1");
            // With the right password, the service's password and key come back exactly as they
            // were saved.
            HostController.Instance.PopulateServiceList(device);
            Assert.Equal("secret", device.ServiceSettings[0].GetSetting("service.authenticationPwd"));
            Assert.Equal(CEK, device.ServiceSettings[0].GetSetting("service.CEK"));

            // After the change the device is read again. The old password is refused, and the new
            // one opens the service settings saved under the old password.
            Assert.True(HostController.Instance.ChangeDevicePassword("pw1", "pw2", drive));
            device = Reattach(drive);
            Assert.False(HostController.Instance.ChangeDevicePassword("pw1", "pw3", drive));
            device.SetSetting("device.password", "pw2");
            HostController.Instance.PopulateServiceList(device);
            Assert.Equal("secret", device.ServiceSettings[0].GetSetting("service.authenticationPwd"));
        }

        [Fact]
        public void ServiceSettingsAreReadBackFromTheDeviceAndItsBackupCanBeDeleted()
        {
            // An empty password makes SetUpDevice mark the device as unlocked.
            string drive = SetUpDevice(string.Empty);
            FakePlugin plugin = FakePlugin.Register();
            ServiceSettings service = Service(plugin.Id, true);
            service.SetSetting("service.backupFrom", new DateTime(2011, 5, 4));
            HostController.Instance.SaveDeviceServiceSettings(drive, service);
            // DeleteServiceBackup is expected to remove both the service's data folder and a
            // folder named "<id>_Fake" under the cloud folder.
            string data = Path.Combine(drive, CloudFolder, "Fake");
            string pluginRoot = Path.Combine(drive, CloudFolder, plugin.Id + "_Fake");
            Directory.CreateDirectory(data);
            Directory.CreateDirectory(pluginRoot);
            File.WriteAllText(Path.Combine(data, "index.htm"), "<html/>");

            DeviceSettings device = Reattach(drive);
            // Assert.Single fails unless exactly one service was saved. Each value comes back with
            // its type: bool, DateTime and List<string>.
            ServiceSettings read = Assert.Single(device.ServiceSettings);
            Assert.Equal(true, read.GetSetting("service.enabled"));
            Assert.Equal(new DateTime(2011, 5, 4), read.GetSetting("service.backupFrom"));
            Assert.Equal(new List<string> { "Contacts", "Messages" }, (List<string>)read.GetSetting("service.userSelectedDataType"));
            Assert.Equal("user@example.com", read.GetSetting("service.autheticationId"));
            Assert.Equal(CEK, read.GetSetting("service.CEK"));

            // The Service helper never sets folderName. It is set here because the data folder
            // that DeleteServiceBackup removes is found by this name.
            read.SetSetting("service.folderName", "Fake");
            new ConfigurationManager().DeleteServiceBackup(read, device);
            Assert.False(Directory.Exists(data));
            Assert.False(Directory.Exists(pluginRoot));
            // An empty list shows that the service's settings were removed from the device as
            // well.
            Assert.Empty(new DeviceManager().GetAllServices(device));
        }

        [Fact]
        public void StartBackupQueuesEnabledServicesInServiceListOrderAndStopBackupReports501()
        {
            string drive = SetUpDevice(string.Empty);
            FakePlugin first = FakePlugin.Register(), second = FakePlugin.Register(), disabled = FakePlugin.Register();
            // The saving order (second, disabled, first) differs from the ServiceList order set
            // below. Whether a service runs first therefore follows the list, not the saving
            // order.
            HostController.Instance.SaveDeviceServiceSettings(drive, Service(second.Id, true));
            HostController.Instance.SaveDeviceServiceSettings(drive, Service(disabled.Id, false));
            HostController.Instance.SaveDeviceServiceSettings(drive, Service(first.Id, true));
            DeviceSettings device = HostController.Instance.GetDevice(drive);
            ApplicationSettings app = HostController.Instance.AppSettings;
            object serviceList = app.GetSetting("ServiceList");
            // The copy keeps the existing entries and appends the three ids in the order first,
            // second, disabled. The original list is put back in finally because AppSettings is
            // shared.
            app.SetSetting("ServiceList", new List<string>((List<string>)serviceList) { first.Id, second.Id, disabled.Id });
            ServiceFacade facade = new ServiceFacade();
            List<BackupEventArgs> finished = new List<BackupEventArgs>();
            facade.OnBackupFinished += delegate(BackupEventArgs args) { lock (finished) { finished.Add(args); } };
            try
            {
                facade.StartBackup(device);
                // Services run one at a time, so while first runs, second only waits in the queue.
                WaitUntil(() => first.Begins.Count == 1);
                // The path is built as drive, separator, the METADATAFILEPATH setting, the service
                // id and ".db", joined with no other separator.
                Assert.Equal(drive + Path.DirectorySeparatorChar + app.GetSetting("METADATAFILEPATH") + first.Id + ".db", first.MetadataPath);
                Assert.Empty(second.Begins);
                // While this device's backup is in progress, the test expects BackUp to return -1
                // for these entries of the device's service list instead of queuing them again.
                Assert.Equal(-1, facade.BackUp(device.ServiceSettings[0], drive));
                Assert.Equal(-1, facade.BackUp(device.ServiceSettings[2], drive));

                // StopBackup makes the test plug-in finish with Stopped. The engine reports that
                // run with Detail "501" and moves on to the next queued service.
                facade.StopBackup(device);
                WaitUntil(() => second.Begins.Count == 1);
                Assert.Equal("501", finished[0].Detail);
                Assert.Equal(first.Id, finished[0].ServiceSettings.GetSetting("service.serviceId"));
                // Second is finished by hand. The disabled service never begins, even though it is
                // in ServiceList.
                second.Finish(BackupStatus.Finished);
                WaitUntil(() => !BackupEngine.Instance.IsBackupInProgress);
                Assert.Empty(disabled.Begins);
            }
            finally
            {
                app.SetSetting("ServiceList", serviceList);
            }
        }

        [Fact]
        public void WithPolitenessLoopbackTrafficAboveTheThresholdPausesTheBackupAndQuietResumesIt()
        {
            string drive = SetUpDevice(string.Empty);
            FakePlugin plugin = FakePlugin.Register();
            HostController.Instance.SaveDeviceServiceSettings(drive, Service(plugin.Id, true));
            ApplicationSettings app = HostController.Instance.AppSettings;
            // The threshold is 1000 kbps, so the traffic below has to go well past it for the
            // engine to pause.
            app.SetSetting("backup.politeness", "true");
            app.SetSetting("backup.politenessThreshhold_kbps", "1000");
            ServiceFacade facade = new ServiceFacade();
            List<BackupEventArgs> finished = new List<BackupEventArgs>();
            facade.OnBackupFinished += delegate(BackupEventArgs args) { lock (finished) { finished.Add(args); } };
            facade.EnableNetworkManager(true);
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                facade.BackUp(HostController.Instance.GetDevice(drive).ServiceSettings[0], drive);
                WaitUntil(() => plugin.Begins.Count == 1);
                // Another program's traffic on the loopback, until the monitor's next sample.
                using (TcpClient client = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port))
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    // Each round sends 65536 bytes, which is 524288 bits, then the test sleeps
                    // about 50 ms. That is roughly 10000 kbps, about ten times the threshold.
                    byte[] chunk = new byte[1 << 16];
                    WaitUntil(delegate
                    {
                        client.GetStream().Write(chunk, 0, chunk.Length);
                        // Read may return fewer bytes than asked for, so it loops until the whole
                        // chunk is read back. This keeps the socket buffers from filling up and
                        // blocking Write.
                        for (int read = 0; read < chunk.Length; read += server.GetStream().Read(chunk, read, chunk.Length - read)) { }
                        return BackupEngine.Instance.IsBackupPaused();
                    });
                }
                // Pausing for politeness is reported through OnBackupFinished with the Paused
                // status.
                Assert.Equal(BackupStatus.Paused, finished[0].BackupStatus);

                // The engine's monitor is a private field, so it is read by reflection.
                NetworkManager monitor = (NetworkManager)typeof(BackupEngine).GetField("networkMonitor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(BackupEngine.Instance);
                // The throughput below stands for a quiet measure.
                monitor.StopNetworkMonitor();
                // The monitor is stopped first so no real sample replaces this one. A value of 20
                // is below the 1000 threshold, so the engine resumes and the plug-in begins a
                // second time.
                typeof(NetworkManager).GetMethod("OnThroughputMeasured", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(monitor, new object[] { 20.0 });
                WaitUntil(() => plugin.Begins.Count == 2);
                Assert.False(BackupEngine.Instance.IsBackupPaused());
                plugin.Finish(BackupStatus.Finished);
                WaitUntil(() => !BackupEngine.Instance.IsBackupInProgress);
            }
            finally
            {
                listener.Stop();
                // Politeness and the monitor are turned off again because they belong to the
                // shared engine.
                facade.EnableNetworkManager(false);
                app.SetSetting("backup.politeness", "false");
            }
        }

        [Fact]
        public void RerunRequestedByThePluginQueuesTheServiceAgainAtTheTimeAsked()
        {
            string drive = SetUpDevice(string.Empty);
            FakePlugin plugin = FakePlugin.Register();
            HostController.Instance.SaveDeviceServiceSettings(drive, Service(plugin.Id, true));
            DeviceSettings device = HostController.Instance.GetDevice(drive);
            new ServiceFacade().BackUp(device.ServiceSettings[0], drive);
            WaitUntil(() => plugin.Begins.Count == 1);

            // Two seconds is far enough ahead that the request can be seen still waiting in the
            // queue.
            DateTime rerunAt = DateTime.Now.AddSeconds(2);
            plugin.RequestRerun(rerunAt);
            // A partial finish after a rerun request leaves a request of Source.Service in the
            // queue, set to the requested time.
            plugin.Finish(BackupStatus.PartialBackupDone);
            BackupRequest waiting = BackupEngine.Instance.GetBackupQueueStatus(device).Find(request => request.BackupRequestSourceType == Source.Service);
            Assert.Equal(rerunAt, waiting.NextRunTime);

            WaitUntil(() => plugin.Begins.Count == 2);
            // The 100 ms slack allows for timer and clock granularity when the queued run starts.
            Assert.True(plugin.Begins[1] >= rerunAt.AddMilliseconds(-100));
            plugin.Finish(BackupStatus.Finished);
            WaitUntil(() => !BackupEngine.Instance.IsBackupInProgress);
        }

        [Fact]
        public void StorageDetailsByMediaAndByServiceComeFromTheFilesOnTheDevice()
        {
            string drive = SetUpDevice(string.Empty);
            string cloud = Path.Combine(drive, CloudFolder);
            // Expected results by media type: a.eml (100 bytes) counts as Messages, b.vcf (10) as
            // Contacts, and p.JPG (50) as Images despite its upper-case extension. Data.xml and
            // the Settings files fall in no media type, so only three types appear.
            WriteFile(Path.Combine(cloud, "Mail", "Inbox", "a.eml"), 100);
            WriteFile(Path.Combine(cloud, "Mail", "b.vcf"), 10);
            WriteFile(Path.Combine(cloud, "Photos", "p.JPG"), 50);
            WriteFile(Path.Combine(cloud, "Photos", "Data.xml"), 7);
            WriteFile(Path.Combine(cloud, "Settings", "Resources", "logo.png"), 5);

            // The cloud folder is passed with a trailing separator.
            Dictionary<MediaTypes, Dictionary<string, long>> media = new DeviceManager().GetStorageDetailsByMedia(cloud + Path.DirectorySeparatorChar, true);
            Assert.Equal(new long[] { 1, 100 }, new long[] { media[MediaTypes.Messages]["Count"], media[MediaTypes.Messages]["Size"] });
            Assert.Equal(10, media[MediaTypes.Contacts]["Size"]);
            Assert.Equal(new long[] { 1, 50 }, new long[] { media[MediaTypes.Images]["Count"], media[MediaTypes.Images]["Size"] });
            Assert.Equal(3, media.Count);

            ServiceSettings mail = Service("mail", true);
            mail.SetSetting("service.name", "Mail");
            mail.SetSetting("service.folderName", "Mail");
            ServiceSettings photos = Service("photos", true);
            photos.SetSetting("service.name", "Photos");
            photos.SetSetting("service.folderName", "Photos");
            photos.SetSetting("service.legend", "00FF00");
            Dictionary<string, Dictionary<string, string>> services = new DeviceManager().GetStorageDetailsByServices(new List<ServiceSettings> { mail, photos }, HostController.Instance.GetDevice(drive));
            // Service sizes are totals of every file under the service folder, returned as
            // strings. Mail is 100 + 10 = 110, and Photos is 50 + 7 = 57 because Data.xml counts
            // here. Color is taken from service.legend.
            Assert.Equal("110", services["Mail"]["Size"]);
            Assert.Equal("57", services["Photos"]["Size"]);
            Assert.Equal("00FF00", services["Photos"]["Color"]);
        }

        /// <summary>
        /// A device attached and set up as the program's setup does.
        /// </summary>
        string SetUpDevice(string password)
        {
            // The folder is outside the watched devices folder, so it is attached only by the
            // direct call below, and no watcher event is raised for it.
            string drive = Path.Combine(Path.GetTempPath(), "scc-device-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(drive);
            // The folder is recorded before it is attached, so Dispose cleans it up even if a
            // later step fails.
            drives.Add(drive);
            HostController.Instance.DeviceAttachedOrDettached(true, drive);
            DeviceSettings device = HostController.Instance.GetDevice(drive);
            device.SetSetting("device.password", password);
            device.SetSetting("device.mode", password.Length > 0 ? "locked" : "Unlocked");
            device.SetSetting("device.culture", "en-US");
            device.SetSetting("CloudBackup_FolderName", CloudFolder);
            device.SetSetting("device.isConfigured", "true");
            // The settings are changed on the host's cached object and only reach the device's
            // files when SaveDeviceSettings is called.
            HostController.Instance.SaveDeviceSettings(drive);
            return drive;
        }

        static DeviceSettings Reattach(string drive)
        {
            // Removing and attaching again drops the host's cached settings, so the device is read
            // back from its files.
            HostController.Instance.RemoveDevice(drive);
            HostController.Instance.DeviceAttachedOrDettached(true, drive);
            return HostController.Instance.GetDevice(drive);
        }

        static ServiceSettings Service(string id, bool enabled)
        {
            // The helper fills every setting a saved service needs except service.folderName,
            // which tests set themselves when they need it.
            ServiceSettings service = new ServiceSettings();
            service.SetSetting("service.serviceId", id);
            service.SetSetting("service.name", "Fake " + id);
            service.SetSetting("service.CEK", CEK);
            service.SetSetting("service.enabled", enabled);
            service.SetSetting("service.backupState", BackupStatus.NotStarted.ToString());
            service.SetSetting("service.backupError", string.Empty);
            service.SetSetting("service.autheticationId", "user@example.com");
            service.SetSetting("service.authenticationPwd", "secret");
            service.SetSetting("service.userSelectedDataType", new List<string> { "Contacts", "Messages" });
            service.SetSetting("service.legend", "FF0000");
            return service;
        }

        static void WriteFile(string path, int length)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[length]);
        }

        static void WaitUntil(Func<bool> condition)
        {
            // The condition is checked before each 50 ms sleep, so a condition that is already
            // true costs nothing. After 15 seconds the test fails with "timed out".
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// A plug-in put into the host's PluginRepository as LoadPlugins puts one: it records each
        /// BeginBackup and finishes when told, or when stopped.
        /// </summary>
        class FakePlugin : IPlugin
        {
            public readonly List<DateTime> Begins = new List<DateTime>();
            public string MetadataPath;
            ServiceSettings service;
            DeviceSettings device;

            FakePlugin(string id)
            {
                Id = id;
            }

            /// <summary>
            /// Register makes a plug-in with a new GUID as its id, so every call gives a distinct
            /// service.
            /// </summary>
            public static FakePlugin Register()
            {
                FakePlugin plugin = new FakePlugin(Guid.NewGuid().ToString());
                // PluginDecorator and its constructor are not public, so they are reached by
                // reflection. Its Plugin property is set as LoadPlugins would set it.
                Type decoratorType = typeof(PluginRepository).GetNestedType("PluginDecorator", BindingFlags.NonPublic);
                object decorator = Activator.CreateInstance(decoratorType, true);
                decoratorType.GetProperty("Plugin").SetValue(decorator, plugin);
                IDictionary plugins = (IDictionary)typeof(PluginRepository).GetField("plugIns", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(PluginRepository.Instance);
                // The indexer adds the entry under the plug-in's id, replacing any entry with the
                // same id.
                plugins[plugin.Id] = decorator;
                // This subscribes the engine to the plug-in's events. Without it, OnBackupDone has
                // no handler and Finish throws NullReferenceException.
                typeof(BackupEngine).GetMethod("RegisterPlugInEvents", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(BackupEngine.Instance, new object[] { plugin });
                return plugin;
            }

            public string Id { get; private set; }
            public string TargetHostVersion { get { return "1.0"; } }
            public string AutheticationMechanism { get { return string.Empty; } }
            public string Name { get { return "Fake"; } }
            public string Version { get { return "1.0"; } }
            public string ServiceCEK { get { return CEK; } }
            public byte[] PKEK { get { return new byte[32]; } }
            public List<string> SupportedDataType { get { return new List<string>(); } }
            public string Legend { get { return "FF0000"; } }

            public event BackupFinished OnBackupDone;
            public event ServiceRerunSchedule OnSchedulingRequired;
            public event BackupStateUpdate OnStatusUpdate;

            public void Initialize()
            {
            }

            public void BeginBackup(string backupMetaDataConnectionString, Settings appSettings, Settings srvSettings, Settings deviceSettings)
            {
                // The run's service and device are kept so that Finish and RequestRerun can report
                // them. BeginBackup returns without finishing, leaving the test to decide when the
                // run ends.
                service = (ServiceSettings)srvSettings;
                device = (DeviceSettings)deviceSettings;
                MetadataPath = backupMetaDataConnectionString;
                lock (Begins) { Begins.Add(DateTime.Now); }
            }

            public void StopBackup()
            {
                // Stopping finishes at once, on the caller's thread, with Stopped.
                Finish(BackupStatus.Stopped);
            }

            public void Finish(BackupStatus status)
            {
                BackupEventArgs args = new BackupEventArgs(status, Name);
                args.ServiceSettings = service;
                args.DeviceSettings = device;
                OnBackupDone(args);
            }

            public void RequestRerun(DateTime rerunTime)
            {
                OnSchedulingRequired(new ServiceScheduleEventArgs { SrvSettings = service, DvSettings = device, RerunTime = rerunTime });
            }

            /// <summary>
            /// Authentication always fails, and GetPluginSettings returns null.
            /// </summary>
            public bool Authenticate(Settings srvSettings) { return false; }
            public bool Authenticate(Settings srvSettings, out int errorCode) { errorCode = 0; return false; }
            public bool IsImapEnabled(Settings srvSettings, out int errorCode) { errorCode = 0; return false; }
            public StringBuilder GetImapStatus(Settings srvSettings, out int errorCode) { errorCode = 0; return new StringBuilder(); }
            public ServiceSettings GetPluginSettings() { return null; }
        }
    }
}
