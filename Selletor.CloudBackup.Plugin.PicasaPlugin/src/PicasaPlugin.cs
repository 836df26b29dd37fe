/*
 * Wraps a native core library behind the plugin base class. Initialize creates a native object
 * from a log folder and a config folder, then copies its name, id, version, key, legend and other
 * descriptive strings into fields that the properties and GetPluginSettings return. BeginBackup
 * starts a worker thread running ProcessBackup, which creates the native object if none exists,
 * signs in, runs the native backup, reports the outcome through done events and then deletes the
 * object. Both Authenticate overloads also create the object on demand and delete it afterwards.
 * The sign-in methods, StopBackup and ProcessBackup's cleanup share ptrObject under ptrObjectLock,
 * while a timer polls native progress during a run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Resources;
using System.Threading;
using Selletor.CloudBackup.Plugin.Common;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.ExceptionBlock;
using System.Reflection;
using Microsoft.Win32.SafeHandles;

namespace Selletor.CloudBackup.Plugin.PicasaPlugin
{
    public class PicasaPlugin : PluginBase
    {
        /// <summary>
        /// Logs the exceptions caught by BeginBackup, both Authenticate overloads, ProcessBackup
        /// and StopBackup, each wrapped in a JALREMEXException with a context message;
        /// ProgressTimer_Elapsed creates its own local instance instead.
        /// </summary>
        private ExceptionManager exMgr = new ExceptionManager();

        private Thread backupThread;
        /// <summary>
        /// The fields from name through supportedDataTypes are filled only by Initialize from the
        /// native object and stay null until it has run; the read-only properties and
        /// GetPluginSettings hand them out as they are.
        /// </summary>
        private string name;
        private string targetAppVersion;
        // Local Id for Plugin intenal use
        private string serviceId;
        // Plugin version
        private string pluginVersion;
        private string autheticationMechanism;
        // Service CEK for folder name encryption
        private string serviceCEK;
        private string legend;
        private string supportedDataTypes;
        /// <summary>
        /// Both settings fields are assigned by ProcessBackup from its BackupParameters, so
        /// StopBackup and ProgressTimer_Elapsed see the values of the latest run and null before
        /// any run has started.
        /// </summary>
        private DeviceSettings deviceSettings;
        private ServiceSettings srvSettings;

        // Variable to hold the PKEK Salt value
        private string pluginSecuritySalt = "PKEK_SALT_PLACEHOLDER";

        /// <summary>
        /// Every import uses stdcall and ANSI marshaling: string arguments go in as ANSI text and
        /// StringBuilder arguments are output buffers the native side fills, which each caller here
        /// allocates with capacity 2048; for backup and authenticate a return of 1 is the only
        /// value the callers treat as success.
        /// </summary>
        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "backup", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 backup(IntPtr ptrObject, string dbConnectionString, string authToken, string downloadSince, string pluginRoot, string serviceCEK, string driveLetter, bool deviceLocked, string KeyWords, StringBuilder sErrorInfo);

        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "getKeywords", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void getKeywords(StringBuilder keywords);

        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "authenticate", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 authenticate(IntPtr ptrObject, string userName, string password, StringBuilder sAuthToken, StringBuilder sErrorInfo);

        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "getName", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getName(IntPtr ptrObject, StringBuilder name, StringBuilder sErrorInfo);

        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "getTargetHostVersion", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getTargetHostVersion(IntPtr ptrObject, StringBuilder targetHostversion, StringBuilder sErrorInfo);

        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "getId", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getId(IntPtr ptrObject, StringBuilder id, StringBuilder sErrorInfo);

        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "getVersion", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getVersion(IntPtr ptrObject, StringBuilder version, StringBuilder sErrorInfo);

        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "getAutheticationMechanism", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getAutheticationMechanism(IntPtr ptrObject, StringBuilder authMechanism, StringBuilder sErrorInfo);

        /// <summary>
        /// Takes UTF-8 byte arrays instead of strings, so the folder paths reach the native side as
        /// UTF-8 rather than being converted to ANSI; Initialize passes the log folder first and
        /// the config folder second.
        /// </summary>
        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "createObject", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr createObject(byte[] logFilePath, byte[] configFilePath, StringBuilder sErrorInfo);

        /// <summary>
        /// The managed name differs from the entry point deleteObject; after each call the callers
        /// set ptrObject back to IntPtr.Zero, because a zero handle is how every method decides
        /// whether to create a new object or delete nothing.
        /// </summary>
        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "deleteObject", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int deleteOject(IntPtr ptrObject, StringBuilder sErrorInfo);

        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "stopBackup", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int stopBackup(IntPtr ptrObject, StringBuilder sErrorInfo);

        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "getServiceCEK", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getServiceCEK(IntPtr ptrObject, StringBuilder serviceCEK, StringBuilder sErrorInfo);

        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "getLegend", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getLegend(IntPtr ptrObject, StringBuilder legend, StringBuilder sErrorInfo);

        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "getSupportedDataTypes", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getSupportedDataTypes(IntPtr ptrObject, StringBuilder supportedDataTypes, StringBuilder sErrorInfo);

        /// <summary>
        /// Unlike the other entry points this takes no object handle; ProgressTimer_Elapsed passes
        /// the base class totals by reference so the native side can overwrite them in place.
        /// </summary>
        [DllImportAttribute(@"Selletor.CloudBackup.Plugin.PicasaCore.dll", EntryPoint = "getProgress", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getProgress(ref double totalCount, ref double totalSize, StringBuilder sErrorInfo);

        /// <summary>
        /// Zero means no native object exists; Initialize assigns a fresh handle, and Authenticate
        /// and ProcessBackup delete the object and reset this to zero when they finish.
        /// </summary>
        private IntPtr ptrObject = IntPtr.Zero;
        // Taken around every use of ptrObject that another thread may meet: the sign-in checks, the
        // stop request and the deletes, so none of them uses an object that is being deleted.
        private readonly object ptrObjectLock = new object();


        public PicasaPlugin()
        {

        }

        /// <summary>
        /// Assigns a new native handle without checking the old one, which is why Authenticate and
        /// ProcessBackup call it only when ptrObject is zero. The return codes and sErrorInfo of
        /// the getters below are not checked, so a getter that writes nothing leaves its field as
        /// an empty string.
        /// </summary>
        public override void Initialize()
        {
            // One buffer is reused for all eight getters; each read is copied out with ToString
            // before the buffer is cleared for the next getter.
            StringBuilder sNameInfo = new StringBuilder(2048);
            StringBuilder sErrorInfo = new StringBuilder(2048);
            try
            {
                Logger.LogMessage("Initializing Picasa");

                // The following are paths to the plugin config and log folder on disk
                byte[] pConfig = System.Text.UTF8Encoding.UTF8.GetBytes(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar);
                // Built with Path.Combine under the roaming application data folder, so this log
                // path has no trailing separator, while the config path above is the assembly's
                // own folder with a separator appended.
                byte[] pErrorInfo = UTF8Encoding.UTF8.GetBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SCC", "Logs"));
                ptrObject = createObject(pErrorInfo, pConfig, sErrorInfo);
                getName(ptrObject, sNameInfo, sErrorInfo);
                name = sNameInfo.ToString();

                // Setting Length to 0 clears the previous value; without it the next getter would
                // start from the old text and the field would hold leftover characters from the
                // earlier string.
                sNameInfo.Length = 0;
                getTargetHostVersion(ptrObject, sNameInfo, sErrorInfo);
                this.targetAppVersion = sNameInfo.ToString();

                sNameInfo.Length = 0;
                getId(ptrObject, sNameInfo, sErrorInfo);
                this.serviceId = sNameInfo.ToString();

                sNameInfo.Length = 0;
                getVersion(ptrObject, sNameInfo, sErrorInfo);
                this.pluginVersion = sNameInfo.ToString();

                sNameInfo.Length = 0;
                getAutheticationMechanism(ptrObject, sNameInfo, sErrorInfo);
                this.autheticationMechanism = sNameInfo.ToString();

                sNameInfo.Length = 0;
                getServiceCEK(ptrObject, sNameInfo, sErrorInfo);
                this.serviceCEK = sNameInfo.ToString();

                sNameInfo.Length = 0;
                getLegend(ptrObject, sNameInfo, sErrorInfo);
                this.legend = sNameInfo.ToString();

                sNameInfo.Length = 0;
                getSupportedDataTypes(ptrObject, sNameInfo, sErrorInfo);
                this.supportedDataTypes = sNameInfo.ToString();

                sNameInfo.Length = 0;
                Logger.LogMessage("Initialization for Picasa done");
            }

            catch (Exception ex)
            {
                // Rethrows to the caller; the Authenticate overloads and ProcessBackup catch it
                // and turn it into a false result or an error event.
                throw ex;
            }
            finally
            {
                sNameInfo = null;
                sErrorInfo = null;
            }
        }

        //This method returns the settings for picasa pluginS
        public override ServiceSettings GetPluginSettings()
        {
            //Add the settings that you might need which will be available to BeginBackup & Authenticate methods
            ServiceSettings settings = new ServiceSettings();

            // The plugin name should be same as the service name and the types directory name  & service dll
            // Eg: Picasa
            settings.SetSetting("service.serviceId", this.Id);
            // These values come straight from the fields Initialize filled, so calling this before
            // Initialize yields null for the name, CEK, legend and mechanism; the service id comes
            // through the Id property.
            settings.SetSetting("service.name", name);

            // The Service CEK is used for encryption of folder names
            settings.SetSetting("service.CEK", serviceCEK);
            settings.SetSetting("service.legend", legend);

            // This is always true for backups : is any backup currently enabled
            settings.SetSetting("service.enabled", true);

            // The start date from which the backups are to be made
            settings.SetSetting("service.backupFrom", "");

            // The cloud service autheticationId & password will typically be an encrypted string
            settings.SetSetting("service.autheticationId", "");
            // Credentials start empty here; Authenticate and ProcessBackup later read these same
            // keys and call ToString on their values.
            settings.SetSetting("service.authenticationPwd", "");
            settings.SetSetting("service.autheticationMechanism", this.autheticationMechanism);

            // This is used to show the UI change that backup has not been started
            settings.SetSetting("service.backupState", BackupStatus.NOT_STARTED.ToString());

            // This will indicate any backup error.
            settings.SetSetting("service.backupError", "");

            // A new ServiceSettings is built on every call, so changes a caller makes to it do not
            // affect the plugin's fields.
            return settings;
        }

        /// <summary>
        /// Returns as soon as the worker thread has started; the outcome of the run arrives later
        /// only through the done events ProcessBackup raises.
        /// </summary>
        public override void BeginBackup(string backupMetaDataConnectionString, Settings appSettings, Settings srvSettings, Settings deviceSettings)
        {
            try
            {
                // Clearing the stop flag before the thread starts keeps a stop requested during an
                // earlier run from cancelling this one at ProcessBackup's stop checks.
                isBackupStopped = false;
                // Starting the mainthread, in this thread Get all the albums and then photos in each album
                backupThread = new Thread(new ParameterizedThreadStart(this.ProcessBackup));
                backupThread.Name = "Picasa Plugin";
                // parameters for thread start method
                BackupParameters bparams = new BackupParameters(backupMetaDataConnectionString, srvSettings, deviceSettings, appSettings);
                // The parameters travel as a plain object, and ProcessBackup does nothing at all
                // when the object is not a BackupParameters.
                backupThread.Start(bparams);
            }
            catch (Exception Ex)
            {
                // A failure to start the thread is only logged; no done event is raised, so
                // listeners hear nothing about this run.
                exMgr.LogException(new JALREMEXException(Ex.Message, Ex));
            }
        }

        //This method signs-in the user
        public override bool Authenticate(Settings srvSettings)
        {
            // Returns true only when the native call returns 1 and also fills a non-empty token.
            // The token itself is discarded, so the method serves purely as a credential check.
            // The whole body runs under ptrObjectLock, so StopBackup and ProcessBackup's cleanup
            // cannot touch the handle between its creation and its deletion here.
            bool returnValue = false;
            StringBuilder sErrorInfo = new StringBuilder(2048);
            StringBuilder sAuthToken = new StringBuilder(2048);
            lock (ptrObjectLock)
            {
                try
                {

                    //Use the object for the cloud service to get authentication token
                    //and validate the user name and password
                    if (ptrObject == IntPtr.Zero)
                    {
                        this.Initialize();
                    }
                    // Credentials are read from the service.autheticationId and
                    // service.authenticationPwd settings keys, exactly as ProcessBackup reads
                    // them.
                    int result = authenticate(ptrObject, srvSettings.GetSetting("service.autheticationId").ToString(), srvSettings.GetSetting("service.authenticationPwd").ToString(), sAuthToken, sErrorInfo);
                    if ((1 == result) && (!string.IsNullOrEmpty(sAuthToken.ToString())))
                    {
                        returnValue = true;
                    }
                    else
                    {
                        returnValue = false;
                    }
                }
                catch (Exception ex)
                {
                    exMgr.LogException(new JALREMEXException("Unable to Authenticate to cloud service", ex));
                    returnValue = false;
                }
                finally
                {
                    // The object is deleted on every path, even after a successful sign-in, so
                    // each call builds a fresh native object through Initialize and the next
                    // caller finds ptrObject at zero.
                    deleteOject(ptrObject, base.sErrorInfo);
                    ptrObject = IntPtr.Zero;
                }
            }
            return returnValue;
        }

        //This method signs-in the user and returns the result code of the cloud service
        public override bool Authenticate(Settings srvSettings, out int errorCode)
        {
            // Works like the overload above but also passes out the raw native result, so a caller
            // can tell different failure codes apart; the object is deleted in the same way.
            bool returnValue = false;
            StringBuilder sErrorInfo = new StringBuilder(2048);
            StringBuilder sAuthToken = new StringBuilder(2048);
            lock (ptrObjectLock)
            {
                try
                {

                    //Use the object for the cloud service to get authentication token
                    //and validate the user name and password
                    if (ptrObject == IntPtr.Zero)
                    {
                        this.Initialize();
                    }
                    int result = authenticate(ptrObject, srvSettings.GetSetting("service.autheticationId").ToString(), srvSettings.GetSetting("service.authenticationPwd").ToString(), sAuthToken, sErrorInfo);
                    // The native result is passed out unchanged, for example 357 or 304, which
                    // ProcessBackup forwards as the event detail when they come with an empty
                    // token.
                    errorCode = result;
                    if ((1 == result) && (!string.IsNullOrEmpty(sAuthToken.ToString())))
                    {
                        returnValue = true;
                    }
                    else
                    {
                        returnValue = false;
                    }
                }
                catch (Exception ex)
                {
                    exMgr.LogException(new JALREMEXException("Unable to Authenticate to cloud service", ex));
                    // The out parameter must be assigned on every path; 0 marks a managed failure
                    // and can never be confused with the success code 1.
                    errorCode = 0;
                    returnValue = false;
                }
                finally
                {
                    deleteOject(ptrObject, base.sErrorInfo);
                    ptrObject = IntPtr.Zero;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Runs on the worker thread started by BeginBackup. It raises a done event with a detail
        /// code on its failure and stop paths, and its finally block stops the progress updater and
        /// deletes the native object under the lock.
        /// </summary>
        private void ProcessBackup(object backupParams)
        {
            StringBuilder sErrorInfo = new StringBuilder(2048);
            // Parameter validation
            if (backupParams is BackupParameters)
            {
                //Set the parameters to use inside plugin's private implementation
                // Need the backup metadata dbconnection path - 
                string backupDbConn = ((BackupParameters)backupParams).BackupMetaDataConnectionString;
                // Need the  service settings ( to get the autheticationId, password and other such settings)
                this.srvSettings = ((BackupParameters)backupParams).ServiceSettings;
                // Keeping both settings objects in fields lets StopBackup and the progress timer
                // read them while this thread is running.
                this.deviceSettings = ((BackupParameters)backupParams).DeviceSettings;

                // Start Backup Updater Thread which will periodically poll plugin-core for progress
                base.StartUpdater(this.UpdaterTimeInterval, deviceSettings);

                // The updater started just above is stopped in this try's finally, so polling ends
                // on every path, including the early returns.
                try
                {
                    if (ptrObject == IntPtr.Zero)
                    {
                        this.Initialize();
                    }
                    // Stored on the base class and used below to build both the settings folder
                    // path and the local plugin root, and also passed to the native backup.
                    base.DeviceDriveLetter = deviceSettings.GetSetting("device.driveletter").ToString();

                    // The culture string is used twice: to pick the localized backup folder name
                    // and as the KeyWords argument of the native backup call.
                    string culture = deviceSettings.GetSetting("device.culture").ToString();

                    // get the resource manager
                    ResourceManager resManager = new ResourceManager("SelleTor.CloudCatcher.Properties.Resources", Assembly.GetEntryAssembly());

                    // get the folder name for the culture
                    string backupFolderName = resManager.GetString("CloudBackup_FolderName", new System.Globalization.CultureInfo(culture));

                    // Construct the Settings file path
                    string settingsFilePath = base.DeviceDriveLetter + Path.DirectorySeparatorChar + backupFolderName + Path.DirectorySeparatorChar + srvSettings.GetSetting("service.folderName").ToString();
                    // Construct the localRoot path
                    string pluginRoot = base.DeviceDriveLetter + Path.DirectorySeparatorChar + backupFolderName + Path.DirectorySeparatorChar + "1B862A5C-1BD5-4e14-85B5-8390869C402F_Picasa";

                    // Get the Service CEK for encrypting the folder names
                    string serviceCEK = srvSettings.GetSetting("service.CEK").ToString();

                    // Get the device mode & locked setting
                    bool deviceLocked = deviceSettings.GetSetting("device.mode").ToString().ToLower().Equals("locked");

                    // Get the Authentication Token - Not Null or Empty
                    string Authtoken = string.Empty;
                    // Keeps 110 unless the native sign-in returns. For example, if authenticate
                    // throws, the catch sees 110 and reports detail "110"; if it returns 357 with
                    // an empty token, the empty-token branch below reports "357"; if it returns 1
                    // with an empty token, that branch reports "110".
                    int autheticationErrorCode = 110;
                    try
                    {
                        StringBuilder auth_Token = new StringBuilder(2048);
                        // The first stop check, made before signing in, so a stop requested right
                        // after BeginBackup avoids the network call.
                        if (!isBackupStopped)
                        {
                            int result = authenticate(ptrObject, srvSettings.GetSetting("service.autheticationId").ToString(), srvSettings.GetSetting("service.authenticationPwd").ToString(), auth_Token, sErrorInfo);
                            autheticationErrorCode = result;
                            Authtoken = auth_Token.ToString();
                        }
                        else
                        {
                            BackupEventArgs eventArgs = new BackupEventArgs(BackupStatus.ERROR, srvSettings.GetSetting("service.name").ToString());
                            srvSettings.SetSetting("service.backupState", BackupStatus.ERROR.ToString());
                            // 501 is the detail code this class uses for a stopped backup, here,
                            // in the second stop check and in StopBackup.
                            eventArgs.Detail = "501"; // Backup Stopped
                            eventArgs.ServiceSettings = this.srvSettings;
                            eventArgs.DeviceSettings = this.deviceSettings;
                            // After this stopped event the run ends here, so the empty-token
                            // branch below raises no second done event for the same run.
                            base.RaiseBackupDoneEvent(eventArgs);
                            return;
                        }
                    }
                    catch (Exception authEx)
                    {
                        exMgr.LogException(new JALREMEXException("Unable to Authenticate to cloud service", authEx));
                        // Raise the error event that backup is complete
                        BackupEventArgs eventArgs = new BackupEventArgs(BackupStatus.ERROR, srvSettings.GetSetting("service.name").ToString());
                        srvSettings.SetSetting("service.backupState", BackupStatus.ERROR.ToString());
                        // Only 357 and 304 are forwarded as authentication details; any other code
                        // collapses to 110.
                        if (autheticationErrorCode == 357 || autheticationErrorCode == 304)
                        {
                            eventArgs.Detail = autheticationErrorCode.ToString(); //For Authentication as errod detail
                        }
                        else
                        {
                            eventArgs.Detail = "110";//For Backup Error for other errors during authentication phase 
                        }
                        eventArgs.ServiceSettings = this.srvSettings;
                        eventArgs.DeviceSettings = this.deviceSettings;
                        base.RaiseBackupDoneEvent(eventArgs);
                        return;
                    }
                    // Logs only whether a token arrived, never the token itself.
                    Logger.LogMessage("AuthToken received: " + (!string.IsNullOrEmpty(Authtoken)).ToString());
                    // Authentication Token is Not Null or Empty
                    if (!string.IsNullOrEmpty(Authtoken))
                    {
                        // Get the Backup From Date from settings - If blank then full backup to be done
                        string backupFromDate = "";
                        if (!string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
                        {
                            backupFromDate = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(srvSettings.GetSetting("service.backupFrom"), false);
                        }
                        // Create the Settings folder
                        if (!Directory.Exists(settingsFilePath))
                            Directory.CreateDirectory(settingsFilePath);

                        // The second stop check sits just before the long native call. A stop that
                        // arrives while backup is running reaches the native side through
                        // StopBackup and stopBackup instead.
                        if (!isBackupStopped)
                        {
                            // Blocks this thread until the native backup ends. A return of 1 marks
                            // the run COMPLETE, and any other value becomes the error detail; a
                            // return of 0, for example, gives ERROR with detail "0" and logs the
                            // text in sErrorInfo.
                            int backupReturnValue = backup(ptrObject, backupDbConn, Authtoken, backupFromDate, pluginRoot, serviceCEK, base.DeviceDriveLetter, deviceLocked, culture, sErrorInfo);
                            // Raise the event that backup is complete
                            BackupEventArgs eventArgs = new BackupEventArgs();
                            eventArgs.ServiceName = srvSettings.GetSetting("service.name").ToString();

                            //For proper backup state, this need to be updated
                            if (backupReturnValue == 1)
                            {
                                srvSettings.SetSetting("service.backupState", BackupStatus.COMPLETE.ToString());
                                eventArgs.BackupStatus = BackupStatus.COMPLETE;
                            }
                            else
                            {
                                srvSettings.SetSetting("service.backupState", BackupStatus.ERROR.ToString());
                                eventArgs.BackupStatus = BackupStatus.ERROR;
                                eventArgs.Detail = backupReturnValue.ToString();
                                Logger.LogMessage("Backup Info" + backupReturnValue.ToString() + " :" + sErrorInfo.ToString());
                            }

                            eventArgs.ServiceSettings = this.srvSettings;
                            eventArgs.DeviceSettings = this.deviceSettings;
                            base.RaiseBackupDoneEvent(eventArgs);
                        }
                        else
                        {
                            BackupEventArgs eventArgs = new BackupEventArgs(BackupStatus.ERROR, srvSettings.GetSetting("service.name").ToString());
                            srvSettings.SetSetting("service.backupState", BackupStatus.ERROR.ToString());
                            eventArgs.Detail = "501"; // Backup Stopped
                            eventArgs.ServiceSettings = this.srvSettings;
                            eventArgs.DeviceSettings = this.deviceSettings;
                            base.RaiseBackupDoneEvent(eventArgs);
                        }
                    }
                    else
                    {
                        // Raise the error event that backup is complete
                        BackupEventArgs eventArgs = new BackupEventArgs(BackupStatus.ERROR, srvSettings.GetSetting("service.name").ToString());
                        // Reached when sign-in returned without a token; the detail chosen below
                        // follows the same rule as the authentication catch block above.
                        srvSettings.SetSetting("service.backupState", BackupStatus.ERROR.ToString());
                        eventArgs.ServiceSettings = this.srvSettings;
                        eventArgs.DeviceSettings = this.deviceSettings;
                        if (autheticationErrorCode == 357 || autheticationErrorCode == 304)
                        {
                            eventArgs.Detail = autheticationErrorCode.ToString(); //For Authentication as errod detail
                        }
                        else
                        {
                            eventArgs.Detail = "110";//For Backup Error for other errors during authentication phase 
                        }
                        base.RaiseBackupDoneEvent(eventArgs);
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures anywhere else in the run, such as in Initialize, a settings
                    // lookup, the resource lookup or directory creation, and reports them with
                    // detail 500.
                    exMgr.LogException(new JALREMEXException("Error in Backup in ProcessBackup method", ex));

                    // Raise the event that backup is complete
                    BackupEventArgs eventArgs = new BackupEventArgs(BackupStatus.ERROR, srvSettings.GetSetting("service.name").ToString());
                    srvSettings.SetSetting("service.backupState", BackupStatus.ERROR.ToString());
                    eventArgs.ServiceSettings = this.srvSettings;
                    eventArgs.DeviceSettings = this.deviceSettings;
                    eventArgs.Detail = "500";//For Backup Error
                    base.RaiseBackupDoneEvent(eventArgs);
                }
                finally
                {
                    // Polling is stopped first. The handle is then deleted under the lock so that
                    // a concurrent StopBackup cannot call stopBackup on an object that is being
                    // deleted.
                    base.StopUpdater();
                    lock (ptrObjectLock)
                    {
                        if (ptrObject != IntPtr.Zero)
                            deleteOject(ptrObject, sErrorInfo);
                        ptrObject = IntPtr.Zero;
                    }
                }
            }
        }

        /// <summary>
        /// This method deletes all files in a directory
        /// </summary>
        /// <param name="dirPath"></param>
        private void ClearDirectory(string dirPath)
        {
            // Deletes only the files at the top level of dirPath; subdirectories and their
            // contents are left in place.
            string[] fileList = Directory.GetFiles(dirPath);
            foreach (string file in fileList)
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Sets the base stop flag first so that both stop checks in ProcessBackup see it. If a
        /// native object exists, the stop request is forwarded under the lock. The handle is tested
        /// again inside the lock because ProcessBackup's finally may delete it between the outer
        /// check and taking the lock.
        /// </summary>
        public override void StopBackup()
        {
            try
            {
                //Set the backup to stop
                base.StopBackup();

                StringBuilder sErrorInfo = new StringBuilder(2048);

                //Also call the plugin_core to stop
                if (ptrObject != IntPtr.Zero)
                {
                    lock (ptrObjectLock)
                    {
                        if (ptrObject != IntPtr.Zero)
                            stopBackup(ptrObject, sErrorInfo);
                    }
                }
                else
                {
                    // With no native object there is nothing to ask to stop, so this method raises
                    // the stopped event with detail 501 itself, using the settings stored by the
                    // latest ProcessBackup.
                    BackupEventArgs eventArgs = new BackupEventArgs(BackupStatus.ERROR, srvSettings.GetSetting("service.name").ToString());
                    srvSettings.SetSetting("service.backupState", BackupStatus.ERROR.ToString());
                    eventArgs.Detail = "501"; // Backup Stopped
                    eventArgs.ServiceSettings = this.srvSettings;
                    eventArgs.DeviceSettings = this.deviceSettings;
                    base.RaiseBackupDoneEvent(eventArgs);
                }
            }
            catch (Exception ex)
            {
                exMgr.LogException(new JALREMEXException("Error while stopping backup", ex));
            }
        }

        /// <summary>
        /// Property to get the name of backup service
        /// </summary>
        public override string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Property to get the list of local data types supported by the plugin
        /// </summary>
        public override List<string> SupportedDataType
        {
            // Builds a new list on each read from the semicolon-separated string. For example,
            // "a;b;" is trimmed to "a;b" and gives ["a","b"]; "a;;b" keeps its empty middle entry
            // as ["a","","b"]; a null or empty string gives an empty list.
            get
            {
                List<string> supportedTypeList = new List<string>();

                if (!string.IsNullOrEmpty(supportedDataTypes))
                {
                    // A single trailing semicolon is removed and written back to the field, so
                    // later reads skip this step; without it Split would add an empty last entry.
                    if (supportedDataTypes.Substring(supportedDataTypes.Length - 1) == ";")
                    {
                        supportedDataTypes = supportedDataTypes.Remove(supportedDataTypes.Length - 1);
                    }
                    string[] array = supportedDataTypes.Split(';');
                    for (int i = 0; i < array.Length; i++)
                    {
                        supportedTypeList.Add(array[i]);
                    }

                }
                return supportedTypeList;
            }
        }

        /// <summary>
        /// Version of the plugin
        /// </summary>
        public override string Version
        {
            get { return this.pluginVersion; }
        }

        /// <summary>
        /// ID of the service inside the plugin
        /// </summary>
        public override string Id
        {
            // Holds the value of the native getId call, and is null until Initialize has run;
            // GetPluginSettings stores it under service.serviceId.
            get { return serviceId; }
        }

        public override string TargetHostVersion
        {
            get
            {
                return targetAppVersion;
               
            }
        }

        public override string AutheticationMechanism
        {
            get { return autheticationMechanism; }
        }
        public override string ServiceCEK
        {
            get { return serviceCEK; }
        }
        public override string Legend
        {
            get { return legend; }
        }

        public override byte[] PKEK
        {
            get
            {
                Security securityAlgorithm = new Security();
                // The key is computed again on every read from the salt field at 256 bits using a
                // new Security instance; whether repeated reads agree depends on
                // Security.GenerateKey.
                return securityAlgorithm.GenerateKey(string.Empty, pluginSecuritySalt, EncryptionALGOKeySizes.Bits256);
            }
        }

        /// <summary>
        /// Handles ticks of the base class timer started by StartUpdater in ProcessBackup. It reads
        /// the running totals from the native side and forwards them for display. Any error is
        /// logged here rather than passed on to the timer.
        /// </summary>
        protected override void ProgressTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            ExceptionManager exMgr = new ExceptionManager();
            try
            {
                // This will drive the UI to display progress
                getProgress(ref totCount, ref totSize, sErrorInfo);
                // The count arrives as a double and is cast to long, for example 12.0 becomes 12;
                // deviceSettings is the object stored by ProcessBackup for the current run.
                base.RaiseBackupStatusUpdate((long)totCount, totSize, deviceSettings);
            }
            catch (Exception ex)
            {
                exMgr.LogException(new JALREMEXException("Error inside Picasa Backup Updater method (timerUpdater_Elapsed)", ex));
            }
        }
    }
}
