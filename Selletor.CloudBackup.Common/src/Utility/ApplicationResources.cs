using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Selletor.CloudBackup.Common.Utility
{
    /// <summary>
    /// The program's own resources (SelleTor.CloudCatcher.Properties.Resources in the entry
    /// assembly), read by name as the plug-ins read them, e.g. "Gmail_FolderName".
    /// </summary>
    public static class ApplicationResources
    {
        private const string BASE_NAME = "SelleTor.CloudCatcher.Properties.Resources";

        /// <summary>
        /// Null when the running program carries no such resources, or none by that name.
        /// </summary>
        public static string GetString(string name, CultureInfo culture)
        {
            Assembly program = Assembly.GetEntryAssembly();
            if (program == null || program.GetManifestResourceInfo(BASE_NAME + ".resources") == null)
            {
                return null;
            }
            return new ResourceManager(BASE_NAME, program).GetString(name, culture);
        }
    }
}
