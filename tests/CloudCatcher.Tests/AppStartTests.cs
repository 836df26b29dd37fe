/*
 * xUnit tests that launch the program and drive it from scenario methods. Most tests call Start,
 * which runs SetMinimized inside the program's domain and then starts the program. Each test then
 * runs one AppScenarios method by name through app.Run, passing plain values such as folder paths.
 * That scenario waits for the main form and checks it on its UI thread. The single-instance test
 * instead starts two separate processes under mono. xUnit builds a new instance for every test, so
 * each test gets its own ProgramUnderTest and AtStart folder, and Dispose tears them down.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using SelleTor.CloudCatcher;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Host;
using Xunit;
using static CloudCatcher.Tests.Ui;

namespace CloudCatcher.Tests
{
    /// <summary>
    /// Starts the program (SelleTor.CloudCatcher.exe, through its entry point) in an AppDomain of
    /// its own, with its config but the stand-in device folders AtStart and Added of a temp
    /// folder, and the user's data in that temp folder too. AtStart is a new device (nothing set
    /// up on it), present at the start.
    /// </summary>
    public class AppStartTests : IDisposable
    {
        /// <summary>
        /// The two names match the folders that the scenarios build from app.Root. AtStart is
        /// created by the constructor; Added is created and deleted by DevicesComeAndGo.
        /// </summary>
        readonly ProgramUnderTest app = new ProgramUnderTest("app", typeof(AppScenarios), "AtStart", "Added");

        public AppStartTests()
        {
            Directory.CreateDirectory(app.Folder("AtStart"));
        }

        public void Dispose()
        {
            app.Dispose();
        }

        /// <summary>
        /// SetMinimized runs first so that the static flag is already set when the program starts.
        /// </summary>
        void Start(bool minimized)
        {
            app.Run("SetMinimized", minimized);
            app.Start();
        }

        Process StartProcess(string arguments)
        {
            // The path is quoted so a build folder with spaces stays one argument. The rest is the
            // program's command line, such as "Minimized" or nothing.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(app.Build, "SelleTor.CloudCatcher.exe") + "\" " + arguments);
            start.UseShellExecute = false;
            start.WorkingDirectory = app.Build;
            // Points the user's config folder at the temp root, so the settings file the test
            // polls for is written under app.Root/AppData.
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(app.Root, "AppData");
            return Process.Start(start);
        }

        [Fact]
        public void StartShowsTheSplashThenTheMainWindowAndTheTrayIcon()
        {
            Start(false);
            app.Run("SplashThenMainWindow");
        }

        [Fact]
        public void StartedMinimizedShowsOnlyTheTrayIcon()
        {
            Start(true);
            app.Run("OnlyTrayIcon");
        }

        [Fact]
        public void ASecondStartExitsAndLeavesTheFirstRunning()
        {
            Process first = StartProcess("Minimized");
            try
            {
                // The first copy holds its lock once it reads the user's settings.
                string settings = Path.Combine(app.Root, "AppData", "SCC", "ApplicationConfig.xml");
                // Polls every 100 ms for up to 300 tries, about 30 s in all.
                for (int i = 0; i < 300 && !File.Exists(settings); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.True(File.Exists(settings), "the first copy did not start");
                Process second = StartProcess(string.Empty);
                // The second copy must end on its own within 60 s with exit code 0, and the first
                // copy must still be running a second later.
                Assert.True(second.WaitForExit(60000), "the second copy kept running");
                Assert.Equal(0, second.ExitCode);
                Thread.Sleep(1000);
                Assert.False(first.HasExited, "the first copy ended");
            }
            finally
            {
                // Even when an assertion failed, the first copy is killed if it is still running,
                // and the test waits for it to end.
                if (!first.HasExited)
                {
                    first.Kill();
                }
                first.WaitForExit();
            }
        }

        [Fact]
        public void DevicesAttachedAtStartOrWhileRunningAreListedAndRemovedOnesDropped()
        {
            Start(false);
            app.Run("DevicesComeAndGo", app.Root);
        }

        [Fact]
        public void ExitFromTheTrayAsksWhileBackupsAreQueuedAndEndsTheProgram()
        {
            Start(false);
            app.Run("ExitWithQueuedBackup", app.Folder("AtStart"));
            // The scenario only waits for the main form to be disposed; this checks that the whole
            // program ended within 30000 ms.
            Assert.True(app.Ended(30000), "the program did not end");
        }

        [Fact]
        public void EveryScreenOpensWithoutAMissingResource()
        {
            Start(false);
            app.Run("Screens");
        }
    }

    /// <summary>
    /// The scenarios, run in the program's AppDomain beside its UI thread; they reach the UI
    /// through Invoke.
    /// </summary>
    public static class AppScenarios
    {
        public static void SetMinimized(bool minimized)
        {
            // Sets the static field by reflection, with a null target, on the type looked up by
            // name in the program's assembly.
            JalremexApp().GetField("HideMainWindow").SetValue(null, minimized);
        }

        public static void SplashThenMainWindow()
        {
            JALREMEXMainForm form = MainForm();
            // The splash shows until the main form is ready.
            Assert.True(OnUi(form, () => !form.UIReady && Splasher.Instance().SplashForm is Splash && Splasher.Instance().SplashForm.Visible), "no splash before the main window");
            // UIReady is polled on the UI thread. Once it is true, no Splash may remain among the
            // open forms, and both the window and the tray icon must be visible.
            WaitFor(() => OnUi(form, () => form.UIReady), "the main window to be ready");
            OnUi(form, () =>
            {
                Assert.Empty(Application.OpenForms.OfType<Splash>());
                Assert.True(form.Visible);
                Assert.True(TrayIcon(form).Visible);
                return true;
            });
        }

        public static void OnlyTrayIcon()
        {
            JALREMEXMainForm form = MainForm();
            // Started minimized, SplashForm is null at this point, not merely hidden.
            Assert.Null(Splasher.Instance().SplashForm);
            WaitFor(() => OnUi(form, () => form.UIReady), "the main window to be ready");
            OnUi(form, () =>
            {
                // The tray icon's own balloon aside.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), open => open.Visible && open.GetType().DeclaringType != typeof(NotifyIcon));
                Assert.True(TrayIcon(form).Visible);
                return true;
            });
        }

        public static void DevicesComeAndGo(string root)
        {
            string atStart = Path.Combine(root, "AtStart");
            string added = Path.Combine(root, "Added");
            JALREMEXMainForm form = MainForm();
            WaitFor(() => OnUi(form, () => form.UIReady), "the main window to be ready");
            // At first only AtStart is listed, because Added does not exist yet.
            Assert.Equal(new[] { atStart }, ListedDevices(form));
            Directory.CreateDirectory(added);
            // Creating the folder while the program runs must bring it into the list.
            // ListedDevices sorts ordinally, so Added comes before AtStart ('d' < 't').
            WaitFor(() => ListedDevices(form).SequenceEqual(new[] { added, atStart }), "the device plugged in to be listed");
            Directory.Delete(added);
            // Deleting the folder must drop it again and leave AtStart listed.
            WaitFor(() => ListedDevices(form).SequenceEqual(new[] { atStart }), "the device removed to be dropped");
        }

        public static void ExitWithQueuedBackup(string drive)
        {
            JALREMEXMainForm form = MainForm();
            WaitFor(() => OnUi(form, () => form.UIReady), "the main window to be ready");
            // A backup of the device waits for its time, as one the service holds back does.
            ServiceSettings service = new ServiceSettings();
            // The settings carry only an id and a name. Scheduling one hour ahead keeps the backup
            // queued for the whole exit dialog.
            service.SetSetting("service.serviceId", "gmail-service");
            service.SetSetting("service.name", "Gmail");
            // GetDevice receives the AtStart folder path that the test passed in.
            new Scheduler().Schedule(service, HostController.Instance.GetDevice(drive), DateTime.Now.AddHours(1));
            ToolStripMenuItem exit = TrayExit(form);

            // Cancel keeps the program running.
            Post(form, new MethodInvoker(exit.PerformClick));
            // The click is posted rather than run inside OnUi. Answer then polls for the visible
            // confirmation and clicks its Cancel button.
            ExitConfirmationForm confirmation = Answer(form, "btnCancel");
            WaitFor(() => !OnUi(form, () => confirmation.Visible), "the confirmation to close");
            // After Cancel, the main form must be neither disposed nor back to not ready.
            Assert.False(OnUi(form, () => form.IsDisposed || !form.UIReady), "the program ended on Cancel");

            Post(form, new MethodInvoker(exit.PerformClick));
            // The second try answers Exit, after which the main form must be disposed.
            Answer(form, "btnExit");
            WaitFor(() => form.IsDisposed, "the main window to close");
        }

        public static void Screens()
        {
            JALREMEXMainForm form = MainForm();
            WaitFor(() => OnUi(form, () => form.UIReady), "the main window to be ready");
            // Checks on the UI thread that the title equals Application_Name read straight from
            // the program's resource set and that the icon loaded. It also checks that three more
            // screens can be built and disposed without throwing.
            OnUi(form, () =>
            {
                // The main form's constructor logs what fails; its last steps ran.
                Assert.Equal(new ResourceManager("SelleTor.CloudCatcher.Properties.Resources", typeof(JALREMEXMainForm).Assembly).GetString("Application_Name"), form.Text);
                Assert.NotNull(form.Icon);
                new DeviceViewerPane().Dispose();
                new CloudBackupSettings().Dispose();
                new LockModePasswordForm(HostController.Instance.CurrentDevice).Dispose();
                return true;
            });
        }

        static Type JalremexApp()
        {
            return typeof(JALREMEXMainForm).Assembly.GetType("SelleTor.CloudCatcher.JalremexApp");
        }

        /// <summary>
        /// Waits for the confirmation the tray's Exit asks and gives the answer.
        /// </summary>
        static ExitConfirmationForm Answer(JALREMEXMainForm form, string button)
        {
            ExitConfirmationForm confirmation = null;
            // The assignment inside the lambda keeps the form that was found, so the visible
            // confirmation can be returned once the wait ends. Hidden confirmations are ignored.
            WaitFor(() => (confirmation = OnUi(form, () => Application.OpenForms.OfType<ExitConfirmationForm>().FirstOrDefault(open => open.Visible))) != null, "the exit confirmation");
            MouseClick(confirmation, Field<Button>(confirmation, button));
            return confirmation;
        }

        static JALREMEXMainForm MainForm()
        {
            // Waits for both the form and its window handle, since reaching the UI thread through
            // the form's Invoke needs a handle.
            WaitFor(() => Splasher.Instance().MainForm != null && Splasher.Instance().MainForm.IsHandleCreated, "the main window");
            return (JALREMEXMainForm)Splasher.Instance().MainForm;
        }

        static ToolStripMenuItem TrayExit(JALREMEXMainForm form)
        {
            // Reads private fields by reflection, so these names must match the main form's field
            // names.
            return (ToolStripMenuItem)typeof(JALREMEXMainForm).GetField("toolStripMenuItmExit", Private).GetValue(form);
        }

        static NotifyIcon TrayIcon(JALREMEXMainForm form)
        {
            return (NotifyIcon)typeof(JALREMEXMainForm).GetField("notiIconTray", Private).GetValue(form);
        }

        /// <summary>
        /// The drives of the devices the device viewer lists, sorted.
        /// </summary>
        static string[] ListedDevices(JALREMEXMainForm form)
        {
            return OnUi(form, () =>
            {
                List<string> drives = new List<string>();
                // Walks the whole control tree from the form with an explicit stack, collecting
                // the drive of every DeviceControl at any depth.
                Stack<Control> controls = new Stack<Control>(new Control[] { form });
                while (controls.Count > 0)
                {
                    Control control = controls.Pop();
                    if (control is DeviceControl)
                    {
                        drives.Add(((DeviceControl)control).Device.GetSetting("device.driveletter").ToString());
                    }
                    foreach (Control child in control.Controls)
                    {
                        controls.Push(child);
                    }
                }
                // The ordinal sort fixes the order, so the scenarios can compare the result with
                // SequenceEqual.
                drives.Sort(StringComparer.Ordinal);
                return drives.ToArray();
            });
        }
    }
}
