/*
 * Starts the program as a single instance. Main reads a "Minimized" command-line flag, attaches
 * exit and exception handlers, and asks HostController whether another instance is running. If
 * none is, it applies the configured culture, shows a splash unless minimized, and starts a
 * five-second timer that closes the splash through Splasher. It then starts the host with the
 * settings and runs the main form at zero opacity until Splasher reveals it. Otherwise it finds
 * the other instance's window, restores it or sends a message to its thread windows, and exits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using Selletor.CloudBackup.BootStrapper;
using Selletor.CloudBackup.Host;
using System.Runtime.InteropServices;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.ExceptionBlock;
using SelleTor.CloudCatcher.Properties;
using System.Globalization;
using System.Resources;



namespace SelleTor.CloudCatcher
{
    static class JalremexApp
    {

        /// <summary>
        /// Set only in Main, before any form exists; Splasher.CloseSplash reads it to decide
        /// whether the main form becomes visible or stays hidden.
        /// </summary>
        public static bool HideMainWindow = false;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Signature EnumThreadWindows calls back for each window; returning true keeps the
        /// enumeration going.
        /// </summary>
        public delegate bool EnumThreadDelegate(IntPtr hWnd, IntPtr lParam);
        [DllImport("user32.dll")]
        static extern bool EnumThreadWindows(uint dwThreadId, EnumThreadDelegate lpfn, IntPtr lParam);

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImportAttribute("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        const int SW_RESTORE = 9; //Restore window 
        [DllImportAttribute("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Any failure during startup lands in one of the catches below, which stop the host,
            // log the error and show its message.
            try
            {
                string[] arguments = Environment.GetCommandLineArgs();
                // The first element is the executable path, which is logged too; the match is
                // case-sensitive after trimming, so " Minimized " sets the flag and "minimized"
                // does not.
                foreach (string arg in arguments)
                {
                    Logger.LogMessage("arg :: " + arg.ToString());
                    if (arg.Trim() == "Minimized")
                    {
                        HideMainWindow = true;
                        break;
                    }
                }
                // Both calls must come before the first window is created, which is why they run
                // before the splash and main form.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Stopping the host on ApplicationExit covers a normal shutdown; the catches below
                // cover a failed startup.
                Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
                // ThreadException catches errors on the UI thread; UnhandledException catches
                // errors on other threads.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionFunction);

                HostController hostController = HostController.Instance;
                if (!hostController.IsApplicationRunning())
                {
                    ConfigurationManager configurationManager = new ConfigurationManager();
                    ApplicationSettings applicationSettings = configurationManager.GetApplicationConfiguration();
                    //
                    // Set Culture Info of this application from configuration settings
                    string culture;
                    // If the setting is absent, the thread's default culture stays. A value such
                    // as "fr-FR" sets the UI culture and resource lookups. An invalid name makes
                    // the CultureInfo constructor throw, which the general catch reports as "Error
                    // at start up".
                    if (applicationSettings.GetSetting("app.culture") != null)
                    {
                        culture = applicationSettings.GetSetting("app.culture").ToString();

                        CultureInfo cif = new CultureInfo(culture);
                        Thread.CurrentThread.CurrentUICulture = cif;

                        // Setting Resources.Culture makes the typed resource properties use this
                        // culture whatever thread reads them.
                        Resources.Culture = cif;
                    }

                    Splash frmSplash = null;
                    // No splash when started minimized, so CloseSplash finds splashForm null and
                    // skips that part.
                    if (!HideMainWindow)
                    {
                        frmSplash = new Splash();
                        Splasher.Instance().SplashForm = frmSplash;
                        frmSplash.Show();

                    }
                    // Add a timer to cover the un handled splash screen
                    System.Windows.Forms.Timer spalshTimer = new System.Windows.Forms.Timer();
                    // A Windows Forms timer ticks only once the message loop runs, so the splash
                    // is closed about five seconds after Application.Run starts, however long
                    // StartApplication takes.
                    spalshTimer.Interval = 5000; // Check the error in 5 Sec i.e after 5 Sec the splash will be removed by force .
                    spalshTimer.Tick += new EventHandler(spalshTimer_Tick);
                    spalshTimer.Start();

                    // The host is started before the main form is built.
                    hostController.StartApplication(applicationSettings);

                    JALREMEXMainForm mainForm = new JALREMEXMainForm(HideMainWindow);
                    // The form starts not ready and fully transparent, so it stays unseen behind
                    // the splash until CloseSplash sets UIReady and opacity.
                    mainForm.UIReady = false;
                    mainForm.PasswordValidIfLockMode = false;
                    mainForm.Opacity = 0;
                    // Assigning MainForm makes Splasher snapshot the menu item states now. It also
                    // has to happen before the first timer tick, or CloseSplash would find no main
                    // form to reveal.
                    Splasher.Instance().MainForm = mainForm;
                    Application.Run(mainForm);

                }
                else
                {
                    string procName = "SelleTor.CloudCatcher";

                    Process currentProcess = Process.GetCurrentProcess();

                    // Drops a trailing ".exe" if the name carries one, so "App.exe" becomes "App".
                    int exeIndex = currentProcess.ProcessName.LastIndexOf(".exe");
                    if (exeIndex > -1)
                    {
                        procName = currentProcess.ProcessName.Remove(currentProcess.ProcessName.LastIndexOf(".exe"));
                    }
                    else
                    {
                        procName = currentProcess.ProcessName;
                    }

                    Process[] processes = Process.GetProcessesByName(procName);

                    // Chooses the other instance: with processes [this one, another], index 1 is
                    // taken. Otherwise the first entry is used.
                    int processIndex = 0;
                    if (processes.Length > 1)
                    {
                        if (processes[0].Id == currentProcess.Id)
                            processIndex = 1;
                    }
                    // MainWindowHandle is zero when that process shows no main window, for example
                    // when it started minimized. In that case its thread windows are enumerated
                    // instead.
                    IntPtr result = processes[processIndex].MainWindowHandle;

                    if (result == IntPtr.Zero)
                    {

                        ProcessThreadCollection threads = processes[processIndex].Threads;
                        foreach (ProcessThread thread in threads)
                        {
                            // Mono lists a process's threads without their details (null).
                            if (thread != null)
                            {
                                EnumThreadWindows((uint)thread.Id, new EnumThreadDelegate(EnumThreadCallback), IntPtr.Zero);
                            }
                        }

                    }
                    else
                    {
                        // A minimized window is restored first, so SetForegroundWindow brings up a
                        // usable window rather than a taskbar button.
                        if (IsIconic(result))
                        {
                            //Restore the process window from minimized state before bring to foreground.
                            ShowWindowAsync(result, SW_RESTORE);
                        }
                        SetForegroundWindow(result);

                        Selletor.CloudBackup.Host.HostController.Instance.StopApplication();
                    }

                    // No message loop was started in this branch, so Main returns and the second
                    // instance ends.
                    Application.Exit();

                }

            }
            catch (JALREMEXException jalremexException)
            {
                Selletor.CloudBackup.Host.HostController.Instance.StopApplication();
                ExceptionManager exceptionManager = new ExceptionManager();
                exceptionManager.LogException(jalremexException);
                MessageBox.Show(jalremexException.Message);

            }
            catch (System.Exception ex)
            {
                Selletor.CloudBackup.Host.HostController.Instance.StopApplication();
                // Other exceptions are wrapped with the generic code so ExceptionManager logs them
                // like JALREMEXException; the user sees the original message.
                JALREMEXException jalremexWrapException = new JALREMEXException("Error at start up", ex);
                jalremexWrapException.Code = JALREMEXExceptionCode.GENERIC_ERROR_CODE;
                ExceptionManager exceptionManager = new ExceptionManager();
                exceptionManager.LogException(jalremexWrapException);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Stops and disposes its timer before closing the splash, so it runs only once.
        /// </summary>
        private static void spalshTimer_Tick(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Timer)sender).Stop();
            ((System.Windows.Forms.Timer)sender).Dispose();
            Splasher.Instance().CloseSplash();

        }

        /// <summary>
        /// Handling ThreadException keeps the UI message loop running after the error. The empty
        /// catch keeps a failure in showing or logging from escaping the handler.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs args)
        {
            try
            {
                MessageBox.Show(args.Exception.Message);
                if (args.Exception.StackTrace != null)
                    Logger.LogMessage("Unhandled Application_ThreadException Exception :- " + args.Exception.Message + " STACK TRACE :-" + args.Exception.StackTrace);
                else
                    Logger.LogMessage("Unhandled Application_ThreadException Exception :- " + args.Exception.Message);
            }
            catch { }
        }

        /// <summary>
        /// Handles exceptions from non-UI threads. If ExceptionObject is not an Exception, the cast
        /// fails and the catch shows its ToString instead.
        /// </summary>
        private static void UnhandledExceptionFunction(object sender, UnhandledExceptionEventArgs args)
        {
            try
            {
                Exception error = (Exception)args.ExceptionObject;
                MessageBox.Show(error.Message);
                if (error.StackTrace != null)
                    Logger.LogMessage("Unhandled Application_Exception Exception :- " + error.Message + " STACK TRACE :-" + error.StackTrace);
                else
                    Logger.LogMessage("Unhandled Application_Exception Exception :- " + error.Message);
            }
            catch
            {
                MessageBox.Show(args.ExceptionObject.ToString());
            }

        }




        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            HostController hostController = HostController.Instance;
            hostController.StopApplication();

        }

        // This function is called by EnumThreadWindows; 
        private static bool EnumThreadCallback(IntPtr hWnd, IntPtr lParam)
        {
            // Sends message 1025 to each window of the other instance's threads.
            SendMessage(hWnd, 1025, IntPtr.Zero, IntPtr.Zero);
            return true;
        }
    }


}
