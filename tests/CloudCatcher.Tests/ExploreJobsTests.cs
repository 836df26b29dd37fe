/*
 * Runs the explore-screen scenarios end to end. Each xUnit test lays out a device folder under the
 * program's root with DeviceManager, writes zero-filled backup files, starts the program, and then
 * has ExploreScenarios run one named scenario inside it with plain strings as arguments. xUnit
 * builds a fresh class instance per test, so each test owns one ProgramUnderTest, which Dispose
 * releases. Scenarios find the program's forms and private controls by name through the Ui
 * helpers, and act only through OnUi or Post. The order is fixed: lay out and write files, then
 * Start, then Run, so the program finds the device already in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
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
    /// The explore jobs, run from the program's start (its entry point in an AppDomain of its own,
    /// with its config but the stand-in device folder USB of a temp folder, the user's data there
    /// too, and the sample cloud accounts). The device is laid out before the start as the
    /// program leaves it after a backup.
    /// </summary>
    public class ExploreJobsTests : IDisposable
    {
        const string GmailId = "D18C7A12-7F80-4d3f-9EE0-1F3953DC4790";
        const string PicasaId = "1B862A5C-1BD5-4e14-85B5-8390869C402F";
        const string DocsId = "8E6D117A-F91C-4fc4-9A77-A0739981BCA0";
        /// <summary>
        /// The scenarios type and the folder name "USB" go to ProgramUnderTest; the constructor
        /// creates that same folder under Root.
        /// </summary>
        readonly ProgramUnderTest app = new ProgramUnderTest("explore", typeof(ExploreScenarios), "USB");
        readonly string drive;

        public ExploreJobsTests()
        {
            // The device folder lives under app.Root and exists before any test lays it out or
            // starts the program.
            drive = Path.Combine(app.Root, "USB");
            Directory.CreateDirectory(drive);
            // An environment variable is process-wide, so the program's AppDomain in this process
            // sees it. The path climbs one level above the build folder into stubs/accounts.
            Environment.SetEnvironmentVariable("SCC_CLOUD_ACCOUNTS", Path.Combine(app.Build, "..", "stubs", "accounts"));
        }

        public void Dispose()
        {
            app.Dispose();
        }

        [Fact]
        public void AConfiguredDeviceShowsItsStatusStorageServicesAndTheFailedServicesBubble()
        {
            // Both the service's backupError and the device's lastBackupError carry "357;" plus
            // the Gmail id. The Explore scenario matches this to the Error_357 resource formatted
            // with "Gmail".
            LayOut("Error", "357;" + GmailId, Service(GmailId, "Gmail", "Error", "357;" + GmailId, "C0504D"));
            // 3000 bytes of backed-up mail, so the storage pane has a nonzero backup size to show.
            WriteFile("Gmail/Messages/a.eml", 3000);
            Start();
            Run("Explore", drive, "Gmail");
        }

        [Fact]
        public void ADeviceWithoutServicesPointsItsBubbleAtEachServiceToAdd()
        {
            // An empty lastBackupError and no ServiceSettings, so every tile in the service pane
            // starts off.
            LayOut("NoServicesConfigured", string.Empty);
            Start();
            Run("Notification");
        }

        [Fact]
        public void AnAlmostFullDeviceShowsItsBubbleUntilClosed()
        {
            // A 2 MB drive: a file system of its own (no space kept back) mounted on the device folder.
            app.Mount(drive, 2 << 20);
            // Laid out after mounting, so the settings files written here count against the 2 MB.
            LayOut("Success", string.Empty);
            // Fills the drive until about 40000 bytes stay free; for example, with 2,000,000 bytes
            // free the file is 1,960,000 bytes long. The int cast holds because the drive is at
            // most 2 << 20 = 2,097,152 bytes.
            WriteFile("Gmail/big.eml", (int)new DriveInfo(drive).AvailableFreeSpace - 40000);
            Start();
            Run("AlmostFull");
        }

        [Fact]
        public void AServiceIsAddedEditedAndRemovedFromTheServicePane()
        {
            LayOut("NoServicesConfigured", string.Empty);
            Start();
            // GmailId lets the scenario find the tile by ServiceId and the saved file as
            // Settings/<id>.xml.
            Run("AddEditRemove", drive, GmailId);
        }

        [Fact]
        public void AServiceAddedButNotBackedUpShowsItsSetupInformation()
        {
            LayOut("NoServicesConfigured", string.Empty);
            Start();
            // DocsId's settings page names its controls with "GoogleDocs" and its Done control
            // "picBtnDone".
            Run("AddedNotBackedUp", drive, DocsId);
        }

        [Fact]
        public void TheExploredDevicePulledOutBringsBackTheLandingScreenAndIsShownAgainWhenPutBack()
        {
            // Gmail is already configured, so the scenario starts with the device being explored.
            LayOut("Success", string.Empty, Service(GmailId, "Gmail", "Success", string.Empty, "C0504D"));
            Start();
            Run("PullOutAndPutBack", drive, GmailId);
        }

        [Fact]
        public void TheZoomViewShowsStorageByMediaAndByService()
        {
            // The legends "C0504D" and "F79646" are the colours the zoom view's service swatches
            // must show, in this order.
            LayOut("Success", string.Empty, Service(GmailId, "Gmail", "Success", string.Empty, "C0504D"), Service(PicasaId, "Picasa", "Success", string.Empty, "F79646"));
            WriteFile("Gmail/Messages/a.eml", 6000);
            WriteFile("Gmail/Contacts/b.vcf", 2000);
            // The service's own bookkeeping, no backed-up document.
            WriteFile("Gmail/stats.txt", 300);
            // The zoom scenario expects Picasa's album file to count under the Images media type.
            WriteFile("Picasa/Album/p.jpg", 4000);
            Start();
            // The scenario gets the Cloud Catcher folder itself, because it sums file sizes from
            // there.
            Run("Zoom", Path.Combine(drive, "Cloud Catcher"));
        }

        /// <summary>
        /// The device set up and last backed up today, with these services, written as the
        /// program writes them.
        /// </summary>
        void LayOut(string backupStatus, string lastBackupError, params ServiceSettings[] services)
        {
            // device.driveletter holds the whole folder path rather than a letter, so the program
            // reads this folder as the device.
            DeviceSettings device = new DeviceSettings();
            device.SetSetting("device.driveletter", drive);
            device.SetSetting("CloudBackup_FolderName", "Cloud Catcher");
            device.SetSetting("device.isConfigured", "true");
            device.SetSetting("device.mode", "Unlocked");
            device.SetSetting("device.culture", "en-US");
            // The version is read from the build's ApplicationConfigBase.xml, so it always equals
            // the running program's app.Version.
            device.SetSetting("device.version", new XMLParser().Parse(File.ReadAllText(Path.Combine(app.Build, "ApplicationConfigBase.xml")))["app.Version"]);
            device.SetSetting("device.backupStatus", backupStatus);
            device.SetSetting("device.backupInProgress", "false");
            device.SetSetting("device.lastBackupError", lastBackupError);
            // Today's date, formatted as the program stores it, with false as the second argument.
            device.SetSetting("device.lastSuccessfulBackupDate", Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(DateTime.Today, false));
            device.SetSetting("device.encryptionError", "false");
            // One GetAKEK result encrypts both the device settings and every service's settings.
            byte[] key = HostController.Instance.GetAKEK(drive);
            new DeviceManager().SetDeviceSettings(device, key);
            foreach (ServiceSettings service in services)
            {
                // Each service is written against the device just saved, with null in the third
                // argument.
                new DeviceManager().SetServiceSettings(service, device, null, key);
            }
        }

        static ServiceSettings Service(string id, string name, string state, string error, string legend)
        {
            // Builds enabled service settings. backupState and backupError drive the tile and the
            // bubble, and legend is an RRGGBB colour.
            ServiceSettings service = new ServiceSettings();
            service.SetSetting("service.serviceId", id);
            service.SetSetting("service.name", name);
            service.SetSetting("service.CEK", "stand-in-key");
            service.SetSetting("service.enabled", "true");
            service.SetSetting("service.backupState", state);
            service.SetSetting("service.backupError", error);
            service.SetSetting("service.legend", legend);
            return service;
        }

        void WriteFile(string path, int length)
        {
            // Paths are relative to the Cloud Catcher folder; for example, "Gmail/Messages/a.eml"
            // lands at USB/Cloud Catcher/Gmail/Messages/a.eml.
            string file = Path.Combine(drive, "Cloud Catcher", path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The content is all zeros; only the length matters to the size checks.
            File.WriteAllBytes(file, new byte[length]);
        }

        void Start()
        {
            app.Start();
        }

        void Run(string scenario, params object[] args)
        {
            // The scenario is named by its ExploreScenarios method name, and args follow that
            // method's parameter order.
            app.Run(scenario, args);
        }
    }

    /// <summary>
    /// The scenarios, run in the program's AppDomain beside its UI thread; they reach the UI
    /// through Invoke and act as the user's clicks do.
    /// </summary>
    public static class ExploreScenarios
    {
        /// <summary>
        /// Reads the program's own resources, so expected texts follow its resource strings rather
        /// than copies of them.
        /// </summary>
        static readonly ResourceManager Resources = new ResourceManager("SelleTor.CloudCatcher.Properties.Resources", typeof(JALREMEXMainForm).Assembly);

        public static void Explore(string drive, string service)
        {
            JALREMEXMainForm form = Ready();
            // The expected text is the Error_357 resource with the service's name formatted in.
            string error = string.Format(Resources.GetString("Error_357"), service);
            // Some visible ServiceErrorBubbleForm must show this whole message in its label.
            WaitFor(() => OnUi(form, () => OpenForms<ServiceErrorBubbleForm>().Any(bubble => Field<Label>(bubble, "lblMessage").Text == error)), "the failed service's bubble");
            OnUi(form, () =>
            {
                TopPane top = Field<TopPane>(form, "ctrlTopPane");
                Assert.Equal(Resources.GetString("TopPane_StatusInfo_Failure_Text"), Field<Label>(top, "lblBackupStatusInfo").Text);
                // Only the first 20 characters are compared, so the details label may cut the
                // message short. The message must be at least 20 characters, or Substring throws.
                Assert.StartsWith(error.Substring(0, 20), Field<Label>(top, "lblDetails").Text);
                Assert.Equal(Resources.GetString("TopPane_BackupNowButton_BackupNow_Text"), Field<Control>(top, "imgBtnBackupNow").Text);

                DeviceStorage storage = Field<DeviceStorage>(form, "ctrlDeviceStorage");
                // The device name shows "Usb (" followed by the whole folder path that was stored
                // as device.driveletter.
                Assert.StartsWith("Usb (" + drive + ")", Field<Label>(storage, "lblDeviceName").Text);
                // Every file under Cloud Catcher counts toward the size, settings files included,
                // not only the 3000-byte message.
                long backup = Directory.GetFiles(Path.Combine(drive, "Cloud Catcher"), "*", SearchOption.AllDirectories).Sum(file => new FileInfo(file).Length);
                string unit;
                // DataSizeToShow with 1 gives the number and puts the unit in its out parameter;
                // the label joins them with one space.
                Assert.Equal(SelleTor.CloudCatcher.Common.DataSizeToShow(backup, 1, out unit) + " " + unit, Field<Label>(storage, "lblBackupSize").Text);

                List<ServiceControl> tiles = Find<ServiceControl>(Field<ServicePane>(form, "serPane")).ToList();
                // Exactly one tile is on, and it is the named service. Together with the five that
                // are off, the pane holds six tiles.
                Assert.Equal(new[] { service }, tiles.Where(tile => tile.GetState()).Select(tile => tile.ServiceName));
                Assert.Equal(5, tiles.Count(tile => !tile.GetState()));
                // Returns true only because the OnUi lambdas here all give a value.
                return true;
            });
        }

        public static void Notification()
        {
            JALREMEXMainForm form = Ready();
            // The bubble must show AddServiceBackup_Text for Gmail first and then for Google Docs.
            string first = string.Format(Resources.GetString("AddServiceBackup_Text"), "Gmail");
            string second = string.Format(Resources.GetString("AddServiceBackup_Text"), "Google Docs");
            // SingleOrDefault throws if two notification bubbles are visible at once, so the
            // bubble must move from one service to the next rather than stack. It gives null while
            // none is visible.
            Func<string> pointed = () => OnUi(form, () => OpenForms<ServiceNotificationBubbleForm>().Select(bubble => Field<Label>(bubble, "lblMessage").Text).SingleOrDefault());
            WaitFor(() => pointed() == first, "the bubble at the first service to add");
            WaitFor(() => pointed() == second, "the bubble at the next service");
        }

        public static void AlmostFull()
        {
            JALREMEXMainForm form = Ready();
            BubbleForm bubble = null;
            // The bubble is captured inside the wait, so the close click and the check act on the
            // same form. A second visible BubbleForm makes SingleOrDefault throw.
            WaitFor(() => (bubble = OnUi(form, () => OpenForms<BubbleForm>().SingleOrDefault())) != null, "the almost full bubble");
            OnUi(form, () => Click(Field<Control>(bubble, "pictBoxClose")));
            // Closing must dispose the bubble, not just hide it, and leave no other BubbleForm
            // visible.
            Assert.True(OnUi(form, () => bubble.IsDisposed && !OpenForms<BubbleForm>().Any()), "the bubble stayed open");
        }

        public static void AddEditRemove(string drive, string id)
        {
            JALREMEXMainForm form = Ready();
            // Adding counts as done once this file exists, and removal once it is gone.
            string saved = Path.Combine(drive, "Cloud Catcher", "Settings", id + ".xml");
            // The tile is found again on each call. Single throws if no tile, or two tiles, carry
            // the id.
            Func<ServiceControl> tile = () => OnUi(form, () => Find<ServiceControl>(Field<ServicePane>(form, "serPane")).Single(control => control.ServiceId == id));

            // Gmail's settings page names its Done control "btnDone".
            Add(form, tile, saved, "Gmail", "btnDone");

            // Edit: the setup information's settings link opens the page again; the service is disabled.
            Control page = OpenSettings(form);
            OnUi(form, () => LinkClick(Field<LinkLabel>(page, "linkDisable")));
            // The disable link is clicked through OnUi and needs no wait. Done goes through Post,
            // and its effect is waited for below.
            Post(form, new MethodInvoker(() => Click(Field<Control>(page, "btnDone"))));
            // Matches the saved XML text exactly, so the attribute order and spacing must stay as
            // written here.
            WaitFor(() => File.ReadAllText(saved).Contains("<setting name=\"service.enabled\" type=\"String\"><value>false</value>"), "the service to be saved disabled");
            // Disabling keeps the tile on; only removal turns it off.
            Assert.True(tile().GetState());

            // Remove: terminate, confirmed on the pop-up the page shows.
            page = OpenSettings(form);
            // Posted, because the terminate link opens a confirmation form that is then found by
            // waiting.
            Post(form, new MethodInvoker(() => LinkClick(Field<LinkLabel>(page, "lblTerminateBackupGmailService"))));
            Form confirmation = null;
            // The confirmation is found by its Name among all open forms, visible ones only.
            WaitFor(() => (confirmation = OnUi(form, () => Application.OpenForms.Cast<Form>().SingleOrDefault(open => open.Name == "GmailDeleteBackupConfirmationForm" && open.Visible))) != null, "the confirmation");
            // The click is posted to the confirmation form itself.
            Post(confirmation, new MethodInvoker(() => Click(Field<Control>(confirmation, "lnkDelete"))));
            WaitFor(() => !tile().GetState() && !File.Exists(saved), "the service to be removed");
            // Once Gmail is removed, the host's current device must hold no service settings.
            Assert.Empty(OnUi(form, () => HostController.Instance.CurrentDevice.ServiceSettings));
        }

        /// <summary>
        /// A service added and not backed up: its tile, clicked once another service's page is
        /// open, shows the service's setup information.
        /// </summary>
        public static void AddedNotBackedUp(string drive, string id)
        {
            JALREMEXMainForm form = Ready();
            Func<ServiceControl> tile = () => OnUi(form, () => Find<ServiceControl>(Field<ServicePane>(form, "serPane")).Single(control => control.ServiceId == id));
            // Google Docs names its text boxes with "GoogleDocs" and its Done control
            // "picBtnDone".
            Add(form, tile, Path.Combine(drive, "Cloud Catcher", "Settings", id + ".xml"), "GoogleDocs", "picBtnDone");
            // Clicking any tile that is off opens another service's page first, so the next click
            // switches away from that page.
            OnUi(form, () => Click(Find<ServiceControl>(Field<ServicePane>(form, "serPane")).First(control => !control.GetState())));
            OnUi(form, () => Click(tile()));
            OnUi(form, () =>
            {
                AppMessagePane message = Field<AppMessagePane>(form, "ctrlAppMessagePane");
                // The setup information takes the data viewer's place: the message pane is visible
                // and the data viewer hidden.
                Assert.True(message.Visible && !Field<DataViewerPane>(form, "ctrldataViewerPane").Visible, "the setup information is not shown");
                // The expected message is the resource text formatted with "Google Docs".
                Assert.Equal(string.Format(Resources.GetString("AppMessage_NoDataAvilableMsg"), "Google Docs"), Field<Label>(message, "lblNoServiceDataMesg").Text);
                return true;
            });
        }

        /// <summary>
        /// The explored device's folder removed, then put back.
        /// </summary>
        public static void PullOutAndPutBack(string drive, string id)
        {
            JALREMEXMainForm form = Ready();
            // Explored means the left centre panel is shown, the device viewer is hidden, and the
            // service's tile is on.
            Func<bool> explored = () => OnUi(form, () => Field<Panel>(form, "pnlLeftCenter").Visible && !Field<Panel>(form, "pnlDeviceViewer").Visible
                && Find<ServiceControl>(Field<ServicePane>(form, "serPane")).Any(control => control.ServiceId == id && control.GetState()));
            Assert.True(explored(), "the device is not explored");
            // Renaming the folder away makes the device path vanish, while its files stay on disk
            // to be moved back.
            Directory.Move(drive, drive + "-out");
            AppMessagePane message = Field<AppMessagePane>(form, "ctrlAppMessagePane");
            // The landing screen is the message pane showing pnlNoDeviceConnected, with the left
            // centre panel hidden.
            WaitFor(() => OnUi(form, () => message.Visible && Field<Panel>(message, "pnlNoDeviceConnected").Visible && !Field<Panel>(form, "pnlLeftCenter").Visible), "the landing screen");
            // Moved back under the same name, so the program finds the same device and its
            // settings again.
            Directory.Move(drive + "-out", drive);
            WaitFor(explored, "the device to be shown again");
        }

        public static void Zoom(string cloudFolder)
        {
            JALREMEXMainForm form = Ready();
            // btnZoomin on the storage pane opens the zoom view.
            OnUi(form, () => Click(Field<Control>(Field<DeviceStorage>(form, "ctrlDeviceStorage"), "btnZoomin")));
            ZoominViewForm zoom = null;
            WaitFor(() => (zoom = OnUi(form, () => OpenForms<ZoominViewForm>().SingleOrDefault())) != null, "the zoom view");
            double backup = Directory.GetFiles(cloudFolder, "*", SearchOption.AllDirectories).Sum(file => new FileInfo(file).Length);
            // Each legend is the size as a percent of the whole backup, to two places in invariant
            // culture, then a space and the name. For example, 2000 of 12300 bytes gives "16.26%
            // Contacts".
            Func<double, string, string> legend = (size, name) => (size / backup * 100).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "% " + name;
            OnUi(form, () =>
            {
                // Media rows are sorted by the text after the first space, so their order follows
                // the name whatever the percentages are. The 300-byte stats.txt belongs to no
                // media type.
                Assert.Equal(new[] { legend(2000, "Contacts"), legend(4000, "Images"), legend(6000, "Messages") },
                    Labels(Field<Panel>(zoom, "pnlMediaTypes")).OrderBy(text => text.Substring(text.IndexOf(' '))));
                Panel services = Field<Panel>(zoom, "pnlServices");
                // Service rows keep the pane's order and use the whole service folder, so Gmail's
                // 8300 bytes include stats.txt.
                Assert.Equal(new[] { legend(Size(cloudFolder, "Gmail"), "Gmail"), legend(Size(cloudFolder, "Picasa"), "Picasa") }, Labels(services));
                // Each swatch's BackColor, written as uppercase RRGGBB, must equal the legend
                // given in LayOut.
                Assert.Equal(new[] { "C0504D", "F79646" }, services.Controls.OfType<PictureBox>().Select(box => box.BackColor.R.ToString("X2") + box.BackColor.G.ToString("X2") + box.BackColor.B.ToString("X2")));
                return true;
            });
        }

        static double Size(string cloudFolder, string service)
        {
            // Sums every file under the service folder, bookkeeping files included.
            return Directory.GetFiles(Path.Combine(cloudFolder, service), "*", SearchOption.AllDirectories).Sum(file => new FileInfo(file).Length);
        }

        static IEnumerable<string> Labels(Panel panel)
        {
            // Only direct Label children, in the panel's control order.
            return panel.Controls.OfType<Label>().Select(label => label.Text);
        }

        /// <summary>
        /// Adds the service: its tile opens its settings page; Done tests the sample account and
        /// saves it.
        /// </summary>
        static void Add(JALREMEXMainForm form, Func<ServiceControl> tile, string saved, string service, string done)
        {
            // Clicking a tile that is off opens its settings page in pnlServiceSettings.
            OnUi(form, () => Click(tile()));
            // The page is taken as the panel's first control.
            Control settings = OnUi(form, () => Field<Panel>(form, "pnlServiceSettings").Controls[0]);
            // Each text box name must match the page's field name exactly, casing included.
            OnUi(form, () => Field<CustomTextBox>(settings, "txtbox" + service + "UserName").Text = "sample");
            OnUi(form, () => Field<CustomTextBox>(settings, "txtBox" + service + "Password").Text = "secret");
            // Posted, so Done's account test and save run on the UI thread while this thread waits
            // for the tile and the file.
            Post(form, new MethodInvoker(() => Click(Field<Control>(settings, done))));
            WaitFor(() => tile().GetState() && File.Exists(saved), "the service to be added");
        }

        /// <summary>
        /// Follows the link of the service's setup information (it is not backed up yet) to its
        /// settings page.
        /// </summary>
        static Control OpenSettings(JALREMEXMainForm form)
        {
            return OnUi(form, () =>
            {
                // lnkServiceSetup belongs to the setup information, so this works only while the
                // message pane shows it.
                LinkClick(Field<LinkLabel>(Field<AppMessagePane>(form, "ctrlAppMessagePane"), "lnkServiceSetup"));
                // The page it opens is read in the same UI call, as the panel's first control.
                return Field<Panel>(form, "pnlServiceSettings").Controls[0];
            });
        }

        static IEnumerable<T> OpenForms<T>() where T : Form
        {
            // Visible forms only, because hidden forms can stay in Application.OpenForms.
            return Application.OpenForms.OfType<T>().Where(open => open.Visible);
        }

        static bool Click(Control control)
        {
            // A disabled control fails the test rather than being clicked, just as a user could
            // not click it.
            Assert.True(control.Enabled, control.Name + " is disabled");
            // Raises the protected OnClick with a left single click at (1, 1), so Click handlers
            // run as they would for a real click.
            typeof(Control).GetMethod("OnClick", Private).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            // Returns true so a click can be the value of an OnUi lambda.
            return true;
        }

        static bool LinkClick(LinkLabel link)
        {
            // Always uses the label's first link, raised through OnLinkClicked so LinkClicked
            // handlers run.
            typeof(LinkLabel).GetMethod("OnLinkClicked", Private).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0], MouseButtons.Left) });
            return true;
        }
    }
}
