// Stand-in for the installer package that the update source (stubs/update-source) offers. The
// real installer replaces the program's files; this one installs nothing: it waits for the
// program that started it (SCCAutoUpgradeAgent.ProcessAutoUpgrade) to exit and starts it again.
// Arguments: the program's process id, the program's path.
using System;
using System.Diagnostics;

namespace Selletor.CloudBackup.Stubs
{
    public static class CloudCatcherSetup
    {
        public static void Main(string[] args)
        {
            try
            {
                Process.GetProcessById(int.Parse(args[0])).WaitForExit();
            }
            catch (ArgumentException)
            {
                // The program has already exited.
            }
            ProcessStartInfo start = new ProcessStartInfo(args[1]);
            start.UseShellExecute = false;
            Process.Start(start);
        }
    }
}
