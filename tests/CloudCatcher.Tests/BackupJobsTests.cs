/*
 * Drives the program's backup from the user's side. Each test lays out a device on disk with the
 * program's own DeviceManager and the key HostController derives, starts the program, and runs one
 * BackupScenarios method by name inside the program's domain, passing the device folder. The
 * scenarios press the window's controls on its UI thread and poll its labels, tiles, tray menu,
 * animation and balloons until the expected state appears. Meanwhile an OnBackupStarted handler
 * records which services the engine starts. Environment variables set before each start point the
 * program at the sample accounts and fix the latency of every cloud call, and one test instead
 * writes two services at once from two threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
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
    /// The backup jobs, run from the program's start (its entry point in an AppDomain of its own,
    /// with its config but the stand-in device folder USB of a temp folder, the user's data there
    /// too) against the sample cloud accounts, through the real plug-ins and core stand-ins. The
    /// device is laid out before the start with Google Docs and Gmail, in that order.
    /// </summary>
    public class BackupJobsTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own ProgramUnderTest, disposed in Dispose, so no program started here
        /// outlives its test. The scenarios it runs by name are the public static methods of
        /// BackupScenarios.
        /// </summary>
        readonly ProgramUnderTest app = new ProgramUnderTest("backup", typeof(BackupScenarios), "USB");
        /// <summary>
        /// The device folder USB under the program's folders. It is passed to every scenario as the
        /// drive and written as the device's drive letter.
        /// </summary>
        readonly string drive;

        public BackupJobsTests()
        {
            drive = app.Folder("USB");
            // Created before LayOut writes settings into it and before the program starts.
            Directory.CreateDirectory(drive);
            // Environment variables are process-wide, so they reach the program's domain too. The
            // accounts path goes from the build folder up one level to stubs/accounts.
            Environment.SetEnvironmentVariable("SCC_CLOUD_ACCOUNTS", Path.Combine(app.Build, "..", "stubs", "accounts"));
            // Reset in every constructor: the stop test raises it, and a value set by an earlier
            // test would otherwise stay in the process.
            Environment.SetEnvironmentVariable("SCC_CLOUD_LATENCY_MS", "400");
        }

        public void Dispose()
        {
            app.Dispose();
        }

        [Fact]
        public void BackupNowRunsTheServicesInServiceListOrderShowingProgressThenSuccess()
        {
            // Both services sign in as sample, so neither fails. The failure test below differs
            // only in the Docs user.
            LayOut("sample");
            // Start must follow LayOut, so the device is already complete when the program first
            // reads it.
            app.Start();
            app.Run("BackupNow", drive);
        }

        [Fact]
        public void AServiceThatFailsShowsItsErrorInTheTopPaneItsTileAndTheTray()
        {
            // Google Docs reports its failure as Completed with the code, Gmail its success as Success.
            LayOut("nobody");
            app.Start();
            app.Run("Failure", drive);
        }

        [Fact]
        public void StopBackupStopsTheRunningServiceAndDropsTheQueuedOnes()
        {
            // Raised before Start so each cloud call takes long enough for the second tray click
            // to land while Gmail's backup is still running.
            Environment.SetEnvironmentVariable("SCC_CLOUD_LATENCY_MS", "1500");
            LayOut("sample");
            app.Start();
            app.Run("Stop", drive);
        }

        [Fact]
        public void ServicesSavedAtOnceFromTwoThreadsStayOnTheDevice()
        {
            // As the window and the backup's threads save a device's services while it runs.
            LayOut("sample");
            DeviceSettings device = new DeviceManager().GetDeviceSettings(drive);
            // Derived by the same HostController the layout used, so every write below uses the
            // key the device was saved with.
            byte[] key = HostController.Instance.GetAKEK(drive);
            ServiceSettings docs = Service(BackupScenarios.DocsId, "Google Docs", "sample"), gmail = Service(BackupScenarios.GmailId, "Gmail", "sample");
            // Each call makes its own DeviceManager, so the test does not depend on one instance
            // being shared by the two threads.
            Thread other = new Thread(() => { for (int i = 0; i < 50; i++) new DeviceManager().SetServiceSettings(docs, device, null, key); });
            other.Start();
            for (int i = 0; i < 50; i++)
            {
                new DeviceManager().SetServiceSettings(gmail, device, null, key);
            }
            // Both writers must be done before the device is checked, or the checks could race the
            // last saves.
            other.Join();
            // Each service is checked on its own: a write that kept only its own service would
            // fail one of the two checks.
            Assert.True(new DeviceManager().IsDeviceStillValid(device, docs, null, key));
            Assert.True(new DeviceManager().IsDeviceStillValid(device, gmail, null, key));
        }

        /// <summary>
        /// The device set up and last backed up today (so no schedule starts a backup), with Google
        /// Docs (signing in as docsUser) and Gmail, written as the program writes them.
        /// </summary>
        void LayOut(string docsUser)
        {
            // Writes every setting a configured device carries, in mode Unlocked, with no error
            // and status Success.
            DeviceSettings device = new DeviceSettings();
            device.SetSetting("device.driveletter", drive);
            device.SetSetting("CloudBackup_FolderName", "Cloud Catcher");
            device.SetSetting("device.isConfigured", "true");
            device.SetSetting("device.mode", "Unlocked");
            device.SetSetting("device.culture", "en-US");
            // Read from the program's own ApplicationConfigBase.xml, so the device's version
            // always equals the program's app.Version.
            device.SetSetting("device.version", new XMLParser().Parse(File.ReadAllText(Path.Combine(app.Build, "ApplicationConfigBase.xml")))["app.Version"]);
            device.SetSetting("device.backupStatus", BackupStatus.Success.ToString());
            device.SetSetting("device.backupInProgress", "false");
            device.SetSetting("device.lastBackupError", string.Empty);
            device.SetSetting("device.lastSuccessfulBackupDate", Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(DateTime.Today, false));
            device.SetSetting("device.encryptionError", "false");
            // One key protects the device settings and both services written below.
            byte[] key = HostController.Instance.GetAKEK(drive);
            new DeviceManager().SetDeviceSettings(device, key);
            // Docs is written before Gmail, yet the BackupNow scenario expects Gmail to start
            // first.
            new DeviceManager().SetServiceSettings(Service(BackupScenarios.DocsId, "Google Docs", docsUser, "Documents", "Others"), device, null, key);
            new DeviceManager().SetServiceSettings(Service(BackupScenarios.GmailId, "Gmail", "sample", "Contacts", "Messages"), device, null, key);
        }

        /// <summary>
        /// Builds one service's settings: enabled, last state Success, no error, with the given
        /// sign-in user and the data types chosen for backup. The thread test passes no data types,
        /// so that list is empty.
        /// </summary>
        static ServiceSettings Service(string id, string name, string user, params string[] dataTypes)
        {
            ServiceSettings service = new ServiceSettings();
            service.SetSetting("service.serviceId", id);
            service.SetSetting("service.name", name);
            service.SetSetting("service.CEK", "stand-in-key");
            service.SetSetting("service.enabled", "true");
            service.SetSetting("service.backupFrom", string.Empty);
            service.SetSetting("service.backupState", BackupStatus.Success.ToString());
            service.SetSetting("service.backupError", string.Empty);
            service.SetSetting("service.autheticationId", user);
            service.SetSetting("service.authenticationPwd", "secret");
            service.SetSetting("service.userSelectedDataType", new List<string>(dataTypes));
            service.SetSetting("service.legend", "C0504D");
            return service;
        }
    }

    /// <summary>
    /// The scenarios, run in the program's AppDomain beside its UI thread; they reach the UI
    /// through Invoke and act as the user's clicks do.
    /// </summary>
    public static class BackupScenarios
    {
        /// <summary>
        /// The service ids the layout writes as service.serviceId, and by which tiles are found.
        /// </summary>
        public const string GmailId = "D18C7A12-7F80-4d3f-9EE0-1F3953DC4790";
        public const string DocsId = "8E6D117A-F91C-4fc4-9A77-A0739981BCA0";
        /// <summary>
        /// The program's own resource strings, so each expected text matches what the window shows.
        /// </summary>
        static readonly ResourceManager Resources = new ResourceManager("SelleTor.CloudCatcher.Properties.Resources", typeof(JALREMEXMainForm).Assembly);

        /// <summary>
        /// Presses Backup Now in the top pane and checks the running state while Gmail is in
        /// progress. It then waits for success and checks the files, tiles, tray menu, animation
        /// and success balloon.
        /// </summary>
        public static void BackupNow(string drive)
        {
            JALREMEXMainForm form = Ready();
            // Subscribed before the click, so the first service's start is not missed.
            List<string> started = Started();
            TopPane top = Field<TopPane>(form, "ctrlTopPane");
            // Run on the UI thread. Click returns true only to give OnUi a value to return.
            OnUi(form, () => Click(Field<Control>(top, "imgBtnBackupNow")));

            // While it runs: the top pane, the running service's tile and the tray.
            WaitFor(() => Status(form) == Resources.GetString("TopPane_StatusInfo_Ongoing_Text") && State(form, GmailId) == "Started", "the backup to show in progress");
            // All checks run in one UI call, so they see one consistent moment of the window.
            OnUi(form, () =>
            {
                // While a run is in progress, the same button carries the tag StopBackup. It goes
                // back to BackupNow after success, as checked below.
                Assert.Equal("StopBackup", Field<Control>(top, "imgBtnBackupNow").Tag);
                Assert.Equal(Resources.GetString("TrayMenu_StopBackup_Text"), Field<ToolStripMenuItem>(form, "toolStripMenuItmBackup").Text);
                Assert.True(TrayAnimating(form), "the tray icon is not animated");
                Assert.Contains(Resources.GetString("TopPane_StatusInfo_Ongoing_Text"), Tooltip(form));
                return true;
            });

            // The top pane's status label turning to success is the signal that the whole run has
            // ended.
            WaitFor(() => Status(form) == Resources.GetString("TopPane_StatusInfo_Success_Text"), "the top pane to show the success");
            // Gmail before Google Docs, the reverse of the order LayOut writes them in.
            Assert.Equal(new[] { "Gmail", "Google Docs" }, started);
            // Each service's data ends up under the device's Cloud Catcher folder, in one folder
            // per service and data type.
            Assert.True(File.Exists(Path.Combine(drive, "Cloud Catcher", "Gmail", "Messages", "welcome.eml")));
            Assert.True(File.Exists(Path.Combine(drive, "Cloud Catcher", "Google Docs", "Documents", "notes.txt")));
            OnUi(form, () =>
            {
                Assert.Equal("BackupNow", Field<Control>(top, "imgBtnBackupNow").Tag);
                foreach (string id in new[] { GmailId, DocsId })
                {
                    Assert.Equal("Success", State(form, id));
                    // Once its service has finished, each tile has a status icon.
                    Assert.NotNull(Field<PictureBox>(Tile(form, id), "pictBoxStatusIcon").Image);
                }
                Assert.False(TrayAnimating(form), "the tray icon is still animated");
                Assert.Equal(Resources.GetString("TrayMenu_BackupNow_Text"), Field<ToolStripMenuItem>(form, "toolStripMenuItmBackup").Text);
                return true;
            });
            // Polled apart from the UI checks, since the balloon may appear after the pane's
            // status. Balloon returns None until a balloon with exactly this text is open.
            WaitFor(() => Balloon(form, string.Format(Resources.GetString("Backup_State_Success_Tray_Message"), drive)) == ToolTipIcon.Info, "the success balloon");
        }

        /// <summary>
        /// Docs signs in as nobody, so this expects the failure status in the pane and Error_357
        /// for Google Docs in the details and on its tile. Gmail should still show Success, and an
        /// error balloon should appear.
        /// </summary>
        public static void Failure(string drive)
        {
            JALREMEXMainForm form = Ready();
            TopPane top = Field<TopPane>(form, "ctrlTopPane");
            OnUi(form, () => Click(Field<Control>(top, "imgBtnBackupNow")));

            string error = string.Format(Resources.GetString("Error_357"), "Google Docs");
            WaitFor(() => Status(form) == Resources.GetString("TopPane_StatusInfo_Failure_Text"), "the top pane to show the failure");
            OnUi(form, () =>
            {
                // Only the first 30 characters are compared, so the label need only begin with the
                // message. The message must be at least 30 characters long, or Substring throws.
                Assert.StartsWith(error.Substring(0, 30), Field<Label>(top, "lblDetails").Text);
                Assert.Equal("Success", State(form, GmailId));
                Assert.Equal("Error", State(form, DocsId));
                // The tile, unlike the label, must show the whole message.
                Assert.Equal(error, Tile(form, DocsId).StatusInfo);
                Assert.False(TrayAnimating(form), "the tray icon is still animated");
                return true;
            });
            WaitFor(() => Balloon(form, string.Format(Resources.GetString("Backup_State_Failure_Tray_Message"), drive)) == ToolTipIcon.Error, "the failure balloon");
        }

        /// <summary>
        /// Starts the backup from the tray menu and waits until Gmail is running and the item reads
        /// Stop Backup. It clicks the item again, then checks the stopped state and that Google
        /// Docs never ran.
        /// </summary>
        public static void Stop(string drive)
        {
            JALREMEXMainForm form = Ready();
            List<string> started = Started();
            ToolStripMenuItem trayItem = Field<ToolStripMenuItem>(form, "toolStripMenuItmBackup");
            OnUi(form, () => { trayItem.PerformClick(); return true; });
            // Both must hold before the second click, so that it acts while Gmail is running and
            // the item offers to stop.
            WaitFor(() => State(form, GmailId) == "Started" && OnUi(form, () => trayItem.Text) == Resources.GetString("TrayMenu_StopBackup_Text"), "Gmail's backup to start");
            OnUi(form, () => { trayItem.PerformClick(); return true; });

            WaitFor(() => Status(form) == Resources.GetString("TopPane_StatusInfo_Failure_Text"), "the top pane to show the stop");
            // Error_501 formatted with Gmail: the stop is reported against the service that was
            // running.
            string stopped = string.Format(Resources.GetString("Error_501"), "Gmail");
            OnUi(form, () =>
            {
                // Compared after Trim, so only whitespace around the label's text may differ.
                Assert.Equal(stopped, Field<Label>(Field<TopPane>(form, "ctrlTopPane"), "lblDetails").Text.Trim());
                Assert.Equal(stopped, Tile(form, GmailId).StatusInfo);
                Assert.Equal(Resources.GetString("TrayMenu_BackupNow_Text"), trayItem.Text);
                Assert.False(TrayAnimating(form), "the tray icon is still animated");
                return true;
            });
            WaitFor(() => Balloon(form, string.Format(Resources.GetString("Backup_State_Failure_Tray_Message"), drive)) == ToolTipIcon.Error, "the failure balloon");
            // Waits longer than one cloud call (1500 ms), so a queued service that was still going
            // to start would have shown up in started.
            Thread.Sleep(2000);
            Assert.Equal(new[] { "Gmail" }, started);
            // The engine is idle, and nothing of Google Docs was written to the device.
            Assert.False(BackupEngine.Instance.IsBackupInProgress);
            Assert.False(Directory.Exists(Path.Combine(drive, "Cloud Catcher", "Google Docs")));
        }

        /// <summary>
        /// The services whose backup the engine starts, in order.
        /// </summary>
        static List<string> Started()
        {
            List<string> started = new List<string>();
            // The handler may run on another thread than the scenario's, hence the lock around
            // Add. The list is returned live and fills as the run proceeds.
            BackupEngine.Instance.OnBackupStarted += delegate(BackupEventArgs args) { lock (started) { started.Add(args.ServiceSettings.GetSetting("service.name").ToString()); } };
            return started;
        }

        static string Status(JALREMEXMainForm form)
        {
            // The text of the top pane's status label, read on the UI thread.
            return OnUi(form, () => Field<Label>(Field<TopPane>(form, "ctrlTopPane"), "lblBackupStatusInfo").Text);
        }

        static ServiceControl Tile(JALREMEXMainForm form, string id)
        {
            // Single throws unless exactly one tile in the service pane has this id, so a missing
            // or duplicated tile fails the scenario.
            return Find<ServiceControl>(Field<ServicePane>(form, "serPane")).Single(tile => tile.ServiceId == id);
        }

        /// <summary>
        /// The backup state of the service its tile shows.
        /// </summary>
        static string State(JALREMEXMainForm form, string id)
        {
            // Reads the tile's own settings object, so this is the state the window holds.
            return OnUi(form, () => Tile(form, id).ServiceObject.GetSetting("service.backupState").ToString());
        }

        static bool TrayAnimating(JALREMEXMainForm form)
        {
            // Calls AnimationManager's private IsAnimationStarted for the tray animation on the
            // form's own manager, and casts the boxed result back to bool.
            return (bool)typeof(AnimationManager).GetMethod("IsAnimationStarted", Private).Invoke(Field<AnimationManager>(form, "aniNotifyIconAniMgr"), new object[] { AnimationManager.ANIMATION_TYPE.TRAY });
        }

        /// <summary>
        /// The tray's tooltip (the TrayNotificationBalloon the mouse over the icon shows), closed
        /// again once read.
        /// </summary>
        static string Tooltip(JALREMEXMainForm form)
        {
            // The mouse-move handler is called directly with a null sender. The balloon it opens
            // is then read from the tray icon's Tag on the next line.
            typeof(JALREMEXMainForm).GetMethod("notiIconTray_MouseMove", Private).Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0) });
            TrayNotificationBalloon tooltip = (TrayNotificationBalloon)Field<NotifyIcon>(form, "notiIconTray").Tag;
            string text = Field<Label>(tooltip, "lblText").Text;
            tooltip.Close();
            return text;
        }

        /// <summary>
        /// The icon of the tray balloon with this text (Mono shows it as a form), or None.
        /// </summary>
        static ToolTipIcon Balloon(JALREMEXMainForm form, string text)
        {
            // Balloons are found among the open forms by the type name BalloonWindow and their
            // private text field. FirstOrDefault yields ToolTipIcon.None, the enum's default, when
            // none matches.
            return OnUi(form, () => Application.OpenForms.Cast<Form>().Where(open => open.GetType().Name == "BalloonWindow" && Field<string>(open, "text") == text)
                .Select(open => Field<ToolTipIcon>(open, "icon")).FirstOrDefault());
        }

        static JALREMEXMainForm Ready()
        {
            // The splash screen hands over the main window, whose handle must exist before Invoke
            // can be used on it.
            WaitFor(() => Splasher.Instance().MainForm != null && Splasher.Instance().MainForm.IsHandleCreated, "the main window");
            JALREMEXMainForm form = (JALREMEXMainForm)Splasher.Instance().MainForm;
            // The Gmail tile's presence shows the services are loaded into the pane, not only that
            // UIReady is set.
            WaitFor(() => OnUi(form, () => form.UIReady && Find<ServiceControl>(form).Any(tile => tile.ServiceId == GmailId)), "the main window to be ready");
            return form;
        }

        static bool Click(Control control)
        {
            // Calling OnClick directly raises Click even on a disabled control, so the control's
            // state is asserted first.
            Assert.True(control.Enabled, control.Name + " is disabled");
            // Raised with a left-button MouseEventArgs, so handlers that read the button see a
            // left click.
            typeof(Control).GetMethod("OnClick", Private).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            return true;
        }
    }
}
