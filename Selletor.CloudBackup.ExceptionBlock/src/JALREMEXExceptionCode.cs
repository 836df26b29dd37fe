/*
 * Gives each error condition in the backup library a fixed integer code from 1 to 30. Codes 24 to
 * 30 use mixed-case names, while the rest are upper case.
 */
namespace Selletor.CloudBackup.ExceptionBlock
{
    /// <summary>
    /// Member names are used as resource keys for the display text. The value 16 is unused.
    /// </summary>
    public enum JALREMEXExceptionCode
    {
        INVALID_PASSWORD = 1,
        NO_DEVICE_FOUND = 2,
        VERSION_MISMATCH = 3,
        UNABLE_TO_LOAD_PLUGIN = 4,
        SERVICE_AUTHENTICATION_ERROR = 5,
        /// <summary>
        /// Renaming this member would also change its resource key, so its spelling must stay
        /// matched with the resource entry.
        /// </summary>
        SERVICE_API_FAILUIRE = 6,
        SERVIC_CONNECTION_ERROR = 7,
        OUT_OF_DISK_SPACE = 8,
        SETTINGS_EXCEPTION = 9,
        UNABLE_TO_EXPORT = 10,
        ENCRPTION_ERROR = 11,
        DEVICE_ERROR = 12,
        UPGRADE_ERROR = 13,
        SYSTEM_EXCEPTION = 14,
        UNABLE_TO_BACKUP = 15,
        INVALID_DEVICE_SERVICE_COMBO = 17,
        DEVICE_ERROR_WMI = 18,
        BACKUPENGINE_PLUGIN_LOADING_ERROR = 19,
        BACKUP_FAILED = 20,
        BACKUP_NO_SERVICE_ASSOCIATION_FOUND = 21,
        BACKUP_UNABLE_TO_ADD_TO_QUEUE = 22,
        BACKUP_UNABLE_TO_STOP = 23,
        /// <summary>
        /// The resource key for this member must use the same mixed case.
        /// </summary>
        DeviceDecryptionError = 24,
        ErrorWhileAccessingServiceData = 25,
        GENERIC_ERROR_CODE = 26,
        PLUGIN_LOADING_FAILED = 27,
        RecoveryFileReadFailed = 28,
        SecurityException = 29,
        /// <summary>
        /// Every value is set explicitly, so reordering members keeps their numbers.
        /// </summary>
        XMLParsingFailed = 30

    }
}
