/*
 * Wraps a native core library as a backup plugin for Twitter. Initialize creates a native object
 * and copies its descriptive strings into fields, decrypting the consumer key and secret with
 * PKEK. BeginBackup starts a worker thread that runs ProcessBackup. ProcessBackup reads the
 * service and device settings, builds the local folder paths and runs the blocking native backup
 * with the OAuth values, then reports the outcome by raising a backup-done event that carries a
 * status and a detail code. The native handle ptrObject is shared by the worker and StopBackup.
 * The worker's finally block deletes the handle, so the next backup initializes again.
 */
namespace Selletor.CloudBackup.Plugin.Twitter
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using Selletor.CloudBackup.Common;
    using Selletor.CloudBackup.Common.DomainModel;
    using Selletor.CloudBackup.ExceptionBlock;
    using Selletor.CloudBackup.Plugin.Common;
    using System.Reflection;
    using System.IO;
    using System.Timers;
    using System.Threading;
    using System.Resources;
    using System.Globalization;
    using System.Collections.Generic;
    
    /// <summary>
    /// Plugin that forwards metadata queries, backup, stop and progress polling to the native
    /// library through the P/Invoke declarations at the end of the class.
    /// </summary>
    public class TwitterPlugin : PluginBase
    {
        /// <summary>
        /// Worker thread created by BeginBackup for each backup; it runs ProcessBackup.
        /// </summary>
        private Thread backupThread = null;
        /// <summary>
        /// Device settings of the current backup, stored by ProcessBackup and read by StopBackup
        /// and the progress timer.
        /// </summary>
        DeviceSettings deviceSettings;
        /// <summary>
        /// Service settings of the current backup, stored by ProcessBackup; StopBackup reads it
        /// only after a backup has stored it here.
        /// </summary>
        ServiceSettings srvSettings;
        /// <summary>
        /// Logs exceptions that BeginBackup, ProcessBackup and StopBackup catch instead of
        /// rethrowing.
        /// </summary>
        private ExceptionManager exMgr = new ExceptionManager();
        /// <summary>
        /// Salt from which PKEK derives the key used to decrypt the consumer key and secret.
        /// </summary>
        private string pluginSecuritySalt = "<PLUGIN_SECURITY_SALT>";
        //IntPtr for TwitterCore.dll object
        private IntPtr ptrObject = IntPtr.Zero;
        // Taken around the two uses of ptrObject that meet across threads, the stop request and the
        // delete, so the stop never uses an object that is being deleted.
        private readonly object ptrObjectLock = new object();
        /// <summary>
        /// This field and those below are filled only by Initialize from the native getters; until
        /// then they are null.
        /// </summary>
        private string name;
        private string targetAppVersion;
        private string serviceId;
        private string pluginVersion;
        private string autheticationMechanism;
        private string serviceCEK;
        private string legend;
        private string consumerKey;
        /// <summary>
        /// Raw semicolon-separated list as returned by the native side; SupportedDataType may trim
        /// a trailing semicolon from it in place.
        /// </summary>
        private string consumerSecret, supportedDataTypes;

        #region Constructor
        public TwitterPlugin()
        {
        }
        #endregion
        
        #region Public Methods
        
        /// <summary>
        /// Creates the native object and reads each descriptive value through one shared
        /// 2048-capacity buffer, clearing it between calls. ProcessBackup calls this whenever
        /// ptrObject is zero, so it runs again for every backup after the first.
        /// </summary>
        public override void Initialize()
        {
            StringBuilder sErrorInfo = new StringBuilder(2048);
            StringBuilder sData = new StringBuilder(2048);
            Security security = new Security();
            try
            {
               Logger.LogMessage("Initializing Twitter");
               // Directory of this assembly with a trailing separator, passed to the native side
               // as UTF-8 bytes instead of an ANSI-marshalled string.
               byte[] baConfigPath = Encoding.UTF8.GetBytes(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar);
                // Log folder under the user's application data, for example
                // ApplicationData\SCC\Logs on Windows.
                byte[] baLogFilePath = Encoding.UTF8.GetBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SCC", "Logs"));
                //Create instance and get IntPtr for twittercore.dll object
                this.ptrObject = TwitterPlugin.createObject(baLogFilePath, baConfigPath, sErrorInfo);
                // Each getter writes its value into sData, which is read right after the call.
                TwitterPlugin.getName(ptrObject, sData, sErrorInfo);
                this.name = sData.ToString();
                // Clears the shared buffer so the next getter starts from an empty builder rather
                // than one that still holds the previous value.
                sData.Length = 0;
                TwitterPlugin.getTargetHostVersion(ptrObject, sData, sErrorInfo);
                this.targetAppVersion = sData.ToString();
                sData.Length = 0;
                TwitterPlugin.getId(ptrObject, sData, sErrorInfo);
                this.serviceId = sData.ToString();
                sData.Length = 0;
                TwitterPlugin.getVersion(ptrObject, sData, sErrorInfo);
                this.pluginVersion = sData.ToString();
                sData.Length = 0;
                TwitterPlugin.getAutheticationMechanism(ptrObject, sData, sErrorInfo);
                this.autheticationMechanism = sData.ToString();
                sData.Length = 0;
                TwitterPlugin.getServiceCEK(ptrObject, sData, sErrorInfo);
                this.serviceCEK = sData.ToString();
                sData.Length = 0;
                TwitterPlugin.getLegend(ptrObject, sData, sErrorInfo);
                this.legend = sData.ToString();
                sData.Length = 0;
                TwitterPlugin.getConsumerKey(ptrObject, sData, sErrorInfo);
                // The consumer key arrives encrypted and is decrypted with the 256-bit key from
                // PKEK before it is stored.
                this.consumerKey = security.DecryptString(sData.ToString(),PKEK);
                sData.Length = 0;
                TwitterPlugin.getConsumerSecret(ptrObject, sData, sErrorInfo);
                // Same decryption as the consumer key, with a freshly generated PKEK key.
                this.consumerSecret = security.DecryptString(sData.ToString(), PKEK);
                sData.Length = 0;
                TwitterPlugin.getSupportedDataTypes(ptrObject, sData, sErrorInfo);
                this.supportedDataTypes = sData.ToString();
                sData.Length = 0;
                Logger.LogMessage("Initialization for Twitter done");

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                sData = null;
                sErrorInfo = null;
            }
        }

        /// <summary>
        /// Builds the default settings for a new Twitter service entry: enabled, backup state
        /// NotStarted, and empty token, verifier, backupFrom and error values. ProcessBackup later
        /// reads these same keys, so renaming any of them breaks that lookup.
        /// </summary>
        public override ServiceSettings GetPluginSettings()
        {
            ServiceSettings srvSettings = new ServiceSettings();
            // Id returns serviceId, which is null until Initialize has run, like the name, CEK,
            // legend and consumer values below.
            srvSettings.SetSetting("service.serviceId", this.Id);
            srvSettings.SetSetting("service.name", this.name);
            srvSettings.SetSetting("service.CEK", this.serviceCEK);
            srvSettings.SetSetting("service.legend", this.legend);
            srvSettings.SetSetting("service.enabled", true);
            srvSettings.SetSetting("service.backupFrom", "");
            srvSettings.SetSetting("service.autheticationToken", "");
            srvSettings.SetSetting("service.tokenSecret", "");
            srvSettings.SetSetting("service.tokenVerifier", "");
            srvSettings.SetSetting("service.consumerKey", this.consumerKey);
            srvSettings.SetSetting("service.consumerSecret", this.consumerSecret);
            srvSettings.SetSetting("service.autheticationMechanism", this.autheticationMechanism);
            srvSettings.SetSetting("service.backupState", BackupStatus.NotStarted.ToString());
            srvSettings.SetSetting("service.backupError", "");
            return srvSettings;

        }

        /// <summary>
        /// Returns as soon as the worker starts; the result comes only through RaiseBackupDoneEvent
        /// from ProcessBackup. Clearing isBackupStopped first lets a new run proceed after an
        /// earlier stop. Failures while creating or starting the thread are logged and not thrown,
        /// so the caller gets no event in that case.
        /// </summary>
        public override void BeginBackup(string backupMetaDataConnectionString, Settings appSettings, Settings srvSettings, Settings deviceSettings)
        {
            try
            {
                isBackupStopped = false;
                backupThread = new Thread(new ParameterizedThreadStart(ProcessBackup));
                // The settings are packed into one object because ParameterizedThreadStart passes
                // only a single argument; appSettings comes last in this constructor.
                BackupParameters backupParameters = new BackupParameters(backupMetaDataConnectionString, srvSettings, deviceSettings, appSettings);
                backupThread.Start(backupParameters);
            }
            catch (Exception e)
            {
                exMgr.LogException(new JALREMEXException(e.Message, e));
            }
        }

        public override bool Authenticate(Settings srvSettings)
        {
            bool isAuthenticated = false;
            return isAuthenticated;
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Runs on the worker thread. If the argument is not a BackupParameters, the method does
        /// nothing, raises no event and does not start the updater.
        /// </summary>
        private void ProcessBackup(object backupParams)
        {
            StringBuilder sErrorInfo = new StringBuilder(2048);
            if (backupParams is BackupParameters)
            {
                string backupMetaDataConnectionString = ((BackupParameters)backupParams).BackupMetaDataConnectionString;
                // Copied into fields so StopBackup and the progress timer, which run on other
                // threads, can reach the current settings.
                this.srvSettings = ((BackupParameters)backupParams).ServiceSettings;
                this.deviceSettings = ((BackupParameters)backupParams).DeviceSettings;
                // The progress updater starts before the try block, and the finally block always
                // stops it.
                StartUpdater(UpdaterTimeInterval, this.deviceSettings);
                try
                {
                    //we need to call Initialize if that is not called yet
                    if (ptrObject == IntPtr.Zero)
                    {
                        // After a previous backup the finally block below has deleted the native
                        // object and zeroed the handle, so this recreates it and reloads all
                        // plugin values.
                        Initialize();
                    }
                    DeviceDriveLetter = this.deviceSettings.GetSetting("device.driveletter").ToString();
                    //Get device culture
                    string deviceCulture = this.deviceSettings.GetSetting("device.culture").ToString();
                    // Looks up the localized root folder name in the entry assembly's resources
                    // for the device culture; an unknown culture name makes CultureInfo throw,
                    // which ends in the catch below with detail "500".
                    ResourceManager resManager = new ResourceManager("SelleTor.CloudCatcher.Properties.Resources", Assembly.GetEntryAssembly());
                    string devRootDir = resManager.GetString("CloudBackup_FolderName", new CultureInfo(deviceCulture));
                    // Example: drive "E:", root folder "CloudBackup" and service folder "Twitter"
                    // give "E:\CloudBackup\Twitter" on Windows.
                    string localPath = DeviceDriveLetter + Path.DirectorySeparatorChar + devRootDir + Path.DirectorySeparatorChar + this.srvSettings.GetSetting("service.folderName").ToString();
                    // The native configuration folder sits beside the service folder under the
                    // same localized root, with a fixed name.
                    string pluginConfigDir = DeviceDriveLetter + Path.DirectorySeparatorChar + devRootDir + Path.DirectorySeparatorChar + "4B6B4104-CAC3-4c39-866A-0FC28A5AE76A_Twitter";
                    string serviceCEK = this.srvSettings.GetSetting("service.CEK").ToString();
                    // The device counts as locked only when device.mode equals "locked" ignoring
                    // case; any other value gives false.
                    bool isDeviceLocked = this.deviceSettings.GetSetting("device.mode").ToString().ToLower().Equals("locked") ? true : false;
                    string authToken, tokenSecret, verifier, conSecret, conKey;
                    // Starting from empty strings means that any mechanism other than OAuth leaves
                    // authToken empty, which sends control to the "110" branch.
                    authToken = tokenSecret = verifier = conSecret = conKey = string.Empty;

                    // The comparison is exact and case-sensitive, so "oauth" would not match.
                    if (this.srvSettings.GetSetting("service.autheticationMechanism").ToString() == "OAuth")
                    {
                        authToken = this.srvSettings.GetSetting("service.autheticationToken").ToString();
                        tokenSecret = this.srvSettings.GetSetting("service.tokenSecret").ToString();
                        verifier = this.srvSettings.GetSetting("service.tokenVerifier").ToString();
                        conSecret = this.srvSettings.GetSetting("service.consumerSecret").ToString();
                        conKey = this.srvSettings.GetSetting("service.consumerKey").ToString();

                    }
                    // Logs only whether a token exists, never its value.
                    Logger.LogMessage("AuthToken: " + (string.IsNullOrEmpty(authToken) ? "missing" : "present"));
                    if (!string.IsNullOrEmpty(authToken))
                    {
                        string backupFrom = "";
                        // When no start date is set, backupFrom stays empty; otherwise the stored
                        // date is converted to a string by the common helper.
                        if (!string.IsNullOrEmpty(this.srvSettings.GetSetting("service.backupFrom").ToString()))
                        {
                            backupFrom = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(this.srvSettings.GetSetting("service.backupFrom"), false);
                        }
                        if (!Directory.Exists(localPath))
                        {
                            // CreateDirectory also creates any missing parent folders, such as the
                            // localized root.
                            Directory.CreateDirectory(localPath);
                        }
                        // A stop requested before this point skips the native call and reports
                        // Error with detail "501".
                        if(!this.isBackupStopped)
                        {
                            // Blocks this worker thread until the native backup returns; a stop
                            // request from another thread goes through stopBackup on the same
                            // native object.
                            int err = TwitterPlugin.backup(ptrObject, backupMetaDataConnectionString, authToken, tokenSecret, conKey, conSecret, verifier, backupFrom, pluginConfigDir, serviceCEK, DeviceDriveLetter, isDeviceLocked, deviceCulture, sErrorInfo);
                            BackupEventArgs eventArgs = new BackupEventArgs();
                            eventArgs.ServiceName = this.srvSettings.GetSetting("service.name").ToString();
                            // Only a return value equal to the integer value of BackupCompleted
                            // counts as success; any other value becomes the event's Detail, for
                            // example a return of 7 gives Detail "7".
                            if (err == (int)BackupStatus.BackupCompleted)
                            {
                                this.srvSettings.SetSetting("service.backupState", BackupStatus.BackupCompleted.ToString());
                                eventArgs.BackupStatus = BackupStatus.BackupCompleted;
                            }
                            else
                            {
                                this.srvSettings.SetSetting("service.backupState", BackupStatus.Error.ToString());
                                eventArgs.BackupStatus = BackupStatus.Error;
                                eventArgs.Detail = err.ToString();
                                // On failure the native error text is logged together with the
                                // code.
                                Logger.LogMessage("Backup Info" + err.ToString() + " :" + sErrorInfo.ToString());
                            }
                            eventArgs.ServiceSettings = this.srvSettings;
                            eventArgs.DeviceSettings = this.deviceSettings;
                            RaiseBackupDoneEvent(eventArgs);
                        }
                        else
                        {
                            // The same "501" detail is raised by StopBackup when no native object
                            // exists.
                            BackupEventArgs eventArgs = new BackupEventArgs(BackupStatus.Error, this.srvSettings.GetSetting("service.name").ToString());
                            this.srvSettings.SetSetting("service.backupState", BackupStatus.Error.ToString());
                            eventArgs.ServiceSettings = this.srvSettings;
                            eventArgs.DeviceSettings = this.deviceSettings;
                            eventArgs.Detail = "501";
                            RaiseBackupDoneEvent(eventArgs);
                        }
                    }
                    else
                    {
                        BackupEventArgs eventArgs = new BackupEventArgs(BackupStatus.Error, this.srvSettings.GetSetting("service.name").ToString());
                        this.srvSettings.SetSetting("service.backupState", BackupStatus.Error.ToString());
                        eventArgs.ServiceSettings = this.srvSettings;
                        eventArgs.DeviceSettings = this.deviceSettings;
                        // "110" marks a backup that could not start because no authentication
                        // token was present.
                        eventArgs.Detail = "110";
                        RaiseBackupDoneEvent(eventArgs); 
                    }
                }
                catch (Exception exp)
                {
                    // Any exception in the steps above is logged and reported as Error with detail
                    // "500", so the caller still gets a done event.
                    exMgr.LogException(new JALREMEXException("Error in Backup in ProcessBackup method", exp));
                    BackupEventArgs eventArgs = new BackupEventArgs(BackupStatus.Error, this.srvSettings.GetSetting("service.name").ToString());
                    this.srvSettings.SetSetting("service.backupState", BackupStatus.Error.ToString());
                    eventArgs.ServiceSettings = this.srvSettings;
                    eventArgs.DeviceSettings = this.deviceSettings;
                    eventArgs.Detail = "500";
                    RaiseBackupDoneEvent(eventArgs);
                }
                finally
                {
                    // Stops the progress timer whether the backup succeeded, failed or threw.
                    StopUpdater();
                    //DeleteObject to clean up twittercore.dll object
                    lock (ptrObjectLock)
                    {
                        // Checked under the lock so StopBackup cannot call into the object while
                        // it is being deleted; zeroing the handle afterwards makes StopBackup see
                        // no object and makes the next ProcessBackup call Initialize.
                        if (ptrObject != IntPtr.Zero)
                            TwitterPlugin.deleteOject(ptrObject, sErrorInfo);
                        ptrObject = IntPtr.Zero;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Calls the base stop first, then asks the native object to stop if one exists. When no
        /// object exists, it raises an Error event with detail "501" using the settings stored by
        /// the last ProcessBackup. Exceptions are logged, not thrown.
        /// </summary>
        public override void StopBackup()
        {
            try
            {
                base.StopBackup();
                StringBuilder sErrorInfo = new StringBuilder(2048);
                if (this.ptrObject != IntPtr.Zero)
                {
                    // The handle is checked again inside the lock because the worker may delete it
                    // between the outer check and taking the lock.
                    lock (ptrObjectLock)
                    {
                        if (ptrObject != IntPtr.Zero)
                            TwitterPlugin.stopBackup(ptrObject, sErrorInfo);
                    }
                }
                else
                {
                    BackupEventArgs eventArgs = new BackupEventArgs(BackupStatus.Error, this.srvSettings.GetSetting("service.name").ToString());
                    this.srvSettings.SetSetting("service.backupState", BackupStatus.Error.ToString());
                    eventArgs.Detail = "501";
                    eventArgs.ServiceSettings = this.srvSettings;
                    eventArgs.DeviceSettings = this.deviceSettings;
                    RaiseBackupDoneEvent(eventArgs);
                }
            }
            catch (Exception ex)
            {
                exMgr.LogException(new JALREMEXException("Error while stopping backup", ex));
            }
        }       
        #region Properties

        public override string Name
        {
            get
            {
               return this.name;
            }
        }

        /// <summary>
        /// Turns the semicolon-separated list into a new list on each read. A null or empty value
        /// gives an empty list. For example "Tweets;Photos;" loses its one trailing semicolon and
        /// yields "Tweets" and "Photos"; "a;;b" keeps the empty middle entry.
        /// </summary>
        public override List<string> SupportedDataType
        {
            get
            {
                List<string> supporteddatatypes = new List<string>();
                if(!string.IsNullOrEmpty(this.supportedDataTypes))
                {
                    if(supportedDataTypes.Substring(supportedDataTypes.Length - 1) == @";")
                    {
                        // Overwrites the field itself, so later reads find no trailing semicolon
                        // to remove.
                        supportedDataTypes = supportedDataTypes.Remove(this.supportedDataTypes.Length - 1);
                    }
                    string[] datatypes = this.supportedDataTypes.Split(';');
                    for (int i = 0; i < datatypes.Length; i++)
                    {
                        supporteddatatypes.Add(datatypes[i]);
                    }
                }
                return supporteddatatypes;
            }
        }

        public override string Version
        {
            get
            {
                return this.pluginVersion;
            }
        }

        public override string Id
        {
            get
            {
                return this.serviceId;
            }
        }

        public override string TargetHostVersion
        {
            get
            {
                return this.targetAppVersion;
            }
        }

        public override string AutheticationMechanism
        {
            get
            {
                return this.autheticationMechanism;
            }
        }

        public override string ServiceCEK
        {
            get
            {
                return this.serviceCEK;
            }
        }

        public override string Legend
        {
            get
            {
                return this.legend;
            }
        }

        /// <summary>
        /// Returns the consumer key already decrypted by Initialize; this and ConsumerSecret are
        /// declared here and not inherited.
        /// </summary>
        public string ConsumerKey
        {
            get
            {
                return this.consumerKey;
            }
        }

        public string ConsumerSecret
        {
            get
            {
                return this.consumerSecret;
            }
        }

        //This method generates the key from password and salt. As the password is empty it will retuen key made out of salt only. 
        public override byte[] PKEK
        {
            get
            {
                // A new key is computed on every read, so Initialize derives it twice, once for
                // each decrypted value.
                Security security = new Security();
                return security.GenerateKey(string.Empty, pluginSecuritySalt, EncryptionALGOKeySizes.KEY256);
            }
        }
        #endregion
        #region Internal DLL interaction
        /// <summary>
        /// Backup method executed asynchronosly to start the backup.
        /// </summary>
        /// <param name="ptrObject">IntPtr to object that is retrived while createing the object of twittercore.dll</param>
        /// <param name="dbConnectionString">Backup meta data database path</param>
        /// <param name="authToken">oauth authentication token</param>
        /// <param name="tokenSecret">oauth token secret</param>
        /// <param name="consumerToken">oauth key for the app (customer key of proper twitter account created on twitter)</param>
        /// <param name="consumerSecret">Oauth secret for the App (customer secert proper twitter account created on twitter)</param>
        /// <param name="verifier">oauth verifier. It will be empty in case of new login</param>
        /// <param name="downloadSince">Backup since some date if needs</param>
        /// <param name="pluginRoot">configuration file path</param>
        /// <param name="serviceCEK">Service CEK</param>
        /// <param name="driveLetter">SCC drive letter</param>
        /// <param name="deviceLocked">device mode</param>
        /// <param name="KeyWords">comma seperated keywords</param>
        /// <param name="sErrorInfo">errors</param>
        /// <returns>int. the backup status code; on completion returns the completed status</returns>
        [DllImport("selletor.cloudbackup.plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int backup(IntPtr ptrObject, string dbConnectionString, string authToken, string tokenSecret, string consumerToken, string consumerSecret, string verifier, string downloadSince, string pluginRoot, string serviceCEK, string driveLetter, bool deviceLocked, string KeyWords, StringBuilder sErrorInfo);

        [DllImport("selletor.cloudbackup.plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void getKeywords(StringBuilder keywords);

        /// <summary>
        /// The native getters write their result into the caller's StringBuilder, marshalled as an
        /// ANSI buffer with the stdcall convention; Initialize uses only the buffer contents.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int getName(IntPtr ptrObject, StringBuilder name, StringBuilder sErrorInfo);

        [DllImport("selletor.cloudbackup.plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int getTargetHostVersion(IntPtr ptrObject, StringBuilder targetHostversion, StringBuilder sErrorInfo);

        [DllImport("selletor.cloudbackup.plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int getId(IntPtr ptrObject, StringBuilder id, StringBuilder sErrorInfo);

        [DllImport("selletor.cloudbackup.plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int getVersion(IntPtr ptrObject, StringBuilder version, StringBuilder sErrorInfo);

        [DllImport("selletor.cloudbackup.plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int getAutheticationMechanism(IntPtr ptrObject, StringBuilder authMechanism, StringBuilder sErrorInfo);

        /// <summary>
        /// Creats the object of "twittercore.dll" which synchronises the access to the core library and other functions like DeleteObject, Backup etc.,
        /// The return type of this function is the IntPtr of the twittercore.dll object 
        /// </summary>
        /// <param name="logFilePath"></param>
        /// <param name="configFilePath">Configuration file path from where the dll need to access the configuration settings</param>
        /// <param name="sErrorInfo">If error occurs during the process the delails about the error will be retrived through this parametr</param>
        /// <returns>IntPtr of the twittercore.dll object</returns>
        [DllImport("selletor.cloudbackup.plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern IntPtr createObject(byte[] logFilePath, byte[] configFilePath, StringBuilder sErrorInfo);

        /// <summary>
        /// EntryPoint binds this managed name to the native export "deleteObject"; ProcessBackup
        /// calls it only under ptrObjectLock.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.twittercore.dll", EntryPoint = "deleteObject", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int deleteOject(IntPtr ptrObject, StringBuilder sErrorInfo);

        /// <summary>
        /// Called from StopBackup on a thread other than the one running backup, under
        /// ptrObjectLock.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int stopBackup(IntPtr ptrObject, StringBuilder sErrorInfo);

        /// <summary>
        /// The value read here becomes the serviceCEK field and the service.CEK setting.
        /// </summary>
        [DllImport("Selletor.CloudBackup.Plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int getServiceCEK(IntPtr ptrObject, StringBuilder serviceCEK, StringBuilder sErrorInfo);

        [DllImport("Selletor.CloudBackup.Plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int getLegend(IntPtr ptrObject, StringBuilder legend, StringBuilder sErrorInfo);

        /// <summary>
        /// Returns the key in encrypted form; Initialize decrypts it with PKEK.
        /// </summary>
        [DllImport("Selletor.CloudBackup.Plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int getConsumerKey(IntPtr ptrObject, StringBuilder consumerKey, StringBuilder sErrorInfo);

        [DllImport("Selletor.CloudBackup.Plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int getConsumerSecret(IntPtr ptrObject, StringBuilder consumerSecret, StringBuilder sErrorInfo);

        /// <summary>
        /// Returns a semicolon-separated list that SupportedDataType splits.
        /// </summary>
        [DllImport("Selletor.CloudBackup.Plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int getSupportedDataTypes(IntPtr ptrObject, StringBuilder supportedDataTypes, StringBuilder sErrorInfo);

        #endregion

        /// <summary>
        /// Runs on each timer tick between StartUpdater and StopUpdater. It reads the running
        /// totals from the native side into inherited fields and forwards them as a status update.
        /// The count is cast to long, which truncates, so 12.9 becomes 12. Exceptions are logged
        /// here instead of leaving the handler.
        /// </summary>
        protected override void ProgressTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ExceptionManager exMgr = new ExceptionManager();
            try
            {
                // getProgress takes no object handle, so this call does not depend on ptrObject or
                // its lock.
                TwitterPlugin.getProgress(ref this.totCount, ref this.totSize, this.sErrorInfo);
                RaiseBackupStatusUpdate((long)this.totCount, this.totSize, deviceSettings);
            }
            catch (Exception exc)
            {
                exMgr.LogException(new JALREMEXException("Error inside Picasa Backup Updater method (timerUpdater_Elapsed)", exc));
            }
        }

        /// <summary>
        /// Writes the current item count and size into the two ref doubles.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.twittercore.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int getProgress(ref double totalCount, ref double totalSize, StringBuilder sErrorInfo);
    }
}
