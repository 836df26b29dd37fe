using System.Collections.Generic;

namespace Selletor.CloudBackup.Common.DomainModel
{
    /// <summary>
    /// Settings of one backup device, with the settings of the services configured on it.
    /// </summary>
    public class DeviceSettings : Settings
    {
        private List<ServiceSettings> serviceSettings = new List<ServiceSettings>();

        public List<ServiceSettings> ServiceSettings
        {
            get { return serviceSettings; }
            set { serviceSettings = value ?? new List<ServiceSettings>(); }
        }
    }
}
