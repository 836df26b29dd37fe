namespace SelleTor.CloudBackup.Plugin.GmailSettings
{
    /// <summary>
    /// Return codes of PluginRepository.GetPlugin as this settings page compares them.
    /// </summary>
    internal static class Errors
    {
        /// <summary>
        /// The plug-in was found (GetPlugin returns 1).
        /// </summary>
        internal const int PLUGIN_FOUND = 1;
    }
}
