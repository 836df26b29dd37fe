// Stand-in for the installer package that the update source (stubs/update-source) offers. The
// real installer replaces the program's files; this one installs nothing: it waits for the
// program that started it (SCCAutoUpgradeAgent.ProcessAutoUpgrade) to exit and starts it again.
// Arguments: the program's process id, the program's path.
using System;
using System.Diagnostics;
using System.Threading;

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
            ProcessStartInfo start = new ProcessStartInfo(args[1]);
            start.UseShellExecute = false;
            Process.Start(start);
        }
    }
}
