using System;
using System.Linq;
using System.Windows.Forms;
using Selletor.CloudBackup.BootStrapper;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.ExceptionBlock;
namespace SelleTor.CloudCatcher.Code
{
    // Class to handle update processing
    internal class AppUpdateManager
    {
        /// <summary>
        /// The control whose UI thread runs the final Application.Exit through BeginInvoke, so its
        /// window handle must exist before the restart is started.
        /// </summary>
        System.Windows.Forms.Control control;
        SCCAutoUpgradeAgent agent = new SCCAutoUpgradeAgent();
        public AppUpdateManager(System.Windows.Forms.Control callingControl)
        {
            control = callingControl;
        }
        //Method to check if upgrade is available for the application
        //Returns 600 if the check fails with an exception
        public int IsUpgradeAvailable()
        {
            try
            {
                ApplicationSettings appSettings = HostController.Instance.AppSettings;
                string version = appSettings.GetSetting("app.Version").ToString();
                string culture = appSettings.GetSetting("app.culture").ToString();
                // The check date is saved before the agent is called, so it is recorded even when
                // the check itself then fails.
                appSettings.SetSetting("appUpdate.LastUpdateCheck", DateTime.Today);
                ConfigurationManager cfm = new ConfigurationManager();
                cfm.SetApplicationConfiguration(appSettings);
                return agent.IsUpdateAvailable(version, culture);
            }
            catch (System.Exception ex)
            {
                Logger.LogMessage("Exception while app update Is available check - " + ex.Message);
                return 600;
            }
        }
        //Method to start the download of the available app update
        public void StartDownload()
        {
            try
            {
                Settings appSettings = HostController.Instance.AppSettings;
                string version = appSettings.GetSetting("app.Version").ToString();
                string culture = appSettings.GetSetting("app.culture").ToString();
                // The handler is attached before the download starts so that a completion raised
                // during StartUpdateDownload is still received.
                agent.OnDownloadComplete += new SCCAutoUpgradeAgent.DownloadComplete(agent_OnDownloadComplete);
                agent.StartUpdateDownload(version, culture);
            }
            catch (System.Exception ex)
            {
                Logger.LogMessage("Exception while app update start download - " + ex.Message);
            }
        }

        //Triggered event after download is complete
        void agent_OnDownloadComplete(object sender, SCCUpgradeArgs args)
        {
            try
            {
                int statuscode = args.StatusCode;
                // Only status 1 leads to an upgrade; any other status leaves the program running
                // unchanged.
                if (statuscode == 1)
                {
                    HostController.Instance.IsAppWaitingforUpgrade = true;
                    // During a backup only the waiting flag is set and the restart is not started
                    // here.
                    if (!HostController.Instance.IsBackUpInProgress)
                    {
                        StartTheRestarter();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.LogMessage("Exception in app update agent OnDownloadComplete event handler - " + ex.Message);
            }
        }

        //Method to start the restarter process to upgrade the application
        //and close SCC.
        public void StartTheRestarter()
        {
            try
            {
                Logger.LogMessage("Upgrade processing start");
                // The upgrade is handed to the agent first; if this throws, the exit is never
                // queued and the program keeps running.
                agent.ProcessAutoUpgrade();
                // Exit is posted to the control's UI thread because the download completion may be
                // raised on another thread. Under Mono a modal dialog's loop keeps the exit to
                // itself, so open dialogs are closed first and the exit follows from the main loop.
                control.BeginInvoke(new MethodInvoker(() =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                    {
                        dialog.Close();
                    }
                    Timer exit = new Timer();
                    exit.Interval = 200;
                    exit.Tick += delegate
                    {
                        exit.Stop();
                        Logger.LogMessage("Exit cloudcatcher");
                        Application.Exit();
                    };
                    exit.Start();
                }));
            }
            catch (System.Exception ex)
            {
                Logger.LogMessage("Exception while starting the restarter and exiting the application - " + ex.Message);
            }
        }
    }
}
