using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelleTor.CloudCatcher;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.DeviceInterface;
using Selletor.CloudBackup.Host;
using Xunit;
using static CloudCatcher.Tests.Ui;

namespace CloudCatcher.Tests
{
    /// <summary>
    /// The device jobs, run from the program's start (its entry point in an AppDomain of its own,
    /// with its config but the stand-in device folders USB1 and USB2 of a temp folder, and the
    /// user's data there too). A device set up before the start is written by the program's
    /// DeviceManager with the key HostController derives.
    /// </summary>
    public class DeviceJobsTests : IDisposable
    {
        /// <summary>
        /// Two device folders: USB1 is the device worked on, and USB2 is the small drive tried
        /// first in the locked setup.
        /// </summary>
        readonly ProgramUnderTest app = new ProgramUnderTest("device", typeof(DeviceScenarios), "USB1", "USB2");
        readonly string usb1;
        readonly string usb2;

        public DeviceJobsTests()
        {
            usb1 = Path.Combine(app.Root, "USB1");
            usb2 = Path.Combine(app.Root, "USB2");
            // Only USB1 is created here; USB2 is left to the test that mounts a file system on it.
            Directory.CreateDirectory(usb1);
        }

        public void Dispose()
        {
            app.Dispose();
        }

        void Start()
        {
            app.Start();
        }

        /// <summary>
        /// Runs the named DeviceScenarios method with these arguments in the program's domain.
        /// </summary>
        void Run(string scenario, params object[] args)
        {
            app.Run(scenario, args);
        }

        /// <summary>
        /// Writes a configured device as the program's setup leaves it: its settings, and its key
        /// store under the key of keyPassword (the device's own password when locked).
        /// </summary>
        static void SetUpBefore(string drive, string mode, string version, string keyPassword)
        {
            // The settings of a configured device with no services: status NoServicesConfigured
            // and no last backup date.
            DeviceSettings device = new DeviceSettings();
            device.SetSetting("device.driveletter", drive);
            // Taken from the program's resources, the same text SettingsFile builds its path from.
            device.SetSetting("CloudBackup_FolderName", DeviceScenarios.Text("CloudBackup_FolderName"));
            device.SetSetting("device.isConfigured", "true");
            device.SetSetting("device.mode", mode);
            device.SetSetting("device.version", version);
            device.SetSetting("device.culture", "en-US");
            device.SetSetting("device.backupStatus", "NoServicesConfigured");
            device.SetSetting("device.backupInProgress", "false");
            device.SetSetting("device.lastBackupError", string.Empty);
            device.SetSetting("device.lastSuccessfulBackupDate", string.Empty);
            device.SetSetting("device.encryptionError", "false");
            // The key comes from a separate settings object, always locked with keyPassword, so it
            // need not match the device's own mode and password. The encryption-error test uses
            // this to write an Unlocked device under the key of another.
            DeviceSettings keyed = new DeviceSettings();
            keyed.SetSetting("device.mode", "locked");
            keyed.SetSetting("device.password", keyPassword);
            new DeviceManager().SetDeviceSettings(device, DeviceScenarios.Key(keyed));
        }

        [Fact]
        public void ANewDeviceIsSetUpPlain()
        {
            Start();
            Run("SetUpPlain", usb1);
        }

        [Fact]
        public void ANewDeviceIsSetUpWithAPasswordOnceTheTooSmallDriveAndAMismatchAreRefused()
        {
            // A drive with less free room than setup asks for (900 KB): a 512 KB file system of its
            // own (Mono's DriveInfo skips a tmpfs) mounted on the device folder.
            app.Mount(usb2, 512 * 1024);
            Start();
            // usb1 is the device to set up, and usb2 is the small drive tried first.
            Run("SetUpLocked", usb1, usb2);
        }

        [Fact]
        public void ALockedDeviceOpensWithItsPasswordAndRefusesAWrongOne()
        {
            // The key store is written under the same password the scenario types.
            SetUpBefore(usb1, "locked", "1.1.0.0", "secret");
            Start();
            Run("OpenLocked", usb1, "secret");
        }

        [Fact]
        public void TheEncryptionErrorLeadsToSettingTheDeviceUpAgain()
        {
            // The key store does not open with the key of the device's (unlocked) mode.
            SetUpBefore(usb1, "Unlocked", "1.1.0.0", "another");
            Start();
            Run("EncryptionError", usb1);
        }

        [Fact]
        public void ADeviceOfANewerVersionOffersUpgradeRemoveOrExit()
        {
            SetUpBefore(usb1, "Unlocked", "9.0.0.0", string.Empty);
            Start();
            // UpdateSource under the root is the folder the scenario points the program's update
            // source at.
            Run("NewerVersionRemoved", usb1, Path.Combine(app.Root, "UpdateSource"));
        }

        [Fact]
        public void ExitFromTheNewerVersionOfferEndsTheProgram()
        {
            SetUpBefore(usb1, "Unlocked", "9.0.0.0", string.Empty);
            Start();
            Run("NewerVersionExit");
            // Waits up to 30000 ms for the program to end after the Exit click.
            Assert.True(app.Ended(30000), "the program did not end");
        }
    }

    /// <summary>
    /// The scenarios, run in the program's AppDomain beside its UI thread; they reach the UI
    /// through Invoke and click as the user does (OnClick, PerformClick).
    /// </summary>
    public static class DeviceScenarios
    {

        /// <summary>
        /// The device key HostController derives for the device's mode and password.
        /// </summary>
        public static byte[] Key(DeviceSettings device)
        {
            // GetDeviceKey is private and static, so it is reached by reflection with a null
            // target. It gives the same key the program derives for that mode and password.
            return (byte[])typeof(HostController).GetMethod("GetDeviceKey", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { device });
        }

        public static void SetUpPlain(string drive)
        {
            JALREMEXMainForm form = Ready();
            DeviceViewerPane pane = SetupPane(form);
            // Next on the pane as it opens, with no password given.
            OnUi(form, () => { Field<Button>(pane, "btnNext").PerformClick(); return true; });
            // The settings file on the device is the sign that setup has written it.
            WaitFor(() => File.Exists(SettingsFile(drive)), "the device to be set up");
            // Nothing is made beside the device.
            Assert.Empty(Directory.GetDirectories(Path.GetDirectoryName(drive), "*" + Text("CloudBackup_FolderName") + "*"));
            DeviceSettings device = HostController.Instance.GetDevice(drive);
            Assert.Equal("Unlocked", new DeviceManager().GetDeviceSettings(drive).GetSetting("device.mode"));
            // The key HostController derives for the device opens its key store.
            Assert.True(new DeviceManager().CheckDeviceKey(device, HostController.Instance.GetAKEK(drive)));
            // The main view counts as shown once the left panel is visible and the device viewer
            // hidden.
            WaitFor(() => OnUi(form, () => Field<Panel>(form, "pnlLeftCenter").Visible && !Field<Panel>(form, "pnlDeviceViewer").Visible), "the device's main view");
        }

        public static void SetUpLocked(string drive, string small)
        {
            JALREMEXMainForm form = Ready();
            DeviceViewerPane pane = SetupPane(form);
            Button next = Field<Button>(pane, "btnNext");
            Label error = Field<Label>(pane, "lblPasswordError");

            // The drive too small for a backup is refused.
            OnUi(form, () =>
            {
                // Rows are matched on their device's drive letter, and Single fails unless exactly
                // one row is for that folder.
                Click(Rows(pane).Single(row => row.Device.GetSetting("device.driveletter").Equals(small)));
                next.PerformClick();
                Assert.True(Field<Panel>(pane, "pnlError").Visible);
                Assert.Contains("(" + small + ")", error.Text);
                // Error_FAT16 holds a {0} placeholder, so only the text before it is compared; the
                // drive's name in parentheses is checked above. If the placeholder were absent,
                // IndexOf would give -1 and Substring would throw.
                Assert.StartsWith(Text("Error_FAT16").Substring(0, Text("Error_FAT16").IndexOf("{0}")), error.Text);
                return true;
            });
            // Refused before anything is written: the small drive gets no program folder.
            Assert.False(Directory.Exists(Path.Combine(small, Text("CloudBackup_FolderName"))));

            // Lock Mode with two passwords that differ is refused.
            OnUi(form, () =>
            {
                Click(Rows(pane).Single(row => row.Device.GetSetting("device.driveletter").Equals(drive)));
                Click(Field<Label>(pane, "lblAdvanced"));
                // Advanced, then Password Protect, the way a user reaches the password fields.
                Click(Field<Label>(pane, "lblPasswordProtect"));
                Field<TextBox>(pane, "txtPassword").Text = "secret";
                // The two entries differ only in the case of one letter, so the comparison must be
                // case-sensitive to refuse them.
                Field<TextBox>(pane, "txtRePassword").Text = "Secret";
                next.PerformClick();
                Assert.True(Field<Panel>(pane, "pnlError").Visible);
                Assert.Equal(Text("Error_312"), error.Text);
                return true;
            });
            // The mismatch leaves the device without settings.
            Assert.False(File.Exists(SettingsFile(drive)));

            OnUi(form, () =>
            {
                Field<TextBox>(pane, "txtRePassword").Text = "secret";
                next.PerformClick();
                return true;
            });
            WaitFor(() => File.Exists(SettingsFile(drive)), "the device to be set up");
            // The mode is stored as locked, in lower case, while a plain setup stores Unlocked.
            Assert.Equal("locked", new DeviceManager().GetDeviceSettings(drive).GetSetting("device.mode"));
            // The key store opens with the password's key only.
            DeviceSettings device = HostController.Instance.GetDevice(drive);
            Assert.True(new DeviceManager().CheckDeviceKey(device, HostController.Instance.GetAKEK(drive)));
            // With the password changed on the device object, GetAKEK derives a different key,
            // which the key store refuses.
            device.SetSetting("device.password", "Secret");
            Assert.False(new DeviceManager().CheckDeviceKey(device, HostController.Instance.GetAKEK(drive)));
            // Set back so the device object carries the password it was set up with.
            device.SetSetting("device.password", "secret");
        }

        public static void OpenLocked(string drive, string password)
        {
            // Started, not Ready: the scenario waits for the password prompt rather than the ready
            // window.
            JALREMEXMainForm form = Started();
            LockModePasswordForm prompt = Shown<LockModePasswordForm>(form);
            Selletor.CloudBackup.Common.CustomTextBox text = Field<Selletor.CloudBackup.Common.CustomTextBox>(prompt, "txtPassword");
            OnUi(form, () =>
            {
                // The right password with an x appended keeps the prompt open, shows Error_213 and
                // stores no password on the device.
                text.Text = password + "x";
                Field<Button>(prompt, "btnOk").PerformClick();
                Assert.True(prompt.Visible);
                Assert.True(Field<Panel>(prompt, "pnlError").Visible);
                Assert.Equal(Text("Error_213"), Field<Label>(prompt, "lblError").Text);
                Assert.Equal(string.Empty, HostController.Instance.GetDevice(drive).GetSetting("device.password"));

                // Then the right password, which the final checks expect to close the prompt and
                // be stored on the device.
                text.Text = password;
                Field<Button>(prompt, "btnOk").PerformClick();
                return true;
            });
            WaitFor(() => OnUi(form, () => !prompt.Visible && Field<Panel>(form, "pnlLeftCenter").Visible), "the device's main view");
            Assert.Equal(password, HostController.Instance.GetDevice(drive).GetSetting("device.password"));
        }

        public static void EncryptionError(string drive)
        {
            JALREMEXMainForm form = Started();
            // The device is flagged before any dialog is answered.
            Assert.Equal("true", HostController.Instance.GetDevice(drive).GetSetting("device.encryptionError"));
            EncryptionErrorBox box = Shown<EncryptionErrorBox>(form);
            OnUi(form, () => { Field<Button>(box, "btnOk").PerformClick(); return true; });

            // Setting up a device already set up asks first.
            DeviceViewerPane pane = SetupPane(form);
            // Posted rather than invoked and awaited, so this thread goes on to find and answer
            // the confirmation form the click brings up.
            Post(form, new MethodInvoker(Field<Button>(pane, "btnNext").PerformClick));
            LockModeConfirmationForm confirmation = Shown<LockModeConfirmationForm>(form);
            OnUi(form, () =>
            {
                LinkLabel yes = Field<LinkLabel>(confirmation, "lnkYesOverwrite");
                // OnLinkClicked is protected, so the Yes link is followed by reflection with its
                // first link, as a click on it would be.
                typeof(LinkLabel).GetMethod("OnLinkClicked", Private).Invoke(yes, new object[] { new LinkLabelLinkClickedEventArgs(yes.Links[0]) });
                return true;
            });
            WaitFor(() => OnUi(form, () => Field<Panel>(form, "pnlLeftCenter").Visible && !Field<Panel>(form, "pnlDeviceViewer").Visible), "the device's main view");
            DeviceSettings device = HostController.Instance.GetDevice(drive);
            // Setting up again clears the flag and writes a key store that the derived key opens.
            Assert.Equal("false", new DeviceManager().GetDeviceSettings(drive).GetSetting("device.encryptionError"));
            Assert.True(new DeviceManager().CheckDeviceKey(device, HostController.Instance.GetAKEK(drive)));
        }

        public static void NewerVersionRemoved(string drive, string source)
        {
            JALREMEXMainForm form = Started();
            UnSupportedVersionForm offer = Shown<UnSupportedVersionForm>(form);
            // With no newer version at the update source, Upgrade offers the device again.
            Directory.CreateDirectory(source);
            // The first line equals the program's running version, so the source holds no newer
            // one; the second line names a setup file.
            File.WriteAllText(Path.Combine(source, "version.txt"), HostController.Instance.AppSettings.GetSetting("app.Version") + "\nCloudCatcherSetup.exe\n");
            // Set in the running program's settings before Upgrade is clicked, so the check reads
            // this folder.
            HostController.Instance.AppSettings.SetSetting("appUpdate.sourceURL", source);
            // The offer names the device it was shown for.
            Assert.Equal(drive, OnUi(form, () => offer.DriveLetter));
            MouseClick(form, Field<Button>(offer, "btnUpgrade"));
            UnSupportedVersionForm again = null;
            // A different UnSupportedVersionForm instance than the first marks the second offer.
            WaitFor(() => (again = Shown<UnSupportedVersionForm>(form)) != offer, "the device to be offered again");
            MouseClick(form, Field<Button>(again, "btnRemoveDevice"));
            WaitFor(() => OnUi(form, () => !again.Visible && Field<AppMessagePane>(form, "ctrlAppMessagePane").Visible), "the view without a device");
            // The program no longer holds the device, while its settings on disk still carry
            // 9.0.0.0.
            Assert.Null(HostController.Instance.GetDevice(drive));
            Assert.Equal("9.0.0.0", new DeviceManager().GetDeviceSettings(drive).GetSetting("device.version"));
        }

        public static void NewerVersionExit()
        {
            JALREMEXMainForm form = Started();
            UnSupportedVersionForm offer = Shown<UnSupportedVersionForm>(form);
            // Nothing is checked here; the test side waits for the program to end after this
            // click.
            MouseClick(form, Field<Button>(offer, "btnExit"));
        }

        /// <summary>
        /// The main window once it is ready.
        /// </summary>
        static JALREMEXMainForm Ready()
        {
            JALREMEXMainForm form = Started();
            // UIReady is read on the UI thread through OnUi.
            WaitFor(() => OnUi(form, () => form.UIReady), "the main window to be ready");
            return form;
        }

        static JALREMEXMainForm Started()
        {
            // The handle must exist before OnUi can Invoke on the form.
            WaitFor(() => Splasher.Instance().MainForm != null && Splasher.Instance().MainForm.IsHandleCreated, "the main window");
            return (JALREMEXMainForm)Splasher.Instance().MainForm;
        }

        /// <summary>
        /// The device viewer shown for a setup.
        /// </summary>
        static DeviceViewerPane SetupPane(JALREMEXMainForm form)
        {
            DeviceViewerPane pane = null;
            // The pane is taken only while the device viewer panel is visible and its first
            // control is a DeviceViewerPane for setup. Any other view yields null, and the wait
            // goes on.
            WaitFor(() => (pane = OnUi(form, () =>
            {
                Panel viewer = Field<Panel>(form, "pnlDeviceViewer");
                DeviceViewerPane shown = viewer.Visible && viewer.Controls.Count > 0 ? viewer.Controls[0] as DeviceViewerPane : null;
                return shown != null && shown.IsForDeviceSetup ? shown : null;
            })) != null, "the device setup");
            return pane;
        }

        static T Shown<T>(JALREMEXMainForm form) where T : Form
        {
            T shown = null;
            // The first visible open form of type T; hidden instances are passed over.
            WaitFor(() => (shown = OnUi(form, () => Application.OpenForms.OfType<T>().FirstOrDefault(open => open.Visible))) != null, typeof(T).Name);
            return shown;
        }

        static DeviceControl[] Rows(DeviceViewerPane pane)
        {
            // The offered device rows are the DeviceControls in the pane's device panel.
            return Field<Panel>(pane, "pnlDevices").Controls.OfType<DeviceControl>().ToArray();
        }

        /// <summary>
        /// The program's text resource of this name.
        /// </summary>
        public static string Text(string name)
        {
            // Builds a new ResourceManager on each call, over the same resources BackupScenarios
            // reads.
            return new System.Resources.ResourceManager("SelleTor.CloudCatcher.Properties.Resources", typeof(JALREMEXMainForm).Assembly).GetString(name);
        }

        static string SettingsFile(string drive)
        {
            // Settings/DeviceSettings.xml under the device's program folder.
            return Path.Combine(drive, Text("CloudBackup_FolderName"), "Settings", "DeviceSettings.xml");
        }

        static void Click(Control control)
        {
            // OnClick is raised directly with EventArgs.Empty. Unlike the Click in
            // BackupScenarios, no enabled check is made first.
            typeof(Control).GetMethod("OnClick", Private).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
