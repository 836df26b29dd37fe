using Selletor.CloudBackup.Common;

namespace Selletor.CloudBackup.Common
{
    /// <summary>
    /// eventhandler for rerunning the service
    /// for incomplete data count
    /// </summary>
    public delegate void ServiceRerunSchedule(ServiceScheduleEventArgs args);
}
