namespace Selletor.CloudBackup.Common
{
    /// <summary>
    /// this is to maintain back up status
    /// </summary>
    public enum BackupStatus : int
    {
        /// <summary>
        /// its success
        ///</summary>
        SUCCESS = 1,

        /// <summary>
        ///otherwise all its failur
        /// </summary>
        FAILURE = 2,
        ONGOING = 3,
        NOT_YET_BACKEDUP = 4,
        WAITING = 5,
        DISABLED = 6

    }
    /// <summary>
    /// Reasons for back up waiting state
    /// </summary>
    public struct BackupStatusWaitingReasons
    {
        public const string SERVICE_LIMITATION = "SERVICE_LIMITATION";
        public const string NETWORK_POLITNESS = "NETWORK_POLITNESS";
    }

    /// <summary>
    /// Different types of datatypes that can be backed up.
    /// </summary>
    public enum MediaTypes
    {
        /// <summary>
        /// video exists
        /// </summary>
        VIDEOS = 0,

        /// <summary>
        /// image exists
        /// </summary>
        IMAGES = 1,

        /// <summary>
        /// message exists
        /// </summary>
        MESSAGES = 2,

        /// <summary>
        /// contact exists
        /// </summary>
        CONTACTS = 3,

        /// <summary>
        /// document exists
        /// </summary>
        DOCS = 4,

        /// <summary>
        /// posts exists
        /// </summary>
        POSTS = 5,

        /// <summary>
        /// folder exists
        /// </summary>
        FOLDER = 6,

        MEDIAFOLDER = 7,

        //User Path Selected
        USERSVIDEO = 8,
        USERSIMAGE = 9
    }

    public enum EncryptionALGOKeySizes
    {
        /// <summary>
        /// AES CBC 256bit key is used for encryption
        /// </summary>
        AES_CBC_256 = 256,

        /// <summary>
        /// AES CBC 128bits key is used for encryption
        /// </summary>
        AES_CBC_128 = 128
    }
}
