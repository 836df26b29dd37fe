using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Host;

namespace Selletor.CloudBackup.BootStrapper
{
    /// <summary>
    /// Updates the program from the update source that the application setting
    /// appUpdate.sourceURL names (ApplicationLinks.xml; an address, or a folder relative to the
    /// program's folder). The source holds version.txt: the newest version on its first line and
    /// the file name of its installer package on the second ('#' lines are comments). The package
    /// is downloaded to the user's SCC/Update folder and started to install the update once the
    /// program exits.
    /// </summary>
    public class SCCAutoUpgradeAgent
    {
        public delegate void DownloadComplete(object sender, SCCUpgradeArgs args);

        /// <summary>
        /// Raised when a download started by StartUpdateDownload ends.
        /// </summary>
        public event DownloadComplete OnDownloadComplete;

        private const string VERSION_FILE = "version.txt";

        private string downloadedPackage;

        private string downloadedVersion;

        /// <summary>
        /// 1 when the source offers a version newer than the one given, 0 otherwise. A source
        /// that can't be read throws.
        /// </summary>
        public int IsUpdateAvailable(string version, string culture)
        {
            string[] latest = ReadLatestVersion();
            return new Version(latest[0]) > new Version(version) ? 1 : 0;
        }

        /// <summary>
        /// Starts downloading the newest version's package when it is newer than the version given;
        /// OnDownloadComplete tells the outcome.
        /// </summary>
        public void StartUpdateDownload(string version, string culture)
        {
            string[] latest = ReadLatestVersion();
            if (new Version(latest[0]) <= new Version(version))
            {
                RaiseDownloadComplete(0);
                return;
            }
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SCC", "Update");
            Directory.CreateDirectory(folder);
            string package = Path.Combine(folder, Path.GetFileName(latest[1]));
            WebClient client = new WebClient();
            client.DownloadFileCompleted += delegate(object sender, AsyncCompletedEventArgs e)
            {
                client.Dispose();
                if (e.Error != null)
                {
                    Logger.LogMessage("Update download failed - " + e.Error.Message);
                    RaiseDownloadComplete(600);
                    return;
                }
                downloadedPackage = package;
                downloadedVersion = latest[0];
                RaiseDownloadComplete(1);
            };
            client.DownloadFileAsync(new Uri(GetSource(), latest[1]), package);
        }

        /// <summary>
        /// Starts the downloaded package with this process's id, the program's path and the version
        /// it installs, so that it installs once the program has exited and starts the program
        /// again.
        /// </summary>
        public void ProcessAutoUpgrade()
        {
            if (downloadedPackage == null)
            {
                throw new InvalidOperationException("No update has been downloaded.");
            }
            ProcessStartInfo start = new ProcessStartInfo(downloadedPackage, string.Format("{0} \"{1}\" {2}", Process.GetCurrentProcess().Id, Assembly.GetEntryAssembly().Location, downloadedVersion));
            start.UseShellExecute = false;
            Process.Start(start);
        }

        private void RaiseDownloadComplete(int statusCode)
        {
            if (OnDownloadComplete != null)
            {
                OnDownloadComplete(this, new SCCUpgradeArgs(statusCode));
            }
        }

        private static Uri GetSource()
        {
            string source = HostController.Instance.AppSettings.GetSetting("appUpdate.sourceURL").ToString();
            string programFolder = AppDomain.CurrentDomain.BaseDirectory;
            if (!programFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                programFolder += Path.DirectorySeparatorChar;
            }
            return new Uri(new Uri(programFolder), source.EndsWith("/") ? source : source + "/");
        }

        private static string[] ReadLatestVersion()
        {
            string text;
            using (WebClient client = new WebClient())
            {
                text = client.DownloadString(new Uri(GetSource(), VERSION_FILE));
            }
            string[] latest = new string[2];
            int line = 0;
            foreach (string entry in text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line < 2 && !entry.TrimStart().StartsWith("#"))
                {
                    latest[line++] = entry.Trim();
                }
            }
            if (line < 2)
            {
                throw new InvalidDataException("The update source's " + VERSION_FILE + " names no version and package.");
            }
            return latest;
        }
    }
}
