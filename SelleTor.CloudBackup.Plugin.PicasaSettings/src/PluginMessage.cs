namespace SelleTor.CloudBackup.Plugin.PicasaSettings
{
    /// <summary>
    /// Return codes of PluginRepository.GetPlugin as this settings page compares them.
    /// </summary>
    internal enum PluginMessage
    {
        /// <summary>
        /// The plug-in was found (GetPlugin returns 1).
        /// </summary>
        Success = 1
    }
}
