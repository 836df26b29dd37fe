using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using SelleTor.CloudCatcher;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.DeviceInterface;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.Host.Common;
using Xunit;
using static CloudCatcher.Tests.Ui;

namespace CloudCatcher.Tests
{
    /// <summary>
    /// The data jobs (viewer, export, About/Help/web links), run from the program's start: its
    /// entry point in an AppDomain of its own, with its config but the stand-in device folder USB
    /// of a temp folder, the user's data there too (automatic update off), and the sample cloud
    /// accounts. The device is set up with Gmail before the start, as the program writes it.
    /// </summary>
    public class DataJobsTests : IDisposable
    {
        const string GmailId = "D18C7A12-7F80-4d3f-9EE0-1F3953DC4790";
        const string Password = "pass1234";
        readonly ProgramUnderTest app = new ProgramUnderTest("data", typeof(DataScenarios), "USB");
        readonly string drive;

        public DataJobsTests()
        {
            drive = Path.Combine(app.Root, "USB");
            string appData = Path.Combine(app.Root, "AppData", "SCC");
            Directory.CreateDirectory(appData);
            XmlDocument settings = new XmlDocument();
            settings.Load(Path.Combine(app.Build, "ApplicationConfigBase.xml"));
            settings.SelectSingleNode("//setting[@name='appUpdate.checkUpdate']/value").InnerText = "false";
            settings.Save(Path.Combine(appData, "ApplicationConfig.xml"));
            Environment.SetEnvironmentVariable("SCC_CLOUD_ACCOUNTS", Path.Combine(app.Build, "..", "stubs", "accounts"));
        }

        public void Dispose()
        {
            app.Dispose();
        }

        [Fact]
        public void TheViewerNavigatesToTheBackedUpServicesIndexPageWithItsBreadcrumbHistoryAndCounts()
        {
            LayOut(false);
            Start();
            Run("View", drive, GmailId);
        }

        [Fact]
        public void ALockedDevicesDataExportsDecryptedToTheChosenFolderWithProgress()
        {
            LayOut(true);
            Start();
            string target = Path.Combine(app.Root, "Export");
            Directory.CreateDirectory(target);
            string account = Path.Combine(app.Build, "..", "stubs", "accounts", "gmail", "sample");
            DateTime newest = new[] { "Messages", "Contacts" }.SelectMany(folder => Directory.GetFiles(Path.Combine(account, folder))).Max(file => File.GetLastWriteTime(file));
            Run("Export", drive, GmailId, Password, target, newest);
            Assert.Equal(File.ReadAllBytes(Path.Combine(account, "Messages", "welcome.eml")), File.ReadAllBytes(Path.Combine(target, "Gmail", "Messages", "welcome.eml")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(account, "Contacts", "bob.vcf")), File.ReadAllBytes(Path.Combine(target, "Gmail", "Contacts", "bob.vcf")));
            Assert.Contains("<a href=\"Messages/index.htm\">", File.ReadAllText(Path.Combine(target, "Gmail", "index.htm")));
        }

        [Fact]
        public void AnExportThatCannotReadAFolderOfTheBackupEndsWithAnError()
        {
            LayOut(true);
            Start();
            string target = Path.Combine(app.Root, "Export");
            Directory.CreateDirectory(target);
            Run("FailedExport", drive, GmailId, Password, target, false);
        }

        [Fact]
        public void AnExportThatCannotDecryptAFileOfTheBackupEndsWithAnError()
        {
            LayOut(true);
            Start();
            string target = Path.Combine(app.Root, "Export");
            Directory.CreateDirectory(target);
            Run("FailedExport", drive, GmailId, Password, target, true);
        }

        [Fact]
        public void TheExportRefusesAMissingFolderAFolderOnTheDeviceAndAWrongPassword()
        {
            LayOut(true);
            Directory.CreateDirectory(Path.Combine(drive, "Cloud Catcher", "Gmail"));
            Start();
            string target = Path.Combine(app.Root, "Export");
            Directory.CreateDirectory(target);
            Run("RefusedExports", GmailId, Password, Path.Combine(app.Root, "Missing"), Path.Combine(drive, "Cloud Catcher"), target);
            Assert.Empty(Directory.GetFileSystemEntries(target));
        }

        [Fact]
        public void AboutShowsTheVersionAndHelpAndTheWebLinksStartTheConfiguredAddresses()
        {
            Start();
            XmlDocument links = new XmlDocument();
            links.Load(Path.Combine(app.Build, "ApplicationLinks.xml"));
            Func<string, string> link = name => links.SelectSingleNode("//setting[@name='" + name + "']/value").InnerText;
            string version = new XMLParser().Parse(File.ReadAllText(Path.Combine(app.Build, "ApplicationConfigBase.xml")))["app.Version"].ToString();
            Run("AboutHelpAndLinks", version, link("app.selletorWebURL"), link("app.ccHomePageURL"), link("app.getNewDeviceURL"));
        }

        /// <summary>
        /// The device set up with Gmail (the sample account, its contacts and messages), locked
        /// with Password or not, written as the program writes it.
        /// </summary>
        void LayOut(bool locked)
        {
            DeviceSettings device = new DeviceSettings();
            device.SetSetting("device.driveletter", drive);
            device.SetSetting("CloudBackup_FolderName", "Cloud Catcher");
            device.SetSetting("device.isConfigured", "true");
            device.SetSetting("device.mode", locked ? "locked" : "Unlocked");
            device.SetSetting("device.culture", "en-US");
            device.SetSetting("device.version", new XMLParser().Parse(File.ReadAllText(Path.Combine(app.Build, "ApplicationConfigBase.xml")))["app.Version"]);
            device.SetSetting("device.backupStatus", "Success");
            device.SetSetting("device.backupInProgress", "false");
            device.SetSetting("device.lastBackupError", string.Empty);
            // Backed up today, so the daily schedule starts none; Backup now does.
            device.SetSetting("device.lastSuccessfulBackupDate", Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(DateTime.Today, false));
            device.SetSetting("device.encryptionError", "false");
            string salt = (string)typeof(HostController).GetField("DEVICE_KEY_SALT", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            byte[] key = new Security().GenerateKey(locked ? Password : string.Empty, salt, EncryptionALGOKeySizes.AES_CBC_256);
            new DeviceManager().SetDeviceSettings(device, key);

            ServiceSettings gmail = new ServiceSettings();
            gmail.SetSetting("service.serviceId", GmailId);
            gmail.SetSetting("service.name", "Gmail");
            gmail.SetSetting("service.CEK", "stand-in-key");
            gmail.SetSetting("service.enabled", "true");
            gmail.SetSetting("service.backupState", "Success");
            gmail.SetSetting("service.backupError", string.Empty);
            gmail.SetSetting("service.backupFrom", string.Empty);
            gmail.SetSetting("service.legend", "C0504D");
            gmail.SetSetting("service.autheticationMechanism", "ClientLogin");
            gmail.SetSetting("service.autheticationId", "sample");
            gmail.SetSetting("service.authenticationPwd", "secret");
            gmail.SetSetting("service.userSelectedDataType", new List<string> { "Contacts", "Messages" });
            new DeviceManager().SetServiceSettings(gmail, device, null, key);
        }

        void Start()
        {
            app.Start();
        }

        void Run(string scenario, params object[] args)
        {
            app.Run(scenario, args);
        }
    }

    /// <summary>
    /// The scenarios, run in the program's AppDomain beside its UI thread; they reach the UI
    /// through Invoke and act as the user's clicks do.
    /// </summary>
    public static class DataScenarios
    {
        static readonly ResourceManager Resources = new ResourceManager("SelleTor.CloudCatcher.Properties.Resources", typeof(JALREMEXMainForm).Assembly);
        static readonly List<string> started = new List<string>();

        /// <summary>
        /// Backs the device up with Backup now, then opens the service's data. The page renders
        /// nothing here (no browser engine), so what the browser's Navigated event hands on is
        /// followed with the address navigated to: the breadcrumb, a crumb back to the service's
        /// page (which resets the history) and the item counts of the page's folder.
        /// </summary>
        public static void View(string drive, string serviceId)
        {
            JALREMEXMainForm form = Ready();
            string service = Path.Combine(drive, "Cloud Catcher", "Gmail");
            DataViewerPane viewer = Field<DataViewerPane>(form, "ctrldataViewerPane");
            // Before its first backup the viewer shows the service folder's path, not a page.
            OnUi(form, () => Click(Tile(form, serviceId)));
            OnUi(form, () =>
            {
                Assert.False(Field<WebBrowser>(viewer, "webBrowserMain").Visible, "a page is shown before the backup");
                Assert.Equal(service, Field<LinkLabel>(viewer, "lnkCurrentPagePath").Tag);
                return true;
            });
            BackUp(form, Path.Combine(service, "index.htm"));
            OnUi(form, () => Click(Tile(form, serviceId)));
            OnUi(form, () =>
            {
                Assert.True(viewer.Visible && Field<WebBrowser>(viewer, "webBrowserMain").Visible);
                Assert.Equal(Path.Combine(service, "index.htm"), Field<string>(viewer, "navigateToPage"));

                BreadcrumbCtrl breadcrumb = Field<BreadcrumbCtrl>(viewer, "ctrlBreadCrumb");
                breadcrumb.BreadcrumbLength = 600;
                Uri home = new Uri(Path.Combine(service, "index.htm")), messages = new Uri(Path.Combine(service, "Messages", "index.htm"));
                viewer.ServiceHistory.Insert(0, home);
                viewer.ServiceHistory.Insert(0, messages);
                MethodInfo setPath = typeof(BreadcrumbCtrl).GetMethod("SetBreadcrumbPath", Private);
                setPath.Invoke(breadcrumb, new object[] { home });
                setPath.Invoke(breadcrumb, new object[] { messages });
                LinkLabel crumb = Find<LinkLabel>(breadcrumb).Single();
                Assert.Equal(new[] { "Gmail", "Messages" }, Find<Label>(breadcrumb).Where(label => label.Text != ">").Select(label => label.Text));
                Assert.Equal(home, crumb.Tag);
                Click(crumb);
                Assert.Empty(viewer.ServiceHistory);
                Assert.Empty(Find<Label>(breadcrumb));

                ExportData counter = new ExportData();
                Assert.Equal(2, counter.GetNumberOfItemsByMedia(service)[MediaTypes.Folder]);
                Assert.Equal(1, counter.GetNumberOfItemsByMedia(Path.Combine(service, "Messages"))[MediaTypes.Message]);
                Assert.Equal(1, counter.GetNumberOfItemsByMedia(Path.Combine(service, "Contacts"))[MediaTypes.Contact]);
                return true;
            });
        }

        /// <summary>
        /// Opens the locked device, backs it up, opens the service's data (the export pane, its
        /// counts read from the obfuscated, encrypted files, without the service's stats.txt, and
        /// the date of its newest item) and exports it to target.
        /// </summary>
        public static void Export(string drive, string serviceId, string password, string target, DateTime newest)
        {
            JALREMEXMainForm form = Ready();
            Unlock(form, password);
            BackUp(form, new DeviceManager().GetobfuscatedFilePath(Path.Combine(drive, "Cloud Catcher", "Gmail", "index.htm")));
            DataExportPane pane = OpenExportPane(form, serviceId);
            string items = OnUi(form, () => Field<Label>(pane, "lblNumberOfItems").Text);
            Assert.StartsWith(string.Format(Resources.GetString("DataExportPane_NumberOfItems"), "Gmail", string.Empty), items);
            Assert.Contains("1 " + Resources.GetString("DataViewerPane_MediaTypes_Messages"), items);
            Assert.Contains("1 " + Resources.GetString("DataViewerPane_MediaTypes_Contacts"), items);
            Assert.DoesNotContain(Resources.GetString("DataViewerPane_MediaTypes_Docs"), items);
            Assert.Equal(string.Format(Resources.GetString("DataExportPane_MostUpdated"), SelleTor.CloudCatcher.Common.GetDateInJALREMEXFormat(newest.Date)), OnUi(form, () => Field<Label>(pane, "lblMostUpdated").Text));

            ClickExport(form, pane, password, target);
            DataExportProgressForm progress = null;
            WaitFor(() => (progress = OnUi(form, () => Application.OpenForms.OfType<DataExportProgressForm>().FirstOrDefault(open => open.Visible))) != null, "the export progress");
            string shown = null;
            WaitFor(() => !OnUi(form, () => { if (!progress.IsDisposed) shown = Field<Label>(progress, "lblProgressInfo").Text; return !progress.IsDisposed && progress.Visible; }), "the export to end");
            Assert.StartsWith(string.Format(Resources.GetString("DataExportProgress_Update"), 2, OnUi(form, () => Field<int>(pane, "totalNumberOfFiles")), "#", "#").Split('#')[0], shown);
            Assert.False(OnUi(form, () => Field<Panel>(pane, "pnlError").Visible), "the export reported an error");
        }

        /// <summary>
        /// Backs the locked device up, puts a folder whose name is no encoded name into the
        /// service's folder (or cuts its index page to less than a cipher block) and exports: the
        /// export ends with the unexpected-error message.
        /// </summary>
        public static void FailedExport(string drive, string serviceId, string password, string target, bool damagedFile)
        {
            JALREMEXMainForm form = Ready();
            Unlock(form, password);
            string indexPage = new DeviceManager().GetobfuscatedFilePath(Path.Combine(drive, "Cloud Catcher", "Gmail", "index.htm"));
            BackUp(form, indexPage);
            if (damagedFile)
                File.WriteAllBytes(indexPage, new byte[5]);
            else
                Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(indexPage), "%%"));
            DataExportPane pane = OpenExportPane(form, serviceId);
            ClickExport(form, pane, password, target);
            WaitFor(() => OnUi(form, () => Field<Label>(pane, "lblError").Text == Resources.GetString("Error_500") && Field<Panel>(pane, "pnlError").Visible), "the export's error");
        }

        /// <summary>
        /// Opens the locked device's export pane and tries a missing folder, a folder on the
        /// device and a wrong password, in turn.
        /// </summary>
        public static void RefusedExports(string serviceId, string password, string missing, string onDevice, string target)
        {
            JALREMEXMainForm form = Ready();
            Unlock(form, password);
            DataExportPane pane = OpenExportPane(form, serviceId);
            foreach (string folder in new[] { missing, onDevice })
            {
                ClickExport(form, pane, password, folder);
                // A refusal shows the error and keeps the fields, which an export attempt clears.
                OnUi(form, () =>
                {
                    Assert.True(Field<Panel>(pane, "pnlError").Visible, "no refusal of " + folder);
                    Assert.Equal(Resources.GetString("Error_413"), Field<Label>(pane, "lblError").Text);
                    Assert.StartsWith(folder, Field<CustomTextBox>(pane, "txtDestinationFolder").Text);
                    Assert.Empty(Application.OpenForms.OfType<DataExportProgressForm>());
                    return true;
                });
            }
            ClickExport(form, pane, "wrong", target);
            WaitFor(() => OnUi(form, () => Field<Label>(pane, "lblError").Text == Resources.GetString("Error_410") && Field<Panel>(pane, "pnlError").Visible), "the wrong password to be refused");
        }

        /// <summary>
        /// With no device: About, Help (top pane and tray menu), the logo and the "buy one" link.
        /// Process.Start is recorded instead of run, so no browser is looked for.
        /// </summary>
        public static void AboutHelpAndLinks(string version, string helpUrl, string homeUrl, string newDeviceUrl)
        {
            new HarmonyLib.Harmony("data-jobs").Patch(typeof(Process).GetMethod("Start", new[] { typeof(string) }), new HarmonyLib.HarmonyMethod(typeof(DataScenarios).GetMethod("RecordStart", BindingFlags.NonPublic | BindingFlags.Static)));
            JALREMEXMainForm form = Ready();
            TopPane top = Field<TopPane>(form, "ctrlTopPane");
            Post(form, new MethodInvoker(() => Click(Field<Label>(top, "lblAbout"))));
            AboutForm about = null;
            WaitFor(() => (about = OnUi(form, () => Application.OpenForms.OfType<AboutForm>().FirstOrDefault(open => open.Visible))) != null, "the About box");
            Assert.Equal("Version " + version, OnUi(form, () => Field<Label>(about, "lblVersion").Text));
            OnUi(form, () => Click(Field<PictureBox>(about, "pictBoxClose")));
            WaitFor(() => OnUi(form, () => about.IsDisposed || !about.Visible), "the About box to close");

            OnUi(form, () => Click(Field<Label>(top, "lblHelp")));
            OnUi(form, () => { Field<ToolStripMenuItem>(form, "toolStripMenuItmHelp").PerformClick(); return true; });
            OnUi(form, () => Click(Field<PictureBox>(form, "pictBoxLogo")));
            OnUi(form, () => LinkClick(Field<LinkLabel>(Field<AppMessagePane>(form, "ctrlAppMessagePane"), "lnklblBuy")));
            Assert.Equal(new[] { helpUrl, helpUrl, homeUrl, newDeviceUrl }, started);
        }

        static bool RecordStart(string fileName, ref Process __result)
        {
            started.Add(fileName);
            __result = null;
            return false;
        }

        static void Unlock(JALREMEXMainForm form, string password)
        {
            LockModePasswordForm prompt = null;
            WaitFor(() => (prompt = OnUi(form, () => Application.OpenForms.OfType<LockModePasswordForm>().FirstOrDefault(open => open.Visible))) != null, "the password prompt");
            OnUi(form, () => Field<CustomTextBox>(prompt, "txtPassword").Text = password);
            Post(prompt, new MethodInvoker(() => Click(Field<Control>(prompt, "btnOk"))));
            WaitFor(() => OnUi(form, () => prompt.IsDisposed || !prompt.Visible), "the password prompt to close");
        }

        /// <summary>
        /// Backup now, until the service's index page is on the device and the backup has ended.
        /// </summary>
        static void BackUp(JALREMEXMainForm form, string indexPage)
        {
            // A backup the schedule started already is waited for instead.
            OnUi(form, () => Field<bool>(form, "backupInProgress") || Click(Field<Control>(Field<TopPane>(form, "ctrlTopPane"), "imgBtnBackupNow")));
            WaitFor(() => File.Exists(indexPage) && !OnUi(form, () => Field<bool>(form, "backupInProgress")), "the backup");
        }

        static DataExportPane OpenExportPane(JALREMEXMainForm form, string serviceId)
        {
            OnUi(form, () => Click(Tile(form, serviceId)));
            return OnUi(form, () => Field<Panel>(Field<DataViewerPane>(form, "ctrldataViewerPane"), "pnlExportPane").Controls.OfType<DataExportPane>().Single());
        }

        /// <summary>
        /// Types the password, picks the folder as the folder dialog's OK does, and clicks Export
        /// (which waits on the modal progress form).
        /// </summary>
        static void ClickExport(JALREMEXMainForm form, DataExportPane pane, string password, string folder)
        {
            OnUi(form, () =>
            {
                Field<CustomTextBox>(pane, "txtPassword").Text = password;
                Field<FolderBrowserDialog>(pane, "folderBrowserDialog").SelectedPath = folder;
                string destination = Path.Combine(folder, pane.SrvSettings.GetSetting("service.folderName").ToString());
                pane.GetType().GetField("destPath", Private).SetValue(pane, destination);
                Field<CustomTextBox>(pane, "txtDestinationFolder").Text = destination;
                Assert.True(Field<Control>(pane, "btnExport").Enabled, "Export is disabled");
                return true;
            });
            Post(form, new MethodInvoker(() => Click(Field<Control>(pane, "btnExport"))));
        }

        static ServiceControl Tile(JALREMEXMainForm form, string serviceId)
        {
            return Find<ServiceControl>(Field<ServicePane>(form, "serPane")).Single(tile => tile.ServiceId == serviceId);
        }

        static bool Click(Control control)
        {
            Assert.True(control.Enabled, control.Name + " is disabled");
            typeof(Control).GetMethod("OnClick", Private).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            return true;
        }

        static bool LinkClick(LinkLabel link)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", Private).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0], MouseButtons.Left) });
            return true;
        }
    }
}
