/*
 * Schedules one implicit backup for a service on a device. Schedule builds the BackupRequest,
 * registers this scheduler with the BackupEngine singleton, and starts a thread that arms a timer
 * for the request's NextRunTime. When the timer fires, the scheduler removes its own entry from
 * the engine and, only if that removal succeeded, hands the stored request to the engine's backup
 * queue. StopThread cancels a pending run by stopping the timer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;

using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Utility;
using Selletor.CloudBackup.ExceptionBlock;

namespace Selletor.CloudBackup.Host
{
    public class Scheduler
    {
        /// <summary>
        /// Each instance gets a fresh GUID, and theTimer_Elapsed passes it to
        /// RemoveImplicitSchedule. Changing it through SchedulerId after registration therefore
        /// changes which entry is removed.
        /// </summary>
        private string id = Guid.NewGuid().ToString();

        public string SchedulerId
        {
            get { return id; }
            set { id = value; }
        }

        private System.Timers.Timer theTimer = new System.Timers.Timer();
        private Thread schedulerThread;
        private BackupRequest request;

        public BackupRequest ImplicitBackupRequest
        {
            get
            {
                return request;
            }
            set
            {
                request = value;
            }
        }

        /// <summary>
        /// The request field is overwritten even when the engine already holds an implicit schedule
        /// for this scheduler, but in that case no thread or timer is started.
        /// </summary>
        public void Schedule(ServiceSettings srvSettings, DeviceSettings dvSettings, DateTime nextBackupRunTime)
        {
            request = new BackupRequest();
            request.DeviceSettings = dvSettings;
            request.ServiceSettings = srvSettings;
            request.BackupRequestSourceType = Source.IMPLICIT_SCHEDULER;
            request.NextRunTime = nextBackupRunTime;
            request.IsBackupInProgress = false;

            if (!BackupEngine.Instance.IsImplicitScheduleForServiceExists(this))
            {
                BackupEngine.Instance.AddImplicitSchedule(this);

                //Start a thread to be added to queue.  BackupEngine should manage running the backups one by one from the queue.
                schedulerThread = new Thread(this.WaitForSchedule);
                schedulerThread.Name = "Waiting scheduler";
                
                schedulerThread.Start(request);
            }
        }

        public void StopThread()
        {
            try
            {
                theTimer.Stop();
                if (schedulerThread != null)
                {
                    schedulerThread.Abort();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on schedulerThread, but it only wires up and enables the timer and then returns;
        /// Elapsed is raised later on a timer thread. It reads the request field rather than its
        /// argument.
        /// </summary>
        private void WaitForSchedule(object backupRequest)
        {         
            theTimer.Elapsed += new ElapsedEventHandler(theTimer_Elapsed);
            // Interval must be above zero and at most Int32.MaxValue ms, about 24.8 days. A past
            // or current NextRunTime fires after 1 ms. For example, a run 90 minutes ahead gives
            // 5,400,000 ms.
            theTimer.Interval = Math.Max(1.0, (request.NextRunTime - DateTime.Now).TotalMilliseconds);
            Logger.LogMessage(   "Timer started for scheduling service :" + 
                                (request.ServiceSettings.GetSetting("service.name")).ToString() + 
                                " for time interval : " + theTimer.Interval.ToString() + 
                                " NextRunTime set to:" + request.NextRunTime.ToString());
            theTimer.Enabled = true;        
        }

        private void theTimer_Elapsed(object source, ElapsedEventArgs e)
        {
            // Queuing only after a successful removal keeps a scheduler whose entry is already
            // gone from adding its request.
            bool removed = BackupEngine.Instance.RemoveImplicitSchedule(this.id);

            if (removed)
            {
                BackupEngine.Instance.AddBackupRequestToQueue(request);
            }
        }
    }
}
