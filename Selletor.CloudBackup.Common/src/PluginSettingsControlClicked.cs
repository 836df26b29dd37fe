using Selletor.CloudBackup.Common;

namespace Selletor.CloudBackup.Common
{   
    /// <summary>
    /// eventhandler for showing Plugin Settings window
    /// for plugin level settings
    /// </summary>
    /// 
    /// <param name="sender">Setting Control</param>    
    /// <param name="settingArgs">Plugin settings event arguments</param>

    /// <example>settingControl.PluginSettingsControlClicked += 
    /// new PluginSettingsControlClicked(OnPluginSettingsClicked);
    /// </example>
    public delegate void PluginSettingsControlClicked(object sender, PluginSettingsEventArgs settingArgs);
}
