/*
 * Wraps a native Google Docs backup library through P/Invoke and exposes it as a backup plugin.
 * Initialize creates a native object handle from a log folder and a config folder, then reads the
 * plugin's descriptive strings from it into fields, and GetPluginSettings turns those fields into
 * default service settings. BeginBackup starts a worker thread running ProcessBackup, which
 * creates the handle if there is none, signs in, runs the native backup and ends by raising a
 * backup-done event whose Detail carries a result code. Authenticate creates and deletes its own
 * handle on each call, and ptrObjectLock serializes those deletes with the stop request and the
 * worker's final delete.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;
using System.Collections.Generic;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Plugin.Common;
using System.Resources;
using Selletor.CloudBackup.Common.DomainModel;
using System.Globalization;
using System.Net.NetworkInformation;

namespace Selletor.CloudBackup.Plugin.GdocPlugin
{
    public class GdocPlugin : PluginBase
    {
        /// <summary>
        /// Worker thread created anew by each BeginBackup call; it runs ProcessBackup.
        /// </summary>
        private Thread backupThread;
        private ExceptionManager exMgr = new ExceptionManager();
        /// <summary>
        /// This field and the four below, plus serviceCEK, legend and supportedDataTypes, are
        /// filled only by Initialize from the native getters and stay null until it has run.
        /// </summary>
        private string name;
        private string targetAppVersion;
        private string serviceId;
        private string pluginVersion;
        private string autheticationMechanism;

        /// <summary>
        /// Salt fed to key generation in PKEK.
        /// </summary>
        string pluginSecuritySalt = "PLUGIN_SECURITY_SALT";
        private string serviceCEK;
        private string legend;
        private string supportedDataTypes;
        /// <summary>
        /// Captured from the parameters by ProcessBackup and read later by StopBackup and the
        /// progress timer, so they hold the settings of the latest backup run.
        /// </summary>
        ServiceSettings srvSettings = null;
        DeviceSettings deviceSettings = null;
        /// <summary>
        /// Handle to the native object; IntPtr.Zero means none exists, which makes Authenticate and
        /// ProcessBackup call Initialize before using it.
        /// </summary>
        private IntPtr ptrObject = IntPtr.Zero;    
        // Taken around every use of ptrObject that another thread may meet: the sign-in checks, the
        // stop request and the deletes, so none of them uses an object that is being deleted.
        private readonly object ptrObjectLock = new object();


        #region DLL Methods
        /// <summary>
        /// Runs the whole native backup on the handle; callers treat a return value of 1 as success
        /// and anything else as a code to report.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gdocscore.dll", CharSet = CharSet.Ansi, ExactSpelling=false)]
        public static extern Int32 backup(IntPtr ptrObject, string dbConnectionString, string authToken, string downloadSince, string userSelecteDataType, string pluginRoot, string serviceCEK, string driveLetter, bool deviceLocked,string keyWords, StringBuilder sErrorInfo);


        [DllImport("selletor.cloudbackup.plugin.gdocscore.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern void getKeywords(StringBuilder keywords);

        /// <summary>
        /// Signs in with a user name and password and writes the token into sAuthToken; callers
        /// count it a success only when it returns 1 and the token is non-empty.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gdocscore.dll", CharSet = CharSet.Ansi, ExactSpelling=false)]
        public static extern int authenticate(IntPtr ptrObject, string userName, string password, StringBuilder sAuthToken, StringBuilder sErrorInfo);

        /// <summary>
        /// Each getter below writes its text into the caller's StringBuilder, whose 2048 capacity
        /// is preallocated by Initialize.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gdocscore.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 getName(IntPtr ptrObject, StringBuilder name, StringBuilder sErrorInfo);

        [DllImport("selletor.cloudbackup.plugin.gdocscore.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 getTargetHostVersion(IntPtr ptrObject, StringBuilder targetHostversion, StringBuilder sErrorInfo);

        [DllImport("selletor.cloudbackup.plugin.gdocscore.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 getId(IntPtr ptrObject, StringBuilder id, StringBuilder sErrorInfo);

        [DllImport("selletor.cloudbackup.plugin.gdocscore.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 getVersion(IntPtr ptrObject, StringBuilder version, StringBuilder sErrorInfo);

        [DllImport("selletor.cloudbackup.plugin.gdocscore.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 getAutheticationMechanism(IntPtr ptrObject, StringBuilder authMechanism, StringBuilder sErrorInfo);

        /// <summary>
        /// Path arguments are passed as raw UTF-8 byte arrays rather than marshalled strings.
        /// </summary>
        [DllImport("Selletor.CloudBackup.Plugin.gdocscore.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern IntPtr createObject(Byte[] logFilePath, Byte[] configFilePath, StringBuilder sErrorInfo);

        /// <summary>
        /// EntryPoint binds this managed name to the native deleteObject export.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gdocscore.dll", EntryPoint = "deleteObject", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 deleteOject(IntPtr ptrObject, StringBuilder sErrorInfo);

        [DllImport("selletor.cloudbackup.plugin.gdocscore.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 stopBackup(IntPtr ptrObject, StringBuilder sErrorInfo);

        [DllImport("Selletor.CloudBackup.Plugin.gdocscore.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 getServiceCEK(IntPtr ptrObject, StringBuilder serviceCEK, StringBuilder sErrorInfo);

        [DllImport("Selletor.CloudBackup.Plugin.gdocscore.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 getLegend(IntPtr ptrObject, StringBuilder legend, StringBuilder sErrorInfo);

        [DllImport("Selletor.CloudBackup.Plugin.gdocscore.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 getSupportedDataTypes(IntPtr ptrObject, StringBuilder supportedDataTypes, StringBuilder sErrorInfo);

        /// <summary>
        /// Reads running totals without a handle argument; the progress timer polls it.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.gdocscore.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 getProgress(ref double totalCount, ref double totalSize, StringBuilder sErrorInfo);
        #endregion      

        #region Constructors
        public GdocPlugin()
        {
         
        }

        #endregion        

        public override void Initialize()
        {
            // One buffer is reused for every getter; setting Length to 0 after each read clears it
            // so the next value is not appended to the previous one.
            StringBuilder name = new StringBuilder(2048);
            StringBuilder sErrorInfo = new StringBuilder(2048);
            try
            {
                Logger.LogMessage("Initializing Gdoc");
                // The config path is the folder holding this assembly, with a trailing separator
                // added, e.g. C:\Plugins becomes C:\Plugins\.
                string pluginPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                Byte[] byteConfigPath = System.Text.Encoding.UTF8.GetBytes((pluginPath + Path.DirectorySeparatorChar));


                // Logs go to the roaming application-data folder under SCC\Logs.
                string rootPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SCC", "Logs");
                Byte[] byteLogPath = System.Text.Encoding.UTF8.GetBytes(rootPath);
                // The handle must exist before any getter below, since each of them takes it as
                // the first argument.
                ptrObject = createObject(byteLogPath,byteConfigPath,sErrorInfo);
                
                getName(ptrObject,name, sErrorInfo);
                this.name = name.ToString();
                name.Length = 0;
                getTargetHostVersion(ptrObject, name, sErrorInfo);
                this.targetAppVersion = name.ToString();
                name.Length = 0;

                getId(ptrObject, name, sErrorInfo);
                this.serviceId = name.ToString();
                name.Length = 0;

                getVersion(ptrObject, name, sErrorInfo);
                this.pluginVersion = name.ToString();
                name.Length = 0;

                getAutheticationMechanism(ptrObject, name, sErrorInfo);
                this.autheticationMechanism = name.ToString();
                name.Length = 0;

                getServiceCEK(ptrObject, name, sErrorInfo);
                this.serviceCEK = name.ToString();
                name.Length = 0;

                getLegend(ptrObject, name, sErrorInfo);
                this.legend = name.ToString();
                name.Length = 0;

                getSupportedDataTypes(ptrObject, name, sErrorInfo);
                this.supportedDataTypes = name.ToString();
                name.Length = 0;
                Logger.LogMessage("Initialization for Gdoc done");
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                name = null;
                sErrorInfo = null;
            }
        }

        /// <summary>
        /// Builds a fresh settings object on each call, taking name, CEK, legend and mechanism from
        /// the Initialize fields, so it should follow Initialize.
        /// </summary>
        public override ServiceSettings GetPluginSettings()
        {
            ServiceSettings srvSettings = new ServiceSettings();
            srvSettings.SetSetting("service.serviceId", Id);
            srvSettings.SetSetting("service.name", this.name);
            srvSettings.SetSetting("service.CEK", this.serviceCEK);
            srvSettings.SetSetting("service.legend", this.legend);
            srvSettings.SetSetting("service.enabled", true);
            srvSettings.SetSetting("service.backupFrom", string.Empty);
            // Credentials start empty and are expected to be filled in before Authenticate or a
            // backup reads them.
            srvSettings.SetSetting("service.autheticationId", string.Empty);
            srvSettings.SetSetting("service.authenticationPwd", string.Empty);
            // By default every supported data type is selected, as parsed by the SupportedDataType
            // property.
            srvSettings.SetSetting("service.userSelectedDataType", SupportedDataType);
            srvSettings.SetSetting("service.autheticationMechanism", autheticationMechanism);
            srvSettings.SetSetting("service.backupState", BackupStatus.Inprogress.ToString());
            srvSettings.SetSetting("service.backupError", "");

            return srvSettings;

        }

        /// <summary>
        /// Returns at once; the actual work runs on the new thread, and startup errors are logged
        /// rather than thrown.
        /// </summary>
        public override void BeginBackup(string backupMetaDataConnectionString, Settings appSettings, Settings srvSettings, Settings deviceSettings)
        {
            try
            {
                backupThread = new Thread(ProcessBackup);
                backupThread.Name = "GDocs Plugin";
                // Cleared before the thread starts so the stop checks inside ProcessBackup see
                // only stop requests made for this run.
                isBackupStopped = false;

                BackupParameters _backupParams = new BackupParameters(backupMetaDataConnectionString, srvSettings, deviceSettings, appSettings);

                backupThread.Start(_backupParams);
            }
            catch (Exception excMsg)
            {
                exMgr.LogException(new JALREMEXException(excMsg.Message, excMsg));
            }
        }

        /// <summary>
        /// Holds the lock for the whole call, so a stop request or the worker's cleanup waits until
        /// this sign-in has finished and its handle is gone.
        /// </summary>
        public override Boolean Authenticate(Settings srvSettings)
        {
            Boolean result = false;

            lock (ptrObjectLock)
            {
                try
                {
               
                    StringBuilder authToken = new StringBuilder(2048);
                    StringBuilder sErrorInfo = new StringBuilder(2048);
                    if (ptrObject == IntPtr.Zero)
                    {
                        // Creates the handle on demand, so the sign-in can run before any backup
                        // has initialized the plugin.
                        Initialize();
                    }
                    Int32 res = authenticate(ptrObject, srvSettings.GetSetting("service.autheticationId").ToString(),srvSettings.GetSetting("service.authenticationPwd").ToString(), authToken,sErrorInfo);
                    // Success needs both a return of 1 and a non-empty token; a 1 with an empty
                    // token still counts as failure.
                    if ((res == 1) && (string.IsNullOrEmpty(authToken.ToString()) == false))
                    {
                        result = true;
                    }
                    else 
                    {
                        result = false;
                    }
                }
                catch (Exception excp)
                {
                    exMgr.LogException(new JALREMEXException("Unable to Authenticate to cloud service", excp));
                    result = false;
                }
                finally
                {
                    // The handle is deleted and zeroed whether or not the sign-in worked, so a
                    // later backup builds its own through Initialize.
                    deleteOject(ptrObject,sErrorInfo);
                    ptrObject = IntPtr.Zero;
                }
            }

            return result;
        }

        /// <summary>
        /// Same sign-in as the overload above, but also reports the native return value through
        /// errorCode.
        /// </summary>
        public override Boolean Authenticate(Settings srvSettings, out int errorCode)
        {
            Boolean result = false;
            lock (ptrObjectLock)
            {
                try
                {
              
                    StringBuilder authToken = new StringBuilder(2048);
                    StringBuilder sErrorInfo = new StringBuilder(2048);

                    if (ptrObject == IntPtr.Zero)
                    {
                        Initialize();
                    }
                    Int32 res = authenticate(ptrObject, srvSettings.GetSetting("service.autheticationId").ToString(), srvSettings.GetSetting("service.authenticationPwd").ToString(), authToken, sErrorInfo);
                    // errorCode is the raw native result, set before the success test, so callers
                    // see failure codes as well as 1.
                    errorCode = res;

                    if ((res == 1) && (string.IsNullOrEmpty(authToken.ToString()) == false))
                    {
                        result = true;
                    }
                    else 
                    {
                        result = false;
                    }
                }
                catch (Exception excp)
                {
                    exMgr.LogException(new JALREMEXException("Unable to Authenticate to cloud service", excp));
                    // An exception reports 0, since no native result may exist yet.
                    errorCode = 0;
                    result = false;
                }
                finally
                {
                    deleteOject(ptrObject, sErrorInfo);
                    ptrObject = IntPtr.Zero;
                }
            }


            return result;
        }

        /// <summary>
        /// ProcessBackup thread calls actual backup method driven by C++
        /// </summary>
        private void ProcessBackup(object backupParams)
        {
            StringBuilder sErrorInfo = new StringBuilder(2048);


            // Anything other than BackupParameters is ignored, so no done event is raised for it.
            if (backupParams is BackupParameters)
            {
                string backupMetaDataConnectionString = ((BackupParameters)backupParams).BackupMetaDataConnectionString;
                srvSettings = ((BackupParameters)backupParams).ServiceSettings;
                deviceSettings = ((BackupParameters)backupParams).DeviceSettings;
                // The progress updater starts before any native work and is stopped in the finally
                // block whichever way the method leaves.
                base.StartUpdater(UpdaterTimeInterval, deviceSettings);
                String keyWords = string.Empty;
                // The selected types must be stored as a List<string>; another type makes this
                // cast throw before the try blocks below, so no done event is raised for it.
                List<string> userSelectedObject = (List<string>)srvSettings.GetSetting("service.userSelectedDataType");
                this.DeviceDriveLetter = deviceSettings.GetSetting("device.driveletter").ToString();
                try
                {
                    try
                    {
                        if (ptrObject == IntPtr.Zero)
                        {
                            Initialize();
                        }
                        String strLang = deviceSettings.GetSetting("device.culture").ToString();
                        // The backup folder name is localized from the entry assembly's resources
                        // using the device culture.
                        ResourceManager recManager = new System.Resources.ResourceManager("SelleTor.CloudCatcher.Properties.Resources", System.Reflection.Assembly.GetEntryAssembly());
                        String DirectoryName = recManager.GetString("CloudBackup_FolderName", new CultureInfo(strLang));
                        // Destination is drive, localized folder, then the service folder name,
                        // e.g. drive E:, folder Backup and service folder Docs give
                        // E:\Backup\Docs.
                        string destFolderPath = this.DeviceDriveLetter + Path.DirectorySeparatorChar + DirectoryName + Path.DirectorySeparatorChar +
                                                 srvSettings.GetSetting("service.folderName").ToString();
                        // Root handed to the native backup as pluginRoot: a fixed folder name
                        // beside the service folder under the same localized directory.
                        string basepath = this.DeviceDriveLetter + Path.DirectorySeparatorChar + DirectoryName + Path.DirectorySeparatorChar + "8E6D117A-F91C-4fc4-9A77-A0739981BCA0_GoogleDocs";
                        String strCEK = srvSettings.GetSetting("service.CEK").ToString();
                        // Device mode is compared case-insensitively, so Locked and LOCKED both
                        // count as locked.
                        bool deviceLocked = deviceSettings.GetSetting("device.mode").ToString().ToLower().Equals("locked");

                        #region Prepare UserSelectedObjects
                        // Joins the selected types with a trailing separator, e.g. Docs and Sheets
                        // give Docs;Sheets;.
                        foreach (object userObject in userSelectedObject)
                        {

                            keyWords = keyWords + userObject.ToString() + ";";
                        }
                        #endregion
                        // Starts at 110 so a failure before authenticate returns is reported as
                        // 110.
                        Int32 errorCode = 110;
                        String authToken = string.Empty;
                        try
                        {
                            // A stop requested before sign-in ends the run at once with Detail 501
                            // and no native call.
                            if (!isBackupStopped)
                            {
                                StringBuilder sAuthToken = new StringBuilder(2048);
                                Int32 res = authenticate(ptrObject, srvSettings.GetSetting("service.autheticationId").ToString(), srvSettings.GetSetting("service.authenticationPwd").ToString(), sAuthToken, sErrorInfo);
                                errorCode = res;
                                authToken = sAuthToken.ToString();
                            }
                            else
                            {
                                BackupEventArgs bkpArgsStopped = new BackupEventArgs(BackupStatus.Completed, srvSettings.GetSetting("service.name").ToString());
                                srvSettings.SetSetting("service.backupState", BackupStatus.Completed.ToString());
                                bkpArgsStopped.Detail = "501";
                                bkpArgsStopped.ServiceSettings = srvSettings;
                                bkpArgsStopped.DeviceSettings = deviceSettings;
                                RaiseBackupDoneEvent(bkpArgsStopped);
                                return;
                            }

                        }
                        catch (Exception excp)
                        {
                            exMgr.LogException(new JALREMEXException("Error in creating channel in ProcessBackup", excp));
                            BackupEventArgs backupArgs = new BackupEventArgs(BackupStatus.Completed, srvSettings.GetSetting("service.name").ToString());
                            srvSettings.SetSetting("service.backupState", BackupStatus.Completed.ToString());
                            // Only 357 and 304 are passed through as they are; every other failure
                            // code is reported as 110.
                            if (errorCode == 357 || errorCode == 304)
                            {
                                backupArgs.Detail = errorCode.ToString();
                            }
                            else
                            {
                                backupArgs.Detail = "110";
                            }
                            backupArgs.ServiceSettings = srvSettings;
                            backupArgs.DeviceSettings = deviceSettings;

                            RaiseBackupDoneEvent(backupArgs);
                            return;
                        }

                        // Logs only whether a token arrived, never the token itself.
                        Logger.LogMessage("AuthToken: " + (string.IsNullOrEmpty(authToken) ? "not received" : "received"));
                        if (!string.IsNullOrEmpty(authToken))
                        {
                            string downloadSince = "";
                            // With no backupFrom setting, downloadSince stays an empty string when
                            // passed to the native backup.
                            if (!string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
                            {
                                downloadSince = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(srvSettings.GetSetting("service.backupFrom"), false);
                            }
                            // The service folder is created before the native backup runs.
                            if (!Directory.Exists(destFolderPath))
                            {
                                Directory.CreateDirectory(destFolderPath);
                            }

                            // Stop is checked a second time because sign-in may take long enough
                            // for a stop request to arrive.
                            if (!isBackupStopped)
                            {
                                // Arguments bind by position: keyWords fills the
                                // userSelecteDataType parameter and strLang fills the keyWords
                                // parameter.
                                Int32 res = backup(ptrObject,backupMetaDataConnectionString, authToken, downloadSince, keyWords, basepath, strCEK, DeviceDriveLetter, deviceLocked, strLang, sErrorInfo);
                                BackupEventArgs bkpArgs = new BackupEventArgs();
                                bkpArgs.ServiceName = srvSettings.GetSetting("service.name").ToString();
                                // A result of 1 marks Success; any other value marks Completed,
                                // with the number placed in Detail and logged together with the
                                // native error text.
                                if (res == 1)
                                {
                                    srvSettings.SetSetting("service.backupState", BackupStatus.Success.ToString());
                                    bkpArgs.BackupStatus = BackupStatus.Success;
                                }
                                else
                                {
                                    srvSettings.SetSetting("service.backupState", BackupStatus.Completed.ToString());
                                    bkpArgs.BackupStatus = BackupStatus.Completed;
                                    bkpArgs.Detail = res.ToString();
                                    Logger.LogMessage("Backup Info" + (res).ToString() + " :" + sErrorInfo.ToString());
                                }
                                bkpArgs.ServiceSettings = srvSettings;
                                bkpArgs.DeviceSettings = deviceSettings;
                                RaiseBackupDoneEvent(bkpArgs);
                            }
                            else
                            {
                                // A stop that arrived after sign-in but before the native backup
                                // also ends the run with Detail 501.
                                BackupEventArgs bkpArgsStopped = new BackupEventArgs(BackupStatus.Completed, srvSettings.GetSetting("service.name").ToString());
                                srvSettings.SetSetting("service.backupState", BackupStatus.Completed.ToString());
                                bkpArgsStopped.Detail = "501";
                                bkpArgsStopped.ServiceSettings = srvSettings;
                                bkpArgsStopped.DeviceSettings = deviceSettings;
                                RaiseBackupDoneEvent(bkpArgsStopped);
                            }
                        }
                        else
                        {
                            // No token means sign-in failed; the same 357/304-or-110 rule as in
                            // the handler above picks Detail.
                            BackupEventArgs backupArgs = new BackupEventArgs(BackupStatus.Completed, srvSettings.GetSetting("service.name").ToString());
                            srvSettings.SetSetting("service.backupState", BackupStatus.Completed.ToString());
                            backupArgs.ServiceSettings = srvSettings;
                            backupArgs.DeviceSettings = deviceSettings;
                            if (errorCode == 357 || errorCode == 304)
                            {
                                backupArgs.Detail = errorCode.ToString();
                            }
                            else
                            {
                                backupArgs.Detail = "110";
                            }
                            RaiseBackupDoneEvent(backupArgs);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any other exception during preparation or backup is reported as
                        // Completed with Detail 500.
                        exMgr.LogException(new JALREMEXException("Error in Backup in ProcessBackup method", ex));
                        BackupEventArgs backupArgs = new BackupEventArgs(BackupStatus.Completed, srvSettings.GetSetting("service.name").ToString());
                        srvSettings.SetSetting("service.backupState", BackupStatus.Completed.ToString());
                        backupArgs.ServiceSettings = srvSettings;
                        backupArgs.DeviceSettings = deviceSettings;
                        backupArgs.Detail = "500";
                        RaiseBackupDoneEvent(backupArgs);
                    }
                }
                finally
                {
                    StopUpdater();
                    // Deleting under the lock keeps StopBackup from calling stopBackup on a handle
                    // that is being freed, and zeroing it lets the next run initialize afresh.
                    lock (ptrObjectLock)
                    {
                        if (ptrObject != IntPtr.Zero)
                            deleteOject(ptrObject,sErrorInfo);
                        ptrObject = IntPtr.Zero;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes only the files directly in dirPath; subfolders and their contents are left in
        /// place.
        /// </summary>
        private void ClearDirectory(string dirPath)
        {
            string[] files = Directory.GetFiles(dirPath);

            foreach (string filePath in files)
                File.Delete(filePath);
        }

        /// <summary>
        /// Either asks the native library to stop a running backup or, when no handle exists,
        /// raises the 501 done event itself.
        /// </summary>
        public override void StopBackup()
        {

            try
            {
                base.StopBackup();
                StringBuilder sErrorInfo = new StringBuilder(2048);
                // The check inside the lock is repeated because ProcessBackup may delete the
                // handle between the first check and taking the lock.
                if (ptrObject!=IntPtr.Zero)
                {
                    lock (ptrObjectLock)
                    {
                        if (ptrObject != IntPtr.Zero)
                            stopBackup(ptrObject,sErrorInfo);
                    }
                }
                else 
                {
                    // Uses the settings captured by the last ProcessBackup run; if none has run,
                    // srvSettings is null and the exception is logged by the handler below.
                    BackupEventArgs bkpArgs = new BackupEventArgs(BackupStatus.Completed, srvSettings.GetSetting("service.name").ToString());
                    srvSettings.SetSetting("service.backupState", BackupStatus.Completed.ToString());
                    bkpArgs.Detail = "501";
                    bkpArgs.ServiceSettings = srvSettings;
                    bkpArgs.DeviceSettings = deviceSettings;
                    RaiseBackupDoneEvent(bkpArgs);
                }
            }
            catch (Exception excp)
            {
                exMgr.LogException(new JALREMEXException("Error while stopping backup", excp));
            }
        }

        #region Properties

        public override string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Builds a new list from the native semicolon-separated text on each read, e.g.
        /// Docs;Sheets; gives Docs and Sheets; null or empty text gives an empty list.
        /// </summary>
        public override List<string> SupportedDataType
        {
            get
            {
                List<string> serivceSupportedDataTypes = new List<string>();
                if (string.IsNullOrEmpty(supportedDataTypes)==false)
                {
                    // The trailing separator is trimmed and written back to the field, so later
                    // reads skip this step; separators inside the text still yield empty entries,
                    // e.g. a;;b gives a, an empty entry and b.
                    if (supportedDataTypes.Substring(supportedDataTypes.Length - 1) == ";")
                    {
                        supportedDataTypes = supportedDataTypes.Remove(supportedDataTypes.Length - 1);
                    }

                    string[] arraySupportedDataTypes = supportedDataTypes.Split(';');
                    for (int i = 0; i < arraySupportedDataTypes.Length; i++)
                    {
                        serivceSupportedDataTypes.Add(arraySupportedDataTypes[i]);
                    }
                }
                return serivceSupportedDataTypes;
            }
        }

        public override string Version
        {
            get
            {
                return pluginVersion;
            }
        }

        public override string Id
        {
            get
            {
                return serviceId;
            }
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

        /// <summary>
        /// Picks a random port and redraws until no active TCP connection uses it as its local
        /// port.
        /// </summary>
        public int GetAvailablePort()
        {
            int port = 0;

            Random objRandom = new Random();
            // Next excludes its upper bound, so ports fall between 1025 and 65534.
            port = objRandom.Next(1025, 65535); //Port Range       

            bool isAvail = true;
            do
            {
                isAvail = true;
                IPGlobalProperties ipGP = IPGlobalProperties.GetIPGlobalProperties();
                TcpConnectionInformation[] tcpConInfoArray = ipGP.GetActiveTcpConnections();

                foreach (TcpConnectionInformation tcpCI in tcpConInfoArray)
                {
                    if (tcpCI.LocalEndPoint.Port == port)
                    {
                        isAvail = false;
                        port = objRandom.Next(1025, 65535); //Port Range       
                        break;
                    }
                }
            }
            while (!isAvail);

            return port;
        }

        /// <summary>
        /// Derives a new AES 256-bit key on every read from the salt field.
        /// </summary>
        public override byte[] PKEK
        {
            get
            {
                Security security = new Security();
                return security.GenerateKey(string.Empty, pluginSecuritySalt, EncryptionALGOKeySizes.AES256bits);
            }
        }

        #endregion
        
        #region Event Handlers

        /// <summary>
        /// On each timer tick polls the native progress totals into totCount and totSize, then
        /// forwards them with the count cast to long.
        /// </summary>
        protected override void ProgressTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            ExceptionManager exMgr = new Selletor.CloudBackup.ExceptionBlock.ExceptionManager();
            // Exceptions are logged and swallowed so one failed poll does not stop later ticks.
            try
            {
                getProgress(ref totCount, ref totSize, sErrorInfo);

                base.RaiseBackupStatusUpdate((long)totCount, totSize, deviceSettings);

            }
            catch (Exception exc)
            {
                exMgr.LogException(new JALREMEXException("Error inside Picasa Backup Updater method (timerUpdater_Elapsed)", exc));
            }
        }

        #endregion       
    }
}
