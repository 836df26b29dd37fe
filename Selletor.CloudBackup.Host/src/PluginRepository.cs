using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;

using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.ExceptionBlock;

namespace Selletor.CloudBackup.Host
{

    /// <summary>
    /// This class acts as a Repo for all the Service plugins. Each Plugin is identified with thier 
    /// Unique Service ids. Each plugin are generated with a service id ( a GUID).
    /// </summary>
    public class PluginRepository
    {
        /// <summary>
        /// Created eagerly when the class is first used, so the whole process shares one plugin
        /// dictionary.
        /// </summary>
        private static readonly PluginRepository instance = new PluginRepository();
       
        /// <summary>
        /// Stores the plugins for the Loaded plugins around the time of Host being started
        /// </summary>  
        private Dictionary<string, PluginDecorator> plugIns = new Dictionary<string, PluginDecorator>();

        /// <summary>
        /// The ExceptionManager to Handle any Exception.
        /// </summary>
        private ExceptionManager exMgr = new ExceptionManager();

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginRepository"/> class.
        /// </summary>
        private PluginRepository()
        { 
            
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static PluginRepository Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Returns the Name of all the Plugins Loaded into the Host.
        /// </summary>
        /// <returns></returns>
        public List<string> GetPluginNames()
        {
            // Hands back a copy of the keys, so callers can change the list without touching the
            // dictionary. The keys are each plugin's Id, as added in LoadPlugins.
            List<string> list = new List<string>();
            foreach (string str in plugIns.Keys)
            {
                list.Add(str);
            }
            return list;
        }

        public string GetServiceNameById(string serviceId)
        {
            // Throws KeyNotFoundException for an unknown id, unlike GetPlugin, which returns 0.
            PluginDecorator pd = plugIns[serviceId];
            return pd.Plugin.Name;
        }

        /// <summary>
        /// Returns the Instance of the Specific Plugin.
        /// </summary>
        /// <param name="serviceId">Service Id of the Plugin.</param>
        /// <param name="plugin">out param contains the instance of the plugin.</param>
        /// <returns>1 if the plugin was found, otherwise 0.</returns>
        public int GetPlugin(string serviceId, out IPlugin plugin)
        {
            // The out parameter must be set on every path. It stays null whenever the result is 0.
            plugin = null;
            int returnResult = 0;

            try
            {
                if (plugIns.ContainsKey(serviceId) == true)
                {
                    plugin = plugIns[serviceId].Plugin;
                    returnResult = 1;
                }
                else 
                {
                    returnResult = 0;
                }
                return returnResult;
            }
            catch
            {
                // A null serviceId makes ContainsKey throw, so it ends up here and reports "not
                // found".
                returnResult = 0;
                return returnResult;
            }
        }

        /// <summary>
        /// The lock is only a flag kept beside the plugin. This class reads and writes it but never
        /// blocks a caller on it.
        /// </summary>
        public bool IsPluginLocked(string serviceId)
        {
            return plugIns[serviceId].IsLocked;
        }

        public void LockPlugin(string serviceId)
        {
            plugIns[serviceId].IsLocked = true;
        }

        public void ReleasePlugin(string serviceId)
        {
            plugIns[serviceId].IsLocked = false;
        }

        /// <summary>
        /// Loads the plugins into Host and initialize it.
        /// </summary>
        public void LoadPlugins()
        {
            // Get the global settings instance
            Selletor.CloudBackup.Common.DomainModel.Settings appSettings = (Settings)HostController.Instance.AppSettings;

            // Get the Plugin sub-folder under Host folder
            DirectoryInfo pluginSubFolder = new DirectoryInfo(Path.Combine(
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Plugins"));


            // Enumerate all the Plugin dlls
            string[] fileNames = Directory.GetFiles(pluginSubFolder.FullName, "*Plugin.dll");
           
            // Iterate the FileNames and try to load it into the Appdomain.
            foreach (string file in fileNames)
            {
                // Declared outside the try so the type scan below can use it. A file that fails to
                // load is skipped.
                Assembly assembly = null;

                try{
                    
                    // Load the Assembly into the Appdomain
                    assembly = Assembly.LoadFrom(file);
                    Logger.LogMessage("assembly.FullName: " + assembly.FullName);
                }
                catch(Exception ex){
                    JALREMEXException jalremexEx = new JALREMEXException("Error while downloading assembly " + file, ex);
                    jalremexEx.Code = JALREMEXExceptionCode.PLUGIN_LOADING_FAILED;
                    exMgr.LogException(jalremexEx);
                    continue;
                }
               
                // If GetTypes throws, the rest of the assembly is skipped. Plugins already added
                // from it stay loaded.
                try{
                    // Find all the Types with the defined interface in the loaded assembly throuth relfection
                    foreach (Type type in assembly.GetTypes()){
                        Logger.LogMessage("Get type");
                        // Matches the interface by its full name, not by type identity.
                        Type pluginType = type.GetInterface("Selletor.CloudBackup.Common.Interfaces.IPlugin");
                        Logger.LogMessage("Get type done");
                        if (pluginType != null) {
                            IPlugin plugInInstance = null;

                            // Initialize and the BackupEngine event registration run before the
                            // version check, so they also happen for a plugin that is then not
                            // added.
                            try{
                                // Create an instance of Type 
                                plugInInstance = Activator.CreateInstance(type) as IPlugin;
                                Logger.LogMessage("Activator.CreateInstance done");
                                plugInInstance.Initialize();
                                BackupEngine.Instance.RegisterPlugInEvents(plugInInstance);
                                Logger.LogMessage("Initialized plugin" + plugInInstance.Name);

                            }
                            catch(Exception ex)
                            {
                                JALREMEXException jalremexEx = new JALREMEXException("Error while Initializing plugin type  " + type.ToString(), ex);
                                jalremexEx.Code = JALREMEXExceptionCode.PLUGIN_LOADING_FAILED;
                                exMgr.LogException(jalremexEx);
                                // Skips only this type; the scan goes on with the next type in the
                                // assembly.
                                continue;
                            }
                                // check for plugin compatibility
                            try{
                                

                                // new Version throws on a null or malformed string, and the catch
                                // below handles it. Unset parts count as -1, so "2.1" sorts below
                                // "2.1.0".
                                Version   pluginVersion = new Version(plugInInstance.TargetHostVersion);;
                                Version   hostversion = new Version(appSettings.GetSetting("app.Version").ToString());
                                // A plugin loads when its target version is at or below the host
                                // version. For example, 2.1 loads on host 2.3, but 3.0 does not.
                                if( pluginVersion <= (hostversion)) 
                                {
                                    Logger.LogMessage("Adding plugin " + plugInInstance.Name);
                                    PluginDecorator decorator = new PluginDecorator();
                                    decorator.Plugin = plugInInstance;
                                    decorator.IsLocked = false;
                                    // Add throws ArgumentException for a duplicate Id. The first
                                    // plugin with that Id is kept and the later one is logged and
                                    // dropped.
                                    plugIns.Add(plugInInstance.Id, decorator);
                                    Logger.LogMessage("Added plugin " + plugInInstance.Name);
                                }
                                

                            }
                            catch(Exception ex)
                            {
                                JALREMEXException jalremexEx = new JALREMEXException("Error while reading type info for " + plugInInstance.GetType().ToString(), ex);
                                jalremexEx.Code = JALREMEXExceptionCode.PLUGIN_LOADING_FAILED;
                                exMgr.LogException(jalremexEx);
                                continue;
                            }
                        }
                    }
                }

                catch(Exception ex){
                    // assembly cannot be null here, because a failed load already continued to the
                    // next file.
                    JALREMEXException jalremexEx = new JALREMEXException("Error while reading type info for " + assembly.FullName, ex);
                    jalremexEx.Code = JALREMEXExceptionCode.PLUGIN_LOADING_FAILED;
                    exMgr.LogException(jalremexEx);
                    continue;
                }
            }
        }

        /// <summary>
        /// Unloads a specific Plugin.
        /// </summary>
        /// <param name="pluginSettings">The settings of the plugin to unload.</param>
        public void UnloadPlugin(Settings pluginSettings)
        {
            // Remove does nothing when no key equals the given value.
            plugIns.Remove(pluginSettings.GetSetting("service.serviceId").ToString());

        }

        /// <summary>
        /// Unloads all the Loaded plugins.
        /// </summary>
        public void UnloadAllPluggins()
        {
            plugIns.Clear();
        }

        /// <summary>
        /// Returns the IPluginSettings for a Service Name if exists.
        /// </summary>
        /// <param name="serviceName">Name of the Service.</param>
        /// <returns></returns>
        public IPluginSettings GetPluginServiceSettingsUserControl(string serviceName)
        {
            IPluginSettings plugInUserControl = null;

            // Get the Plugin sub-folder under Host folder
            DirectoryInfo pluginSubFolder = new DirectoryInfo(Path.Combine(
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Plugins"));

            // Spaces are removed from the name. For example, "Photo Sync" searches for
            // "*PhotoSyncSettings.dll". A null serviceName throws here, outside the try.
            string[] fileNames = Directory.GetFiles(pluginSubFolder.FullName, "*"+serviceName.Replace(" ", "")+"Settings.dll");

            foreach (string file in fileNames)
            {
                Assembly assembly = null;
                try
                {
                    
                    assembly = Assembly.LoadFrom(file);

                    // Find all the Types with the defined interface in the loaded assembly throuth relfection
                    foreach (Type type in assembly.GetTypes())
                    {
                        Type pluginType = type.GetInterface("Selletor.CloudBackup.Common.Interfaces.IPluginSettings");
                        if (pluginType != null)
                        {
                            // Each match overwrites the previous one, so the last matching type in
                            // the last file wins.
                            plugInUserControl = Activator.CreateInstance(type) as IPluginSettings;
                           
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure only logs the stack trace and keeps any control already found. The
                    // method returns null if nothing matched.
                    Logger.LogMessage(e.StackTrace);
                   
                }
            }
            return plugInUserControl;
        }

        /// <summary>
        /// Inner class acting as a Decorator for the plugin.
        /// </summary>
        private class PluginDecorator
        {
            /// <summary>
            /// Pairs the plugin with its lock flag, so the flag lives here rather than on the
            /// plugin itself.
            /// </summary>
            public IPlugin Plugin { get; set; }
            public bool IsLocked { get; set; }
        }
    }
}
