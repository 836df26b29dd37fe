// Stand-in for the installer package that the update source (stubs/update-source) offers. The
// real installer replaces the program's files; this one only records the version it installs: it
// waits for the program that started it (SCCAutoUpgradeAgent.ProcessAutoUpgrade) to exit, sets
// app.Version in the user's settings (SCC/ApplicationConfig.xml) and starts the program again.
// Arguments: the program's process id, the program's path, the version installed.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml;

namespace Selletor.CloudBackup.Stubs
{
    public static class CloudCatcherSetup
    {
        public static void Main(string[] args)
        {
            // Mono's WaitForExit returns at once for a process this one did not start: the
            // program is looked up until it is gone.
            try
            {
                while (true)
                {
                    Process.GetProcessById(int.Parse(args[0])).Dispose();
                    Thread.Sleep(200);
                }
            }
            catch (ArgumentException)
            {
                // The program has exited.
            }
            string settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SCC", "ApplicationConfig.xml");
            XmlDocument document = new XmlDocument();
            document.Load(settings);
            document.SelectSingleNode("//setting[@name='app.Version']/value").InnerText = args[2];
            document.Save(settings);
            ProcessStartInfo start = new ProcessStartInfo(args[1]);
            start.UseShellExecute = false;
            Process.Start(start);
        }
    }
}
