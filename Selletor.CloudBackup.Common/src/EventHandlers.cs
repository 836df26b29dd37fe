/*
 * Declares the payload for rescheduling a service and the delegate signatures that backup and
 * device components use to report results and device changes. ServiceScheduleEventArgs has no
 * constructor, so its values are filled through setters, and RerunTime stays DateTime.MinValue
 * until assigned. BackupStateUpdate carries the item count as long and the byte size as double.
 */
using System;
using Selletor.CloudBackup.Common.DomainModel;

namespace Selletor.CloudBackup.Common
{
    public class ServiceScheduleEventArgs : EventArgs
    {
        #region Field(s)
        private DomainModel.ServiceSettings srvSettings;
        private DomainModel.DeviceSettings dvSettings;
        private DateTime rerunTime;
        #endregion

        #region Property(s)
        public DomainModel.ServiceSettings SrvSettings
        {
            get { return srvSettings; }
            set { srvSettings = value; }
        }

        public DomainModel.DeviceSettings DvSettings
        {
            get { return dvSettings; }
            set { dvSettings = value; }
        }
        public DateTime RerunTime
        {
            get { return rerunTime; }
            set { rerunTime = value; }
        }
        #endregion
    }

    /// <summary>
    /// event handler to serve Backup component.
    /// </summary>
    /// <param name="backupEventArgs">the backup event arguments</param>
    public delegate void BackupFinished(BackupEventArgs backupEventArgs);

    /// <summary>
    /// eventhandler  for updating the status of the server storage information after each item is backedup 
    /// </summary>
    /// <param name="totBackeupItmcount">total number of items backedup</param>
    /// <param name="totSizeOfItemsBackeupBytes">total size in bytes of items backedup</param>
    /// <param name="deviceSettings">device settings</param>
    public delegate void BackupStateUpdate(long totBackeupItmcount, double totSizeOfItemsBackeupBytes, DomainModel.DeviceSettings deviceSettings);

    public delegate void DeviceAdded(DomainModel.DeviceSettings device);

    /// <summary>
    /// DeviceOperation passes a drive letter string and a bool flag, DeviceRemoved passes only the
    /// drive letter, while DeviceAdded passes the whole DeviceSettings object.
    /// </summary>
    public delegate void DeviceOperation(string driveLetter, bool operationType);

    public delegate void DeviceRemoved(string driveLetter);

}
