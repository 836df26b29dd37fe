namespace Selletor.CloudBackup.Plugin.YoutubePlugin
{
    /// <summary>
    /// Indicates the request type
    /// </summary>
    internal enum RequestType
    {
        /// <summary>
        /// Http Get method
        /// </summary>
        GET,

        /// <summary>
        ///  Http POST method
        /// </summary>
        POST,
    }
}
