/*
 * Runs cloud backups one at a time from a queue of device/service requests, with each request
 * handed to a plugin on its own worker thread. A request enters through AddBackupRequestToQueue;
 * the queue's Enqueued event can start processing, and TriggerQueueProcessingIfRequestExist
 * dequeues the next valid request and starts ProcessNextBackUpRequest. That thread looks up the
 * plugin and begins the backup. The plugin's finish comes back through BackupEngine_OnBackupDone,
 * which clears the running request and starts the next one. When politeness is enabled, a
 * NetworkManager pauses the running backup on low bandwidth, holds it in pausedBackupRequest, and
 * resumes it before any other queued request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.DeviceInterface;
using System.Threading;
using Selletor.CloudBackup.Common.DomainModel;
using System.Runtime.CompilerServices;

namespace Selletor.CloudBackup.Host
{
    /// <summary>
    /// Single process-wide engine reached through Instance; all queue, pause and schedule state
    /// lives in this one object and is shared by caller threads, worker threads and plugin
    /// callbacks.
    /// </summary>
    public class BackupEngine
    {
        /// <summary>
        /// Created eagerly when the type is first used; the private constructor does nothing, so
        /// Initialize must still be called before requests are processed.
        /// </summary>
        private static readonly BackupEngine instance = new BackupEngine();

        #region Events

        /// <summary>
        /// Raised from plugin callbacks and worker threads, not from the caller's thread, so
        /// handlers must not assume a UI thread.
        /// </summary>
        public event BackupFinished OnBackupFinished;
        public event BackupStarted OnBackupStarted;
        public event BackupStateUpdate OnBackupStateUpdate;
        public event BackupError OnBackupError;

        #endregion

        #region Properties

        public static BackupEngine Instance
        {
            get
            {
                return BackupEngine.instance;
            }
        }
        #endregion

        /// <summary>
        /// Write-only; the engine stores the value and does not read it back anywhere in this
        /// class.
        /// </summary>
        public Selletor.CloudBackup.Common.Security SecurityObject
        {
            set { securityObject = value; }
        }

        #region Private member variables

        /// <summary>
        /// Explicit FIFO requests; entries are marked invalid rather than removed when cleared, and
        /// are skipped when dequeued.
        /// </summary>
        private BackupRequestQueue backupRequestQueue = new BackupRequestQueue();
        private Selletor.CloudBackup.Common.Security securityObject = null;
        /// <summary>
        /// The request whose worker thread is running, or null when idle; at most one backup runs
        /// at a time because new work starts only while this is null.
        /// </summary>
        private BackupRequest backupRequestInProgress;
        /// <summary>
        /// Count of queued requests not yet started, raised on each enqueue and lowered on each
        /// dequeue, including invalid entries that are skipped. Processing is started from the
        /// enqueue event only when this moves to 1.
        /// </summary>
        private int backupRequestCounter = 0;
        /// <summary>
        /// Created on first AddImplicitSchedule and keyed by SchedulerId; holds rerun schedulers
        /// whose requests are reported as waiting but are not in the explicit queue.
        /// </summary>
        private Dictionary<string, Scheduler> implicitSchedulesWaitList;
        /// <summary>
        /// Set by StopBackup just before the plugin is told to stop, so the done handler reports
        /// the finish as a forced stop; cleared again on each new enqueue and after the finish is
        /// reported.
        /// </summary>
        private bool backupIsStopedForcefully = false;
        /// <summary>
        /// Set by PauseBackup before the plugin is stopped; the done handler reads it to keep the
        /// request as paused instead of dropping it.
        /// </summary>
        private bool backupStoppedForLowNetworkBandwidth = false;
        /// <summary>
        /// A stopped request held for resumption; while it is non-null the queue does not advance
        /// and TriggerQueueProcessingIfRequestExist restarts this request instead.
        /// </summary>
        private BackupRequest pausedBackupRequest = null;
        /// <summary>
        /// Directory prefix read in Initialize and joined with a drive letter and service id to
        /// form each plugin's metadata file path.
        /// </summary>
        private string METADATAFILEPATH;
        /// <summary>
        /// Null unless politeness is enabled in settings; when present, it is started for each
        /// backup and reports bandwidth changes to netMgr_OnNetworkBandwidthChanged.
        /// </summary>
        private NetworkManager networkMonitor;
        /// <summary>
        /// Last network state reported by the monitor; reset to true whenever a monitored backup
        /// starts.
        /// </summary>
        private bool isNetworkUp = true;

        #endregion

        #region Constructor
        private BackupEngine()
        {
        }

        #endregion

        #region Public Functions
        /// <summary>
        /// True only while a backup stopped for low bandwidth is being held for resumption.
        /// </summary>
        public bool IsBackupPaused()
        {
            if (pausedBackupRequest != null)
                return true;

            return false;
        }


        /// <summary>
        /// Moves the paused request back into the in-progress slot without starting a worker
        /// thread, and stops the bandwidth monitor.
        /// </summary>
        public void ReStatePausedBackup()
        {
            if (pausedBackupRequest != null)
            {
                // Holding it as in-progress keeps TriggerQueueProcessingIfRequestExist from
                // starting another request.
                backupRequestInProgress = pausedBackupRequest;
                if (networkMonitor != null)
                    networkMonitor.StopNetworkMonitor();

                // Cleared last so the request is never absent from both slots at once.
                pausedBackupRequest = null;
            }
            
        }

        /// <summary>
        /// Bandwidth callback: a rise above the threshold resumes a held backup, a drop below it
        /// pauses the running one. Exceptions are logged and swallowed so they do not reach the
        /// monitor that raised the event.
        /// </summary>
        private void netMgr_OnNetworkBandwidthChanged(bool isNetworkUp)
        {
            try
            {
                this.isNetworkUp = isNetworkUp;
                // Network up with nothing paused does nothing; resumption only happens for a
                // request that was stopped here earlier.
                if (isNetworkUp)
                {
                    if (pausedBackupRequest !=null)
                    {
                        Logger.LogMessage("Backup for - " + pausedBackupRequest.ServiceSettings.GetSetting("service.name").ToString() + " resumed.");
                        ResumeBackup();
                    }
                }
                else
                {
                    // A second down report while a backup is already held is ignored, so the same
                    // request is not stopped twice.
                    if (pausedBackupRequest == null)
                    {
                        if (backupRequestInProgress != null)
                        {
                            Logger.LogMessage("Backup for - " + this.backupRequestInProgress.ServiceSettings.GetSetting("service.name").ToString() + " paused.");
                            PauseBackup();
                        }
                        else
                        {
                            Logger.LogMessage("No Backup to pause.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Turns politeness monitoring on or off at run time. Enabling creates a monitor only when
        /// none exists and the politeness setting is true; disabling tears it down and resumes any
        /// held backup at once.
        /// </summary>
        public void EnableNetworkManager(bool Enable)
        {
            if (Enable == true)
            {
                if (this.networkMonitor == null)
                {
                    // Default of 10 is only a starting value; int.TryParse writes 0 to the out
                    // variable when parsing fails, so an unparsable setting yields 0, not 10.
                    int nPolitenessThreshold = 10;
                    int.TryParse(HostController.Instance.AppSettings.GetSetting("backup.politenessThreshhold_kbps").ToString(), out nPolitenessThreshold);

                    bool bPoliteness = false;
                    
                    bool.TryParse(HostController.Instance.AppSettings.GetSetting("backup.politeness").ToString(), out bPoliteness);

                    // With politeness off, Enable(true) leaves networkMonitor null and backups run
                    // without bandwidth checks.
                    if (bPoliteness == true)
                    {
                        Logger.LogMessage("Politeness in effect");
                        networkMonitor = new NetworkManager(nPolitenessThreshold);
                        networkMonitor.OnNetworkBandwidthChanged += new NetworkManager.NetworkBandwidthChanged(netMgr_OnNetworkBandwidthChanged);

                    }
                }
            }
            else
            {
                if (this.networkMonitor != null)
                {
                    this.networkMonitor.TearDown();
                    // Removing a newly created delegate works because C# delegate equality
                    // compares target and method, so it matches the one added in Initialize or
                    // above.
                    this.networkMonitor.OnNetworkBandwidthChanged -= new NetworkManager.NetworkBandwidthChanged(netMgr_OnNetworkBandwidthChanged);
                    this.networkMonitor = null;
                    // With monitoring gone nothing else would resume the held request, so it is
                    // restarted here.
                    if (pausedBackupRequest != null)
                    {
                        ResumeBackup();
                    }

                }
            }
        }
        /// <summary>
        /// Initilaize the BackupEngine (Loaded Plugins)
        /// </summary>
        public void Initialize()
        {
            try
            {
                // Read first because BeginBackup joins this prefix into every metadata path.
                this.METADATAFILEPATH = HostController.Instance.AppSettings.GetSetting("METADATAFILEPATH").ToString();

                // Same politeness setup as EnableNetworkManager(true); an unparsable threshold
                // becomes 0 through int.TryParse.
                int nPolitenessThreshold = 10;
                int.TryParse(HostController.Instance.AppSettings.GetSetting("backup.politenessThreshhold_kbps").ToString(), out nPolitenessThreshold);
                bool bPoliteness = false;
                
                bool.TryParse(HostController.Instance.AppSettings.GetSetting("backup.politeness").ToString(), out bPoliteness);

                if (bPoliteness == true)
                {
                    Logger.LogMessage("Politeness in effect");
                    networkMonitor = new NetworkManager(nPolitenessThreshold);
                    networkMonitor.OnNetworkBandwidthChanged += new NetworkManager.NetworkBandwidthChanged(netMgr_OnNetworkBandwidthChanged);

                }

                // Plugins must be loaded before any request runs, since ProcessNextBackUpRequest
                // looks them up by service id.
                PluginRepository pluginRepository = PluginRepository.Instance;
                pluginRepository.LoadPlugins();
                Logger.LogMessage("Plugins loaded");

                // Subscribed last, so requests added before Initialize finishes do not start
                // processing; calling Initialize twice would subscribe the handler twice.
                backupRequestQueue.Enqueued += new EventHandler(BackupRequest_Enqueued);
            }
            catch (JALREMEXException jalremexException)
            {
                throw jalremexException;
            }
            catch (Exception exception)
            {
                // Any failure other than the engine's own exception type is wrapped with the
                // plugin-loading code, even when it came from reading settings.
                throw new JALREMEXException("Error while loading PlugIn", exception) { Code = JALREMEXExceptionCode.BACKUPENGINE_PLUGIN_LOADING_ERROR };
            }
        }

        /// <summary>
        /// True from the moment a request is taken off the queue until its done or error handler
        /// clears it.
        /// </summary>
        public Boolean IsBackupInProgress
        {
            get { if (this.backupRequestInProgress != null) return true; return false; }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Event Trigger Event - BackupRequest_Enqueued
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BackupRequest_Enqueued(object sender, EventArgs e)
        {
            // The count only reaches 1 when no earlier request is pending, so this starts
            // processing for the first request after an idle period. Later requests wait until a
            // finish handler calls TriggerQueueProcessingIfRequestExist.
            backupRequestCounter++;
            if (backupRequestCounter == 1)
                if (backupRequestInProgress == null)
                    try
                    {
                        TriggerQueueProcessingIfRequestExist();
                    }
                    catch (Exception exception)
                    {
                        // Retries the start once and then rethrows the first exception to the
                        // enqueuing caller.
                        TriggerQueueProcessingIfRequestExist();
                        throw exception;
                    }
        }

        #endregion
        /// <summary>
        /// Starts the next unit of work on a new thread. A held paused request takes priority over
        /// the queue; otherwise the next valid queued request runs if nothing is in progress.
        /// </summary>
        private void TriggerQueueProcessingIfRequestExist()
        {

            // Paused request present means resume: the queue is not touched and the counter is
            // unchanged.
            if (pausedBackupRequest == null)
            {
                if (backupRequestCounter > 0)
                    if (backupRequestInProgress == null)
                    {
                        // Dequeue from queue
                        BackupRequest backupRequest = backupRequestQueue.DeQueue();

                        // Skips entries invalidated by ClearBackupQueue. For example, with counter
                        // 3 and queue [A invalid, B, C], A is dropped and the counter goes to 2,
                        // then B is taken and the counter goes to 1.
                        while (backupRequest != null && !backupRequest.IsValid)
                        {
                            backupRequest = backupRequestQueue.DeQueue();
                            // Each skipped invalid entry was counted at enqueue, so the counter is
                            // lowered here too.
                            backupRequestCounter--;
                        }
                        if (backupRequest != null)
                        {
                            // The monitor is started only for the duration of a backup;
                            // BackupEngine_OnBackupDone stops it unless the backup was paused.
                            if (networkMonitor != null)
                            {
                                isNetworkUp = true;
                                networkMonitor.StartNetworkMonitor();
                            }
                            // Counter, in-progress slot and flag are all set before the thread
                            // starts, so later Trigger calls see the engine as busy.
                            backupRequestCounter--;
                            backupRequestInProgress = backupRequest;
                            backupRequest.IsBackupInProgress = true;
                            // The whole backup runs off the caller's thread; the request is passed
                            // as the thread argument.
                            new Thread(new ParameterizedThreadStart(ProcessNextBackUpRequest)) { Name = "Backup Queue processor" }.Start(backupRequest);
                        }
                    }
            }
            else
            {

                // The thread starts before the in-progress slot is set, so the new thread can
                // briefly run while backupRequestInProgress is still null.
                new Thread(new ParameterizedThreadStart(ProcessNextBackUpRequest)) { Name = "Backup Queue processor" }.Start(pausedBackupRequest);
                pausedBackupRequest.IsBackupInProgress = true;
                this.backupRequestInProgress = pausedBackupRequest;
                pausedBackupRequest = null;
                
            }
        }

        /// <summary>
        /// Returns -1 when the same service and device pair is running or already queued. Otherwise
        /// it returns the queue length after the enqueue when a backup is running, or the length
        /// before the enqueue when idle. For example, a running backup with 2 queued returns 3,
        /// while an idle engine with an empty queue returns 0.
        /// </summary>
        public int AddBackupRequestToQueue(BackupRequest request)
        {
            try
            {
                // Captured before EnQueue because the Enqueued event can dequeue the new request
                // synchronously, which makes a later Count unreliable when idle.
                int nQueueBeforeEnqueue = this.backupRequestQueue.Count;
                
                // A new request clears any leftover forced-stop flag so its own finish is not
                // reported as forced.
                this.backupIsStopedForcefully = false;
                
                // Duplicates are detected by comparing setting hashes, not by object identity, so
                // two separately built requests with equal settings count as the same.
                if (this.backupRequestInProgress != null &&
                    request.ServiceSettings.GetSettingHash() == this.backupRequestInProgress.ServiceHash &&
                    request.DeviceSettings.GetSettingHash() == this.backupRequestInProgress.DeviceHash)
                {
                    // Indicate service/ device combination already in progress
                    return -1;
                }

                // EnQueue raises Enqueued inside its lock, so the engine may start this request
                // before this call returns.
                bool blnIsEnqueueSuccessful = backupRequestQueue.EnQueue(request);

                if (!blnIsEnqueueSuccessful)
                {
                    // Indicate service/ device combination already exist in queue
                    return -1;
                }
                if (this.backupRequestInProgress != null)
                {
                    return this.backupRequestQueue.Count;
                }
                else
                {
                    // When idle, the pre-enqueue length is the request's position ahead of it, 0
                    // when it starts at once.
                    return nQueueBeforeEnqueue;
                }
            }
            catch (JALREMEXException jalremexException)
            {
                throw jalremexException;
            }
            catch (Exception exception)
            {
                throw new JALREMEXException("Unable to add to backup queue", exception) { Code = JALREMEXExceptionCode.BACKUP_UNABLE_TO_ADD_TO_QUEUE };
            }
        }
        /// <summary>
        /// This method process a single element in Backup Queue
        /// </summary>
        /// <param name="objRequest"></param>
        private void ProcessNextBackUpRequest(object objRequest)
        {
            // Worker thread body: it revalidates the device/service pair, finds the plugin, raises
            // OnBackupStarted and starts the plugin backup. Each failure path ends in a done or
            // error handler that clears the in-progress slot and advances the queue.
            BackupRequest request = (BackupRequest)objRequest;
            try
            {
                ConfigurationManager cfMgr = new ConfigurationManager();
                // The request can wait in the queue a long time, so the pair is checked again
                // here.
                if (cfMgr.IsDeviceStillValid(request.DeviceSettings, request.ServiceSettings))
                {

                    try
                    {
                        // Create instance of Plugin
                        IPlugin objPlugin = null;
                        String sServiceId = request.ServiceSettings.GetSetting("service.serviceId").ToString();
                        String sDriveLetter = request.DeviceSettings.GetSetting("device.driveletter").ToString();
                        int rtCode = PluginRepository.Instance.GetPlugin(sServiceId, out objPlugin);
                        // A return code of 1 is treated as the plugin being found; any other code
                        // is routed to the plugin error path.
                        if (rtCode == 1)
                        {
                            // Started is raised before BeginBackup, so subscribers see it before
                            // any plugin status update.
                            if (OnBackupStarted != null)
                            {
                                String sServiceName = request.ServiceSettings.GetSetting("service.name").ToString();
                                BackupEventArgs backupEventArgs = new BackupEventArgs();
                                backupEventArgs.BackupStatus = BackupStatus.Started;
                                backupEventArgs.ServiceSettings = request.ServiceSettings;
                                backupEventArgs.DeviceSettings = request.DeviceSettings;
                                OnBackupStarted(backupEventArgs);
                            }
                            // Only starts the plugin; completion is reported later through the
                            // plugin's OnBackupDone, which RegisterPlugInEvents links to
                            // BackupEngine_OnBackupDone.
                            BeginBackup(request.ServiceSettings, request.DeviceSettings, objPlugin);
                        }
                        else
                        {
                            // The error handler reads backupRequestInProgress, which
                            // TriggerQueueProcessingIfRequestExist set before starting this
                            // thread.
                            this.BackupEngine_OnPluginError(new ExceptionEventArgs("Error during load plugin", JALREMEXExceptionCode.BACKUPENGINE_PLUGIN_LOADING_ERROR));
                       }
                    }
                    catch (Exception e)
                    {
                        // Failures while starting the plugin are turned into an error finish, so
                        // the engine does not stay stuck with a request in progress.
                        Logger.LogMessage("Error in backup engine process next backup " + e.Message + " " + e.StackTrace);
                        BackupEventArgs objBckEventArgs = new BackupEventArgs(BackupStatus.Error, request.ServiceSettings.GetSetting("service.name").ToString());
                        objBckEventArgs.DeviceSettings = request.DeviceSettings;
                        objBckEventArgs.ServiceSettings = request.ServiceSettings;
                        // Detail codes differ between this inner catch and the outer one so the
                        // finish report shows which stage failed.
                        objBckEventArgs.Detail = "500";
                        BackupEngine_OnBackupDone(objBckEventArgs);
                    }
                }
                else
                {
                    Logger.LogMessage("Device - Service Combo is not valid");
                    // The invalid pair is reported as an error and the queue moves on through the
                    // same path as a missing plugin.
                    this.BackupEngine_OnPluginError(new ExceptionEventArgs("Invalid Device/Service Combo", JALREMEXExceptionCode.BACKUP_NO_SERVICE_ASSOCIATION_FOUND));
                }
            }
            catch (Exception e)
            {
                Logger.LogMessage("Error in backup engine process next backup " + e.Message + " " + e.StackTrace);
                BackupEventArgs objBckEventArgs = new BackupEventArgs(BackupStatus.Error, request.ServiceSettings.GetSetting("service.name").ToString());
                objBckEventArgs.ServiceSettings = request.ServiceSettings;
                objBckEventArgs.DeviceSettings = request.DeviceSettings;
                // The outer catch covers failures in the validity check and in the inner handlers;
                // it builds the service name again, so a request without that setting would throw
                // here on the worker thread.
                objBckEventArgs.Detail = "262";
                BackupEngine_OnBackupDone(objBckEventArgs);
            }
        }
        /// <summary>
        /// Begin the Backup for DeviceSettings & ServiceSettings combo
        /// </summary>
        /// <param name="serviceSettings"></param>
        /// <param name="deviceSettings"></param>
        /// <param name="plugin"></param>
        private void BeginBackup(Selletor.CloudBackup.Common.DomainModel.ServiceSettings serviceSettings, Selletor.CloudBackup.Common.DomainModel.DeviceSettings deviceSettings, Selletor.CloudBackup.Common.Interfaces.IPlugin plugin)
        {
            try
            {
                String sServiceId = serviceSettings.GetSetting("service.serviceId").ToString();
                String sDriveLetter = deviceSettings.GetSetting("device.driveletter").ToString();
                // For example, drive "E:", prefix "meta\" and service id "7" give "E:" + separator
                // + "meta\7.db", so the prefix must carry its own trailing separator.
                String sMFPath = this.METADATAFILEPATH + sServiceId + ".db";

                // The plugin gets the full metadata path plus application, service and device
                // settings.
                plugin.BeginBackup(sDriveLetter + System.IO.Path.DirectorySeparatorChar + sMFPath, HostController.Instance.AppSettings, serviceSettings, deviceSettings);
            }
            catch (JALREMEXException jalremexException)
            {
                throw jalremexException;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Called by a plugin to request a rerun: a new Scheduler is created per request and given
        /// the settings and rerun time from the event.
        /// </summary>
        private void plugin_OnSchedulingRequired(ServiceScheduleEventArgs args)
        {
            Scheduler scheduler = new Scheduler();
            scheduler.Schedule(args.SrvSettings, args.DvSettings, args.RerunTime);
        }

        #region Notify Plugin Events

        /// <summary>
        /// Forwards plugin progress (item count and bytes so far) to engine subscribers unchanged.
        /// </summary>
        private void BackupEngine_OnBackupStateUpdate(long totBackedupItmCount, double totSizeOfItemsBackeupBytes, DeviceSettings deviceSettings)
        {
            // Raise event
            if (this.OnBackupStateUpdate != null)
            {
                OnBackupStateUpdate(totBackedupItmCount, totSizeOfItemsBackeupBytes, deviceSettings);
            }
        }

        /// <summary>
        /// Event Handler OnPluginError
        /// </summary>
        /// <param name="args"></param>
        private void BackupEngine_OnPluginError(ExceptionEventArgs expEvtArgs)
        {
            // Raise event
            BackupEventArgs backupEventArgs = new BackupEventArgs();
            // Reads the in-progress request, so this handler must only run while a request is set.
            if (this.backupRequestInProgress.DeviceSettings != null)
                backupEventArgs.DeviceSettings = this.backupRequestInProgress.DeviceSettings;
            if (this.backupRequestInProgress.ServiceSettings != null)
            {
                backupEventArgs.ServiceSettings = this.backupRequestInProgress.ServiceSettings;
                backupEventArgs.ServiceName = backupEventArgs.ServiceSettings.GetSetting("service.name").ToString();
            }
            backupEventArgs.BackupStatus = BackupStatus.Error;
            backupEventArgs.Detail = "500";

            // Cleared before events are raised so handlers see the engine as idle.
            this.backupRequestInProgress = null;
            if (this.OnBackupError != null)
                OnBackupError(expEvtArgs);
            if (this.OnBackupFinished != null)
                OnBackupFinished(backupEventArgs);
            // Advances to the next request, or restarts a held one, after the error is reported.
            TriggerQueueProcessingIfRequestExist();
        }

        /// <summary>
        /// Relays a started notification to engine subscribers when any are attached.
        /// </summary>
        private void BackupEngine_OnBackupStarted(BackupEventArgs backupEventArgs)
        {
            if (this.OnBackupStarted != null)
                OnBackupStarted(backupEventArgs);
        }


        /// <summary>
        /// Event Handler OnBackupDone
        /// </summary>
        /// <param name="args"></param>
        private void BackupEngine_OnBackupDone(BackupEventArgs backupEventArgs)
        {
            // A bandwidth stop keeps the request for resumption instead of dropping it.
            if (this.backupStoppedForLowNetworkBandwidth)
            {
                pausedBackupRequest = this.backupRequestInProgress;
            }

            // The monitor keeps running while a backup is held, so it can report when bandwidth
            // returns.
            if (!this.backupStoppedForLowNetworkBandwidth)
            {
                if (this.networkMonitor != null)
                {
                    networkMonitor.StopNetworkMonitor();
                }
            }
            // Raise event
            this.backupRequestInProgress = null;
            // The in-progress slot is already cleared here, so any finish is reported with the
            // engine idle.
            if (OnBackupFinished != null)
            {
                backupEventArgs.BackupStoppedForceFully = this.backupIsStopedForcefully;
                // A forced stop takes precedence over a bandwidth pause when both flags are set.
                if (this.backupIsStopedForcefully)
                {
                    backupEventArgs.BackupStatus = BackupStatus.Error;
                    backupEventArgs.Detail = "501";  
                }
                else if (this.backupStoppedForLowNetworkBandwidth)
                {
                    // The bandwidth flag is reset only in this branch, which runs when finish
                    // subscribers exist.
                    this.backupStoppedForLowNetworkBandwidth = false;
                    backupEventArgs.BackupStatus = BackupStatus.Paused;
                    backupEventArgs.Detail = "NETWORK_POLITNESS";
                }
                OnBackupFinished(backupEventArgs);
                // The forced flag is reset after the report so the next backup does not inherit
                // it.
                this.backupIsStopedForcefully = false;
            }

            // A held request blocks the queue; ResumeBackup or netMgr_OnNetworkBandwidthChanged
            // restarts it.
            if (this.pausedBackupRequest == null)
            {
                TriggerQueueProcessingIfRequestExist();
            }
        }
        #endregion
        /// <summary>
        /// Asks the running plugin to stop and marks the stop as a bandwidth pause; the request
        /// actually moves to pausedBackupRequest later, when the plugin reports done.
        /// </summary>
        public void PauseBackup()
        {
            try
            {
                // Locks the engine instance, which serialises this with StopBackup but not with
                // the queue or done handlers.
                lock (this)
                {
                    if (backupRequestInProgress != null)
                    {
                        String sServiceId = backupRequestInProgress.ServiceSettings.GetSetting("service.serviceId").ToString();
                        IPlugin objPlugin = null;
                        int rtCode = PluginRepository.Instance.GetPlugin(sServiceId, out objPlugin);
                        if (rtCode == 1)
                        {
                            // Set before StopBackup because the plugin may report done
                            // synchronously and the done handler reads this flag.
                            this.backupStoppedForLowNetworkBandwidth = true;
                            objPlugin.StopBackup();
                        }
                        else
                        {
                            throw new Exception("Plugin not found for stopping backup");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogMessage(e.StackTrace);
            }
        }

        /// <summary>
        /// With a request held, TriggerQueueProcessingIfRequestExist restarts it on a new thread;
        /// with none held, it only starts the next queued request if the engine is idle.
        /// </summary>
        public void ResumeBackup()
        {
            TriggerQueueProcessingIfRequestExist();
        }


        /// <summary>
        /// This method stops the Backup using DeviceSettings
        /// </summary>
        /// <param name="deviceSettings"></param>
        public void StopBackup(DeviceSettings deviceSettings)
        {
            try
            {
                // Stops every kind of work for one drive: the running backup, a held paused
                // request and waiting implicit reruns. Matching is by drive letter only, so all
                // services on that drive are affected.
                lock (this)
                {
                    BackupEventArgs backupEventArgs = new BackupEventArgs();
                    backupEventArgs.BackupStatus = BackupStatus.Error;
                    backupEventArgs.Detail = "501";
                    backupEventArgs.DeviceSettings = deviceSettings;
                    if (backupRequestInProgress != null)
                    {
                        // The plugin is told to stop only when the running backup is on the same
                        // drive.
                        if (backupRequestInProgress.DeviceSettings.GetSetting("device.driveletter").ToString().Equals(deviceSettings.GetSetting("device.driveletter").ToString()))
                        {
                            
                            String sServiceId = backupRequestInProgress.ServiceSettings.GetSetting("service.serviceId").ToString();
                            IPlugin objPlugin = null;
                            int rtCode = PluginRepository.Instance.GetPlugin(sServiceId, out objPlugin);
                            if (rtCode == 1)
                            {
                                // Set before StopBackup so the plugin's done callback reports a
                                // forced stop.
                                this.backupIsStopedForcefully = true;
                                objPlugin.StopBackup();
                            }
                            else
                            {
                                throw new Exception("Plugin not found for stopping backup");
                            }
                        }
                    }
                    // A held request is simply dropped; no finish event is raised for it here.
                    if (pausedBackupRequest != null)
                        if (pausedBackupRequest.DeviceSettings.GetSetting("device.driveletter").ToString().Equals(deviceSettings.GetSetting("device.driveletter").ToString()))
                        {
                            pausedBackupRequest = null;
                        }
                    // Iterates over a copy because entries are removed from the dictionary inside
                    // the loop.
                    if (implicitSchedulesWaitList != null && implicitSchedulesWaitList.Count > 0)
                    {
                        // remove implicit backup request if exists in the queue
                        foreach (KeyValuePair<string, Scheduler> scheduler in new List<KeyValuePair<string, Scheduler>>(implicitSchedulesWaitList))
                        {
                            // The same args object is reused for each match, with device and
                            // service settings replaced before each raise.
                            if (scheduler.Value.ImplicitBackupRequest.DeviceSettings.GetSetting("device.driveletter").ToString().Equals(deviceSettings.GetSetting("device.driveletter").ToString()))

                            {
                                backupEventArgs.DeviceSettings = scheduler.Value.ImplicitBackupRequest.DeviceSettings;
                                backupEventArgs.ServiceSettings = scheduler.Value.ImplicitBackupRequest.ServiceSettings;

                                scheduler.Value.StopThread();
                                // The scheduler thread is stopped before removal so it cannot fire
                                // a rerun afterwards.
                                implicitSchedulesWaitList.Remove(scheduler.Key);

                                backupEventArgs.BackupStoppedForceFully = true;
                                // Raised directly without a null check, unlike the other finish
                                // raises in this class.
                                this.OnBackupFinished(backupEventArgs);

                                if (implicitSchedulesWaitList.Count == 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (JALREMEXException jalremexException)
            {
                throw jalremexException;
            }
            catch (Exception exception)
            {
                throw new JALREMEXException("Error while stopping Backup", exception) { Code = JALREMEXExceptionCode.BACKUP_UNABLE_TO_STOP };
            }
        }
        /// <summary>
        /// Clears the backup queue based on device and service
        /// </summary>
        /// <param name="driveLetter"></param>
        /// <param name="serviceId"></param>
        /// 
        public void ClearBackupQueue(string driveLetter, string serviceId)
        {
            // Queued entries are only marked invalid here; they stay in the queue and are skipped
            // and counted off when reached.
            this.backupRequestQueue.InvalidateQueueRequest(driveLetter, serviceId);
            if (implicitSchedulesWaitList != null && implicitSchedulesWaitList.Count > 0)
            {
                // remove implicit backup request if exists in the queue
                List<string> idsTobeRemoved = new List<string>();
                // Keys are collected first because removing from a Dictionary while enumerating it
                // throws.
                foreach (KeyValuePair<string, Scheduler> scheduler in implicitSchedulesWaitList)
                {
                    if (scheduler.Value.ImplicitBackupRequest.DeviceSettings.GetSetting("device.driveletter").ToString().Equals(driveLetter) &&
                        scheduler.Value.ImplicitBackupRequest.ServiceSettings.GetSetting("service.serviceId").ToString().Equals(serviceId))
                    {
                        idsTobeRemoved.Add(scheduler.Key);
                        scheduler.Value.StopThread();
                    }
                }
                // Unlike the drive-only overload, a held paused request is left in place here.
                foreach (string schedulerId in idsTobeRemoved)
                {
                    this.implicitSchedulesWaitList.Remove(schedulerId);
                }
            }
        }

        /// <summary>
        /// Clears the backup queue based on device and service settings
        /// </summary>
        /// <param name="deviceSettings"></param>
        public void ClearBackupQueue(DeviceSettings deviceSettings)
        {
            // Invalidates all queued requests for the drive regardless of service.
            this.backupRequestQueue.InvalidateQueueRequest(deviceSettings);
            if (implicitSchedulesWaitList != null && implicitSchedulesWaitList.Count > 0)
            {
                // remove implicit backup request if exists in the queue
                List<string> idsTobeRemoved = new List<string>();
                foreach (KeyValuePair<string, Scheduler> scheduler in implicitSchedulesWaitList)
                {
                    if (scheduler.Value.ImplicitBackupRequest.DeviceSettings.GetSetting("device.driveletter").ToString().Equals(deviceSettings.GetSetting("device.driveletter").ToString()))
                    {
                        idsTobeRemoved.Add(scheduler.Key);
                        scheduler.Value.StopThread();
                    }
                }
                foreach (string schedulerId in idsTobeRemoved)
                {
                    this.implicitSchedulesWaitList.Remove(schedulerId);
                }
            }
            // Also drops a held paused request on the same drive, so the queue is no longer
            // blocked by it.
            if (pausedBackupRequest != null)
                if (pausedBackupRequest.DeviceSettings.GetSetting("device.driveletter").ToString().Equals(deviceSettings.GetSetting("device.driveletter").ToString()))
                {
                    pausedBackupRequest = null;
                }
        }

        /// <summary>
        /// Gets the backup queue status
        /// </summary>
        /// <param name="deviceSettings"></param>
        /// <returns></returns>
        public List<BackupRequest> GetBackupQueueStatus(DeviceSettings deviceSettings)
        {
            // Builds a status list in a fixed order: valid queued requests for the drive, then the
            // running one, then implicit reruns, then any held paused request.
            List<BackupRequest> requestList = new List<BackupRequest>();
            List<BackupRequest> queuedElements = backupRequestQueue.GetQueuedElements();

            // get the explicit queue elements and add in the request list
            foreach (BackupRequest request in queuedElements)
            {
                // Invalid entries still sit in the queue but are left out of the status.
                if (request.DeviceSettings.GetSetting("device.driveletter").ToString().Equals(deviceSettings.GetSetting("device.driveletter").ToString()) && request.IsValid)
                {
                    requestList.Add(request);
                }
            }
            // get the current backup request if in progress and add in the request list
            if (this.backupRequestInProgress != null)
            {
                // The running request is listed after the queued ones even though it is ahead of
                // them in processing.
                if (this.backupRequestInProgress.DeviceSettings.GetSetting("device.driveletter").ToString().Equals(deviceSettings.GetSetting("device.driveletter").ToString()))
                {
                    requestList.Add(this.backupRequestInProgress);
                }
            }

            // get the implicit queue elements and add in the request list
            if (this.implicitSchedulesWaitList != null)
            {
                // Implicit reruns are included even though they are not in the explicit queue.
                foreach (KeyValuePair<string, Scheduler> scheduler in implicitSchedulesWaitList)
                {
                    if (scheduler.Value.ImplicitBackupRequest.DeviceSettings.GetSetting("device.driveletter").ToString().Equals(deviceSettings.GetSetting("device.driveletter").ToString()))

                    {
                        requestList.Add(scheduler.Value.ImplicitBackupRequest);
                    }
                }
            }
            // The paused request is added without a drive-letter check, so it appears in the
            // status for any device.
            if (pausedBackupRequest != null)
            {
                requestList.Add(pausedBackupRequest);
            }
            return requestList;
        }

        /// <summary>
        /// To add in backup queue
        /// </summary>
        /// <param name="scheduler"></param>
        public void AddImplicitSchedule(Scheduler scheduler)
        {
            // The dictionary is created on first use; other methods check it for null for that
            // reason.
            if (implicitSchedulesWaitList == null)
            {
                implicitSchedulesWaitList = new Dictionary<string, Scheduler>();
            }
            // Dictionary.Add throws an ArgumentException when a scheduler with the same
            // SchedulerId is already registered.
            implicitSchedulesWaitList.Add(scheduler.SchedulerId, scheduler);
        }
        /// <summary>
        /// To delete an implicit rerun from scheduler
        /// </summary>
        /// <param name="schedulerId"></param>
        /// <returns></returns>
        public bool RemoveImplicitSchedule(string schedulerId)
        {
            // Returns true only when an entry was removed; the scheduler's thread is not stopped
            // here.
            if (this.implicitSchedulesWaitList != null)
            {
                if (implicitSchedulesWaitList.ContainsKey(schedulerId))
                {
                    implicitSchedulesWaitList.Remove(schedulerId);
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Checks whether schedule exists for device service combination
        /// </summary>
        /// <param name="scheduler"></param>
        /// <returns></returns>
        public bool IsImplicitScheduleForServiceExists(Scheduler scheduler)
        {
            // Hashes are filled in lazily on the incoming request, so callers need not compute
            // them first.
            if (scheduler.ImplicitBackupRequest.ServiceHash == null || scheduler.ImplicitBackupRequest.ServiceHash == string.Empty)
            {
                scheduler.ImplicitBackupRequest.ServiceHash = scheduler.ImplicitBackupRequest.ServiceSettings.GetSettingHash();
            }
            if (scheduler.ImplicitBackupRequest.DeviceHash == null || scheduler.ImplicitBackupRequest.DeviceHash == string.Empty)
            {
                scheduler.ImplicitBackupRequest.DeviceHash = scheduler.ImplicitBackupRequest.DeviceSettings.GetSettingHash();
            }
            bool exists = false;
            if (this.implicitSchedulesWaitList != null)
            {
                // Existing entries also get their hashes filled in if missing, which changes the
                // stored requests as a side effect of this check.
                foreach (KeyValuePair<string, Scheduler> implScheduler in this.implicitSchedulesWaitList)
                {
                    if (implScheduler.Value.ImplicitBackupRequest.ServiceHash == null || implScheduler.Value.ImplicitBackupRequest.ServiceHash == string.Empty)
                    {
                        implScheduler.Value.ImplicitBackupRequest.ServiceHash = implScheduler.Value.ImplicitBackupRequest.ServiceSettings.GetSettingHash();
                    }
                    if (implScheduler.Value.ImplicitBackupRequest.DeviceHash == null || implScheduler.Value.ImplicitBackupRequest.DeviceHash == string.Empty)
                    {
                        implScheduler.Value.ImplicitBackupRequest.DeviceHash = implScheduler.Value.ImplicitBackupRequest.DeviceSettings.GetSettingHash();
                    }
                    // Two schedules count as the same when both the service hash and the device
                    // hash match.
                    if (implScheduler.Value.ImplicitBackupRequest.ServiceHash == scheduler.ImplicitBackupRequest.ServiceHash &&
                        implScheduler.Value.ImplicitBackupRequest.DeviceHash == scheduler.ImplicitBackupRequest.DeviceHash)
                    {
                        exists = true;
                        break;
                    }
                }
            }
            return exists;
        }
        #region Internal Classes
        /// <summary>
        /// Thread-safe FIFO of explicit requests, locked on the inner queue object. It refuses
        /// duplicate service/device pairs and raises Enqueued after each accepted add.
        /// </summary>
        private class BackupRequestQueue
        {
            #region Private Member Variable

            /// <summary>
            /// Also used as the lock object for enqueue, dequeue, peek, clear and invalidation.
            /// </summary>
            private readonly Queue<BackupRequest> backupReqQueue = new Queue<BackupRequest>();
            #endregion

            #region Public Events

            /// <summary>
            /// The engine subscribes to this in Initialize; it is raised while the queue lock is
            /// still held.
            /// </summary>
            public event EventHandler Enqueued;

            #endregion

            #region Public Functions

            /// <summary>
            /// Runs inside EnQueue's lock, so handlers that dequeue re-enter the same lock on the
            /// same thread, which Monitor allows.
            /// </summary>
            protected virtual void OnEnqueued()
            {
                if (Enqueued != null)
                    Enqueued(this, new EventArgs());
            }

            /// <summary>
            /// Returns false without enqueuing when an equal pair is already queued; in that case
            /// no Enqueued event is raised.
            /// </summary>
            public bool EnQueue(BackupRequest backupRequest)
            {
                lock (backupReqQueue)
                {
                    // The duplicate check and the enqueue happen under the same lock, so two
                    // concurrent adds of one pair cannot both succeed.
                    if (!IsEntryAvailable(backupRequest))
                    {
                        backupReqQueue.Enqueue(backupRequest);
                        OnEnqueued();
                        return true;
                    }
                    else
                    {
                        // service/ device combination already exist in the queue
                        return false;
                    }
                }
            }
            /// <summary>
            /// Checks for the availibility of device and service combination in the queue
            /// </summary>
            /// <param name="backupRequest"></param>
            /// <returns></returns>
            private bool IsEntryAvailable(BackupRequest backupRequest)
            {
                // Hashes are computed once and stored on the request, so later comparisons here
                // and in the engine use the cached values.
                if (backupRequest.ServiceHash == null || backupRequest.ServiceHash == string.Empty)
                {
                    backupRequest.ServiceHash = backupRequest.ServiceSettings.GetSettingHash();
                }
                if (backupRequest.DeviceHash == null || backupRequest.DeviceHash == string.Empty)
                {
                    backupRequest.DeviceHash = backupRequest.DeviceSettings.GetSettingHash();
                }
                foreach (BackupRequest request in backupReqQueue)
                {
                    if (request.ServiceHash == backupRequest.ServiceHash &&
                        request.DeviceHash == backupRequest.DeviceHash)
                    {
                        // Re-adding a request that was cleared revives the queued entry in place
                        // rather than adding a second copy, so it keeps its original position.
                        if (!request.IsValid)
                        {
                            request.IsValid = true;
                        }

                        return true;
                    }
                }

                return false;
            }
            /// <summary>
            /// Returns null instead of throwing when the queue is empty, which ends the engine's
            /// skip loop.
            /// </summary>
            public BackupRequest DeQueue()
            {
                lock (backupReqQueue)
                {
                    if (backupReqQueue.Count > 0)
                        return backupReqQueue.Dequeue();
                    else
                        return null;
                }
            }

            /// <summary>
            /// Returns the head without removing it, or null when empty.
            /// </summary>
            public BackupRequest Peek()
            {
                lock (backupReqQueue)
                {
                    if (backupReqQueue.Count > 0)
                        return backupReqQueue.Peek();
                    else
                        return null;
                }
            }

            /// <summary>
            /// Read without the lock, so the value can be stale while another thread enqueues or
            /// dequeues.
            /// </summary>
            public int Count
            {
                get { return backupReqQueue.Count; }
            }


            /// <summary>
            /// Clear the backup queue
            /// </summary>
            internal void ClearQueue()
            {
                // Empties the queue under the lock; the engine's counter is not changed by this.
                lock (backupReqQueue)
                {
                    backupReqQueue.Clear();
                }
            }
            /// <summary>
            /// Invalidates the service and device combination in the backup queue
            /// </summary>
            /// <param name="driveLetter"></param>
            /// <param name="serviceId"></param>
            internal void InvalidateQueueRequest(string driveLetter, string serviceId)
            {
                lock (backupReqQueue)
                {
                    // Iterates over a snapshot copy while holding the lock; entries are flagged,
                    // not removed.
                    foreach (BackupRequest request in GetQueuedElements())
                    {
                        if (request.DeviceSettings.GetSetting("device.driveletter").ToString().Equals(driveLetter) &&
                            request.ServiceSettings.GetSetting("service.serviceId").ToString().Equals(serviceId))
                        {
                            request.IsValid = false;
                        }
                    }
                }
            }

            /// <summary>
            /// Invalidates the device entries in the backup queue
            /// </summary>
            /// <param name="deviceSettings"></param>
            internal void InvalidateQueueRequest(DeviceSettings deviceSettings)
            {
                lock (backupReqQueue)
                {
                    // Matches on drive letter only, so every service queued for the device is
                    // invalidated.
                    foreach (BackupRequest request in GetQueuedElements())
                    {
                        if (request.DeviceSettings.GetSetting("device.driveletter").ToString().Equals(deviceSettings.GetSetting("device.driveletter").ToString()))
                        {
                            request.IsValid = false;
                        }
                    }
                }
            }

            /// <summary>
            /// creates the list of queued elements in the backup queue
            /// </summary>
            /// <returns></returns>
            internal List<BackupRequest> GetQueuedElements()
            {
                // Returns a new list, so callers can iterate it while the queue changes; this
                // method takes no lock of its own.
                List<BackupRequest> list = new List<BackupRequest>();
                foreach (BackupRequest request in backupReqQueue)
                {
                    list.Add(request);
                }
                return list;
            }

            #endregion
        }
        #endregion

        #region Scheduler
        /// <summary>
        /// Links a plugin's done, rerun and status events to the engine. A plugin's finish reaches
        /// BackupEngine_OnBackupDone through this subscription, and without it the in-progress slot
        /// would not be cleared when that plugin finishes.
        /// </summary>
        internal void RegisterPlugInEvents(IPlugin plugin)
        {
            // Calling this twice for the same plugin subscribes each handler twice, so each finish
            // would be processed twice.
            plugin.OnBackupDone += new BackupFinished(BackupEngine_OnBackupDone);
            plugin.OnSchedulingRequired += new ServiceRerunSchedule(plugin_OnSchedulingRequired);
            plugin.OnStatusUpdate += new BackupStateUpdate(BackupEngine_OnBackupStateUpdate);
        }
        #endregion
    }
}
