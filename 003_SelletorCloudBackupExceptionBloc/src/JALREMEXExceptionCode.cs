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
        DEVICE_ERROR_WMI = 18

    }
}
