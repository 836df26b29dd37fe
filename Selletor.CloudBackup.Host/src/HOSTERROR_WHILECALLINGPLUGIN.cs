namespace Selletor.CloudBackup.Host
{
    /// <summary>
    /// Results of PluginRepository.GetPlugin.
    /// </summary>
    public enum HOSTERROR_WHILECALLINGPLUGIN
    {
        /// <summary>
        /// The plug-in was found.
        /// </summary>
        NO_ERROR = 1
    }
}
