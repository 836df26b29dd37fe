/*
 * Runs each backup plug-in end to end inside a separate AppDomain against local sample accounts,
 * then checks what lands in a temporary device folder. PluginFixture copies the accounts to a temp
 * folder and publishes it through SCC_CLOUD_ACCOUNTS. It also starts YouTubeSite on free loopback
 * ports, writes a config naming those addresses, and runs the plug-in host assembly in a new
 * domain. Each test asks the fixture for a PluginRun created inside that domain. The PluginRun
 * loads a plug-in by service id and drives a backup or connection test, returning a serializable
 * Outcome. Tests in the class share the fixture's account copy, so tests that add accounts or flip
 * flags write into that copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.Host.Common;
using Selletor.CloudBackup.Stubs;
using Xunit;

namespace CloudCatcher.Tests
{
    /// <summary>
    /// A copy of the sample accounts (stubs/accounts) as the services' accounts, the YouTube site
    /// stand-in serving them, and an AppDomain for the plug-ins whose entry assembly carries the
    /// program's resources (tests/PluginHost), with the program's config keys the plug-ins read.
    /// </summary>
    public class PluginFixture : IDisposable
    {
        /// <summary>
        /// Written into the plug-ins' config as BackupUpdaterInterval. Backup's done handler
        /// depends on status reports that keep arriving while it waits.
        /// </summary>
        public const int UpdaterInterval = 50;
        /// <summary>
        /// A GUID in N format (32 hex digits, no dashes) gives each fixture its own folder. Dispose
        /// deletes it recursively.
        /// </summary>
        public readonly string Accounts = Path.Combine(Path.GetTempPath(), "scc-accounts-" + Guid.NewGuid().ToString("N"));
        public readonly AppDomain Domain;
        readonly YouTubeSite site;
        /// <summary>
        /// GetTempFileName creates an empty file at once. The constructor overwrites it with the
        /// appSettings XML, and Dispose deletes it.
        /// </summary>
        readonly string config = Path.GetTempFileName();

        public PluginFixture()
        {
            string build = AppDomain.CurrentDomain.BaseDirectory;
            // The accounts tree sits one level above the build folder. Copying it lets tests add
            // accounts and change flags without touching the source samples.
            CopyFolder(Path.Combine(build, "..", "stubs", "accounts"), Accounts);
            // Environment variables are process-wide, so the plug-ins in the other AppDomain read
            // this same value.
            Environment.SetEnvironmentVariable("SCC_CLOUD_ACCOUNTS", Accounts);

            // Three separate free ports are taken. The sign-in and site addresses go into the
            // config, and the third is passed only to the site.
            string signIn = FreeAddress(), siteUrl = FreeAddress();
            site = new YouTubeSite(signIn, siteUrl, FreeAddress(), Accounts);
            site.Start();

            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"BackupUpdaterInterval\" value=\"" + UpdaterInterval + "\"/>"
                + "<add key=\"YouTubeSignInURL\" value=\"" + signIn + "\"/>"
                + "<add key=\"YouTubeSiteURL\" value=\"" + siteUrl + "\"/></appSettings></configuration>");
            // The new domain resolves assemblies from the build folder and reads its appSettings
            // from the temp config, not from the test runner's config.
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = build;
            setup.ConfigurationFile = config;
            Domain = AppDomain.CreateDomain("plugins", null, setup);
            // Runs the host's entry point synchronously in the domain. This also makes it that
            // domain's entry assembly, which Service and Backup reach through
            // Assembly.GetEntryAssembly to read the resources.
            Domain.ExecuteAssembly(Path.Combine(build, "CloudCatcher.PluginHost.exe"));
        }

        static string FreeAddress()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://localhost:" + port + "/";
        }

        static void CopyFolder(string from, string to)
        {
            // CreateDirectory is harmless if the folder exists. File.Copy without overwrite throws
            // on an existing target, which cannot happen inside the fresh GUID folder.
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (string folder in Directory.GetDirectories(from))
            {
                CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
            }
        }

        public PluginRun Load(string serviceId)
        {
            // PluginRun derives from MarshalByRefObject, so this returns a proxy and every later
            // call on it runs inside the plug-ins' domain.
            PluginRun run = (PluginRun)Domain.CreateInstanceAndUnwrap(typeof(PluginRun).Assembly.FullName, typeof(PluginRun).FullName);
            run.Load(serviceId);
            return run;
        }

        public void Dispose()
        {
            site.Stop();
            // Unloading aborts threads still running in the domain before the account folder and
            // config are removed.
            AppDomain.Unload(Domain);
            Environment.SetEnvironmentVariable("SCC_CLOUD_ACCOUNTS", null);
            Directory.Delete(Accounts, true);
            File.Delete(config);
        }
    }

    /// <summary>
    /// Marked Serializable so the Outcome is copied by value across the AppDomain boundary when
    /// Backup returns it.
    /// </summary>
    [Serializable]
    public class Outcome
    {
        /// <summary>
        /// Status is the name of the BackupStatus value and Detail is the done event's detail text.
        /// Count and Size come from the last progress report, and Log holds the trace text.
        /// </summary>
        public string Status;
        public string Detail;
        public long Count;
        public double Size;
        public string ServiceFolder;
        public string Log;
    }

    /// <summary>
    /// One plug-in in the plug-ins' AppDomain, driven as the host drives it.
    /// </summary>
    public class PluginRun : MarshalByRefObject
    {
        /// <summary>
        /// Set by Load, which must run before TestConnection or Backup.
        /// </summary>
        IPlugin plugin;
        /// <summary>
        /// Neither event is ever reset. fixture.Load makes a new PluginRun for every backup, so
        /// each run starts with both events unset.
        /// </summary>
        readonly ManualResetEvent done = new ManualResetEvent(false);
        readonly ManualResetEvent firstItem = new ManualResetEvent(false);
        readonly Outcome outcome = new Outcome();
        /// <summary>
        /// Counts status reports since the done handler zeroed it; Interlocked keeps increments
        /// from the backup thread atomic.
        /// </summary>
        int ticks;

        // The plug-in as the host has it: loaded by PluginRepository.LoadPlugins with the
        // application settings of the program's ApplicationConfigBase.xml.
        public void Load(string serviceId)
        {
            // PluginRepository is a singleton for the whole domain. The type lock plus the
            // empty-name check make the first Load parse ApplicationConfigBase.xml and load the
            // plug-ins, while every later Load only looks one up.
            lock (typeof(PluginRun))
            {
                if (PluginRepository.Instance.GetPluginNames().Count == 0)
                {
                    ApplicationSettings app = new ApplicationSettings();
                    string xml = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ApplicationConfigBase.xml"));
                    foreach (KeyValuePair<string, object> setting in new XMLParser().Parse(xml))
                    {
                        app.SetSetting(setting.Key, setting.Value);
                    }
                    HostController.Instance.UpdateAppSettings_temp(app);
                    PluginRepository.Instance.LoadPlugins();
                }
            }
            PluginRepository.Instance.GetPlugin(serviceId, out plugin);
        }

        ServiceSettings Service(string user, string password, string cek)
        {
            // Starts from the plug-in's own settings. The user and password fill both the
            // id/password keys and the token/secret keys, so every plug-in signs in with the same
            // pair whichever keys it reads.
            ServiceSettings service = plugin.GetPluginSettings();
            ResourceManager resources = new ResourceManager("SelleTor.CloudCatcher.Properties.Resources", Assembly.GetEntryAssembly());
            // The resource key is the plug-in Name with spaces removed, e.g. a Name "Foo Bar"
            // gives "FooBar_FolderName".
            service.SetSetting("service.folderName", resources.GetString(plugin.Name.Replace(" ", "") + "_FolderName"));
            service.SetSetting("service.autheticationId", user);
            service.SetSetting("service.authenticationPwd", password);
            service.SetSetting("service.autheticationToken", user);
            service.SetSetting("service.tokenSecret", password);
            service.SetSetting("service.CEK", cek);
            return service;
        }

        /// <summary>
        /// Returns the error code Authenticate sets; in these tests 1 means connected and 516 means
        /// IMAP is off.
        /// </summary>
        public int TestConnection(string user, string password)
        {
            int errorCode;
            plugin.Authenticate(Service(user, password, string.Empty), out errorCode);
            return errorCode;
        }

        /// <summary>
        /// Backs the service up to the device folder; with stop set, stops it once an item is in.
        /// The last status update before the done event's handler returns gives the count and size.
        /// </summary>
        public Outcome Backup(string drive, string user, string password, bool locked, string cek, bool stop)
        {
            // The CEK is empty for unlocked runs and set only when the device mode is "locked".
            ServiceSettings service = Service(user, password, cek);
            DeviceSettings device = new DeviceSettings();
            device.SetSetting("device.driveletter", drive);
            device.SetSetting("device.culture", "en-US");
            device.SetSetting("device.mode", locked ? "locked" : "unlocked");
            ResourceManager resources = new ResourceManager("SelleTor.CloudCatcher.Properties.Resources", Assembly.GetEntryAssembly());
            // Builds drive, then the CloudBackup_FolderName resource, then the service folder set
            // in Service; the tests compare the stored items under this path.
            outcome.ServiceFolder = Path.Combine(drive, resources.GetString("CloudBackup_FolderName"), service.GetSetting("service.folderName").ToString());

            // Every report overwrites Count and Size, so the last one wins. firstItem opens on the
            // first report with a nonzero count, which a stopping run waits for.
            BackupStateUpdate progress = delegate(long count, double size, DeviceSettings deviceSettings)
            {
                outcome.Count = count;
                outcome.Size = size;
                Interlocked.Increment(ref ticks);
                if (count > 0)
                {
                    firstItem.Set();
                }
            };
            BackupFinished finished = delegate(BackupEventArgs args)
            {
                outcome.Status = args.BackupStatus.ToString();
                outcome.Detail = args.Detail;
                // The host's handler runs on the backup thread too; meanwhile the timer reports the
                // run's final count and size (the second report starts after this point).
                Interlocked.Exchange(ref ticks, 0);
                // Checks every 10 ms until two more reports arrive, for at most 1000 checks (about
                // 10 s). If reports keep coming at the updater interval, both arrive quickly and
                // done is set right after.
                for (int waited = 0; Thread.VolatileRead(ref ticks) < 2 && waited < 10000; waited += 10)
                {
                    Thread.Sleep(10);
                }
                // Set only after the wait, so Count and Size are final when Backup resumes.
                done.Set();
            };
            // Subscribed before BeginBackup so no early report or done event is missed.
            plugin.OnStatusUpdate += progress;
            plugin.OnBackupDone += finished;
            StringWriter log = new StringWriter();
            // Trace listeners belong to this AppDomain, so the plug-ins' trace output during the
            // run is captured into Log.
            System.Diagnostics.TextWriterTraceListener logged = new System.Diagnostics.TextWriterTraceListener(log);
            System.Diagnostics.Trace.Listeners.Add(logged);
            // metadata.db is kept on the device folder, so a second run on the same drive sees the
            // first run's records.
            plugin.BeginBackup(Path.Combine(drive, "metadata.db"), new ApplicationSettings(), service, device);
            if (stop)
            {
                // Waits at most 30 s for one item. If none arrives, the backup is stopped anyway.
                firstItem.WaitOne(30000);
                plugin.StopBackup();
            }
            // Waits at most 30 s; if the done event never fires, Status and Detail stay null.
            done.WaitOne(30000);
            // The run ends once its thread has released the native object after the done event,
            // as it has before the host starts the service again.
            Thread run = (Thread)plugin.GetType().GetField("backupThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(plugin);
            if (run != null)
            {
                run.Join(30000);
            }
            // The plug-in comes from the domain-wide repository, so it may be reused by the next
            // PluginRun; removing these handlers keeps it from writing into this run's Outcome.
            plugin.OnStatusUpdate -= progress;
            plugin.OnBackupDone -= finished;
            System.Diagnostics.Trace.Listeners.Remove(logged);
            outcome.Log = log.ToString();
            return outcome;
        }
    }

    /// <summary>
    /// xUnit shares one PluginFixture across the class but builds a new instance for each test.
    /// Each test therefore gets its own drive folder, which Dispose deletes.
    /// </summary>
    public class PluginTests : IClassFixture<PluginFixture>, IDisposable
    {
        /// <summary>
        /// Passed as the device's CEK for the locked run, and fed to Security.GenerateUserDataKey
        /// to decrypt the result.
        /// </summary>
        const string CEK = "1804289383";
        /// <summary>
        /// Plug-in ids that PluginRepository.GetPlugin looks up, one per service.
        /// </summary>
        const string GmailId = "D18C7A12-7F80-4d3f-9EE0-1F3953DC4790";
        const string GdocId = "8E6D117A-F91C-4fc4-9A77-A0739981BCA0";
        const string PicasaId = "1B862A5C-1BD5-4e14-85B5-8390869C402F";
        const string FacebookId = "AE755D0D-5960-4132-9ED4-F0BA1494A9AC";
        const string TwitterId = "4B6B4104-CAC3-4c39-866A-0FC28A5AE76A";
        const string YoutubeId = "9BDA67F2-CC8B-4b2f-BAF9-E6F09B8012D7";
        readonly PluginFixture fixture;
        readonly string drive = Path.Combine(Path.GetTempPath(), "scc-device-" + Guid.NewGuid().ToString("N"));

        public PluginTests(PluginFixture fixture)
        {
            this.fixture = fixture;
            Directory.CreateDirectory(drive);
        }

        public void Dispose()
        {
            Directory.Delete(drive, true);
        }

        // The sample account's items: each file in a folder of the account, by folder and name.
        List<string> Items(string service)
        {
            string account = Path.Combine(fixture.Accounts, service, "sample");
            // Takes only files exactly one folder deep, so files directly in the account folder,
            // such as password, are left out. For example, sample/Messages/welcome.eml gives
            // Messages/welcome.eml with the platform's separator.
            return Directory.GetDirectories(account).SelectMany(Directory.GetFiles)
                .Select(file => file.Substring(account.Length + 1)).ToList();
        }

        /// <summary>
        /// Each plug-in reports completion with its own BackupStatus name, so the expected status
        /// differs per row.
        /// </summary>
        [Theory]
        [InlineData(GmailId, "gmail", "Success")]
        [InlineData(GdocId, "gdocs", "Success")]
        [InlineData(PicasaId, "picasa", "COMPLETE")]
        [InlineData(FacebookId, "facebook", "Completed")]
        [InlineData(TwitterId, "twitter", "BackupCompleted")]
        [InlineData(YoutubeId, "youtube", "Done")]
        public void BacksUpTheAccountsItemsToTheDeviceAndReportsTheirCountAndSize(string serviceId, string service, string status)
        {
            Outcome outcome = fixture.Load(serviceId).Backup(drive, "sample", "secret", false, string.Empty, false);

            Assert.Equal(status, outcome.Status);
            Assert.Null(outcome.Detail);
            List<string> items = Items(service);
            Assert.Equal(items.Count, outcome.Count);
            // Size is a double; cast to long it must equal the summed byte lengths of the sample
            // files.
            Assert.Equal(items.Sum(item => new FileInfo(Path.Combine(fixture.Accounts, service, "sample", item)).Length), (long)outcome.Size);
            foreach (string item in items)
            {
                // YouTube's videos land as <id>.mp4 in the service folder; the others keep their folder.
                string stored = Path.Combine(outcome.ServiceFolder, service == "youtube" ? Path.GetFileName(item) : item);
                Assert.Equal(File.ReadAllBytes(Path.Combine(fixture.Accounts, service, "sample", item)), File.ReadAllBytes(stored));
            }
            // Each service folder must also carry Data.xml besides the items.
            Assert.True(File.Exists(Path.Combine(outcome.ServiceFolder, "Data.xml")));
            // The stand-in's sign-in token is the user name; no address carrying it is logged.
            Assert.DoesNotContain("auth=sample", outcome.Log);
        }

        [Fact]
        public void TheYouTubeRerunBacksUpTheVideosTheFirstRunLeftWithoutATimeOut()
        {
            // A run takes two videos and pauses for the service's limit; the rerun takes the rest.
            string account = Path.Combine(fixture.Accounts, "youtube", "four"), videos = Path.Combine(account, "Videos");
            // Adds a "four" account to the shared account copy, with the same password as the
            // sample accounts.
            Directory.CreateDirectory(videos);
            File.WriteAllText(Path.Combine(account, "password"), "secret");
            for (int i = 1; i <= 4; i++)
            {
                // Video i holds 1000·i bytes of value i, i.e. 1000, 2000, 3000 and 4000 bytes,
                // 10000 in all.
                File.WriteAllBytes(Path.Combine(videos, "video" + i + ".mp4"), Enumerable.Repeat((byte)i, 1000 * i).ToArray());
            }

            // Two separate PluginRuns write to the same drive, so the rerun starts from what the
            // first run stored.
            Outcome first = fixture.Load(YoutubeId).Backup(drive, "four", "secret", false, string.Empty, false);
            Outcome rerun = fixture.Load(YoutubeId).Backup(drive, "four", "secret", false, string.Empty, false);

            Assert.Equal("Paused", first.Status);
            Assert.Equal("SERVICE_LIMITATION", first.Detail);
            // Two videos from each run make up all four, which the loop below checks byte for
            // byte.
            Assert.Equal(2, first.Count);
            Assert.True(rerun.Status == "Done", rerun.Status + " " + rerun.Detail);
            Assert.Equal(2, rerun.Count);
            foreach (string video in Directory.GetFiles(videos))
            {
                Assert.Equal(File.ReadAllBytes(video), File.ReadAllBytes(Path.Combine(rerun.ServiceFolder, Path.GetFileName(video))));
            }
        }

        [Fact]
        public void AYouTubeVideoThatDoesNotFitOnTheDeviceIsLeftForTheNextRun()
        {
            // A 512 KB drive of its own (no space kept back) mounted on the device folder; the
            // video is 1 MB, so a write fails in the middle of its download.
            string account = Path.Combine(fixture.Accounts, "youtube", "large"), videos = Path.Combine(account, "Videos");
            Directory.CreateDirectory(videos);
            File.WriteAllText(Path.Combine(account, "password"), "secret");
            // 1 << 20 is 1048576 zero bytes, twice the 524288-byte drive mounted below.
            File.WriteAllBytes(Path.Combine(videos, "large.mp4"), new byte[1 << 20]);
            ProgramUnderTest.MountImage(drive, 512 * 1024);
            try
            {
                Outcome outcome = fixture.Load(YoutubeId).Backup(drive, "large", "secret", false, string.Empty, false);

                Assert.Equal(0, outcome.Count);
                string backedUp = Path.Combine(account, "backedUpVideos");
                // Passes when backedUpVideos is absent or does not name the large video.
                Assert.False(File.Exists(backedUp) && File.ReadAllText(backedUp).Contains("large"), "the video is recorded as backed up");
            }
            finally
            {
                // umount -l detaches the mount even while it is busy. The image file is removed so
                // that Dispose can delete the drive folder.
                ProgramUnderTest.Shell("umount", "-l \"" + drive + "\"");
                File.Delete(drive + ".img");
            }
        }

        [Theory]
        [InlineData(GmailId)]
        [InlineData(GdocId)]
        [InlineData(PicasaId)]
        [InlineData(YoutubeId)]
        public void AWrongPasswordEndsTheBackupWithTheSignInError(string serviceId)
        {
            Outcome outcome = fixture.Load(serviceId).Backup(drive, "sample", "wrong", false, string.Empty, false);

            // 357 is the sign-in error the done event reports as Detail for a rejected password.
            Assert.Equal("357", outcome.Detail);
            Assert.Equal(0, outcome.Count);
        }

        [Fact]
        public void GmailWithImapOffFailsTheConnectionTestWith516()
        {
            PluginRun gmail = fixture.Load(GmailId);
            string flag = Path.Combine(fixture.Accounts, "gmail", "sample", "imap");
            // The flag file is read per call: 1 while it is on, 516 once it says off. The finally
            // block turns it back on for later tests sharing the fixture.
            Assert.Equal(1, gmail.TestConnection("sample", "secret"));
            File.WriteAllText(flag, "off");
            try
            {
                Assert.Equal(516, gmail.TestConnection("sample", "secret"));
            }
            finally
            {
                File.WriteAllText(flag, "on");
            }
        }

        [Fact]
        public void StoppingARunningBackupEndsItWith501()
        {
            // Slows the run enough that StopBackup lands before every item is in, as the Count
            // assertion requires. It is cleared in finally because the variable is process-wide.
            Environment.SetEnvironmentVariable("SCC_CLOUD_LATENCY_MS", "1000");
            try
            {
                Outcome outcome = fixture.Load(GmailId).Backup(drive, "sample", "secret", false, string.Empty, true);

                // A stopped Gmail run reports Hold with detail 501 rather than its completion
                // status.
                Assert.Equal("Hold", outcome.Status);
                Assert.Equal("501", outcome.Detail);
                Assert.True(outcome.Count < Items("gmail").Count);
            }
            finally
            {
                Environment.SetEnvironmentVariable("SCC_CLOUD_LATENCY_MS", null);
            }
        }

        [Fact]
        public void OnALockedDeviceTheItemsAreStoredEncryptedUnderObfuscatedNames()
        {
            Outcome outcome = fixture.Load(GmailId).Backup(drive, "sample", "secret", true, CEK, false);

            Assert.Equal("Success", outcome.Status);
            // Folder and file names are Base64-derived: "Messages" becomes TWVzc2FnZXM= and
            // "welcome" becomes d2VsY29tZQ== followed by .eml.
            string stored = Path.Combine(outcome.ServiceFolder, Obfuscated("Messages", ""), Obfuscated("welcome", ".eml"));
            byte[] original = File.ReadAllBytes(Path.Combine(fixture.Accounts, "gmail", "sample", "Messages", "welcome.eml"));
            Assert.NotEqual(original, File.ReadAllBytes(stored));
            Security security = new Security();
            // Decrypting the stored bytes with the key generated from the CEK must give back the
            // original message exactly.
            Assert.Equal(original, security.DecryptUserDataBytes(File.ReadAllBytes(stored), security.GenerateUserDataKey(CEK)));
            // The plain-named folder must not exist, so nothing is also stored unencrypted under
            // its real name.
            Assert.False(Directory.Exists(Path.Combine(outcome.ServiceFolder, "Messages")));
        }

        static string Obfuscated(string name, string extension)
        {
            // Only '/' is replaced, because it is a path separator; '+' and '=' padding stay in
            // the name.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(name)).Replace("/", "-") + extension;
        }
    }
}
