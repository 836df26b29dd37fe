/*
 * Selects how Publisher displays an exception's message; values start at one.
 */
namespace Selletor.CloudBackup.ExceptionBlock
{
    public enum JALREMEXExceptionPublisherType
    {
        WINDOWS_UI_ELEMENT = 1,
        WINDOWS_SYSTEM_TRAY = 2,
        CUSTOM = 3
    }
}
