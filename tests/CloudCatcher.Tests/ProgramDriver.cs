using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using SelleTor.CloudCatcher;
using Xunit;

namespace CloudCatcher.Tests
{
    /// <summary>
    /// The program started from its entry point (SelleTor.CloudCatcher.exe) in an AppDomain of its
    /// own, with its config but the stand-in device folders given (folders of a temp folder,
    /// Root), and the user's data in Root too. The scenarios of one static class run in that
    /// AppDomain beside the program's UI thread.
    /// </summary>
    public sealed class ProgramUnderTest : IDisposable
    {
        public readonly string Build = AppDomain.CurrentDomain.BaseDirectory;
        public readonly string Root;
        public readonly AppDomain Domain;
        readonly string oldAppData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly Type scenarios;
        readonly List<string> mounted = new List<string>();
        Thread program;

        public ProgramUnderTest(string name, Type scenarios, params string[] devices)
        {
            Root = Path.Combine(Path.GetTempPath(), "scc-" + name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "AppData"));
            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(Build, "SelleTor.CloudCatcher.exe.config"));
            ((XmlElement)config.SelectSingleNode("/configuration/appSettings/add[@key='StandInDeviceFolders']"))
                .SetAttribute("value", string.Join(";", devices.Select(Folder)));
            config.Save(Path.Combine(Root, "app.config"));
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = Build;
            setup.ConfigurationFile = Path.Combine(Root, "app.config");
            Domain = AppDomain.CreateDomain(name, null, setup);
            this.scenarios = scenarios;
        }

        public string Folder(string name)
        {
            return Path.Combine(Root, name);
        }

        /// <summary>
        /// Mounts a new file system of this many bytes (no space kept back) on the folder.
        /// </summary>
        public void Mount(string folder, int bytes)
        {
            MountImage(folder, bytes);
            mounted.Add(folder);
        }

        /// <summary>
        /// Mount without the unmount at the end of the test: the caller unmounts the folder.
        /// </summary>
        internal static void MountImage(string folder, int bytes)
        {
            string image = folder + ".img";
            File.WriteAllBytes(image, new byte[bytes]);
            Assert.Equal(0, Shell("mkfs.ext2", "-q -m 0 \"" + image + "\""));
            Directory.CreateDirectory(folder);
            Assert.Equal(0, Shell("mount", "-o loop \"" + image + "\" \"" + folder + "\""));
        }

        /// <summary>
        /// Starts the program. Unless the test wrote them, the user's settings are the first
        /// run's with the weekly update check on another day than today: the stand-in update
        /// source offers a newer version, which the program would install and exit for.
        /// </summary>
        public void Start()
        {
            string settings = Path.Combine(Root, "AppData", "SCC", "ApplicationConfig.xml");
            if (!File.Exists(settings))
            {
                XmlDocument document = new XmlDocument();
                document.Load(Path.Combine(Build, "ApplicationConfigBase.xml"));
                document.SelectSingleNode("//setting[@name='appUpdate.dayOfWeek']/value").InnerText = DateTime.Today.AddDays(1).DayOfWeek.ToString();
                Directory.CreateDirectory(Path.GetDirectoryName(settings));
                document.Save(settings);
            }
            program = new Thread(() => Domain.ExecuteAssembly(Path.Combine(Build, "SelleTor.CloudCatcher.exe")));
            program.IsBackground = true;
            program.Start();
        }

        public bool Ended(int milliseconds)
        {
            return program.Join(milliseconds);
        }

        public void Run(string scenario, params object[] args)
        {
            string failure = Run(scenarios, scenario, args);
            Assert.True(failure == null, failure);
        }

        string Run(Type type, string scenario, params object[] args)
        {
            ScenarioRunner runner = (ScenarioRunner)Domain.CreateInstanceAndUnwrap(typeof(ScenarioRunner).Assembly.FullName, typeof(ScenarioRunner).FullName);
            return runner.Run(type.FullName, scenario, args);
        }

        /// <summary>
        /// Ends the program (Ui.Quit) and unloads it. A program that does not end fails the test;
        /// its message loop is then ended all the same, as unloading it, or the process's end,
        /// would abort it into the message box its start shows for the abort, and wait on it.
        /// </summary>
        public void Dispose()
        {
            string failure = null;
            if (program != null && program.IsAlive)
            {
                failure = Run(typeof(Ui), "Quit");
            }
            bool ended = program == null || program.Join(60000);
            if (!ended)
            {
                Run(typeof(Ui), "EndMessageLoop");
            }
            if (program == null || program.Join(30000))
            {
                AppDomain.Unload(Domain);
            }
            foreach (string folder in mounted)
            {
                Shell("umount", "-l \"" + folder + "\"");
            }
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldAppData);
            Environment.SetEnvironmentVariable("SCC_CLOUD_ACCOUNTS", null);
            Environment.SetEnvironmentVariable("SCC_CLOUD_LATENCY_MS", null);
            Directory.Delete(Root, true);
            Assert.True(ended, "the program did not end " + failure);
        }

        internal static int Shell(string command, string arguments)
        {
            Process process = Process.Start(command, arguments);
            process.WaitForExit();
            return process.ExitCode;
        }
    }

    /// <summary>
    /// Runs a scenario in the program's AppDomain and hands back its failure as text.
    /// </summary>
    public class ScenarioRunner : MarshalByRefObject
    {
        public string Run(string scenarios, string scenario, object[] args)
        {
            try
            {
                typeof(ScenarioRunner).Assembly.GetType(scenarios).GetMethod(scenario).Invoke(null, args);
                return null;
            }
            catch (TargetInvocationException error)
            {
                return error.InnerException.ToString();
            }
        }
    }

    /// <summary>
    /// What the scenarios share: they reach the program's UI thread through its main form and
    /// wait for what they need, never longer than a minute.
    /// </summary>
    public static class Ui
    {
        public const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// The UI thread's, as the last call there found it.
        /// </summary>
        static SynchronizationContext ui;

        /// <summary>
        /// Ends the program as the tray's Exit does once confirmed. A dialog or message box that a
        /// failed step left open is closed first: its modal loop would keep the program running.
        /// </summary>
        public static void Quit()
        {
            Form form = Splasher.Instance().MainForm;
            if (form != null && !form.IsDisposed)
            {
                WaitFor(() => OnUi(form, () =>
                {
                    List<Form> dialogs = Application.OpenForms.Cast<Form>().Where(open => open != form && open.Modal && open.Visible).ToList();
                    dialogs.ForEach(dialog => dialog.Close());
                    return dialogs.Count == 0;
                }), "the dialogs to close");
                Post(form, new MethodInvoker(() => typeof(JALREMEXMainForm).GetMethod("ProcessExitConfirmation", Private).Invoke(form, new object[] { true })));
            }
        }

        /// <summary>
        /// Ends the UI thread's message loop, whatever is left on it.
        /// </summary>
        public static void EndMessageLoop()
        {
            if (ui != null)
            {
                ui.Post(delegate { Application.ExitThread(); }, null);
            }
        }

        /// <summary>
        /// The program's main window once it is ready.
        /// </summary>
        public static JALREMEXMainForm Ready()
        {
            WaitFor(() => Splasher.Instance().MainForm != null && Splasher.Instance().MainForm.IsHandleCreated, "the main window");
            JALREMEXMainForm form = (JALREMEXMainForm)Splasher.Instance().MainForm;
            WaitFor(() => OnUi(form, () => form.UIReady), "the main window to be ready");
            return form;
        }

        /// <summary>
        /// Runs the call on the control's UI thread (at once on that thread) and hands back its
        /// result, or throws what it threw. A call queued on a window that Mono then makes anew
        /// (as the main form does when it is first activated) is lost, so one not started within
        /// 5 seconds is queued again.
        /// </summary>
        public static T OnUi<T>(Control control, Func<T> call)
        {
            if (!control.InvokeRequired)
            {
                return call();
            }
            int taken = 0;
            T result = default(T);
            ExceptionDispatchInfo error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            MethodInvoker once = () =>
            {
                if (Interlocked.Exchange(ref taken, 1) == 0)
                {
                    ui = SynchronizationContext.Current;
                    try
                    {
                        result = call();
                    }
                    catch (Exception exception)
                    {
                        error = ExceptionDispatchInfo.Capture(exception is TargetInvocationException ? exception.InnerException : exception);
                    }
                    done.Set();
                }
            };
            for (int i = 0; i < 12 && !done.WaitOne(i == 0 ? 0 : 5000); i++)
            {
                if (Thread.VolatileRead(ref taken) == 0)
                {
                    Post(control, once);
                }
            }
            Assert.True(done.WaitOne(0), "the UI thread did not answer");
            if (error != null)
            {
                error.Throw();
            }
            return result;
        }

        /// <summary>
        /// Queues the call on the control's UI thread, once the control's window exists (under
        /// Mono a form has none for a moment while it makes a new one).
        /// </summary>
        public static void Post(Control control, Delegate call)
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    control.BeginInvoke(call);
                    return;
                }
                catch (InvalidOperationException) when (i < 600)
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// A mouse click as the X server hands it in: posted to the control's window, so the
        /// message loop dispatches it and then sees a dialog it closed (a call through Invoke
        /// runs under Mono where the loop does not look).
        /// </summary>
        public static void MouseClick(Control ui, Control control)
        {
            Type message = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo post = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new Type[] { typeof(IntPtr), message, typeof(IntPtr), typeof(IntPtr) }, null);
            IntPtr handle = OnUi(ui, () => control.Handle);
            IntPtr at = (IntPtr)(((control.Height / 2) << 16) | (control.Width / 2));
            post.Invoke(null, new object[] { handle, Enum.ToObject(message, 0x0201), (IntPtr)1, at });
            post.Invoke(null, new object[] { handle, Enum.ToObject(message, 0x0202), IntPtr.Zero, at });
        }

        public static void WaitFor(Func<bool> condition, string what)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(waited.ElapsedMilliseconds < 60000, "Timed out waiting for " + what);
                Thread.Sleep(100);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        public static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T found in Find<T>(child))
                {
                    yield return found;
                }
            }
        }
    }
}
