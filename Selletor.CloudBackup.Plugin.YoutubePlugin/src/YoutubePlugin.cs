/*
 * Backs up a signed-in user's own YouTube videos into a device folder, handing most of the work to
 * a native library through the handle kept in ptrObject. Initialize creates the native object and
 * reads the plugin's identity strings and pause interval from it; the Authenticate overloads sign
 * in once and then delete that object again. BeginBackup starts a thread on ProcessBackup, which
 * signs in, asks the native backup call for a list of video ids, and passes that list to
 * ProcessVideo. ProcessVideo handles at most two entries per run, each through GetVideoUrl's chain
 * of redirects and DownloadVideo, which writes the file through the host's file channel. When
 * entries remain, or the site answers with its waiting state, a rerun is scheduled after the pause
 * interval and the run is reported as Paused. The handle is deleted and set back to zero when a
 * backup or sign-in ends, so the next caller re-creates it through Initialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Selletor.CloudBackup.Plugin.Common;
using System.IO;
using System.Runtime.InteropServices;
using System.Net;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.HostServices;
using System.Net.Sockets;


using System.Diagnostics;

namespace Selletor.CloudBackup.Plugin.YoutubePlugin
{
    /// <summary>
    /// Instance state is shared by the host's calling thread, the backup thread and the progress
    /// timer; of the fields, only ptrObject is guarded by a lock.
    /// </summary>
    public class YoutubePlugin : PluginBase
    {
        private ExceptionManager exMgr = new ExceptionManager();
        /// <summary>
        /// Each BeginBackup call creates a new thread and stores it here, so the field refers only
        /// to the most recent run.
        /// </summary>
        private Thread backupThread;
       
        private bool isStopBackup = false;
        /// <summary>
        /// DownloadVideo replaces this with a new channel for each video. GetVideoUrl then uses it
        /// to delete the stored file when saving that video's metadata fails, so at that point it
        /// is the channel of the download that just ended.
        /// </summary>
        private PluginChannelServerV2 hostServiceObject = null;
        /// <summary>
        /// Reset to zero at the start of each ProcessBackup run and raised by one for each video
        /// that was written whole and closed. The timer adds it to the native progress count.
        /// </summary>
        private int videoCount = 0;
        /// <summary>
        /// Counts only bytes that the host reported as written. The timer adds it to the native
        /// byte total.
        /// </summary>
        private long videoSize = 0;
        /// <summary>
        /// Passed as the salt to GenerateKey in PKEK, so changing it changes the key that property
        /// returns.
        /// </summary>
        private string pluginSecuritySalt = "PLUGIN_SECURITY_SALT";
        /// <summary>
        /// Set from device.culture in ProcessBackup. It selects the localized folder name, is
        /// passed to the native backup call as its KeyWords argument, and is passed to the host
        /// channel in DownloadVideo.
        /// </summary>
        private string culture = string.Empty;
        /// <summary>
        /// Initialize overwrites this with int.TryParse, which also sets it to 0 when the native
        /// text does not parse. For example, an empty string gives 0, and a rerun is then scheduled
        /// for the current time. The 60 stays only if Initialize never reaches that step.
        /// </summary>
        private int pauseTimeInMinutes = 60; //Default time
        /// <summary>
        /// Handle to the native object made by createObject. Zero means no object exists, and each
        /// path that needs one calls Initialize first.
        /// </summary>
        IntPtr ptrObject = IntPtr.Zero;
        // Taken around every use of ptrObject that another thread may meet: the sign-in checks, the
        // stop request and the deletes, so none of them uses an object that is being deleted.
        private readonly object ptrObjectLock = new object();
        /// <summary>
        /// True while a video is being fetched; ProgressTimer_Elapsed skips the native getProgress
        /// call during that time.
        /// </summary>
        private bool videoDownloadInProgress = false;
        /// <summary>
        /// Set from the backup parameters in ProcessBackup, and read later by DownloadVideo,
        /// StopBackup and the progress timer; it is null until the first run assigns it.
        /// </summary>
        private DeviceSettings deviceSettings;
        /// <summary>
        /// Set by ProcessBackup. StopBackup and the event code read it to get the service name, and
        /// it is null until a run assigns it.
        /// </summary>
        private ServiceSettings srvSettings;
        // The sign-in and site root addresses; the program's config keys YouTubeSignInURL and
        // YouTubeSiteURL point them at another site.
        private static readonly string signInUrl = System.Configuration.ConfigurationManager.AppSettings["YouTubeSignInURL"] ?? "https://youtube.com/";
        private static readonly string siteUrl = System.Configuration.ConfigurationManager.AppSettings["YouTubeSiteURL"] ?? "https://www.youtube.com/";

        /// <summary>
        /// This and the identity strings below are filled only by Initialize and returned by the
        /// properties at the end of the class; they are null until Initialize has run.
        /// </summary>
        string name;
        string targetAppVersion;
        string serviceId;
        string pluginVersion;
        string autheticationMechanism;
        string serviceCEK;
        string legend;
        /// <summary>
        /// A ';'-separated list as the native side returns it; the SupportedDataType getter splits
        /// it.
        /// </summary>
        string supportedDataTypes;
        // Constructor of Youtube Plugin.
        public YoutubePlugin()
        { }

        /// <summary> Dll Imports to unmanaged code</summary>
        [DllImport("selletor.cloudbackup.plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int backup(IntPtr ptrObject, string dbConnectionString, string authToken, string downloadSince, StringBuilder videoids, string pluginRoot, string serviceCEK, string driveLetter, bool deviceLocked, string KeyWords, StringBuilder sErrorInfo);
        /// <summary>
        /// Declared for the native library but not called by the methods shown here.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void getKeywords(StringBuilder keywords);
        [DllImport("selletor.cloudbackup.plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int authenticate(IntPtr ptrObject, string userName, string password, StringBuilder sAuthToken, StringBuilder sErrorInfo);
        [DllImport("selletor.cloudbackup.plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getName(IntPtr ptrObject, StringBuilder name, StringBuilder sErrorInfo);
        [DllImport("selletor.cloudbackup.plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getTargetHostVersion(IntPtr ptrObject, StringBuilder targetHostversion, StringBuilder sErrorInfo);
        [DllImport("selletor.cloudbackup.plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getId(IntPtr ptrObject, StringBuilder id, StringBuilder sErrorInfo);
        [DllImport("selletor.cloudbackup.plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getVersion(IntPtr ptrObject, StringBuilder version, StringBuilder sErrorInfo);
        [DllImport("selletor.cloudbackup.plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getAutheticationMechanism(IntPtr ptrObject, StringBuilder authMechanism, StringBuilder sErrorInfo);
        /// <summary>
        /// Paths go in as raw UTF-8 byte arrays rather than strings, so they bypass the Ansi string
        /// marshalling that the other imports use.
        /// </summary>
        [DllImport("Selletor.CloudBackup.Plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr createObject(byte[] logFilePath, byte[] configFilePath, StringBuilder sErrorInfo);
        /// <summary>
        /// EntryPoint binds the managed name deleteOject to the native export deleteObject.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.youtubecore.dll", EntryPoint = "deleteObject", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int deleteOject(IntPtr ptrObject, StringBuilder sErrorInfo);
        [DllImport("selletor.cloudbackup.plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        public static extern int saveVideoBackupMetadata(IntPtr ptrObject, string videoId, bool isRestricted, StringBuilder sErrorInfo);
        /// <summary>
        /// This overload takes only the handle and returns a pointer; Initialize uses the
        /// three-argument overload below, which writes the interval as text.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr getPauseInterval(IntPtr ptrObject);
        [DllImport("selletor.cloudbackup.plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int stopBackup(IntPtr ptrObject, StringBuilder sErrorInfo);
        [DllImport("Selletor.CloudBackup.Plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getServiceCEK(IntPtr ptrObject, StringBuilder serviceCEK, StringBuilder sErrorInfo);
        [DllImport("Selletor.CloudBackup.Plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getLegend(IntPtr ptrObject, StringBuilder legend, StringBuilder sErrorInfo);
        [DllImport("Selletor.CloudBackup.Plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getSupportedDataTypes(IntPtr ptrObject, StringBuilder supportedDataTypes, StringBuilder sErrorInfo);
        [DllImport("Selletor.CloudBackup.Plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getPauseInterval(IntPtr ptrObject, StringBuilder pauseIntervalInMinutes, StringBuilder sErrorInfo);
        /// <summary>
        /// Takes no handle and writes running totals into the two doubles; ProgressTimer_Elapsed
        /// adds the plugin's own counters to them.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getProgress(ref double totalCount, ref double totalSize, StringBuilder sErrorInfo);
        /// <summary>
        /// Writes NUL-terminated UTF-8 names into caller-sized byte arrays and sets isRenamed when
        /// an older name also applies; ProcessVideo decodes both arrays and cuts them at the first
        /// NUL.
        /// </summary>
        [DllImport("selletor.cloudbackup.plugin.youtubecore.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int getUniqueFileName(IntPtr ptrObject, string videoID, Byte[] uniqueName, ref bool isRenamed, Byte[] oldName, StringBuilder sErrorInfo);
 
        /// <summary>
        /// Must run before any native call that takes ptrObject. Callers invoke it whenever
        /// ptrObject is Zero, and Authenticate and ProcessBackup delete the object again
        /// afterwards.
        /// </summary>
        public override void Initialize()
        {
            // With a StringBuilder parameter, the marshaller gives the native side a buffer of the
            // builder's capacity, so 2048 limits the length of each value and message.
            StringBuilder sErrorInfo = new StringBuilder(2048);
            // One buffer is reused for every read below. Setting Length to 0 after each read
            // empties it, so each value does not carry the previous one at its front.
            StringBuilder dllValue = new StringBuilder(2048);
            try
            {
                Logger.LogMessage("Initializing Youtube");
                // Ends with a separator so the native side can append file names to it directly.
                byte[] assemblyPath = Encoding.UTF8.GetBytes(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar);
                // Builds the log folder path: a Logs folder inside SCC, under the user's
                // application-data folder.
                byte[] logPath = Encoding.UTF8.GetBytes(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "SCC", "Logs"));

                // The log path goes first and the plugin's own folder second, matching the
                // parameter order logFilePath and configFilePath.
                ptrObject = createObject(logPath, assemblyPath, sErrorInfo);

                
                // Getting Name...................
                getName(ptrObject, dllValue, sErrorInfo);
                name = dllValue.ToString();
                dllValue.Length = 0;
                // Getting Target Version...................
                getTargetHostVersion(ptrObject, dllValue, sErrorInfo);
                targetAppVersion = dllValue.ToString();
                dllValue.Length = 0;
                // Getting plugin Id.....................
                getId(ptrObject, dllValue, sErrorInfo);
                serviceId = dllValue.ToString();
                dllValue.Length = 0;

                // Getting plugin version.............
                getVersion(ptrObject, dllValue, sErrorInfo);
                pluginVersion = dllValue.ToString();
                dllValue.Length = 0;

                // Getting Authentication Mechanism.................
                getAutheticationMechanism(ptrObject, dllValue, sErrorInfo);
                autheticationMechanism = dllValue.ToString();
                dllValue.Length = 0;

                //Getting ServiceCEK.................
                getServiceCEK(ptrObject, dllValue, sErrorInfo);
                serviceCEK = dllValue.ToString();
                dllValue.Length = 0;

                //Getting Legend...................
                getLegend(ptrObject, dllValue, sErrorInfo);
                legend = dllValue.ToString();
                dllValue.Length = 0;

                //Getting supportedDataTypes.................
                getSupportedDataTypes(ptrObject, dllValue, sErrorInfo);
                supportedDataTypes = dllValue.ToString();
                dllValue.Length = 0;

                // Getting Pause Interval.................
                getPauseInterval(ptrObject, dllValue, sErrorInfo);
                // For example, "30" sets the interval to 30 minutes, while "" or "abc" sets it to
                // 0.
                int.TryParse(dllValue.ToString(), out pauseTimeInMinutes);
                dllValue.Length = 0;

                Logger.LogMessage("Initialization for Youtube done");
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                dllValue = null;
                sErrorInfo = null;
            }
          
        }

        // Get service default settings for youtube
        public override ServiceSettings GetPluginSettings()
        {

            // Builds the default settings for a new service entry: blank credentials and start
            // date, enabled, and state NotStarted. The identity values come from Initialize, so
            // they are null if it has not run; service.serviceId reads serviceId through the Id
            // property.
            ServiceSettings srvSettings = new ServiceSettings();

            srvSettings.SetSetting("service.serviceId", this.Id);
            srvSettings.SetSetting("service.name", name);
            srvSettings.SetSetting("service.CEK", serviceCEK); 
            srvSettings.SetSetting("service.legend", legend);
            srvSettings.SetSetting("service.enabled", true);
            srvSettings.SetSetting("service.backupFrom", "");
            srvSettings.SetSetting("service.autheticationId", "");
            srvSettings.SetSetting("service.authenticationPwd", "");
            srvSettings.SetSetting("service.autheticationMechanism", autheticationMechanism);
            srvSettings.SetSetting("service.backupState", BackupStatus.NotStarted.ToString());
            srvSettings.SetSetting("service.backupError", "");
            return srvSettings;
        }



        //Overide base's BeginBackup
        public override void BeginBackup(string backupMetaDataConnectionString, Settings appSettings, Settings srvSettings, Settings deviceSettings)
        {
            try
            {
                // Returns as soon as the thread has started; the outcome reaches the host only
                // through events raised by ProcessBackup and ProcessVideo.
                backupThread = new Thread(new ParameterizedThreadStart(ProcessBackup));
                backupThread.Name = "Youtube Plugin";
                // The stop flag is cleared before the thread starts, so a stop requested in an
                // earlier run does not end this one at once.
                this.isBackupStopped = false;
                // Note the argument order: the service, device and app settings are passed in a
                // different order from this method's own parameters.
                BackupParameters parameters = new BackupParameters(backupMetaDataConnectionString, srvSettings, deviceSettings, appSettings);
                backupThread.Start(parameters);

            }
            catch (Exception ex)
            {
                // A failure to create or start the thread is only logged; no backup-done event is
                // raised for it.
                this.exMgr.LogException(new JALREMEXException("BeginBackup Thread initialization and start:", ex));

            }
        }

        //Overide base's Authenticate
        public override bool Authenticate(Settings srvSettings)
        {
            // Checks credentials once: creates the native object if none exists, signs in, and
            // then always deletes the object.
            bool result = false;

            // The lock keeps StopBackup and ProcessBackup's cleanup, which take the same lock,
            // from using or deleting ptrObject while it is being created, used and deleted here.
            lock (ptrObjectLock)
            {
                try
                {
                    StringBuilder sAuthToken = new StringBuilder(2048);
                    StringBuilder sErrorInfo = new StringBuilder(2048);
                    if (ptrObject == IntPtr.Zero)
                    {
                        Initialize();
                    }
                    int status = authenticate(ptrObject, srvSettings.GetSetting("service.autheticationId").ToString(), srvSettings.GetSetting("service.authenticationPwd").ToString(), sAuthToken, sErrorInfo);
                    // Success needs both status 1 and a non-empty token. For example, status 1
                    // with an empty token still returns false.
                    if (status == 1 && !string.IsNullOrEmpty(sAuthToken.ToString()))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }


                }
                catch (Exception ex)
                {
                    exMgr.LogException(new JALREMEXException("Unable to Authenticate to cloud service", ex));
                    result = false;
                }
                finally
                {
                    // Runs whatever the outcome; the handle is set to Zero afterwards, so the next
                    // caller goes through Initialize again.
                    deleteOject(ptrObject, this.sErrorInfo);
                    ptrObject = IntPtr.Zero;
                }
            }

            return result;
        
        }

        /// <summary>
        /// Works like the overload above but also reports the native sign-in status through
        /// errorCode.
        /// </summary>
        public override bool Authenticate(Settings srvSettings, out int errorCode)
        {
            bool result = false;

            lock (ptrObjectLock)
            {
                try
                {
                    StringBuilder sAuthToken = new StringBuilder(2048);
                    StringBuilder sErrorInfo = new StringBuilder(2048);
                    if (ptrObject == IntPtr.Zero)
                    {
                        Initialize();
                    }
                    int status = authenticate(ptrObject, srvSettings.GetSetting("service.autheticationId").ToString(), srvSettings.GetSetting("service.authenticationPwd").ToString(), sAuthToken, sErrorInfo);
                    // The raw native status is passed out before the success check, so a caller
                    // can tell failure codes apart; a thrown exception gives 0 instead.
                    errorCode = status;
                    if (status == 1 && !string.IsNullOrEmpty(sAuthToken.ToString()))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }


                }
                catch (Exception ex)
                {
                    exMgr.LogException(new JALREMEXException("Unable to Authenticate to cloud service", ex));
                    errorCode = 0;
                    result = false;
                }
                finally
                {
                    // As in the other overload, the object is deleted whatever the outcome, and
                    // the next use re-creates it.
                    deleteOject(ptrObject, this.sErrorInfo);
                    ptrObject = IntPtr.Zero;
                }
            }

            return result;

        }
       

        // Process the backup
        private void ProcessBackup(object backupParams)
        {
            // Runs on the backup thread. It signs in, runs the native backup to get the video
            // list, and hands the list to ProcessVideo; the early exits raise their own done
            // events. Detail codes used here are 501 on stop, the sign-in status 357 or 304
            // (otherwise 110) on sign-in failure, the native result when backup does not return 1,
            // and 500 on an exception.
            StringBuilder sErrInfo = new StringBuilder(2048);


            //Parameters
            if (backupParams is BackupParameters)
            {
                string backupMetaDataConnectionString = ((BackupParameters)backupParams).BackupMetaDataConnectionString;
                srvSettings = ((BackupParameters)backupParams).ServiceSettings;
                deviceSettings = ((BackupParameters)backupParams).DeviceSettings;
                // Paired with StopUpdater in the finally below, which runs after every return
                // inside the try as well.
                StartUpdater(this.UpdaterTimeInterval, deviceSettings);


                // Started Backup
                videoCount = 0;
                videoSize = 0;

                this.DeviceDriveLetter = deviceSettings.GetSetting("device.driveletter").ToString();

                try
                {
                    if (ptrObject == IntPtr.Zero)
                    {
                        Initialize();
                    }
                    culture = deviceSettings.GetSetting("device.culture").ToString();

                    // Reads the localized backup folder name from the entry assembly's resources.
                    // new CultureInfo throws for an unknown culture name, and the outer catch then
                    // reports Stopped with 500.
                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager("SelleTor.CloudCatcher.Properties.Resources", System.Reflection.Assembly.GetEntryAssembly());
                    string folder = rm.GetString("CloudBackup_FolderName", new System.Globalization.CultureInfo(culture));
                    // The service folder is drive, then localized folder, then service.folderName,
                    // joined by separators. For example, "E:", "Backup" and "YouTube" give
                    // "E:\Backup\YouTube".
                    string rootPath = this.DeviceDriveLetter + Path.DirectorySeparatorChar + folder + Path.DirectorySeparatorChar + srvSettings.GetSetting("service.folderName").ToString();
                    // Built from a fixed prefix and "YouTube" under the same localized folder; it
                    // goes to the native backup call as the plugin root.
                    string defaultPath = this.DeviceDriveLetter + Path.DirectorySeparatorChar + folder + Path.DirectorySeparatorChar + "9BDA67F2-CC8B-4b2f-BAF9-E6F09B8012D7_" + "YouTube";
                    serviceCEK = srvSettings.GetSetting("service.CEK").ToString();
                    // True only when device.mode equals "locked", ignoring case.
                    bool deviceLocked = deviceSettings.GetSetting("device.mode").ToString().ToLower().Equals("locked");

                    string authToken = string.Empty;
                    // Stays 110 if the sign-in call throws before it assigns a status, so the
                    // failure detail falls back to "110".
                    int errorCode = 110;
                    try
                    {
                        // A stop requested before sign-in ends the run as Stopped with 501, and
                        // the service is never contacted.
                        if (!this.isBackupStopped)
                        {
                            StringBuilder authString = new StringBuilder(2048);
                            int status = authenticate(ptrObject, srvSettings.GetSetting("service.autheticationId").ToString(), srvSettings.GetSetting("service.authenticationPwd").ToString(), authString, sErrInfo);
                            errorCode = status;
                            authToken = authString.ToString();
                        }
                        else
                        {
                            BackupEventArgs arg = new BackupEventArgs(BackupStatus.Stopped,
                                                                       this.srvSettings.GetSetting("service.name").ToString());
                            srvSettings.SetSetting("service.backupState", BackupStatus.Stopped.ToString());
                            arg.Detail = "501";
                            arg.ServiceSettings = this.srvSettings;
                            arg.DeviceSettings = deviceSettings;

                            RaiseBackupDoneEvent(arg);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the sign-in codes 357 and 304 are passed on as they are; every
                        // other failure is reported as 110.
                        BackupEventArgs arg = new BackupEventArgs(BackupStatus.Stopped,
                                                                       this.srvSettings.GetSetting("service.name").ToString());
                        srvSettings.SetSetting("service.backupState", BackupStatus.Stopped.ToString());
                        if (errorCode == 357 || errorCode == 304)
                        {
                            arg.Detail = errorCode.ToString();
                        }
                        else
                            arg.Detail = "110";
                        arg.ServiceSettings = this.srvSettings;
                        arg.DeviceSettings = deviceSettings;

                        RaiseBackupDoneEvent(arg);
                        return;
                    }

                    // An empty token counts as a failed sign-in, and the else branch at the end
                    // reports it with the same 357/304/110 rule.
                    if (!string.IsNullOrEmpty(authToken))
                    {
                    // Ensures the service folder exists before the native backup and the downloads
                    // use it.
                    if (!Directory.Exists(rootPath))
                        Directory.CreateDirectory(rootPath);

                    if (!this.isBackupStopped)
                    {
                        //Get Earliest Time Stamp
                        string backupFrom = "";
                        // backupFrom is converted only when the setting holds a value; otherwise
                        // an empty string goes to the native call.
                        if (!string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
                        {
                            backupFrom = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(srvSettings.GetSetting("service.backupFrom"), false);
                        }

                        Logger.LogMessage("CALLING BACKUP");
                        // The native backup writes the video list here as ';'-terminated "id|..."
                        // entries of at most 8192 characters, which ProcessVideo then parses.
                        StringBuilder sVideoIds = new StringBuilder(8192);
                        // culture is passed in the KeyWords position, and defaultPath, not
                        // rootPath, is given as the plugin root.
                        int backupResult = YoutubePlugin.backup(ptrObject, backupMetaDataConnectionString, authToken, backupFrom, sVideoIds, defaultPath, serviceCEK, this.DeviceDriveLetter, deviceLocked, culture, sErrInfo);
                        Logger.LogMessage("FINISHED CALLING BACKUP");

                        // Any native result other than 1 ends the run as Stopped, with that result
                        // code as Detail and the native error text in the log.
                        if (backupResult != 1)
                        {
                            BackupEventArgs arg = new BackupEventArgs(BackupStatus.Stopped,
                                                                    this.srvSettings.GetSetting("service.name").ToString());
                            
                            arg.ServiceSettings = this.srvSettings;
                            arg.DeviceSettings = deviceSettings;

                            arg.Detail = backupResult.ToString();
                            Logger.LogMessage("Backup Info" + backupResult.ToString() + " :" + sErrInfo.ToString());
                            RaiseBackupDoneEvent(arg);
                        }
                        else if (backupResult == 1 && this.isBackupStopped)
                        {
                            BackupEventArgs arg = new BackupEventArgs(BackupStatus.Stopped,
                                                                   this.srvSettings.GetSetting("service.name").ToString());
                            srvSettings.SetSetting("service.backupState", BackupStatus.Stopped.ToString());


                            arg.ServiceSettings = this.srvSettings;
                           

                            arg.Detail = "501";


                            arg.DeviceSettings = deviceSettings;
                            Logger.LogMessage("Backup Info" + backupResult.ToString() + " :" + sErrInfo.ToString());
                            RaiseBackupDoneEvent(arg);
                        }
                        else
                            if (backupResult == 1)
                            {
                                //Process videos
                                string videoIds = sVideoIds.ToString();
                                Logger.LogMessage("VideoIds recieved:" + videoIds.ToString());
                                // The same folder as rootPath but with a trailing separator, so
                                // DownloadVideo can append file names to it directly.
                                string saveRootPath = deviceSettings.GetSetting("device.driveletter").ToString() + Path.DirectorySeparatorChar + folder + Path.DirectorySeparatorChar + srvSettings.GetSetting("service.folderName").ToString() + Path.DirectorySeparatorChar;
                                // At most two videos are fetched per run; ProcessVideo schedules a
                                // rerun for any entries beyond that.
                                int loopCount = 2;
                                ProcessVideo(videoIds.ToString(), authToken, saveRootPath, loopCount, (BackupParameters)backupParams);
                            }
                    }
                    else
                    {
                        BackupEventArgs arg = new BackupEventArgs(BackupStatus.Stopped,
                                                                       this.srvSettings.GetSetting("service.name").ToString());
                        srvSettings.SetSetting("service.backupState", BackupStatus.Stopped.ToString());
                        arg.Detail = "501";
                        arg.ServiceSettings = this.srvSettings;
                        arg.DeviceSettings = deviceSettings;

                        RaiseBackupDoneEvent(arg);
                        return;
                    }
                    }
                    else
                    {
                          BackupEventArgs arg = new BackupEventArgs(BackupStatus.Stopped,
                                                                     this.srvSettings.GetSetting("service.name").ToString());
                          srvSettings.SetSetting("service.backupState", BackupStatus.Stopped.ToString());
                        arg.ServiceSettings = this.srvSettings;
                        arg.DeviceSettings = deviceSettings;
                        if (errorCode == 357 || errorCode == 304)
                        {
                            arg.Detail = errorCode.ToString();
                        }
                        else
                            arg.Detail = "110";
                        RaiseBackupDoneEvent(arg);
                    }
                }
                catch (Exception ex)
                {
                    // Any other exception in this run ends it as Stopped with 500.
                    exMgr.LogException(new JALREMEXException("ProcessBackup at", ex));
                    BackupEventArgs arg = new BackupEventArgs(BackupStatus.Stopped,
                                                                      this.srvSettings.GetSetting("service.name").ToString());
                    srvSettings.SetSetting("service.backupState", BackupStatus.Stopped.ToString());
                    arg.ServiceSettings = this.srvSettings;
                    arg.DeviceSettings = deviceSettings;
                    arg.Detail = "500";
                    RaiseBackupDoneEvent(arg);
                    return;

                }
                finally
                {
                    // Runs on every exit from the try. The updater stops, and under the lock the
                    // native object is deleted if it exists and the handle is set to Zero, so the
                    // next run calls Initialize again.
                    StopUpdater();
                    lock (ptrObjectLock)
                    {
                        if (ptrObject != IntPtr.Zero)
                            deleteOject(ptrObject, sErrInfo);
                        ptrObject = IntPtr.Zero;
                    }
                }


            }
        }

        //Sends url request.
        private HttpWebRequest CreateReq(string url, RequestType reqType)
        {
            // Builds a request with a new, empty cookie container and with automatic redirects
            // off, so callers read each Location header themselves. If creation fails, for example
            // on a malformed address, the error is logged and null is returned.
            HttpWebRequest objRequest = null;
            try
            {
                objRequest =(HttpWebRequest)WebRequest.Create(url);
                // Any request type other than POST gives a GET.
                objRequest.Method = reqType == RequestType.POST ? "POST" : "GET";
                objRequest.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US) AppleWebKit/534.11 (KHTML, like Gecko) Chrome/9.0.570.1 Safari/534.11";
                objRequest.KeepAlive = true;
                objRequest.ContentType = "application/x-www-form-urlencoded";
                // Each request gets its own container, so cookies from earlier responses are sent
                // only when the caller adds them, as GetVideoUrl does for the download request.
                objRequest.CookieContainer = new CookieContainer();
                objRequest.AllowAutoRedirect = false;
                objRequest.Accept = "*/*";
            }
            catch (Exception ex)
            {
                exMgr.LogException(new JALREMEXException("CreateReq Error:", ex));

            }
            return objRequest;
        }

        /// <summary>
        /// Works through up to loopCount list entries, getting a unique file name from the native
        /// side for each and fetching it through GetVideoUrl, then raises the run's final event.
        /// The outcome is Paused with SERVICE_LIMITATION plus a scheduled rerun when entries remain
        /// or the site stops serving, Done when none remain, and Stopped on a network error or one
        /// of the listed metadata codes.
        /// </summary>
        private void ProcessVideo(string videoIds, string authToken, string rootPath, int loopCount, BackupParameters backupParams)
        {
            try
            {
                ServiceSettings srvSettings = backupParams.ServiceSettings;
                DeviceSettings deviceSettings = backupParams.DeviceSettings;
                string firstPart = signInUrl + @"signin?action_handle_signin=true&nomobiletemp=1&hl=en_US&next=%2F&auth=";
                // An empty list, or a stop already requested, goes to the else branch at the end,
                // which reports Done.
                if (!string.IsNullOrEmpty(videoIds) & !this.isBackupStopped)
                {
                    // The video list is expected as ';'-terminated entries of the form "id|...".
                    // Everything from the last ';' onward is cut before splitting, so no empty
                    // trailing entry appears. For example, "a|x;b|y;" becomes "a|x;b|y", which
                    // splits into two entries. If the list has no ';', Remove throws and the outer
                    // catch ends the run as Stopped with 500.
                    videoIds = videoIds.Remove(videoIds.LastIndexOf(";")).TrimEnd();
                    string[] splitVideoIds = videoIds.Split(new char[] { ';' });

                    // Caps the loop at the number of entries. For example, one entry runs once and
                    // five entries run twice.
                    if (splitVideoIds.Length <= loopCount)
                    {
                        loopCount = splitVideoIds.Length;
                    }
                    for (int index = 0; index < loopCount; index++)
                    {
                        try
                        {
                            // Empty entries, such as those from ";;" in the list, are skipped but
                            // still use up one of the loop's turns.
                            if (!string.IsNullOrEmpty(splitVideoIds[index]))
                            {
                                // Only the first '|' field, the video id, is read here.
                                string[] splitVideo = splitVideoIds[index].Split(new char[] { '|' });
                                Logger.LogMessage("Processing video:" + splitVideoIds[index]);
                                //Get filename from plugin
                                Byte[] fileName = new Byte[1048];
                                StringBuilder sErrInfo = new StringBuilder();
                                Byte[] oldName = new byte[1048]; 
                                bool isRenamed = false;
                                getUniqueFileName(ptrObject, splitVideo[0], fileName, ref isRenamed, oldName, sErrInfo);
                                string sFileName = Encoding.UTF8.GetString(fileName);
                                string sOldName= string.Empty;

                                if (isRenamed)
                                {
                                    sOldName = Encoding.UTF8.GetString(oldName);
                                    //Remove trailing characters.
                                    int endIndex = sOldName.IndexOf('\0');
                                    if (endIndex > 0)
                                    {
                                        sOldName = sOldName.Substring(0, endIndex);
                                    }
                                }


                                //Remove trailing characters.
                                int index1 = sFileName.IndexOf('\0');
                                // For example, "clip\0\0..." becomes "clip". A NUL at position 0
                                // leaves the string as it was decoded.
                                if (index1 > 0)
                                {
                                    sFileName = sFileName.Substring(0, index1);
                                }

                                Logger.LogMessage("Name recieved : " + sFileName);
                                Logger.LogMessage("Old Name recieved : " + sOldName);
                                Logger.LogMessage("Calling getvideo url");
                                //Fill mandatory fields
                                bool proceed = GetVideoUrl(authToken, firstPart + authToken, splitVideo[0], rootPath, sFileName, sOldName);
                                Logger.LogMessage("Out of Get Video URL");
                                // false without a stop is taken as the site limiting the session:
                                // a rerun is scheduled and the run ends as Paused at once, before
                                // the remaining entries.
                                if (!proceed && !this.isBackupStopped)
                                {
                                    Logger.LogMessage("Session expired after:" + index.ToString() + " video download");
                                    if (splitVideoIds.Length > index)
                                    {
                                        Logger.LogMessage("Service rescheduled for " + pauseTimeInMinutes.ToString() + " mins");
                                        // The rerun time is now plus the pause interval; for
                                        // example, with 60 minutes at 14:00 the rerun is set for
                                        // 15:00.
                                        RaiseScheduleRerun(srvSettings, deviceSettings, DateTime.Now.AddMinutes(pauseTimeInMinutes));
                                        BackupEventArgs arg = new BackupEventArgs(BackupStatus.Paused,
                                                                   this.srvSettings.GetSetting("service.name").ToString());
                                        srvSettings.SetSetting("service.backupState", BackupStatus.Paused.ToString());

                                        
                                        arg.ServiceSettings = srvSettings;
                                        arg.DeviceSettings = deviceSettings;
                                        arg.Detail = "SERVICE_LIMITATION".ToString();
                                        RaiseBackupDoneEvent(arg);
                                    }
                                    else
                                    {
                                        BackupEventArgs arg = new BackupEventArgs(BackupStatus.Done,
                                                                       this.srvSettings.GetSetting("service.name").ToString());
                                        srvSettings.SetSetting("service.backupState", BackupStatus.Done.ToString());

                                     
                                        arg.ServiceSettings = srvSettings;
                                        arg.DeviceSettings = deviceSettings;
                                        RaiseBackupDoneEvent(arg);

                                    }
                                    return;
                                }
                            }
                        }
                        catch (System.Net.WebException ex)
                        {
                            Logger.LogMessage("Network error " + ex.Message);
                            BackupEventArgs arg = new BackupEventArgs(BackupStatus.Stopped,
                                                                       this.srvSettings.GetSetting("service.name").ToString());
                            srvSettings.SetSetting("service.backupState", BackupStatus.Stopped.ToString());
                            arg.Detail = "357";
                            arg.ServiceSettings = srvSettings;
                            arg.DeviceSettings = deviceSettings;

                            RaiseBackupDoneEvent(arg);
                            return;
                        }
                        catch (JALREMEXException ex)
                        {
                            // GetVideoUrl puts the result of saveVideoBackupMetadata under "code";
                            // an exception without one is treated as 500.
                            string errCode = "500";
                            if (ex.Data != null && ex.Data.Contains("code"))
                            {
                                errCode = ex.Data["code"].ToString();
                            }

                            // Only these codes end the whole run as Stopped. Any other
                            // JALREMEXException code, or a missing code (treated as 500), skips just
                            // this video and the loop continues.
                            if (errCode == "357" || errCode == "153" || errCode == "154" || errCode == "262")
                            {
                                BackupEventArgs arg = new BackupEventArgs(BackupStatus.Stopped,
                                                                      this.srvSettings.GetSetting("service.name").ToString());
                                srvSettings.SetSetting("service.backupState", BackupStatus.Stopped.ToString());
                                
                                if(ex.Data != null && ex.Data.Contains("code"))
                                {
                                    arg.Detail = ex.Data["code"].ToString();
                                }
                                else
                                    arg.Detail = "500";

                                arg.ServiceSettings = srvSettings;
                                arg.DeviceSettings = deviceSettings;

                                RaiseBackupDoneEvent(arg);
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            exMgr.LogException(new JALREMEXException("Error in processing video " + splitVideoIds[index] + " .Error: ", ex));
                        }
                    }
                    Logger.LogMessage("Out of loop for processing 2 videos");
                    // Counts the entries handled, not the videos stored. For example, five entries
                    // with two handled schedule a rerun, while exactly two go to Done even if one
                    // of them failed.
                    if (splitVideoIds.Length > loopCount & !this.isBackupStopped)
                    {
                        Logger.LogMessage("Service rescheduled for " + pauseTimeInMinutes.ToString() + " mins");
                        // The rerun is scheduled before the Paused event is raised, so the host
                        // already holds the next run time when it receives the event.
                        RaiseScheduleRerun(srvSettings, deviceSettings, DateTime.Now.AddMinutes(pauseTimeInMinutes));
                        Logger.LogMessage("Show service paused message");
                        BackupEventArgs arg = new BackupEventArgs(BackupStatus.Paused,
                                                                   this.srvSettings.GetSetting("service.name").ToString());
                        srvSettings.SetSetting("service.backupState", BackupStatus.Paused.ToString());


                        arg.ServiceSettings = srvSettings;
                        arg.DeviceSettings = deviceSettings;
                        arg.Detail = "SERVICE_LIMITATION".ToString();
                        RaiseBackupDoneEvent(arg);
                    }
                    else
                    {
                        Logger.LogMessage("All videos downloaded, show Finished backup message");
                        BackupEventArgs arg = new BackupEventArgs(BackupStatus.Done,
                                                                       this.srvSettings.GetSetting("service.name").ToString());
                        srvSettings.SetSetting("service.backupState", BackupStatus.Done.ToString());


                        arg.ServiceSettings = srvSettings;
                        arg.DeviceSettings = deviceSettings;
                        RaiseBackupDoneEvent(arg);

                    }
                }
                else
                {
                    // Also reached when a stop was requested before the list was processed, so
                    // that case is reported as Done too.
                    Logger.LogMessage("Video list recieved from plugin is empty, show finished backup message");
                    BackupEventArgs arg = new BackupEventArgs(BackupStatus.Done,
                                                                   this.srvSettings.GetSetting("service.name").ToString());
                    srvSettings.SetSetting("service.backupState", BackupStatus.Done.ToString());


                    arg.ServiceSettings = srvSettings;
                    arg.DeviceSettings = deviceSettings;
                    RaiseBackupDoneEvent(arg);
                }
            }
            catch (Exception ex)
            {
                exMgr.LogException(new JALREMEXException("ProcessBackup Error: :", ex));
                // The host still learns that the run ended, as from ProcessBackup's own catch.
                BackupEventArgs arg = new BackupEventArgs(BackupStatus.Stopped,
                                                                  this.srvSettings.GetSetting("service.name").ToString());
                srvSettings.SetSetting("service.backupState", BackupStatus.Stopped.ToString());
                arg.ServiceSettings = this.srvSettings;
                arg.DeviceSettings = deviceSettings;
                arg.Detail = "500";
                RaiseBackupDoneEvent(arg);
            }
        }

        //Gets the video URL
        private bool GetVideoUrl(string authToken, string url, string videoId, string rootPath, string fileName, string oldName)
        {
            // Follows the site's redirects by hand. The first request goes to the sign-in address
            // with the token, and the cookies it returns are kept. When a Location reaches the
            // site root, the download address for the video is requested with those cookies. A
            // my_videos?ytsession target means the waiting state and returns false; any other
            // target is downloaded. Any other first Location is followed by a recursive call.
            bool proceed = false;
            if (!this.isBackupStopped)
            {
                try
                {
                    CookieCollection cookies = new CookieCollection();
                    HttpWebRequest req = CreateReq(url, RequestType.GET);
                    // Only this first request gets a 30-second timeout; later requests keep the
                    // HttpWebRequest default.
                    req.Timeout = 30000;
                    if (req == null)
                    {
                        Logger.LogMessage("GetVideoUrl unable to create request object step 1");
                        return proceed;
                    }
                    // The sign-in token in the address is kept out of the log.
                    Logger.LogMessage("Sending request for url " + url.Replace(authToken, "..."));
                    HttpWebResponse resp =(HttpWebResponse) req.GetResponse();
                    Logger.LogMessage("Got response for url " + url.Replace(authToken, "..."));
                    StreamReader sr = new System.IO.StreamReader(resp.GetResponseStream());

                    // Only cookies from this call's first response are collected; a recursive call
                    // starts a new collection from its own first response.
                    foreach (Cookie cookie in resp.Cookies)
                    {
                        cookies.Add(cookie);
                    }
                    // A response with no Location header leaves url empty, so the loop is skipped
                    // and false is returned, which ProcessVideo treats as the site limiting the
                    // session.
                    url = resp.Headers["Location"];
                    // Closed once read, so the connection goes back to the host's limited pool.
                    sr.Close();
                    resp.Close();
                    while (!string.IsNullOrEmpty(url) & !this.isBackupStopped)
                    {
                        // The root is recognised both as the plain http address and as the
                        // configured site address.
                        if (url.Equals("http://www.youtube.com/") || url.Equals(siteUrl))
                        {
                            url = siteUrl + "download_my_video?v=" + videoId;
                            Logger.LogMessage("Found youtube.com in url");
                            req = null;
                            req = CreateReq(url, RequestType.GET);
                            Logger.LogMessage("Request created");
                            if (req == null)
                            {
                                Logger.LogMessage("GetVideoUrl unable to create request object step 2");
                                return proceed;
                            }
                            // Without the sign-in cookies gathered above, this request would not
                            // carry the session started by the first request.
                            req.CookieContainer.Add(cookies);
                            Logger.LogMessage("sending request for " + url);
                            resp = (HttpWebResponse)req.GetResponse();
                            Logger.LogMessage("Got response for " + url);
                            sr = new System.IO.StreamReader(resp.GetResponseStream());

                            url = resp.Headers["Location"];
                            sr.Close();
                            resp.Close();
                            // A Location header missing from this response makes StartsWith throw;
                            // the general catch logs it and returns false.
                            if (!url.StartsWith("http://www.youtube.com/my_videos?ytsession") && !url.StartsWith(siteUrl + "my_videos?ytsession"))
                            {
                                Logger.LogMessage("Start download " + fileName);
                                videoDownloadInProgress = true;
                                bool isRestricted = false;
                                // DownloadVideo returns false when the file was stored whole and
                                // true when it was not; isRestricted is set when the site returned
                                // a page instead of video data.
                                bool proceed1 = DownloadVideo(url, rootPath, fileName, out isRestricted, oldName);
                                Logger.LogMessage("Done downloading video " + fileName);
                                url = null;
                                videoDownloadInProgress = false;
                                //Save data to visit file
                                
                                    if (!proceed1 || isRestricted)
                                    {
                                        try
                                        {
                                            StringBuilder sErrorInfo = new StringBuilder(2048);
                                            // Any result other than 1 becomes a JALREMEXException
                                            // carrying the code, which ProcessVideo uses to decide
                                            // whether the whole run stops.
                                            int result = saveVideoBackupMetadata(ptrObject, videoId, isRestricted, sErrorInfo);
                                            if (result != 1)
                                            {
                                                JALREMEXException em = new JALREMEXException("Error in saving the metadata for video :" + videoId + " .Error: ", new Exception(sErrorInfo.ToString()));
                                                em.Data.Add("code", result);
                                                throw em;                                                

                                            }
                                            else if (result == 1 & isBackupStopped)
                                            {
                                                return false;
                                            }

                                    }
                                    catch (Exception ex)
                                    {
                                        try
                                        {
                                            exMgr.LogException(new JALREMEXException("Error in saving the metadata for video :" + videoId + " .Error: ", ex));
                                            string errors1 = String.Empty;
                                            // Deletes the stored file by name through the channel
                                            // DownloadVideo created for this video.
                                            int delResult = hostServiceObject.DeleteFile(fileName, out errors1);
                                            if (delResult != 1)
                                            {
                                                exMgr.LogException(new JALREMEXException("Error in deleting file " + errors1 + " for " + videoId, null));
                                            }

                                        }
                                        catch (Exception ex1)
                                        {
                                            exMgr.LogException(new JALREMEXException("Error in deleting after SaveMetadata fail for video :" + videoId + " .FilePath: " + fileName + " .Error: ", ex1));
                                        }
                                        // The failure code goes on to ProcessVideo once the file is removed.
                                        if (ex is JALREMEXException)
                                            throw;
                                    }
                                }
                                // Set after any download attempt, whatever DownloadVideo returned,
                                // so ProcessVideo goes on to the next entry.
                                proceed = true;
                                break;
                            }
                            else
                            {
                                Logger.LogMessage("Got waiting state");
                                proceed = false;
                                break;
                            }
                        }
                        //find exact location by recursive calling
                        proceed = GetVideoUrl(authToken, url, videoId, rootPath, fileName, oldName);
                        url = null;

                    }
                }
                catch (System.Net.WebException ex)
                {
                    // Network errors go up to ProcessVideo, which stops the run with 357.
                    throw ex;

                }
                catch ( JALREMEXException ex)
                {
                    // Metadata failures go up with their code for ProcessVideo to judge.
                    throw ex;
                }
                catch (Exception ex)
                {
                    // Other errors are logged and give false, which ProcessVideo treats like the
                    // waiting state.
                    exMgr.LogException(new JALREMEXException("GetVideoUrl error: ", ex));
                    return proceed;
                }
            }

            return proceed;
        }

        //Downloads video
        private bool DownloadVideo(string url, string filePath, string fileName, out bool isRestricted,string olderName)
        {
            // Stores one video through a fresh host channel. It returns false when the file was
            // written whole and closed, and true when it was not, whether from a failed create,
            // failed write, stop or error. An existing copy is renamed to "_old.mp4" first and
            // deleted only after a successful download. Network errors are rethrown to the caller.
            isRestricted = false;
            bool proceed = false;
            bool isLocked = false;
            if(deviceSettings.GetSetting("device.mode").ToString().ToLower().Equals("locked"))
            {
                isLocked = true;
            }
            // Initialized with the service key, the lock mode, the target folder, the drive and
            // the culture, then kept in the field so GetVideoUrl can use it to delete the file
            // afterwards.
            hostServiceObject = new PluginChannelServerV2();
            hostServiceObject.Initialize(serviceCEK, isLocked, filePath, deviceSettings.GetSetting("device.driveletter").ToString(), culture);
            string olderFilePath = null;
            try
            {
                bool fileExists = false;
                string tempFilePath = "";
                string dest = null;
                
                string sFilePath = filePath;
                // olderName is non-empty when the native side reported a rename, and the existing
                // copy is then looked for under that name. For example, olderName "old" checks the
                // folder for "old.mp4" and moves it to "old_old.mp4".
                if (olderName != string.Empty)
                {
                    hostServiceObject.IsFileExists(sFilePath + olderName + ".mp4", out fileExists, out tempFilePath);
                }
                else
                {
                    hostServiceObject.IsFileExists(filePath + fileName + ".mp4", out fileExists, out tempFilePath);
                }
                if (fileExists)
                {
                    if (olderName != string.Empty)
                    {
                        olderFilePath =  olderName+ "_old.mp4";
                        //Move to _old.mp4 file
                        int ret = hostServiceObject.RenameFile(olderName +".mp4", olderName+"_old.mp4", out dest);
                    }
                    else
                    {
                        olderFilePath = fileName + "_old.mp4";
                        int ret = hostServiceObject.RenameFile(fileName + ".mp4", fileName + "_old.mp4", out dest);
                    }

                }
            }
            catch (Exception ex)
            {
                if (string.IsNullOrEmpty(olderFilePath))
                {
                    exMgr.LogException(new JALREMEXException("Error in IsFileExists :" + filePath + " .Error:", ex));
                }
                else
                    exMgr.LogException(new JALREMEXException("Error in RenameFile from :" + filePath + " to new path " + olderFilePath + " .Error: ", ex));
                
                return proceed;
            }
            Int32 fileHandle1 = 0;
            try
            {
                videoDownloadInProgress = true;
                //Create request
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.AllowAutoRedirect = true;

                int bytesToRead = 4096;
                string errors = string.Empty;
                //create the file handle from plugin service
                fileHandle1 = new Random(1000).Next();

                int result = hostServiceObject.CreateFile(fileName, fileHandle1, out errors);
                // A CreateFile result other than 1 skips the download and reports the video as not
                // stored.
                if (result == 1)
                {
                    if (!this.isBackupStopped)
                    {
                        
                        
                        // Unlike CreateReq, this request follows redirects automatically, since
                        // only the video's bytes are wanted.
                        using (WebResponse response = request.GetResponse())
                        {
                            Byte[] buffer = new Byte[bytesToRead];
                            int bytesRead = 0;
                            // Reads 4096-byte blocks until the stream returns 0 bytes.
                            while ((bytesRead = response.GetResponseStream().Read(buffer, 0, buffer.Length)) != 0)
                            {
                                // Each block is also read as text; a block containing "</html>"
                                // means a web page came back instead of the video. The catch below
                                // then deletes the partial file and returns true with isRestricted
                                // set.
                                string teststr = Encoding.UTF8.GetString(buffer, 0, bytesRead);
                                if (teststr.Trim().ToLower().Contains("</html>"))
                                {
                                    isRestricted = true;
                                    JALREMEXException se = new JALREMEXException(fileName + " is not allowed to be downloaded. Restricted due to matched third party content.", null);
                                    throw se;
                                }
                                //Write the record to file
                                result = hostServiceObject.WriteFile(fileHandle1, buffer, bytesRead, out errors, false);
                                // If a write fails or a stop is requested mid-stream, the partial
                                // file is deleted through its handle, reading stops and the video
                                // is reported as not stored. videoSize only counts bytes that were
                                // written successfully.
                                if (result == 1 & !this.isBackupStopped)
                                {
                                    //Increase the bytes count
                                    videoSize += bytesRead;
                                }
                                else
                                {
                                    proceed = true;
                                    try
                                    {
                                        if (fileHandle1 != 0)
                                        {
                                            string errMsg = string.Empty;
                                            int res = hostServiceObject.DeleteFile(fileHandle1, out errMsg);
                                            if (res != 1)
                                            {
                                                exMgr.LogException(new JALREMEXException("Error in deleting on error in download video from url:" + url + " .FilePath: " + filePath, new Exception(errMsg)));
                                            }
                                        }
                                        break;
                                    }
                                    catch (Exception ex)
                                    {

                                        exMgr.LogException(new JALREMEXException("Error in deleting on error in download video from url:" + url + " .FilePath: " + filePath, ex));
                                        break;

                                    }


                                }


                            }
                        }


                        // The video is counted only when it was written whole and the host
                        // confirms the file was closed.
                        int closeResult = hostServiceObject.CloseFile(fileHandle1, string.Empty, out errors);
                        if (closeResult == 1 && !proceed)
                        {
                            //Increase the count
                            videoCount++;
                        }

                    }
                    else
                        proceed = true;
                    
                }
                else
                    proceed = true;

                try
                {
                    // This removes the copy that was moved aside before the download, once the
                    // new copy is stored. A failure here is only logged and does not change the
                    // result.
                    if (!string.IsNullOrEmpty(olderFilePath) && !proceed)
                    {
                        int ret = hostServiceObject.DeleteFile(olderFilePath, out errors);
                        if (ret != 1)
                        {
                            Logger.LogMessage("Error in deleting older youtube file "+ errors);
                            
                        }
                    }
                }
                catch (Exception delOldEx)
                {
                    exMgr.LogException(new JALREMEXException("Error in deleting old file url " + filePath, delOldEx));
                    


                }
                
            }
            catch (Exception ex)
            {
                
                // Any failure during the download deletes the partial file through its handle and
                // logs the error. A WebException is rethrown so ProcessVideo can stop the run; any
                // other error returns true.
                proceed = true;
                //Delete file in case of failure
                try
                {
                    if (fileHandle1 != 0)
                    {
                        string errMsg = string.Empty;
                        int res = hostServiceObject.DeleteFile(fileHandle1, out errMsg);
                        if (res != 1)
                        {
                            exMgr.LogException(new JALREMEXException("Error in deleting on error in download video from url:" + url + " .FilePath: " + filePath, new Exception( errMsg)));
                        }
                    }


                }
                catch (Exception exDel)
                {
                    exMgr.LogException(new JALREMEXException("Error in deleting on error in download video from url:" + url + " .FilePath: " + filePath, exDel));

                }
                exMgr.LogException(new JALREMEXException("Error at DownloadVideo url: " + url + " FilePath: " + filePath, ex));

                if (ex is System.Net.WebException)
                    throw ex;

            }

            return proceed;
        }

        /// <summary>
        /// Replaces every invalid file-name character with '_' and puts "_" and fileId before the
        /// last extension; for example, "a:b.mp4" with id "x1" gives "a_b_x1.mp4". A name without
        /// '.' makes Substring throw, and the name is returned with only the replacements done.
        /// </summary>
        private string GetValidFileName(String fileName, String fileId)
        {
            try
            {
                //Check if FileName is valid
                while (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                {
                    // Replace changes every occurrence of the character found, so each pass clears
                    // one kind of invalid character.
                    fileName = fileName.Replace(fileName[fileName.IndexOfAny(Path.GetInvalidFileNameChars())], '_');
                }
                string extension = fileName.Substring(fileName.LastIndexOf('.'));
                fileName = fileName.Remove(fileName.LastIndexOf('.'));
                fileName = fileName + "_" + fileId + extension;
            }
            catch (Exception ex)
            {
                exMgr.LogException(new JALREMEXException("IsValidFileName error for fileName: " + fileName, ex));
            }
            return fileName;
        }

        public override void StopBackup()
        {
            try
            {
                // The base stop runs before the native stop request.
                base.StopBackup();

                StringBuilder sErrInfo = new StringBuilder(2048);
                // The outer check avoids the lock when no object exists. The inner check repeats
                // it because ProcessBackup's finally may set the handle to Zero between the two
                // checks.
                if (ptrObject != IntPtr.Zero)
                {
                    lock (ptrObjectLock)
                    {
                        if (ptrObject != IntPtr.Zero)
                            stopBackup(ptrObject, sErrInfo);
                    }
                }
                else
                {
                    // With no native object, no native stop can be sent, so the Stopped event with
                    // 501 is raised here directly. srvSettings is null if no run has assigned it,
                    // and the catch below then logs the error.
                    BackupEventArgs arg = new BackupEventArgs(BackupStatus.Stopped,
                                                                  this.srvSettings.GetSetting("service.name").ToString());
                    srvSettings.SetSetting("service.backupState", BackupStatus.Stopped.ToString());
                    arg.Detail = "501";
                    arg.ServiceSettings = this.srvSettings;
                    arg.DeviceSettings = deviceSettings;

                    RaiseBackupDoneEvent(arg);
                }
            }
            catch (Exception ex)
            {
                exMgr.LogException(new JALREMEXException("Error while stopping backup", ex));
            }
            
        }

        public override string Name { get { return name; } }

        /// <summary>
        /// Drops one trailing ';' and splits the rest on ';'. For example, "video;" gives
        /// ["video"], "a;b" gives ["a","b"], and an empty value gives an empty list. The trimmed
        /// text is written back to the field.
        /// </summary>
        public override List<string> SupportedDataType
        {
            get
            {
                List<string> _supportedDataTypes = new List<string>();

                if (!string.IsNullOrEmpty(supportedDataTypes))
                {
                    if (supportedDataTypes.Substring(supportedDataTypes.Length - 1) == ";")
                    {
                        supportedDataTypes = supportedDataTypes.Remove(supportedDataTypes.Length - 1);
                    }
                    string[] tempDataTypes = supportedDataTypes.Split(new char[] { ';' });
                    for (int index = 0; index < tempDataTypes.Length; index++)
                    {
                        _supportedDataTypes.Add(tempDataTypes[index]);
                    }
                }


                return _supportedDataTypes;
            }
        }
        public override string Version { get {return pluginVersion; } }
        public override string Id { get { return serviceId; } }
        public override string TargetHostVersion {get {return targetAppVersion; } }
        public override string AutheticationMechanism { get { return autheticationMechanism; } }
        public override string ServiceCEK{ get { return serviceCEK; } }
        public override string Legend { get { return legend; } }

        /// <summary>
        /// Calls GenerateKey on each read, with an empty first argument, the salt field and the
        /// 256-bit key size.
        /// </summary>
        public override byte[] PKEK
        {
            get
            {
                Security securityObj = new Security();
                return securityObj.GenerateKey(string.Empty, pluginSecuritySalt, EncryptionALGOKeySizes.RIJNDEAL_256);

            }
        }

        /// <summary>
        /// Reports this run's progress as the plugin's own counters added to the native totals. The
        /// native totals are polled only while no download is in progress; during a download the
        /// values from the last poll are used. For example, videoCount 1 plus a native count of 3
        /// reports 4 records.
        /// </summary>
        protected override void ProgressTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (!videoDownloadInProgress)
                {
                  getProgress(ref totCount, ref totSize, sErrorInfo);
                }

                

                double recordCount = videoCount + totCount;
                double dataTransferred = videoSize + totSize;
                
                // Values are cast to long only for the record count; the byte total stays a
                // double.
                RaiseBackupStatusUpdate((long)recordCount, dataTransferred, deviceSettings);
                    
            }
            catch (Exception ex)
            {
                ExceptionManager exMgr = new ExceptionManager();
                exMgr.LogException(new JALREMEXException("Error inside Picasa Backup Updater method (timerUpdater_Elapsed)", ex));
            }
        }
    }
}
