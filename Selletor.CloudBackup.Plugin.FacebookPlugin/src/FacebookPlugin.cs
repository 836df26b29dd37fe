/*
 * Wraps a native Facebook backup library behind the PluginBase plugin contract. Initialize creates
 * a native object, keeps its handle in ptrObject and copies the service metadata it reports into
 * fields, and GetPluginSettings turns those fields into default service settings. BeginBackup
 * hands the settings to ProcessBackup on a new thread, which creates the native object again if
 * needed, runs the native backup, records the outcome in the service settings and raises a done
 * event. ProcessBackup deletes the native object in its finally block, so each run needs a fresh
 * Initialize, and StopBackup and the progress timer act on the state that run left behind.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using Selletor.CloudBackup.Plugin.Common;
using Selletor.CloudBackup.Common.DomainModel;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Timers;
using System.Globalization;
using Selletor.CloudBackup.Common;
using System.IO;
using Selletor.CloudBackup.ExceptionBlock;

namespace Selletor.Cloudbackup.Plugin.FacebookPlugin
{
    internal class FacebookPlugin : PluginBase
    {
        #region Variables
        /// <summary>
        /// Worker that runs ProcessBackup; BeginBackup creates a new one on every call.
        /// </summary>
        private Thread backupThread = null;
        /// <summary>
        /// Device and service settings of the current run. ProcessBackup sets them, and StopBackup
        /// and the progress timer read them later; both stay null until a run has started.
        /// </summary>
        private DeviceSettings deviceSettings = null;
        private ServiceSettings srvSettings = null;
        private ExceptionManager exMgr = new ExceptionManager();
        /// <summary>
        /// Salt fed into PKEK's key derivation; that key decrypts the application ID returned by
        /// the native library.
        /// </summary>
        private string pluginSecuritySalt = "<plugin-security-salt>";
        /// <summary>
        /// Handle to the native plugin object. IntPtr.Zero means none exists: ProcessBackup then
        /// calls Initialize, and StopBackup reports an error instead of calling the native stop.
        /// </summary>
        private IntPtr ptrObject = IntPtr.Zero;
        /// <summary>
        /// These fields hold the metadata that Initialize copies from the native object; they stay
        /// null until it has run.
        /// </summary>
        private string name = null;
        private string targetAppVersion = null;
        private string serviceId = null;
        private string pluginVersion = null;
        private string autheticationMechanism = null;
        private string serviceCEK = null;
        private string legend = null;
        private string applicationId = null;
        private string supportedDataTypes = null;
        #endregion

        #region Constructors
        public FacebookPlugin()
        {

        }
        #endregion

        #region Method Region
        public override void Initialize()
        {
            // Both buffers hold 2048 characters and are passed as output parameters: the native
            // getters write their value into str and any error text into sErrorInfo.
            StringBuilder sErrorInfo = new StringBuilder(2048);
            StringBuilder str = new StringBuilder(2048);
            Security sec = new Security();
            //1. Create an Object
            try
            {
                Logger.LogMessage("Initializing Facebook");
                // The paths go to the native side as UTF-8 bytes: the folder of the executing
                // assembly, with a trailing separator, as the configuration location, and SCC\Logs
                // under the user's application data folder as the log location.
                byte[] configFilePath = System.Text.Encoding.UTF8.GetBytes(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar);
                byte[] logFilePath = System.Text.Encoding.UTF8.GetBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SCC", "Logs"));
                this.ptrObject = createObject(logFilePath, configFilePath, sErrorInfo);
                Logger.LogMessage("Object is created");

                //Get Name
                getName(ptrObject, str, sErrorInfo);
                name = str.ToString();
                // Length is reset after each read so the shared buffer is empty for the next
                // getter; the same reset follows every value below.
                str.Length = 0;
                //Get Target HostVersion
                getTargetHostVersion(ptrObject, str, sErrorInfo);
                this.targetAppVersion = str.ToString();
                str.Length = 0;
                //Get Id
                getId(ptrObject, str, sErrorInfo);
                this.serviceId = str.ToString();
                str.Length = 0;
                //Get Version
                getVersion(ptrObject, str, sErrorInfo);
                this.pluginVersion = str.ToString();
                str.Length = 0;
                //Get AUthentication Mechanism
                getAutheticationMechanism(ptrObject, str, sErrorInfo);
                this.autheticationMechanism = str.ToString();
                str.Length = 0;
                //Get Service CEK
                getServiceCEK(ptrObject, str, sErrorInfo);
                this.serviceCEK = str.ToString();
                str.Length = 0;
                //Get Legend
                getLegend(ptrObject, str, sErrorInfo);
                this.legend = str.ToString();
                str.Length = 0;
                //Get Application ID
                getApplicationID(ptrObject, str, sErrorInfo);
                // The application ID arrives encrypted and is decrypted with the PKEK key, so that
                // key must match the one the native value was encrypted with.
                this.applicationId = sec.DecryptString(str.ToString(), this.PKEK);
                str.Length = 0;
                //Get Supported Data Types
                getSupportedDataTypes(ptrObject, str, sErrorInfo);
                this.supportedDataTypes = str.ToString();
                str.Length = 0;
                Logger.LogMessage("Initialization for Facebook done");
            }
            catch (Exception ex)
            {
                Logger.LogMessage("Exception in Facebook Initialize method");
                // The failure is logged and rethrown. When Initialize is called from
                // ProcessBackup, that method's catch turns it into an Error event with detail 500.
                throw ex;
            }
            finally
            {
                str = null;
                sErrorInfo = null;
            }
        }

        /// <summary>
        /// Builds default settings for a new service entry from the fields Initialize filled, so
        /// Initialize must run first. The name doubles as folderName, the last part of the backup
        /// folder path in ProcessBackup. An empty backupFrom sends no start date to the native
        /// backup, and an empty token makes ProcessBackup end with detail 110 until a token is
        /// stored. userSelectedDataType starts as every supported type, stored as the
        /// List&lt;string&gt; that ProcessBackup casts it back to.
        /// </summary>
        public override ServiceSettings GetPluginSettings()
        {
            ServiceSettings ss = new ServiceSettings();
            ss.SetSetting("service.serviceId", this.Id);
            ss.SetSetting("service.name", this.name);
            ss.SetSetting("service.folderName", this.name);
            ss.SetSetting("service.CEK", this.serviceCEK);
            ss.SetSetting("service.legend", this.legend);
            ss.SetSetting("service.enabled", true);
            ss.SetSetting("service.backupFrom", "");
            ss.SetSetting("service.autheticationToken", "");
            ss.SetSetting("service.applicationId", this.applicationId);
            ss.SetSetting("service.userSelectedDataType", this.SupportedDataType);
            ss.SetSetting("service.autheticationMechanism", this.autheticationMechanism);
            ss.SetSetting("service.backupState", BackupStatus.NotStarted.ToString());
            ss.SetSetting("service.backupError", string.Empty);
            return ss;
        }

        /// <summary>
        /// Starts the backup asynchronously and returns at once; the result arrives only through
        /// the done event that ProcessBackup raises. isBackupStopped is cleared before the thread
        /// starts so a stop left over from an earlier run does not skip this one. An error while
        /// starting is logged, not thrown, and no done event follows it.
        /// </summary>
        public override void BeginBackup(string backupMetaDataConnectionString,Settings appSettings, Settings srvSettings, Settings deviceSettings)
        {
            try
            {
                this.isBackupStopped = false;
                this.backupThread = new Thread(new ParameterizedThreadStart(this.ProcessBackup));
                // The constructor's argument order differs from this method's: connection string,
                // service settings, device settings, then application settings.
                BackupParameters bp = new BackupParameters(backupMetaDataConnectionString, srvSettings, deviceSettings, appSettings);
                this.backupThread.Start(bp);
            }
            catch (Exception ex)
            {
                exMgr.LogException(new JALREMEXException("BeginBackup error", ex));
            }
        }

        public override bool Authenticate(Settings srvSettings)
        {
            bool isUserAuthenticated = false;
            return isUserAuthenticated;
        }

        /// <summary>
        /// Runs on the worker thread. It reads the selected data types, drive letter, culture and
        /// folder names from the settings, runs the native backup and writes Completed or Error
        /// into service.backupState. It then raises a done event whose Detail marks the outcome:
        /// the native result code, 110 for a missing token, 500 for no data types or an exception,
        /// and 501 when the run was stopped before the native call.
        /// </summary>
        private void ProcessBackup(object backupParams)
        {
            StringBuilder sErrorInfo = new StringBuilder(2048);
            // Any other argument type is ignored: no settings are read and no event is raised.
            if (backupParams is BackupParameters)
            {
                string backupMetaDataConnectionString = ((BackupParameters)backupParams).BackupMetaDataConnectionString;
                this.deviceSettings = ((BackupParameters)backupParams).DeviceSettings;
                this.srvSettings = ((BackupParameters)backupParams).ServiceSettings;
                string userSelectedDataType = string.Empty;
                List<string> userSelectedDataTypeTemp = (List<string>)this.srvSettings.GetSetting("service.userSelectedDataType");
                // The progress timer starts before the try block, so the finally stops it
                // whichever way the run ends.
                this.StartUpdater(UpdaterTimeInterval, this.deviceSettings);
                try
                {
                    //1. Create an Object
                    if (this.ptrObject == IntPtr.Zero)
                    {
                        Initialize();
                    }
                    this.DeviceDriveLetter = this.deviceSettings.GetSetting("device.driveletter").ToString();
                    string culture = this.deviceSettings.GetSetting("device.culture").ToString();
                    ResourceManager rm = new ResourceManager("SelleTor.CloudCatcher.Properties.Resources", Assembly.GetEntryAssembly());
                    string cloudBkpFolder = rm.GetString("CloudBackup_FolderName", new CultureInfo(culture));
                    // The middle folder name comes from the entry assembly's resources in the
                    // device culture. With drive "E:", a resource value "CloudBackup" and
                    // folderName "Facebook", the result on Windows is "E:\CloudBackup\Facebook";
                    // pluginRootPath shares the same prefix but ends in a fixed folder name.
                    string backupRootFolderName = this.DeviceDriveLetter + Path.DirectorySeparatorChar + cloudBkpFolder + Path.DirectorySeparatorChar + this.srvSettings.GetSetting("service.folderName").ToString();
                    string pluginRootPath = this.DeviceDriveLetter + Path.DirectorySeparatorChar + cloudBkpFolder + Path.DirectorySeparatorChar + "AE755D0D-5960-4132-9ED4-F0BA1494A9AC_Facebook";
                    string serviceCEK = this.srvSettings.GetSetting("service.CEK").ToString();
                    // The mode is lowercased before the comparison, so "Locked" and "LOCKED" also
                    // count as locked.
                    bool deviceLocked = this.deviceSettings.GetSetting("device.mode").ToString().ToLower().Equals("locked");
                    // Joins the selected types and leaves a trailing separator, so ["Photos",
                    // "Videos"] gives "Photos;Videos;". An empty list gives "" and leads to the
                    // detail 500 branch below.
                    foreach (object data in userSelectedDataTypeTemp)
                    {
                        userSelectedDataType += (data.ToString() + ";");
                    }
                    if (!string.IsNullOrEmpty(userSelectedDataType))
                    {
                        this.DeviceDriveLetter = this.deviceSettings.GetSetting("device.driveletter").ToString();
                        
                        #region CallBackup

                        string accessToken = string.Empty;
                        // The token is read only when the mechanism is exactly "OAuth", compared
                        // case-sensitively. Any other mechanism leaves accessToken empty, and the
                        // run ends with detail 110.
                        if (this.srvSettings.GetSetting("service.autheticationMechanism").ToString() == "OAuth")
                        {
                            accessToken = this.srvSettings.GetSetting("service.autheticationToken").ToString();
                        }
                        if (accessToken != string.Empty)
                        {
                            string downloadSince = "";
                            // A non-empty backupFrom is converted to a date string for the native
                            // call; an empty one passes "" as downloadSince.
                            if (!string.IsNullOrEmpty(this.srvSettings.GetSetting("service.backupFrom").ToString()))
                            {
                                downloadSince = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(this.srvSettings.GetSetting("service.backupFrom"), false);
                            }
                            if (!Directory.Exists(backupRootFolderName))
                            {
                                // CreateDirectory also creates missing parent folders, such as the
                                // localized backup folder on the device.
                                Directory.CreateDirectory(backupRootFolderName);
                            }
                            // isBackupStopped is checked once, just before the native call. A stop
                            // that arrives during the call goes through StopBackup's native
                            // stopBackup instead.
                            if (!this.isBackupStopped)
                            {
                                StringBuilder videoIds = new StringBuilder(1000);
                                
                                // Blocking native call that does the whole backup on this thread,
                                // using the handle from Initialize and writing error text into
                                // sErrorInfo.
                                int backupResult = backup(ptrObject, backupMetaDataConnectionString, accessToken, downloadSince, userSelectedDataType, videoIds, pluginRootPath, serviceCEK, DeviceDriveLetter, deviceLocked, culture, sErrorInfo);
                                BackupEventArgs beBackupDone = new BackupEventArgs();
                                beBackupDone.ServiceName = this.srvSettings.GetSetting("service.name").ToString();
                                // Only a return of 1 counts as success. Any other value, for
                                // example 3, marks the service as Error, puts "3" in Detail and
                                // logs the number together with the native error text.
                                if (backupResult == 1)
                                {
                                    this.srvSettings.SetSetting("service.backupState", BackupStatus.Completed.ToString());
                                    beBackupDone.BackupStatus = BackupStatus.Completed;
                                }
                                else
                                {
                                    this.srvSettings.SetSetting("service.backupState", BackupStatus.Error.ToString());
                                    beBackupDone.BackupStatus = BackupStatus.Error;
                                    beBackupDone.Detail = backupResult.ToString();
                                    Logger.LogMessage("Backup Info"+ backupResult.ToString() + " :" + sErrorInfo.ToString());
                                }
                                beBackupDone.DeviceSettings = this.deviceSettings;
                                beBackupDone.ServiceSettings = this.srvSettings;
                                // The event carries the same settings objects this run modified,
                                // so listeners see the updated backupState.
                                this.RaiseBackupDoneEvent(beBackupDone);
                            }
                            else
                            {
                                BackupEventArgs beBackupDone = new BackupEventArgs(BackupStatus.Error, this.srvSettings.GetSetting("service.name").ToString());
                                this.srvSettings.SetSetting("service.backupState", BackupStatus.Error.ToString());
                                beBackupDone.DeviceSettings = this.deviceSettings;
                                beBackupDone.ServiceSettings = this.srvSettings;
                                beBackupDone.Detail = "501";
                                this.RaiseBackupDoneEvent(beBackupDone);
                            }
                        }
                        else
                        {
                            BackupEventArgs beBackupDone = new BackupEventArgs(BackupStatus.Error, this.srvSettings.GetSetting("service.name").ToString());
                            this.srvSettings.SetSetting("service.backupState", BackupStatus.Error.ToString());
                            beBackupDone.DeviceSettings = this.deviceSettings;
                            beBackupDone.ServiceSettings = this.srvSettings;
                            beBackupDone.Detail = "110";
                            this.RaiseBackupDoneEvent(beBackupDone);
                        }
                        #endregion
                    }
                    else
                    {
                        // An empty selection is logged under the service's folder name and
                        // reported as an Error with detail 500.
                        this.exMgr.LogException(new JALREMEXException("No Data types are selected for service " + this.srvSettings.GetSetting("service.folderName").ToString(), null));
                        BackupEventArgs beBackupDone = new BackupEventArgs(BackupStatus.Error, this.srvSettings.GetSetting("service.name").ToString());
                        this.srvSettings.SetSetting("service.backupState", BackupStatus.Error.ToString());
                        beBackupDone.DeviceSettings = this.deviceSettings;
                        beBackupDone.ServiceSettings = this.srvSettings;
                        beBackupDone.Detail = "500";
                        this.RaiseBackupDoneEvent(beBackupDone);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the run, including one rethrown by Initialize, is logged
                    // and reported as detail 500 instead of escaping the worker thread.
                    this.exMgr.LogException(new JALREMEXException("Error in Backup in ProcessBackup method", ex));
                    BackupEventArgs beBackupDone = new BackupEventArgs(BackupStatus.Error, this.srvSettings.GetSetting("service.name").ToString());
                    this.srvSettings.SetSetting("service.backupState", BackupStatus.Error.ToString());
                    beBackupDone.DeviceSettings = this.deviceSettings;
                    beBackupDone.ServiceSettings = this.srvSettings;
                    beBackupDone.Detail = "500";
                    this.RaiseBackupDoneEvent(beBackupDone);
                }
                finally
                {
                    this.StopUpdater();
                    // Deleting and zeroing the handle here limits the native object to a single
                    // run. A StopBackup call after this point finds no handle and raises detail
                    // 501.
                    if (ptrObject != IntPtr.Zero)
                        deleteOject(ptrObject, sErrorInfo);
                    ptrObject = IntPtr.Zero;
                }
            }
        }
        private void ClearDirectory(string dirPath)
        {
            // Directory.GetFiles lists only the files directly in dirPath, so subfolders and their
            // contents remain.
            string[] files = Directory.GetFiles(dirPath);
            foreach (string file in files)
            {
                File.Delete(file);
            }
        }

        private void processVideo(string access_token, string videoIds, string rootPath)
        {

        }


        private bool DownloadVideo(string url, string filePath)
        {
            bool success = false;

            return success;
        }


        /// <summary>
        /// Calls the base stop first, then asks the native object to stop if a handle exists. With
        /// no handle it marks the service as Error and raises a done event with detail 501, using
        /// the settings from the last run. Before any run srvSettings is null, so the resulting
        /// exception is caught and only logged.
        /// </summary>
        public override void StopBackup()
        {
            try
            {
                base.StopBackup();
                StringBuilder sErrorInfo = new StringBuilder(2048);
                if (this.ptrObject != IntPtr.Zero)
                {
                    stopBackup(this.ptrObject, sErrorInfo);
                }
                else
                {
                    BackupEventArgs beBackupDone = new BackupEventArgs(BackupStatus.Error, this.srvSettings.GetSetting("service.name").ToString());
                    this.srvSettings.SetSetting("service.backupState", BackupStatus.Error.ToString());
                    beBackupDone.Detail = "501";
                    beBackupDone.ServiceSettings = this.srvSettings;
                    beBackupDone.DeviceSettings = this.deviceSettings;
                    this.RaiseBackupDoneEvent(beBackupDone);
                }
            }
            catch (Exception ex)
            {
                this.exMgr.LogException(new JALREMEXException("Error while stopping backup", ex));
            }
        }
        #endregion

        #region Properties
        public override string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Parses the semicolon-separated list read by Initialize. One trailing separator is
        /// removed from the field itself: "Photos;Videos;" becomes "Photos;Videos" and yields
        /// ["Photos", "Videos"]. "A;;" yields ["A", ""], and a null or empty field yields an empty
        /// list.
        /// </summary>
        public override List<string> SupportedDataType
        {
            get
            {
                List<string> supportedTypes = new List<string>();
                if (!string.IsNullOrEmpty(this.supportedDataTypes))
                {
                    if (this.supportedDataTypes.Substring(this.supportedDataTypes.Length - 1) == ";")
                    {
                        this.supportedDataTypes = this.supportedDataTypes.Remove(this.supportedDataTypes.Length - 1);
                    }
                    string[] supportedtypesArray = this.supportedDataTypes.Split(';');
                    for (int i = 0; i < supportedtypesArray.Length; i++)
                    {
                        supportedTypes.Add(supportedtypesArray[i]);
                    }
                }
                return supportedTypes;
            }
        }

        /// <summary>
        /// Reports the fixed text "1.0".
        /// </summary>
        public override string Version
        {
            get { return "1.0"; }
        }

        public override string Id
        {
            get { return this.serviceId; }
        }

        public override string TargetHostVersion
        {
            get { return targetAppVersion; }
        }

        public override string AutheticationMechanism
        {
            get { return this.autheticationMechanism; }
        }

        public override string ServiceCEK
        {
            get { return this.serviceCEK; }
        }

        public override string Legend
        {
            get { return this.legend; }
        }

        public string ApplicationId
        {
            get { return this.applicationId; }
        }

        /// <summary>
        /// Creates a new Security object on every read and derives a key of AES-256 size from
        /// pluginSecuritySalt; Initialize uses this key to decrypt the application ID.
        /// </summary>
        public override byte[] PKEK
        {
            get
            {
                Security sec = new Security();
                return sec.GenerateKey(string.Empty, this.pluginSecuritySalt, EncryptionALGOKeySizes.AES_256);
            }
        }
        #endregion

        #region Delegate
        /// <summary>
        /// Runs on each tick of the timer that ProcessBackup starts with StartUpdater. getProgress
        /// takes no object handle and fills totCount and totSize by reference. The count is cast to
        /// long before the status update is raised with the current device settings. Exceptions are
        /// logged inside the handler instead of leaving the timer callback.
        /// </summary>
        protected override void ProgressTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ExceptionManager exm = new ExceptionManager();
            try
            {
                getProgress(ref totCount, ref totSize, sErrorInfo);
                this.RaiseBackupStatusUpdate((long)this.totCount, this.totSize, this.deviceSettings);
            }
            catch (Exception ex)
            {
                exm.LogException(new JALREMEXException("Error inside Picasa Backup Updater method (timerUpdater_Elapsed)", ex));
            }
        }
        #endregion


        #region DLL Import
        /// <summary>
        /// The imports below call the native library with ANSI strings and the stdcall convention.
        /// StringBuilder arguments are output buffers that the native code writes into, and their
        /// capacity sets the size of the buffer passed. ProcessBackup treats a backup return value
        /// of 1 as success.
        /// </summary>
        [DllImport("Selletor.CloudBackup.Plugin.FacebookCore.dll",
            EntryPoint = "backup",
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern int backup(IntPtr ptrObject, string dbConnectionString,  string authToken,  string downloadSince, string userSelectedDataType, StringBuilder videoList, string pluginRoot, string serviceCEK, string driveLetter, bool deviceLocked, string keyWords, StringBuilder sErrorInfo);
		
        [DllImport("Selletor.CloudBackup.Plugin.FacebookCore.dll",
            EntryPoint = "getKeywords",   
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern void getKeywords(StringBuilder keywords);

        [DllImport("Selletor.CloudBackup.Plugin.FacebookCore.dll",
            EntryPoint = "getName",
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern int getName(IntPtr ptrObject, StringBuilder name, StringBuilder sErrorInfo);

        [DllImport("Selletor.CloudBackup.Plugin.FacebookCore.dll",
            EntryPoint = "getTargetHostVersion",
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern int getTargetHostVersion(IntPtr ptrObject, StringBuilder targetHostversion, StringBuilder sErrorInfo);

        [DllImport("Selletor.CloudBackup.Plugin.FacebookCore.dll",
            EntryPoint = "getId",
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern int getId(IntPtr ptrObject, StringBuilder id, StringBuilder sErrorInfo);

        [DllImport("Selletor.CloudBackup.Plugin.FacebookCore.dll",
            EntryPoint = "getVersion",
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern int getVersion(IntPtr ptrObject, StringBuilder version, StringBuilder sErrorInfo);

        [DllImport("Selletor.CloudBackup.Plugin.FacebookCore.dll",
            EntryPoint = "getAutheticationMechanism",
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern int getAutheticationMechanism(IntPtr ptrObject, StringBuilder authMechanism, StringBuilder sErrorInfo);
	
        /// <summary>
        /// Returns the handle that is stored in ptrObject; both paths are passed as UTF-8 byte
        /// arrays rather than as strings.
        /// </summary>
        [DllImport("Selletor.CloudBackup.Plugin.FacebookCore.dll",
            EntryPoint = "createObject",
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr createObject(byte[] logFilePath, byte[] configFilePath, StringBuilder sErrorInfo);

        /// <summary>
        /// The managed name deleteOject maps to the native entry point deleteObject. ProcessBackup
        /// calls it in its finally and then zeroes ptrObject.
        /// </summary>
        [DllImport("Selletor.CloudBackup.Plugin.FacebookCore.dll",
            EntryPoint = "deleteObject",
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern int deleteOject(IntPtr ptrObject, StringBuilder sErrorInfo);

	    /// <summary>
	    /// Called from StopBackup while ProcessBackup may still be inside the native backup on the
	    /// worker thread.
	    /// </summary>
	    [DllImport("selletor.cloudbackup.plugin.FacebookCore.dll",
            EntryPoint = "stopBackup",
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern int stopBackup(IntPtr ptrObject, StringBuilder sErrorInfo);

	    [DllImport("Selletor.CloudBackup.Plugin.FacebookCore.dll",
            EntryPoint = "getServiceCEK",
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern int getServiceCEK(IntPtr ptrObject, StringBuilder serviceCEK, StringBuilder sErrorInfo);

	    [DllImport("Selletor.CloudBackup.Plugin.FacebookCore.dll",
            EntryPoint = "getLegend",
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern int getLegend(IntPtr ptrObject, StringBuilder legend, StringBuilder sErrorInfo);

        [DllImport("Selletor.CloudBackup.Plugin.FacebookCore.dll",
            EntryPoint = "getApplicationID",
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern int getApplicationID(IntPtr ptrObject, StringBuilder applicationID, StringBuilder sErrorInfo);
	
        [DllImport("Selletor.CloudBackup.Plugin.FacebookCore.dll",
            EntryPoint = "getSupportedDataTypes",
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern int getSupportedDataTypes(IntPtr ptrObject, StringBuilder supportedDataTypes, StringBuilder sErrorInfo);

        /// <summary>
        /// Takes no object handle: ProgressTimer_Elapsed passes the counters by reference, and the
        /// native side writes the running totals into them.
        /// </summary>
        [DllImport("Selletor.CloudBackup.Plugin.FacebookCore.dll",
            EntryPoint = "getProgress",
            CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern int getProgress(ref double totalCount, ref double totalSize, StringBuilder sErrorInfo);
        #endregion
    }
}
