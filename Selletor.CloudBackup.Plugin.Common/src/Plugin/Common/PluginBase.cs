/*
 * Supplies a shared base for backup plugins. Every IPlugin member is virtual, and most throw
 * NotImplementedException until a derived class overrides them, while the event plumbing and a
 * progress timer are implemented here. When a backup begins, a derived class calls StartUpdater,
 * which hooks the abstract ProgressTimer_Elapsed to a System.Timers.Timer and records the device
 * settings. The override can then report progress through RaiseBackupStatusUpdate using the
 * totCount and totSize fields, and StopUpdater halts the timer and zeroes those totals. Completion
 * and rescheduling go out through RaiseBackupDoneEvent and RaiseScheduleRerun, which invoke the
 * handlers attached through the public event accessors.
 */
using System;
using System.IO;
using System.Timers;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Interfaces;

namespace Selletor.CloudBackup.Plugin.Common
{
    /// <summary>
    /// This class provides the common properties and functionalities across plugins.
    /// </summary>
    public abstract class PluginBase : IPlugin
    {
        #region locals
        /// <summary>
        /// Running totals shared between the backup code and the timer callback; StopUpdater resets
        /// both to zero.
        /// </summary>
        protected double totCount = 0;        
        protected double totSize = 0;
        string sDriveLetter = string.Empty;
        /// <summary>
        /// Read once per instance from app settings; a missing key yields 0, and a non-numeric
        /// value throws FormatException while the plugin is being constructed.
        /// </summary>
        protected int UpdaterTimeInterval = Convert.ToInt32(ConfigurationSettings.AppSettings["BackupUpdaterInterval"]);
        protected System.Timers.Timer timerUpdater = new System.Timers.Timer();
        protected DeviceSettings deviceSettings;
        /// <summary>
        /// Collects error text; the initial capacity of 2048 only presizes the buffer and does not
        /// cap its length.
        /// </summary>
        protected StringBuilder sErrorInfo = new StringBuilder(2048);
        /// <summary>
        /// Set by StopBackup; nothing in this class reads it, so work ends early only where a
        /// derived class checks it.
        /// </summary>
        protected bool isBackupStopped = false;
        #endregion locals

        #region properties
        public string DeviceDriveLetter
        {
            get { return sDriveLetter; }
            set { sDriveLetter = value; }
        }        

        #endregion properties

        #region Methods

        /// <summary>
        /// Attaches the handler, sets the interval in milliseconds and starts the timer; the
        /// interval must be greater than zero or the Timer setter throws ArgumentException. Elapsed
        /// runs on a thread-pool thread, so the callback can overlap the backup code that updates
        /// the shared totals.
        /// </summary>
        protected void StartUpdater(int Interval, DeviceSettings deviceSettings)
        {
            //initialize and start the timer for a sync activity with the Device Database
            this.timerUpdater.Elapsed += new System.Timers.ElapsedEventHandler(ProgressTimer_Elapsed);
            this.timerUpdater.Interval = Interval;
            this.deviceSettings = deviceSettings;
            this.timerUpdater.Start();
        }

        /// <summary>
        /// Resets the totals after stopping so the next run counts from zero; an Elapsed callback
        /// already in progress can still finish after Stop returns.
        /// </summary>
        protected void StopUpdater()
        {
            timerUpdater.Stop();
            totCount = 0;
            totSize = 0;
        }

        /// <summary>
        /// Called on each timer tick at the interval given to StartUpdater; derived classes decide
        /// what to report, typically via RaiseBackupStatusUpdate.
        /// </summary>
        protected abstract void ProgressTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e);

        /// <summary>
        /// Handlers run synchronously on the caller's thread; with no subscribers the call does
        /// nothing.
        /// </summary>
        protected void RaiseBackupDoneEvent(BackupEventArgs args)
        {
            if (BackupDone != null)
            {
                BackupDone(args);
            }
        }

        #endregion Methods

        #region IPlugin

        /// <summary>
        /// Backed by the private BackupDone delegate, so derived classes can raise it only through
        /// RaiseBackupDoneEvent.
        /// </summary>
        public virtual event BackupFinished OnBackupDone
        {
            add { BackupDone += value; }
            remove { BackupDone -= value; }
        }

        public virtual bool Authenticate(Settings srvSettings)
        {
            throw new NotImplementedException();
        }

        public virtual bool Authenticate(Selletor.CloudBackup.Common.DomainModel.Settings srvSettings, out int errorCode)
        {
            throw new NotImplementedException();
        }

        public virtual bool IsImapEnabled(Settings srvSettings, out int errorCode)
        {
            throw new NotImplementedException();
        }
    
        public virtual StringBuilder GetImapStatus(Settings srvSettings, out int errorCode)
        {
            throw new NotImplementedException();        
        }

        public virtual string AutheticationMechanism
        {
            get { throw new NotImplementedException(); }
        }

        public virtual void BeginBackup(string backupMetaDataConnectionString, Settings appSettings, Settings srvSettings, Settings deviceSettings)
        {
            throw new NotImplementedException();
        }

        public virtual ServiceSettings GetPluginSettings()
        {
            throw new NotImplementedException();
        }

        public virtual string Id
        {
            get { throw new NotImplementedException(); }
        }

        public virtual void Initialize()
        {
            throw new NotImplementedException();
        }

        public virtual string Legend
        {
            get { throw new NotImplementedException(); }
        }

        public virtual string Name
        {
            get { throw new NotImplementedException(); }
        }

        public virtual byte[] PKEK
        {
            get { throw new NotImplementedException(); }
        }

        public virtual string ServiceCEK
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Only sets the flag; it leaves the timer running and the totals intact, which StopUpdater
        /// handles.
        /// </summary>
        public virtual void StopBackup()
        {
            isBackupStopped = true;
        }

        public virtual List<string> SupportedDataType
        {
            get { throw new NotImplementedException(); }
        }

        public virtual string TargetHostVersion
        {
            get { throw new NotImplementedException(); }
        }

        public virtual string Version
        {
            get { throw new NotImplementedException(); }
        }

        public event BackupStateUpdate OnStatusUpdate
        {
            add { StatusUpdate += value; }
            remove { StatusUpdate -= value; }
        }

        #endregion IPlugin
        
        #region IDevice
        
        private bool IsDeviceAttached()
        {
            DriveInfo di = new DriveInfo(sDriveLetter);
            if (!di.IsReady)
            {
                return true;
            }
            return false;
        }

        private bool IsDeviceFull()
        {
            DriveInfo di = new DriveInfo(sDriveLetter);
           
            if ((di.IsReady)&&(di.AvailableFreeSpace <= 1000))
            {
                return true;
            }
            return false;
        }
        #endregion IDevice

        #region Schedule Rerun
        /// <summary>
        /// Packages the service settings, device settings and requested time into one argument
        /// object, then notifies OnSchedulingRequired subscribers; with no subscribers the request
        /// is dropped.
        /// </summary>
        protected void RaiseScheduleRerun(ServiceSettings srSettings, DeviceSettings dvSettings, DateTime rerunTime)
        {
            ServiceScheduleEventArgs arg = new ServiceScheduleEventArgs();
            arg.DvSettings = dvSettings;
            arg.SrvSettings = srSettings;
            arg.RerunTime = rerunTime;
            if (SchedulingRequired != null)
            {
                SchedulingRequired(arg);
            }
        }
        #endregion

        /// <summary>
        /// Forwards the count, size and settings to OnStatusUpdate subscribers; fileCount is a long
        /// while the totCount field is a double, so callers passing the field must convert it.
        /// </summary>
        protected void RaiseBackupStatusUpdate(long fileCount, double totalSize, DeviceSettings deviceSettings)
        {
            if (StatusUpdate != null)
            {
                StatusUpdate(fileCount, totalSize, deviceSettings);
            } 
        }       

        #region delegates
        private ServiceRerunSchedule SchedulingRequired;
        public event Selletor.CloudBackup.Common.ServiceRerunSchedule OnSchedulingRequired
        {
            add { SchedulingRequired += value; }
            remove { SchedulingRequired -= value; }
        }

        private BackupStateUpdate StatusUpdate;
        private BackupFinished BackupDone; 
        #endregion
    }
}
