using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using SelleTor.CloudCatcher;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Host;
using Xunit;
using static CloudCatcher.Tests.Ui;

namespace CloudCatcher.Tests
{
    /// <summary>
    /// The settings dialog, the backup schedule and the update check, run from the program's
    /// start (its entry point in an AppDomain of its own, with its config but the stand-in device
    /// folder USB1 of a temp folder, the user's data there too, and the sample accounts).
    /// </summary>
    public class SettingsJobsTests : IDisposable
    {
        readonly ProgramUnderTest app = new ProgramUnderTest("settings", typeof(SettingsScenarios), "USB1");

        public SettingsJobsTests()
        {
            Directory.CreateDirectory(app.Folder("USB1"));
            Environment.SetEnvironmentVariable("SCC_CLOUD_ACCOUNTS", Path.GetFullPath(Path.Combine(app.Build, "..", "stubs", "accounts")));
            app.Start();
        }

        public void Dispose()
        {
            app.Dispose();
        }

        [Fact]
        public void TheSettingsDialogSavesScheduleBandwidthUpdatesStartupLaunchAndANewDevicePassword()
        {
            app.Run("SettingsAreSaved", app.Folder("USB1"));
        }

        [Fact]
        public void AWeeklyScheduleStartsTheBackupOnItsDayOnly()
        {
            app.Run("ScheduleStartsBackup", app.Folder("USB1"));
        }

        [Fact]
        public void TheDialogFindsTheNewerVersionAndUpdateNowDownloadsIt()
        {
            app.Run("UpdateIsDownloaded", Path.Combine(app.Build, "update-source"), Path.Combine(app.Root, "AppData", "SCC", "Update"));
        }
    }

    /// <summary>
    /// The scenarios, run in the program's AppDomain beside its UI thread; they click and type
    /// through the controls' own handlers on the UI thread.
    /// </summary>
    public static class SettingsScenarios
    {
        const string RunKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";

        public static void SettingsAreSaved(string drive)
        {
            JALREMEXMainForm form = Ready();
            object frequency = new ConfigurationManager().GetApplicationConfiguration().GetSetting("backup.backupFrequency");
            // As on a new machine, the store has no Run key until the dialog makes one (only one
            // that holds nothing but the program's value is removed).
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(RunKey))
            {
                if (run != null && run.GetValueNames().All(name => name == "SCC"))
                {
                    Registry.CurrentUser.DeleteSubKey(RunKey);
                }
            }
            SetUpDevice(form, "first");
            CloudBackupSettings dialog = OpenSettings(form);
            Choose(dialog, "lstBoxFrequency", "Week");
            Choose(dialog, "lstBoxDay", "Friday");
            Choose(dialog, "lstBoxTime", "3:00 PM");
            Click(dialog, "pnlChkBoxYieldBandwidth");
            Click(dialog, "pnlChkBoxAutomaticUpdateInstall");
            Click(dialog, "pnlChkBoxLaunchAtStartup");
            Click(dialog, "pnlChangePasswordIcon");
            Type(dialog, "txtBoxCurrPassword", "wrong");
            Type(dialog, "txtBoxEnterPassword", "second");
            Type(dialog, "txtBoxReEnterPassword", "second");

            // A wrong current password keeps the dialog open and saves nothing.
            Click(dialog, "picBtnDone");
            Assert.True(OnUi(dialog, () => dialog.Visible && Field<Control>(dialog, "pnlError").Visible), "a wrong current password was taken");
            Assert.Equal(frequency, new ConfigurationManager().GetApplicationConfiguration().GetSetting("backup.backupFrequency"));

            Type(dialog, "txtBoxCurrPassword", "first");
            Click(dialog, "picBtnDone");
            WaitFor(() => OnUi(form, () => dialog.IsDisposed || !dialog.Visible), "the dialog to close");
            ApplicationSettings saved = new ConfigurationManager().GetApplicationConfiguration();
            Assert.Equal(new object[] { "Week", "Friday", "3:00 PM", "true", "false", "true" },
                new[] { "backup.backupFrequency", "backup.weeklyBackupDay", "backup.dayTime", "backup.politeness", "appUpdate.checkUpdate", "app.launchAtStartup" }.Select(saved.GetSetting));
            Assert.Equal("Week", HostController.Instance.AppSettings.GetSetting("backup.backupFrequency"));
            Assert.Equal("\"" + Application.ExecutablePath + "\" Minimized", Registry.CurrentUser.OpenSubKey(RunKey).GetValue("SCC"));
            // The device opens with the new password only.
            Assert.False(HostController.Instance.ChangeDevicePassword("first", "first", drive));
            Assert.True(HostController.Instance.ChangeDevicePassword("second", "second", drive));

            // The dialog shows what was saved; launching at startup is turned off again.
            dialog = OpenSettings(form);
            Assert.Equal("Friday", OnUi(dialog, () => Field<Label>(dialog, "lblDay").Tag));
            Click(dialog, "pnlChkBoxLaunchAtStartup");
            Click(dialog, "picBtnDone");
            WaitFor(() => OnUi(form, () => dialog.IsDisposed || !dialog.Visible), "the dialog to close");
            Assert.Equal("false", new ConfigurationManager().GetApplicationConfiguration().GetSetting("app.launchAtStartup"));
            Assert.Null(Registry.CurrentUser.OpenSubKey(RunKey).GetValue("SCC"));
        }

        public static void ScheduleStartsBackup(string drive)
        {
            JALREMEXMainForm form = Ready();
            SetUpDevice(form, null);
            DateTime next = DateTime.Now.AddHours(1);
            string time = next.Hour == 0 ? "0:00 AM" : next.ToString("h:00 tt", CultureInfo.InvariantCulture);
            string tomorrow = DateTime.Today.AddDays(1).DayOfWeek.ToString();
            CloudBackupSettings dialog = OpenSettings(form);
            Choose(dialog, "lstBoxFrequency", "Week");
            Choose(dialog, "lstBoxDay", tomorrow);
            Choose(dialog, "lstBoxTime", time);
            Click(dialog, "picBtnDone");
            WaitFor(() => OnUi(form, () => dialog.IsDisposed || !dialog.Visible), "the dialog to close");
            System.Timers.Timer timer = Field<System.Timers.Timer>(form, "timerScheduler");
            Assert.True(timer.Enabled);
            if (next.Date == DateTime.Today)
            {
                // The timer is due at the chosen hour, today.
                double due = (next.Date.AddHours(next.Hour) - DateTime.Now).TotalMilliseconds;
                Assert.InRange(timer.Interval, due - 10000, due + 10000);
            }

            // Due on another day, the timer's run starts nothing.
            AddGmail(form);
            Elapse(form);
            Assert.False(OnUi(form, () => Field<bool>(form, "backupInProgress")), "a backup started on another day");

            // Due today, it backs the device up.
            dialog = OpenSettings(form);
            Choose(dialog, "lstBoxDay", DateTime.Today.DayOfWeek.ToString());
            Click(dialog, "picBtnDone");
            WaitFor(() => OnUi(form, () => dialog.IsDisposed || !dialog.Visible), "the dialog to close");
            Elapse(form);
            Assert.True(OnUi(form, () => Field<bool>(form, "backupInProgress")), "the scheduled backup did not start");
            DeviceSettings device = HostController.Instance.GetDevice(drive);
            WaitFor(() => Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(device.GetSetting("device.lastSuccessfulBackupDate")) == DateTime.Today, "the scheduled backup to succeed");
            Assert.NotEmpty(Directory.GetFiles(drive, "Data.xml", SearchOption.AllDirectories));
        }

        public static void UpdateIsDownloaded(string source, string target)
        {
            JALREMEXMainForm form = Ready();
            // A backup is running, so the update waits instead of restarting the program.
            HostController.Instance.IsBackUpInProgress = true;
            CloudBackupSettings dialog = OpenSettings(form);
            LinkLabel updateNow = Field<LinkLabel>(dialog, "lnkUpdateNow");
            WaitFor(() => OnUi(dialog, () => updateNow.Visible), "the newer version to be offered");
            ClickLink(dialog, "lnkUpdateNow");
            WaitFor(() => HostController.Instance.IsAppWaitingforUpgrade, "the update to be downloaded");
            Assert.Equal(File.ReadAllBytes(Path.Combine(source, "CloudCatcherSetup.exe")), File.ReadAllBytes(Path.Combine(target, "CloudCatcherSetup.exe")));
            ClickLink(dialog, "linkCancel");
            WaitFor(() => OnUi(form, () => dialog.IsDisposed || !dialog.Visible), "the dialog to close");
        }

        /// <summary>
        /// Sets the listed device up from the device viewer, locked with the password given.
        /// </summary>
        static void SetUpDevice(JALREMEXMainForm form, string password)
        {
            DeviceViewerPane pane = null;
            WaitFor(() => (pane = OnUi(form, () => Find<DeviceViewerPane>(form).FirstOrDefault(p => p.Visible))) != null, "the device viewer");
            if (password != null)
            {
                Click(pane, "picBoxPasswordProtect");
                Type(pane, "txtPassword", password);
                Type(pane, "txtRePassword", password);
            }
            Click(pane, "btnNext");
            WaitFor(() => OnUi(form, () => HostController.Instance.CurrentDevice != null && HostController.Instance.CurrentDevice.GetSetting("device.isConfigured").ToString() == "true" && Find<ServiceControl>(form).Any()), "the device to be set up");
        }

        /// <summary>
        /// Adds the sample Gmail account through its settings page.
        /// </summary>
        static void AddGmail(JALREMEXMainForm form)
        {
            Post(form, new MethodInvoker(() => Find<ServiceControl>(form).First(service => service.ServiceName == "Gmail").SelectControl()));
            Control page = null;
            WaitFor(() => (page = OnUi(form, () => Find<Control>(form).FirstOrDefault(c => c.GetType().Name == "GmailSettings" && c.Visible))) != null, "the Gmail settings page");
            OnUi(form, () => Field<CustomTextBox>(page, "txtboxGmailUserName").Text = "sample");
            OnUi(form, () => Field<CustomTextBox>(page, "txtBoxGmailPassword").Text = "secret");
            Click(page, "btnDone");
            WaitFor(() => HostController.Instance.CurrentDevice.ServiceSettings.Any(service => service.GetSetting("service.enabled").ToString() == "true"), "the Gmail backup to be added");
        }

        /// <summary>
        /// Opens the settings dialog and waits for its update check, which refuses the dialog's
        /// close while it runs.
        /// </summary>
        static CloudBackupSettings OpenSettings(JALREMEXMainForm form)
        {
            TopPane top = Field<TopPane>(form, "ctrlTopPane");
            Click(top, "lblSettings");
            CloudBackupSettings dialog = null;
            WaitFor(() => (dialog = OnUi(form, () => Application.OpenForms.OfType<CloudBackupSettings>().FirstOrDefault(open => open.Visible))) != null, "the settings dialog");
            WaitFor(() => !Field<Thread>(dialog, "checkForUpdateThread").IsAlive, "the update check");
            return dialog;
        }

        /// <summary>
        /// Picks a value in one of the dialog's drop-down lists, as a click on it does.
        /// </summary>
        static void Choose(CloudBackupSettings dialog, string list, string value)
        {
            OnUi(dialog, () =>
            {
                ListBox box = Field<ListBox>(dialog, list);
                box.SelectedValue = value;
                Assert.Equal(value, box.SelectedValue);
                return OnClick(box);
            });
        }

        /// <summary>
        /// A click on the control, from the UI thread's queue (the click may open a modal window).
        /// </summary>
        static void Click(Control owner, string name)
        {
            Control control = Field<Control>(owner, name);
            Post(owner, new MethodInvoker(() => OnClick(control)));
            OnUi(owner, () => true);
        }

        static void ClickLink(Control owner, string name)
        {
            LinkLabel link = Field<LinkLabel>(owner, name);
            Post(owner, new MethodInvoker(() => typeof(LinkLabel).GetMethod("OnLinkClicked", Private).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) })));
            OnUi(owner, () => true);
        }

        static bool OnClick(Control control)
        {
            typeof(Control).GetMethod("OnClick", Private).Invoke(control, new object[] { EventArgs.Empty });
            return true;
        }

        static void Type(Control owner, string name, string text)
        {
            OnUi(owner, () =>
            {
                Control box = Field<Control>(owner, name);
                box.Focus();
                typeof(Control).GetMethod("OnEnter", Private).Invoke(box, new object[] { EventArgs.Empty });
                box.Text = text;
                return true;
            });
        }

        /// <summary>
        /// The schedule timer's run, as when it elapses; returns once the run's UI work is done.
        /// </summary>
        static void Elapse(JALREMEXMainForm form)
        {
            typeof(JALREMEXMainForm).GetMethod("timerScheduler_Elapsed", Private).Invoke(form, new object[] { null, null });
            OnUi(form, () => true);
        }
    }
}
