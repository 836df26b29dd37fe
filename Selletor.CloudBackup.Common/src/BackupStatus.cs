/*
 * Defines the shared vocabularies used across backup components: run states, waiting-reason
 * strings, the kinds of data that can be backed up, and AES key sizes in bits. Every enum member
 * has an explicit number, so a value stored or compared as an int keeps its meaning regardless of
 * member order. Many members differ only in case or wording yet carry distinct numbers, so code
 * must match the exact member a producer uses rather than an equivalent-looking one.
 */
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
        /// <summary>
        /// Numbering runs without gaps from 1 to 49; since nothing is 0, default(BackupStatus) or
        /// an unset field matches no named member.
        /// </summary>
        ONGOING = 3,
        NOT_YET_BACKEDUP = 4,
        WAITING = 5,
        DISABLED = 6,
        BACKUPPED_FULL = 7,
        BACKUP_COMPLETED = 8,
        BACKUP_IN_PROGRESS = 9,
        BACKUP_STOPPED = 10,
        BackupCompleted = 11,
        BackupInProgress = 12,
        BackupStartFail = 13,
        COMPLETE = 14,
        Completed = 15,
        Done = 16,
        ERROR = 17,
        Error = 18,
        Failed = 19,
        Failure = 20,
        Finished = 21,
        Hold = 22,
        INPROGRESS = 23,
        Idle = 24,
        InProgress = 25,
        Inprogress = 26,
        Interrupted = 27,
        NOT_STARTED = 28,
        NOT_YET_DONE = 29,
        NewService = 30,
        NoServicesConfigured = 31,
        None = 32,
        NotBackedupYet = 33,
        NotStarted = 34,
        NotSynced = 35,
        NotYetRun = 36,
        Ongoing = 37,
        PAUSED = 38,
        PartialBackupDone = 39,
        Paused = 40,
        STOPPED = 41,
        SYNCED_SUCCESSFULLY = 42,
        SettingsChanged = 43,
        Started = 44,
        Stopped = 45,
        Success = 46,
        UpdateInProgress = 47,
        Waiting = 48,
        YET_TO_SYNC = 49

    }
    /// <summary>
    /// Reasons for back up waiting state
    /// </summary>
    public struct BackupStatusWaitingReasons
    {
        /// <summary>
        /// Each constant's text equals its own name, so the stored or logged string can be compared
        /// back against these constants directly.
        /// </summary>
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

        /// <summary>
        /// MediaTypes starts at VIDEOS = 0, so an uninitialized MediaTypes field reads as VIDEOS.
        /// </summary>
        MEDIAFOLDER = 7,

        //User Path Selected
        USERSVIDEO = 8,
        USERSIMAGE = 9,
        Album = 10,
        Applications = 11,
        Audio = 12,
        Contact = 13,
        Contacts = 14,
        Devices = 15,
        Docs = 16,
        Document = 17,
        Documents = 18,
        Domains = 19,
        Folder = 20,
        Image = 21,
        Images = 22,
        Media = 23,
        Message = 24,
        Messages = 25,
        MyPictures = 26,
        MyRecordings = 27,
        Post = 28,
        Posts = 29,
        SMS = 30,
        Video = 31,
        Videos = 32,
        WordDoc = 33
    }

    /// <summary>
    /// Members are key sizes in bits; Security.GenerateKey casts the member to int and divides by
    /// 8, so AES_CBC_256 yields a 32-byte key and AES_CBC_128 a 16-byte key.
    /// </summary>
    public enum EncryptionALGOKeySizes
    {
        /// <summary>
        /// AES CBC 256bit key is used for encryption
        /// </summary>
        AES_CBC_256 = 256,

        /// <summary>
        /// AES CBC 128bits key is used for encryption
        /// </summary>
        AES_CBC_128 = 128,

        /// <summary>
        /// The plug-ins' names for the AES CBC 256bit key
        /// </summary>
        AES_256 = 256,
        /// <summary>
        /// These aliases all share the value 256, so they compare equal to AES_CBC_256, and
        /// ToString on any of them may return a different 256 name than the one written.
        /// </summary>
        Key256 = 256,
        Bits256 = 256,
        KEY256 = 256,
        AES256bits = 256,
        RIJNDEAL_256 = 256
    }
}
