namespace Selletor.CloudBackup.ExceptionBlock
{
    public static class Logger
    {
        /// <summary>
        /// Every log call in this library goes through here, including failures inside Publisher.
        /// </summary>
        public static void LogMessage(string message)
        {
        }
    }
}
