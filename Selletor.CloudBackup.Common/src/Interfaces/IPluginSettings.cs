/*
 * Declares a plugin settings control that receives service settings and error messages, and raises
 * an event when settings are done.
 */
using Selletor.CloudBackup.Common.DomainModel;

namespace Selletor.CloudBackup.Common.Interfaces
{
    /// <summary>
    /// IPLuginSettings interface
    /// </summary>
    public interface IPluginSettings
    {
        void SetServiceSettings(ServiceSettings srvSettings);
        void ShowError(string ErrorMsg);

        bool DeviceInLockMode { set; }

        event PluginSettingsControlClicked SettingsDoneClicked;
    }
}
