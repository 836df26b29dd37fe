namespace Selletor.CloudBackup.ExceptionBlock
{
    public static class Logger
    {
        /// <summary>
        /// Every log call in this library goes through here, including failures inside Publisher.
        /// The message goes to the trace listeners set up in the application's configuration file
        /// (the RollingFileListner writes it to the log file).
        /// </summary>
        public static void LogMessage(string message)
        {
            System.Diagnostics.Trace.Write(message + System.Environment.NewLine);
            System.Diagnostics.Trace.Flush();
        }
    }
}
