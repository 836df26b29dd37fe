/*
 * Wraps a native Gmail core library as a backup plugin. Initialize creates a native object handle
 * and caches the plugin's name, id, service key, legend and data types from it, and
 * GetPluginSettings turns those values into default service settings. BeginBackup starts a worker
 * thread that runs ProcessBackup. ProcessBackup signs in through the native core, calls its backup
 * routine and reports the outcome through RaiseBackupDoneEvent, while the base updater's timer
 * polls getProgress for status updates. The native handle is shared by the sign-in methods, the
 * worker thread and StopBackup, and is guarded by ptrObjectLock. It is deleted and zeroed after
 * each sign-in check and each backup run, so the next use re-creates it through Initialize.
 */
using System.Runtime.InteropServices;
using System;
using System.Threading;
using System.Timers;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.ExceptionBlock;
using common = Selletor.CloudBackup.Common.Common;
using Selletor.CloudBackup.Plugin.Common;
using System.Collections.Generic;
using Selletor.CloudBackup.Common.DomainModel;
using System.IO;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Text;
using Microsoft.Win32.SafeHandles;


namespace Selletor.Cloudbackup.Plugin.GmailPlugin
{
    #region  Gmail plugin class

    /// <summary>
    /// Implementation of Gmail plugin
    /// </summary>
    class GmailPlugin : PluginBase
    {     
        #region Imported functions from Gmail core dll 
        
        /// <summary>
        /// Runs a whole backup on the native object and blocks until it finishes; it returns 1 on
        /// success, and ProcessBackup treats any other value as an error code to report.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int backup(IntPtr ptrObject, string dbConnectionString, string authToken, string downloadSince,string userSelectedDataType , string pluginRoot,string serviceCEK,string driveLetter, Boolean deviceLocked, string KeyWords, StringBuilder sErrorInfo);

        /// <summary>
        /// Fills the caller's buffer with keyword text; it takes no object handle.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern void getKeywords( StringBuilder keywords);

        /// <summary>
        /// Signs in with the given credentials and writes a token into sAuthToken; callers count a
        /// sign-in as successful only when it returns 1 and the token is not empty.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int authenticate(IntPtr ptrObject, string userName, string password, StringBuilder sAuthToken, StringBuilder sErrorInfo);

        /// <summary>
        /// The get* calls below each write one text value into the caller's StringBuilder, so the
        /// buffer needs enough capacity; Initialize passes buffers with a capacity of 2048.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int getName(IntPtr ptrObject, StringBuilder name, StringBuilder sErrorInfo);

        [DllImport("selletor.cloudbackup.plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int getTargetHostVersion(IntPtr ptrObject, StringBuilder targetHostversion, StringBuilder sErrorInfo);

        [DllImport("selletor.cloudbackup.plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int getId(IntPtr ptrObject, StringBuilder id, StringBuilder sErrorInfo);

        [DllImport("selletor.cloudbackup.plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int getVersion(IntPtr ptrObject, StringBuilder version,   StringBuilder sErrorInfo);

        [DllImport("selletor.cloudbackup.plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int getAutheticationMechanism(IntPtr ptrObject, StringBuilder authMechanism, StringBuilder sErrorInfo);

        /// <summary>
        /// Creates the native object and returns its handle; the log and config paths are passed as
        /// UTF-8 byte arrays rather than marshalled strings.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern IntPtr createObject(byte[] logFilePath, byte[] configFilePath, StringBuilder sErrorInfo);

        /// <summary>
        /// Bound to the native export "deleteObject" through EntryPoint; it frees the object behind
        /// the handle, so the handle must be zeroed afterwards and never used again.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gmailcore.dll", EntryPoint = "deleteObject", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int deleteOject(IntPtr ptrObject, StringBuilder sErrorInfo);

        /// <summary>
        /// Asks a running native backup to stop; StopBackup calls it from a thread other than the
        /// one blocked in backup.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int stopBackup(IntPtr ptrObject, StringBuilder sErrorInfo);

        [DllImport("Selletor.CloudBackup.Plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int getLegend(IntPtr ptrObject, StringBuilder legend, StringBuilder sErrorInfo);

        [DllImport("Selletor.CloudBackup.Plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int getServiceCEK(IntPtr ptrObject, StringBuilder serviceCEK, StringBuilder sErrorInfo);

        [DllImport("Selletor.CloudBackup.Plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int getSupportedDataTypes(IntPtr ptrObject, StringBuilder supportedDataTypes, StringBuilder sErrorInfo);

        /// <summary>
        /// Reads the running totals of items and bytes into the two ref doubles; unlike the other
        /// imports, it takes no object handle.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int getProgress(ref double totalCount, ref double totalSize, StringBuilder sErrorInfo);

        #endregion Imported functions from Gmail core dll

        #region Member variables

        /// <summary>
        /// Created anew by each BeginBackup call to run ProcessBackup.
        /// </summary>
        private Thread backupThread;
        /// <summary>
        /// Set by ProcessBackup from the backup parameters and read later by StopBackup and the
        /// progress timer handler.
        /// </summary>
        private Selletor.CloudBackup.Common.DomainModel.DeviceSettings deviceSettings;
        /// <summary>
        /// Set by ProcessBackup and read by StopBackup when it raises a Hold event without a
        /// running native object.
        /// </summary>
        private ServiceSettings srvSettings;
        /// <summary>
        /// name of the Gmail plugin
        /// </summary>
        private string name;

        /// <summary>
        /// version of the target application on which the gmail plugin is created
        /// </summary>
        private string targetAppVersion;

        /// <summary>
        /// id assigned to gmail
        /// </summary>
        private string serviceId;

        /// <summary>
        /// version of the gmail plugin
        /// </summary>
        private string pluginVersion;

        /// <summary>
        /// Authenitication mechanisms supported by this plug-in
        /// </summary>
        private string autheticationMechanism;

        /// <summary>
        /// Key string read from the native core in Initialize and published as "service.CEK" by
        /// GetPluginSettings and through ServiceCEK.
        /// </summary>
        private string serviceCEK;

        /// <summary>
        /// Text read from the native core in Initialize and exposed through Legend and the
        /// "service.legend" setting.
        /// </summary>
        private string legend;

        
        /// <summary>
        /// Semicolon-separated list read from the native core; the SupportedDataType getter trims a
        /// trailing separator from it in place.
        /// </summary>
        private string supportedDataTypes;

        /// <summary>
        /// Sets imapStatus to tell whether IMAP access is on for the signed-in account; the
        /// overload of Authenticate that reports an error code calls it.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int isImapEnabled(IntPtr ptrObject, ref bool imapStatus, StringBuilder errorInfo);

        /// <summary>
        /// Takes the label buffer by ref, so the marshalled StringBuilder reference itself can be
        /// replaced by the call.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gmailcore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int getImapStatus(IntPtr ptrObject, ref StringBuilder labelList, StringBuilder errorInfo);

        #endregion Member variables

        #region Private data members

        /// <summary>
        /// Exception manager
        /// </summary>
        private ExceptionManager exMgr = new ExceptionManager();

        /// <summary>
        /// Hardcoded Salt field for PKEK 
        /// </summary>
        private string pluginSecuritySalt = "<plugin-security-salt>";

        /// <summary>
        /// Handle to the native Gmail core object
        /// </summary>
        private IntPtr ptrObject = IntPtr.Zero;
        // Taken around every use of ptrObject that another thread may meet: the sign-in checks, the
        // stop request and the deletes, so none of them uses an object that is being deleted.
        private readonly object ptrObjectLock = new object();
        #endregion

        #region Constructor

        /// <summary>
        /// default constructor
        /// </summary>
        public GmailPlugin()
        {

        }

        #endregion Constructor

        #region PluginBase overridable methods

        /// <summary>
        /// intialize member variables
        /// </summary>
        public override void Initialize()
        {
            // Both buffers are reused across all the native getters below; sErrorInfo keeps
            // whatever the last failing call wrote.
            StringBuilder sErrorInfo = new StringBuilder(2048);
            StringBuilder sPluginInfo = new StringBuilder(2048);
            

            try
            {
                Logger.LogMessage("Initializing Gmail");
                
                
                // Config path is the plugin assembly's own folder with a trailing separator, so
                // the native side can append file names to it directly.
                byte[] cfp = System.Text.Encoding.UTF8.GetBytes(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar);
                // Log path is the SCC\Logs folder under the roaming application data folder.
                byte[] lfp = System.Text.Encoding.UTF8.GetBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SCC", "Logs"));

                // Every getter below uses this handle, so a zero handle from a failed create is
                // passed on to each of them.
                ptrObject = createObject(lfp, cfp, sErrorInfo);
                

                
                

                getName(ptrObject, sPluginInfo, sErrorInfo);
                name = sPluginInfo.ToString();
                // Resetting Length to 0 empties the shared buffer while keeping its capacity, so
                // the next getter does not append to the previous value.
                sPluginInfo.Length = 0;

                getTargetHostVersion(ptrObject, sPluginInfo, sErrorInfo);
                targetAppVersion = sPluginInfo.ToString();
                sPluginInfo.Length = 0;
                
                getId(ptrObject, sPluginInfo, sErrorInfo);                
                serviceId = sPluginInfo.ToString();
                sPluginInfo.Length = 0;
                
                getVersion(ptrObject, sPluginInfo, sErrorInfo);                
                pluginVersion = sPluginInfo.ToString();
                sPluginInfo.Length = 0;

                getAutheticationMechanism(ptrObject, sPluginInfo, sErrorInfo);
                autheticationMechanism = sPluginInfo.ToString();
                sPluginInfo.Length = 0;

                getServiceCEK(ptrObject, sPluginInfo, sErrorInfo);
                serviceCEK = sPluginInfo.ToString();
                sPluginInfo.Length = 0;

                getLegend(ptrObject, sPluginInfo, sErrorInfo);
                legend = sPluginInfo.ToString();
                sPluginInfo.Length = 0;

                getSupportedDataTypes(ptrObject, sPluginInfo, sErrorInfo);
                supportedDataTypes = sPluginInfo.ToString();
                sPluginInfo.Length = 0;

                

                Logger.LogMessage("Initialization for Gmail done");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sPluginInfo = null;
                sErrorInfo = null;
            }
}

        /// <summary>
        /// Returns the list of user configurable settings of the plugin for to the Cloud Backup Agent.
        /// </summary>
        /// <returns>ImportableSettings</returns>
        public override ServiceSettings GetPluginSettings()
        {
                // Builds the default settings for a newly added service; the name, key, legend and
                // mechanism are only filled in once Initialize has run.
                ServiceSettings sett = new ServiceSettings();
                sett.SetSetting("service.serviceId", Id);
                sett.SetSetting("service.name", name);
                sett.SetSetting("service.CEK", serviceCEK);
                sett.SetSetting("service.legend", legend);
                // A new service starts enabled, with no start date and no stored credentials.
                sett.SetSetting("service.enabled", true);
                sett.SetSetting("service.backupFrom", "");
                sett.SetSetting("service.autheticationId", "");
                sett.SetSetting("service.authenticationPwd", "");
                // All supported data types start out selected, taken from the SupportedDataType
                // getter.
                sett.SetSetting("service.userSelectedDataType", SupportedDataType);
                sett.SetSetting("service.autheticationMechanism", autheticationMechanism);
                // The state starts as Completed, so a new service does not look as if a backup is
                // pending.
                sett.SetSetting("service.backupState", BackupStatus.Completed.ToString());
                sett.SetSetting("service.backupError", "");
            

            return sett;
        }

        /// <summary>
        /// Start the actual backup process
        /// </summary>
        /// <param name="backupMetaDataConnectionString"></param>
        /// <param name="appSettings"></param>
        /// <param name="srvSettings"></param>
        /// <param name="deviceSettings"></param>
        public override void BeginBackup(string backupMetaDataConnectionString, Settings appSettings, Settings srvSettings, Settings deviceSettings)
        {
            try
            {

                // Each call starts a new thread; ProcessBackup receives all settings through one
                // BackupParameters object.
                backupThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ProcessBackup));
                backupThread.Name = "Gmail Plugin";
                // The stop flag is cleared before the thread starts, so a stop from an earlier run
                // does not cancel this one.
                isBackupStopped = false;

                BackupParameters backupParams = new BackupParameters(backupMetaDataConnectionString, srvSettings, deviceSettings,appSettings);
                backupThread.Start(backupParams);
            }
            catch (Exception ex)
            {
                // Failures to start the thread are logged only; no BackupDone event is raised in
                // that case.
                exMgr.LogException(new JALREMEXException("BeginBackup error", ex));
            }
        }

        /// <summary>
        /// authenticate the connection to gmail
        /// </summary>
        /// <returns></returns>
        public override bool Authenticate(Settings srvSettings)
        {
            // The lock covers create, sign-in and delete, so a concurrent StopBackup or backup
            // cleanup cannot see a half-deleted handle.
            bool isSuccess = false;
            lock (ptrObjectLock)
            {
                try
                {
                    StringBuilder sErrorInfo = new StringBuilder(2048);
                    StringBuilder sAuthToken = new StringBuilder(2048);

                    // The handle is zero after every earlier sign-in or backup, so the native
                    // object is normally re-created here.
                    if (ptrObject == IntPtr.Zero)
                        Initialize();

                    int retVal = authenticate(ptrObject, srvSettings.GetSetting("service.autheticationId").ToString(),srvSettings.GetSetting("service.authenticationPwd").ToString(), sAuthToken,  sErrorInfo);
                    // Success needs both a return value of 1 and a non-empty token; for example, a
                    // return of 1 with an empty token still counts as failure.
                    if (retVal == 1 && !string.IsNullOrEmpty(sAuthToken.ToString()))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        isSuccess = false;
                    }
                
                }
                catch (Exception ex)
                {
                    exMgr.LogException(new JALREMEXException("Unable to Authenticate to cloud service", ex));
                    isSuccess = false;
                }
                finally
                {
                    // The native object is deleted whether sign-in succeeded or threw, and the
                    // handle is zeroed so the next caller re-creates it.
                    deleteOject(ptrObject, sErrorInfo);
                    ptrObject = IntPtr.Zero;
                }
            }
            return isSuccess;
        }

		
		/// <summary>
        /// authenticate the connection to gmail
        /// </summary>
        /// <returns></returns>
        public override bool Authenticate(Settings srvSettings, out int errorCode)
        {
            // Same flow as the overload above, but also requires IMAP to be enabled and reports a
            // numeric code through errorCode.
            bool isSuccess = false;
        
            lock (ptrObjectLock)
            {
                try
                {
                    StringBuilder sErrorInfo2 = new StringBuilder(2048);
                    StringBuilder sAuthToken = new StringBuilder(2048);
                    StringBuilder labels = new StringBuilder();
                    StringBuilder sErrorInfo = new StringBuilder(5000);
                    bool imapStatus = false;

                    if (ptrObject == IntPtr.Zero)
                        Initialize();

                    // errorCode first takes the raw return of the native sign-in, so a caller sees
                    // that code when sign-in fails.
                    int retVal = authenticate(ptrObject, srvSettings.GetSetting("service.autheticationId").ToString(), srvSettings.GetSetting("service.authenticationPwd").ToString(), sAuthToken, sErrorInfo2);
                    errorCode = retVal;

                    if (retVal == 1 && !string.IsNullOrEmpty(sAuthToken.ToString()))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        isSuccess = false;
                    }

                    // IMAP is checked only after a successful sign-in, since the check runs
                    // against the signed-in native object.
                    if (isSuccess)
                    {
                        int retVal1 = isImapEnabled(ptrObject, ref imapStatus, sErrorInfo);
                        // A disabled IMAP turns a successful sign-in into a failure, and errorCode
                        // then holds isImapEnabled's return value instead of the sign-in code.
                        if (imapStatus == false)
                        {
                            errorCode = retVal1;
                            isSuccess = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    exMgr.LogException(new JALREMEXException("Unable to Authenticate to cloud service", ex));
                    // Any exception is reported as error code 0 together with a failed result.
                    errorCode = 0;
                    isSuccess = false;
                }
                finally
                {
                    // The native object is freed and the handle zeroed whatever the outcome, just
                    // as in the overload above.
                    deleteOject(ptrObject, sErrorInfo);
                    ptrObject = IntPtr.Zero;
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Backup starts here
        /// </summary>
        /// <param name="backupParams">BackupParameters type struct containing neccessary settings</param>
        private void ProcessBackup(object backupParams)
        {

            StringBuilder sErrorInfo = new StringBuilder(2048);

           

            // Any other argument type makes the thread exit at once, without raising an event or
            // starting the updater.
            if (backupParams is BackupParameters)
            {               
                string backupMetaDataConnectionString = ((BackupParameters)backupParams).BackupMetaDataConnectionString;
                // These assignments fill the shared fields that StopBackup and the progress timer
                // handler read while the thread runs.
                srvSettings = ((BackupParameters)backupParams).ServiceSettings;
                deviceSettings = ((BackupParameters)backupParams).DeviceSettings;


                // Starts the base class progress timer, whose ticks call ProgressTimer_Elapsed;
                // the finally block below stops it on every exit path.
                base.StartUpdater(UpdaterTimeInterval, deviceSettings);
                
                string scratchFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SCC");

                string keywords = string.Empty;

                // The selected data types are stored as a List of strings; any other stored type
                // makes this cast throw before the try block.
                List<String> sectionName = (List<String>)srvSettings.GetSetting("service.userSelectedDataType");


                

                try
                {                   
                    if (ptrObject == IntPtr.Zero)
                        Initialize();
                    // The drive letter is stored on the base class, and both folder paths below
                    // are built from it.
                    base.DeviceDriveLetter = deviceSettings.GetSetting("device.driveletter").ToString();
                    string deviceUserProfileCulture = deviceSettings.GetSetting("device.culture").ToString();
                    // The backup folder name is localized in the device user's culture; an unknown
                    // culture name makes CultureInfo throw, and the outer catch then reports Hold
                    // with detail 500.
                    ResourceManager rm = new ResourceManager("SelleTor.CloudCatcher.Properties.Resources", Assembly.GetEntryAssembly());
                    String folderName = rm.GetString("CloudBackup_FolderName", new CultureInfo(deviceUserProfileCulture));
                    // Service folder path is drive letter, localized folder and the service's own
                    // folder name, joined with the directory separator.
                    String serviceBackupFolderPath = base.DeviceDriveLetter + Path.DirectorySeparatorChar + folderName + Path.DirectorySeparatorChar + srvSettings.GetSetting("service.folderName").ToString();
                    // The native plugin root sits beside the service folder, under a fixed folder
                    // name.
                    String pluginRoot = base.DeviceDriveLetter + Path.DirectorySeparatorChar + folderName + Path.DirectorySeparatorChar + "D18C7A12-7F80-4d3f-9EE0-1F3953DC4790_Gmail";
                    String serviceCEK = srvSettings.GetSetting("service.CEK").ToString() ;
                    Boolean deviceLocked;

                    // The device counts as locked only when its mode text, lowercased, is exactly
                    // "locked".
                    deviceLocked = deviceSettings.GetSetting("device.mode").ToString().ToLower().Equals("locked");

                    // Joins the selected data types with a trailing separator; for example, a
                    // selection of "Mail" and "Contacts" gives "Mail;Contacts;".
                    foreach (object s in sectionName)
                    {
                        keywords = keywords + s.ToString() + ";";
                    }

                    
                    // 110 is the code reported when sign-in fails without one of the codes passed
                    // on below.
                    int errorCode = 110;
                    String errorDetail = String.Empty;
                    try
                    {
                        // A stop requested before sign-in ends the run with a Hold event carrying
                        // detail 501, and the native backup is never called.
                        if (!isBackupStopped)
                        {
                            StringBuilder sAuthToken = new StringBuilder(2048);
                            // The sign-in runs on the worker thread without taking ptrObjectLock.
                            int retVal = authenticate(ptrObject, srvSettings.GetSetting("service.autheticationId").ToString(), srvSettings.GetSetting("service.authenticationPwd").ToString(), sAuthToken, sErrorInfo);
                            errorCode = retVal;
                            // The token, not an error text, is kept in errorDetail, and the checks
                            // below use it as the sign-in result.
                            errorDetail = sAuthToken.ToString();
                        }
                        else
                        {
                            BackupEventArgs bea1 = new BackupEventArgs(BackupStatus.Hold, srvSettings.GetSetting("service.name").ToString());
                            srvSettings.SetSetting("service.backupState", BackupStatus.Hold.ToString());
                            bea1.Detail = "501";
                            bea1.ServiceSettings = srvSettings;
                            bea1.DeviceSettings = deviceSettings;
                            RaiseBackupDoneEvent(bea1);
                            return;
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        exMgr.LogException(new JALREMEXException("Unable to Authenticate to cloud service", ex));
                        BackupEventArgs bea3 = new BackupEventArgs(BackupStatus.Hold, srvSettings.GetSetting("service.name").ToString());
                        srvSettings.SetSetting("service.backupState", BackupStatus.Hold.ToString());
                        // Only the codes 357 and 304 are passed through as the event detail; any
                        // other code is reported as 110.
                        if (errorCode == 357 || errorCode == 304)
                        {
                            bea3.Detail = errorCode.ToString();
                        }
                        else
                        {
                            bea3.Detail = "110";
                        }
                        bea3.ServiceSettings = srvSettings;
                        bea3.DeviceSettings = deviceSettings;
                        RaiseBackupDoneEvent(bea3);
                        return;
                    }
                    // Only whether a token arrived is logged, never the token itself.
                    Logger.LogMessage("AuthToken received: " + (!String.IsNullOrEmpty(errorDetail)).ToString());
                    if (!String.IsNullOrEmpty(errorDetail))
                    {
                        String downloadSince = "";
                        // downloadSince stays empty when no start date is set, and the native
                        // backup receives that empty string.
                        if (!String.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
                        {
                            downloadSince = (common.GetDateFromSettingsObjectAsString(srvSettings.GetSetting("service.backupFrom"), false));
                        }

                        // The service folder is created before the native backup runs, so the
                        // backup can write into it.
                        if (!Directory.Exists(serviceBackupFolderPath))
                        {
                            Directory.CreateDirectory(serviceBackupFolderPath);
                        }

                        // The stop flag is checked again here, because a stop may arrive during
                        // sign-in.
                        if (!isBackupStopped)
                        {
                            
                            // Blocks until the native backup ends or StopBackup asks it to stop.
                            // After the token and start date it receives the joined data types,
                            // the plugin root, the service key, the drive letter, the lock flag
                            // and the device culture, in that order.
                            int retVal1  = backup(ptrObject, backupMetaDataConnectionString, errorDetail, downloadSince, keywords, pluginRoot, serviceCEK,  base.DeviceDriveLetter, deviceLocked, deviceUserProfileCulture, sErrorInfo);
                            BackupEventArgs bea = new BackupEventArgs();
                            bea.ServiceName = srvSettings.GetSetting("service.name").ToString();
                            // Only a return of 1 counts as success; any other value becomes a Hold
                            // whose detail is the native return code, and the error text is
                            // logged.
                            if (retVal1 == 1)
                            {
                                srvSettings.SetSetting("service.backupState", BackupStatus.Success.ToString());
                                bea.BackupStatus = BackupStatus.Success;
                            }
                            else
                            {
                                srvSettings.SetSetting("service.backupState", BackupStatus.Hold.ToString());
                                bea.BackupStatus = BackupStatus.Hold;
                                bea.Detail = retVal1.ToString();
                                Logger.LogMessage("Backup Info"+retVal1.ToString()+" :"+sErrorInfo.ToString());
                            }
                            bea.ServiceSettings = srvSettings;
                            bea.DeviceSettings = deviceSettings;
                            RaiseBackupDoneEvent(bea);
                        }
                        else
                        {
                            BackupEventArgs bea = new BackupEventArgs(BackupStatus.Hold, srvSettings.GetSetting("service.name").ToString());
                            srvSettings.SetSetting("service.backupState", BackupStatus.Hold.ToString());
                            bea.Detail = "501";
                            bea.ServiceSettings = srvSettings;
                            bea.DeviceSettings = deviceSettings;
                            RaiseBackupDoneEvent(bea);
                        }
                    }
                    else
                    {
                        // Sign-in gave no token, so no backup runs; the event detail follows the
                        // same 357/304/110 rule as the catch above.
                        BackupEventArgs bea = new BackupEventArgs(BackupStatus.Hold, srvSettings.GetSetting("service.name").ToString());
                        srvSettings.SetSetting("service.backupState", BackupStatus.Hold.ToString());
                        bea.ServiceSettings = srvSettings;
                        bea.DeviceSettings = deviceSettings;

                        if (errorCode == 357 || errorCode == 304)
                        {
                            bea.Detail = errorCode.ToString();
                        }
                        else
                        {
                            bea.Detail = "110";
                        }
                        RaiseBackupDoneEvent(bea);
                    }
                    
                }
                catch (Exception ex)
                {
                    // Any other failure, such as a missing setting or a folder that cannot be
                    // created, is reported as Hold with detail 500.
                    exMgr.LogException(new JALREMEXException("Error in Backup in ProcessBackup method", ex));
                    BackupEventArgs bea = new BackupEventArgs(BackupStatus.Hold, srvSettings.GetSetting("service.name").ToString());
                    bea.ServiceSettings = srvSettings;
                    bea.DeviceSettings = deviceSettings; 
                    srvSettings.SetSetting("service.backupState", BackupStatus.Hold.ToString());
                    bea.Detail = "500";
                    RaiseBackupDoneEvent(bea);
                }
                finally
                {                    
                    // Cleanup runs on every path, early returns included: the updater is stopped
                    // and the native object is freed under the lock.
                    base.StopUpdater();
                    // Freeing under the lock keeps StopBackup from calling stopBackup on a handle
                    // that is being deleted.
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
        /// Clear all the contents of a directory
        /// </summary>
        /// <param name="dirPath"></param>
        private void ClearDirectory(string dirPath)
        {
            // Deletes only the files directly in dirPath; subfolders and their contents stay.
            string[] files = Directory.GetFiles(dirPath);
            foreach (string file in files)
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// stop the plugin backup process
        /// </summary>
        public override void StopBackup()
        {
            try
            {
                // The base class is called first, before the native object is asked to stop.
                base.StopBackup();

                StringBuilder sErrorInfo = new StringBuilder(2048);
                // The unlocked test picks the branch; the locked re-check below covers the handle
                // being deleted by ProcessBackup's cleanup in between.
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
                    // With no native object, a Hold event with detail 501 is raised at once, using
                    // the settings from the last ProcessBackup run.
                    BackupEventArgs bea = new BackupEventArgs(BackupStatus.Hold, srvSettings.GetSetting("service.name").ToString());
                    srvSettings.SetSetting("service.backupState", BackupStatus.Hold.ToString());
                    bea.Detail = "501";
                    bea.ServiceSettings = srvSettings;
                    bea.DeviceSettings = deviceSettings;
                    RaiseBackupDoneEvent(bea);
                }

                
            }
            catch (Exception ex)
            {
                exMgr.LogException(new JALREMEXException("Error while stopping backup", ex));
            }
        }

        /// <summary>
        /// Plugin name
        /// </summary>
        public override string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Type of dataType -> emails
        /// </summary>
        public override List<String> SupportedDataType
        {
            get
            {
                // A null or empty type list gives an empty list.
                List<String> sources = new List<String>();
                if (!String.IsNullOrEmpty(supportedDataTypes))
                {
                    // One trailing separator is removed, and the trimmed value is written back to
                    // the field; for example, "Mail;Contacts;" becomes "Mail;Contacts" and then
                    // splits into two entries.
                    if (supportedDataTypes.Substring(supportedDataTypes.Length - 1).Equals(";"))
                    {
                        supportedDataTypes = supportedDataTypes.Remove(supportedDataTypes.Length - 1);
                    }
                    // Split keeps empty entries, so "Mail;;Contacts" gives three entries, the
                    // middle one empty.
                    foreach (string source in supportedDataTypes.Split(';'))
                    {
                        sources.Add(source);
                    }
                }
                return sources;
            }
        }

        /// <summary>
        /// Plugin version
        /// </summary>
        public override string Version
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// Plugin id
        /// </summary>
        public override string Id
        {
            get { return serviceId; }
        }

        /// <summary>
        /// The Cloud Backup Application version with which this plugin is compatible
        /// </summary>
        public override string TargetHostVersion
        {
            get { return targetAppVersion; }
        }

       
        /// <summary>
        /// Authenitication mechanisms supported by this plug-in    
        /// </summary>
        public override string AutheticationMechanism
        {
            get { return autheticationMechanism; }
        }

        public override byte[] PKEK
        {
            // A new 256-bit key is derived from the fixed salt on every read, through the common
            // Security helper.
            get
            {
                Security secUtil = new Security();
                return secUtil.GenerateKey(String.Empty, pluginSecuritySalt, EncryptionALGOKeySizes.Key256);
            }
        }

        public override string ServiceCEK
        {
            get
            {
                return serviceCEK;
            }
        }

        public override string Legend
        {
            get
            {
                return legend;
            }
        }

        #endregion PluginBase overridable methods

        #region Timer eveneht handler

        /// <summary>
        /// A timer handler method to calcualte the actual downloaded bytes and notify the sct app
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ProgressTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Builds a local exception manager for this handler instead of using the exMgr field.
            ExceptionManager exMgr = new ExceptionManager();
            try
            {
                long itemsTransferred = 0;
                double bytesTransferred = 0;

                // The native core keeps cumulative totals, so each tick reports the whole progress
                // so far rather than the change since the last tick.
                getProgress(ref totCount, ref totSize, sErrorInfo);
                // The item count is cast to long, which drops any fractional part.
                itemsTransferred = (long)totCount;
                bytesTransferred = totSize;

                // Progress is reported with the device settings that ProcessBackup stored in the
                // shared field.
                RaiseBackupStatusUpdate(itemsTransferred, bytesTransferred, deviceSettings);
            }
            catch (Exception ex)
            {
                exMgr.LogException(new JALREMEXException("Error inside Picasa Backup Updater method (timerUpdater_Elapsed)", ex));
            }
        }

        #endregion Timer eveneht handler
    }

    #endregion Gmail plugin class
}
