using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Selletor.CloudBackup.Common.DomainModel
{
    /// <summary>
    /// A group of settings (application, device or service) kept as key/value pairs.
    /// </summary>
    public class Settings
    {
        protected Dictionary<string, object> settings = new Dictionary<string, object>();

        /// <summary>
        /// Returns the value of the setting, or null when it is not set.
        /// </summary>
        public object GetSetting(string key)
        {
            object value;
            return settings.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// Adds the setting, or overwrites its value.
        /// </summary>
        public void SetSetting(string key, object value)
        {
            settings[key] = value;
        }

        /// <summary>
        /// Identity of the settings group in the backup queue: built from the identity keys only,
        /// so values that change during a backup don't change it.
        /// </summary>
        public string GetSettingHash()
        {
            StringBuilder identity = new StringBuilder(GetType().Name);
            foreach (string key in new string[] { "service.serviceId", "device.driveletter" })
            {
                if (GetSetting(key) != null)
                {
                    identity.Append('|').Append(GetSetting(key).ToString().ToLowerInvariant());
                }
            }
            return identity.ToString();
        }

        /// <summary>
        /// Settings XML in the format the host's XMLParser reads: lists as type "list", dates as
        /// M/d/yyyy (with H:mm:ss for date and time values).
        /// </summary>
        public virtual string GetSettingsXml(byte[] PKEK, byte[] AKEK)
        {
            XmlDocument settingsXML = new XmlDocument();
            settingsXML.AppendChild(settingsXML.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlNode appSettingsNode = settingsXML.AppendChild(settingsXML.CreateElement("JalremexSettings"))
                .AppendChild(settingsXML.CreateElement("Configuration"))
                .AppendChild(settingsXML.CreateElement("appSettings"));
            ((XmlElement)appSettingsNode).SetAttribute("name", GetType().Name.Replace("Settings", string.Empty).ToLowerInvariant());

            foreach (KeyValuePair<string, object> keyValuePair in settings)
            {
                XmlElement settingNode = (XmlElement)appSettingsNode.AppendChild(settingsXML.CreateElement("setting"));
                settingNode.SetAttribute("name", keyValuePair.Key);
                object value = keyValuePair.Value ?? string.Empty;
                if (value is List<string>)
                {
                    settingNode.SetAttribute("type", "list");
                    foreach (string item in (List<string>)value)
                    {
                        settingNode.AppendChild(settingsXML.CreateElement("value")).InnerText = item;
                    }
                    continue;
                }
                settingNode.SetAttribute("type", value.GetType().Name);
                string text = value.ToString();
                if (value is DateTime)
                {
                    text = ((DateTime)value).ToString(IsDateOnly(keyValuePair.Key) ? "M/d/yyyy" : "M/d/yyyy H:mm:ss", CultureInfo.InvariantCulture);
                }
                settingNode.AppendChild(settingsXML.CreateElement("value")).InnerText = text;
            }
            return settingsXML.OuterXml;
        }

        /// <summary>
        /// Key store XML of the settings group; only service settings hold keys.
        /// </summary>
        public virtual string GetKeyStoreXML(byte[] PKEK, byte[] AKEK)
        {
            return string.Empty;
        }

        private static bool IsDateOnly(string key)
        {
            switch (key.ToLowerInvariant())
            {
                case "app.releasedate":
                case "backup.lastbackupdate":
                case "device.lastsuccessfulbackupdate":
                case "service.backupfrom":
                case "appupdate.lastupdatecheck":
                    return true;
            }
            return false;
        }
    }
}
