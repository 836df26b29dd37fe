/*
 * Serializes a service's settings dictionary into two XML strings for saving. GetSettingsXml
 * writes one setting element per entry, with the key and a type label as attributes and the value
 * as one or more value child elements. Authentication-related entries are encrypted with the
 * supplied AKEKey through Security.EncryptString when that key is present. GetKeyStoreXML writes
 * only the service name and the service.CEK value into a separate small document. Both methods
 * catch every exception, log its stack trace and return an empty string, so callers see an empty
 * result instead of an error.
 */
using System;
using System.Xml;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.ExceptionBlock;
using System.Collections.Generic;

namespace Selletor.CloudBackup.Common.DomainModel
{
    public class ServiceSettings : Settings
    {
        /// <summary>
        /// Function is used to get the service settings XML for saving.
        /// </summary>
        /// <returns>XML string for save</returns>
        public override string GetSettingsXml(byte[] PKEKey, byte[] AKEKey)
        {
            string metardXML = string.Empty;

            try
            {
                Security security = new Security();

                XmlDocument settingsXML = new XmlDocument();
                // The declaration node is appended before the root element so that InnerXml starts
                // with it.
                XmlNode xmlDecNode = settingsXML.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                settingsXML.AppendChild(xmlDecNode);

                XmlNode xmlSettingsNode = settingsXML.AppendChild(settingsXML.CreateElement("JalremexSettings"));

                    XmlNode xmlConfigurationNode = xmlSettingsNode.AppendChild(settingsXML.CreateElement("Configuration"));

                        XmlNode xmlAppSettingsNode = xmlConfigurationNode.AppendChild(settingsXML.CreateElement("appSettings"));
                        XmlAttribute clearAppSettingsNodeNameAttribute = settingsXML.CreateAttribute("name");
                        // The name attribute on appSettings comes from service.name via
                        // GetSetting, while the entries below come from enumerating settings
                        // directly.
                        clearAppSettingsNodeNameAttribute.Value = GetSetting("service.name").ToString();
                        xmlAppSettingsNode.Attributes.Append(clearAppSettingsNodeNameAttribute);


                        // Entries are written in the enumeration order of settings; the
                        // service.foldername check lowercases the key so it is skipped in any
                        // casing, whereas every key comparison below is case-sensitive.
                        foreach (KeyValuePair<string, object> keyValuePair in settings)
                        {
                            //to restrict writing of not required settings
                            if (keyValuePair.Key.ToLower() != "service.foldername")
                            {
                                XmlNode xmlAppSettingNode = xmlAppSettingsNode.AppendChild(settingsXML.CreateElement("setting"));


                                XmlAttribute settingNameAttribute = settingsXML.CreateAttribute("name");
                                settingNameAttribute.Value = keyValuePair.Key;
                                xmlAppSettingNode.Attributes.Append(settingNameAttribute);

                                XmlAttribute settingTypeAttribute = settingsXML.CreateAttribute("type");

                                // The type label steers the value branches below:
                                // service.userSelectedDataType is always labeled list and
                                // service.backupFrom always DateTime, whatever object they hold.
                                if (keyValuePair.Key == "service.userSelectedDataType")
                                {
                                    settingTypeAttribute.Value = "list";
                                }
                                else if (keyValuePair.Key == "service.backupFrom")
                                {
                                    settingTypeAttribute.Value = "DateTime";
                                }
                                else
                                {
                                    // Runtime type name of the value, e.g. String for a string or
                                    // Int32 for an int; a null value throws here and the whole
                                    // method returns an empty string.
                                    settingTypeAttribute.Value = keyValuePair.Value.GetType().Name;
                                }
                                xmlAppSettingNode.Attributes.Append(settingTypeAttribute);

                                // Credential entries are encrypted only when AKEKey is given; with
                                // a null AKEKey they fall through and are written as plain text
                                // like any other setting.
                                if (AKEKey != null)
                                {
                                    if (keyValuePair.Key == "service.autheticationId" ||
                                        keyValuePair.Key == "service.authenticationPwd" ||
                                        keyValuePair.Key == "service.autheticationToken" ||
                                        keyValuePair.Key == "service.tokenSecret" ||
                                        keyValuePair.Key == "service.tokenVerifier" ||
                                        keyValuePair.Key == "service.tokenFrob")
                                    {
                                        xmlAppSettingNode.AppendChild(settingsXML.CreateElement("value"));
                                        // The text written is EncryptString's Base64 output, and
                                        // continue skips the type-based branches so no second
                                        // value is written; the type attribute still records the
                                        // plain value's type.
                                        xmlAppSettingNode.ChildNodes[0].InnerText = security.EncryptString(keyValuePair.Value.ToString(), AKEKey);
                                        continue;
                                    }
                                }
                                // For a list, an empty text value produces one empty value
                                // element; any other value is cast to List<string> and each item
                                // becomes its own value element in order.
                                if (settingTypeAttribute.Value == "list")
                                {
                                    if (string.IsNullOrEmpty(keyValuePair.Value.ToString()))
                                    {
                                        xmlAppSettingNode.AppendChild(settingsXML.CreateElement("value"));
                                        xmlAppSettingNode.ChildNodes[0].InnerText = keyValuePair.Value.ToString();
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // If the value is not a List<string>, the cast throws,
                                            // the exception is caught just below, and the setting
                                            // element is kept with no value children.
                                            List<string> valueList = (List<string>)keyValuePair.Value;
                                            int j = 0;
                                            foreach (Object value in valueList)
                                            {
                                                xmlAppSettingNode.AppendChild(settingsXML.CreateElement("value"));
                                                // Value elements are appended only in this loop, so
                                                // index j always points at the element just added; a
                                                // list of two items gives two value children.
                                                xmlAppSettingNode.ChildNodes[j].InnerText = value.ToString();
                                                j++;
                                            }
                                        }
                                        catch (Exception ex)
                                        { }
                                    }
                                }
                                else if ( settingTypeAttribute.Value.ToLower() == "datetime" && keyValuePair.Value.ToString() != string.Empty)
                                {
                                    // The case-insensitive label check also matches entries whose
                                    // runtime type is DateTime; an entry whose text is empty skips
                                    // this branch and the else writes it as empty text.
                                    xmlAppSettingNode.AppendChild(settingsXML.CreateElement("value"));
                                    xmlAppSettingNode.ChildNodes[0].InnerText = Common.GetDateFromSettingsObjectAsString(keyValuePair.Value, false);
                                }
                                else
                                {
                                    xmlAppSettingNode.AppendChild(settingsXML.CreateElement("value"));
                                    xmlAppSettingNode.ChildNodes[0].InnerText = keyValuePair.Value.ToString();
                                }
                            }
                        }
                        

                metardXML = settingsXML.InnerXml;
            }
            catch (Exception ex)
            {               
                Logger.LogMessage(ex.StackTrace);
            }
            return metardXML;
        }

        /// <summary>
        /// Function is used to get the keystore XML for saving.
        /// </summary>
        /// <returns>keystore XML string for save</returns>
        public override string GetKeyStoreXML(byte[] PKEKey, byte[] AKEKey)
        {
            string metardXML = string.Empty;

            try
            {
                Security security = new Security();

                XmlDocument keyStoreXML = new XmlDocument();

                // The key store document has no XML declaration; its root is a Service element
                // carrying the service name.
                XmlNode rootKeyStoreNode = keyStoreXML.CreateElement("Service");
                keyStoreXML.AppendChild(rootKeyStoreNode);

                XmlAttribute serviceNameAttribute = keyStoreXML.CreateAttribute("name");
                

             
                // Any exception while reading either entry from settings is caught below and
                // yields an empty string.
                serviceNameAttribute.Value = settings["service.name"].ToString();                              
                rootKeyStoreNode.Attributes.Append(serviceNameAttribute);
                rootKeyStoreNode.AppendChild(keyStoreXML.CreateElement("value"));
                // The CEK value is written as its ToString text; neither key parameter is applied
                // to it here.
                rootKeyStoreNode.ChildNodes[0].InnerText = settings["service.CEK"].ToString();
                   
                metardXML = keyStoreXML.InnerXml;
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
            return metardXML;
        }
    }
}
