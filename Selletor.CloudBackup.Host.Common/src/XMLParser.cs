/*
 * Turns settings XML into typed values and reads a pending-backups file into a name-to-date map.
 * Parse loads the XML string into an in-memory XPath document and walks each setting element,
 * storing a list of strings, a date, a DateTime, a bool or plain text according to the setting's
 * name and type attribute. ParsePendingBackups does the same kind of walk over a file on disk.
 * Both load through CreateSafeReaderSettings, and Parse routes each value through ConstructObject.
 * Every failure reaches the caller as a JALREMEXException with code XMLParsingFailed.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.IO;
using System.Text;
using System.Xml;
using Selletor.CloudBackup.ExceptionBlock;

namespace Selletor.CloudBackup.Host.Common
    {
    /// <summary>
    /// Class XmlParser : parses an xml file and has method to parse different attributes of the xml file
    /// </summary>
    public class XMLParser
        {
        #region Public

        #region Constants

        /// <summary>
        /// XPath of the setting nodes in the config xml
        /// </summary>
#pragma warning disable 1591
        private const string XMLMANDATORYNODEPATH = "/JalremexSettings/Configuration/appSettings/setting";
#pragma warning restore 1591

        #endregion

        #region Methods

        /// <summary>
        ///     Parse Setting Xml.
        /// </summary>
        /// <param name="configXml"></param>
        public Dictionary<string, object> Parse(string configXml)
            {
            // Keys are compared case-sensitively, so two names that differ only in case become
            // separate entries, even though the date names below are matched case-insensitively.
            Dictionary<string, object> settings = new Dictionary<string, object>();

            // Failures are caught here, including JALREMEXExceptions already raised by
            // ConstructObject, and wrapped again with the same code, so callers see one outer
            // exception type.
            try
                {
                //Read Xml file content
                Stream contentStream = new MemoryStream(Encoding.Default.GetBytes(configXml));

                XPathDocument xPathDocument;
                // XPathDocument loads the whole document while the reader is open, so the
                // navigator still works after the using block disposes the reader. A DOCTYPE makes
                // this throw.
                using (XmlReader reader = XmlReader.Create(contentStream, CreateSafeReaderSettings()))
                    {
                    xPathDocument = new XPathDocument(reader);
                    }
                XPathNavigator xPathNavigator;

                xPathNavigator = xPathDocument.CreateNavigator();

                XPathNodeIterator xPathNodeItor = xPathNavigator.Select(XMLMANDATORYNODEPATH);
                while (xPathNodeItor.MoveNext())
                    {
                    XPathNavigator node = xPathNodeItor.Current;

                    //Choose child node.
                    XPathNodeIterator nodeItroChild = node.SelectChildren(XPathNodeType.All);

                    string name = node.GetAttribute("name", "");
                    string type = node.GetAttribute("type", "");
                    XPathNavigator childNode = null;
                    // "list" is matched case-sensitively. ConstructObject gets "list", which
                    // matches no case, so each item is stored as its text.
                    if (type == "list")
                        {
                        List<string> lstValues = new List<string>();
                        while (nodeItroChild.MoveNext())
                            {
                            childNode = nodeItroChild.Current;
                            lstValues.Add(ConstructObject(childNode.Value, type).ToString());
                            }

                        settings.Add(name, lstValues);
                        }
                    else
                        {
                        // A single-valued setting reads only its first child; any further children
                        // are ignored.
                        nodeItroChild.MoveNext();
                        childNode = nodeItroChild.Current;

                        // These five names hold month/day/year dates with no time. For example,
                        // "2/3/2008" gives year 2008, month 2, day 3. A time suffix makes
                        // int.Parse fail, and fewer than three parts throws; either way the error
                        // is wrapped below.
                        if ((name.ToLower() == "app.releasedate" || name.ToLower() == "backup.lastbackupdate" ||
                             name.ToLower() == "device.lastsuccessfulbackupdate" || name.ToLower() == "service.backupfrom"
                             || name.ToLower() == "appupdate.lastupdatecheck"))
                            {
                            if (!string.IsNullOrEmpty(childNode.Value))
                                {
                                string[] dateParts = childNode.Value.Split('/');
                                DateTime date = new DateTime(int.Parse(dateParts[2]), int.Parse(dateParts[0]),
                                                             int.Parse(dateParts[1]));
                                settings.Add(name, date);
                                }
                            else
                                {
                                // An empty date is stored as ConstructObject returns it for the
                                // declared type. That is an empty string for string or DateTime,
                                // and an error for Boolean.
                                settings.Add(name, ConstructObject(childNode.Value, type));
                                }
                            // Skipping the generic Add below keeps the same key from being added
                            // twice, which would throw.
                            continue;
                            }

                        //Custom handling to support DateTime for LastStatusUpdateDateTime
                        if (name.ToLower() == "device.laststatusupdatedatetime")
                            {
                            // The declared type is ignored for this name, so its value is always
                            // parsed as a date with a time.
                            settings.Add(name, ConstructObject(childNode.Value, "DateTime"));
                            }
                        else
                            {
                            settings.Add(name, ConstructObject(childNode.Value, type));
                            }
                        }
                    }
                }
            catch (Exception exception)
                {
                //Raise an error.
                JALREMEXException eException = new JALREMEXException("Error while parsing settings", exception);
                eException.Code = JALREMEXExceptionCode.XMLParsingFailed;

                throw eException; //Caller should handle the exception and decide what to do based on that.
                }

            return settings;
            }

        /// <summary>
        /// Parse Pending Backups
        /// </summary>
        /// <param name="filePath"></param>
        public Dictionary<string, string> ParsePendingBackups(string filePath)
            {
            // A missing file returns null, while an existing file with no entries returns an empty
            // dictionary.
            Dictionary<string, string> pendingBackupDictionary = null;

            try
                {
                // File.Exists returns false rather than throwing for a null or invalid path, so
                // those cases also yield null.
                if (File.Exists(filePath))
                    {
                    pendingBackupDictionary = new Dictionary<string, string>();
                    //Read Xml file content
                    XPathDocument xPathDocument;
                    using (XmlReader reader = XmlReader.Create(filePath, CreateSafeReaderSettings()))
                        {
                        xPathDocument = new XPathDocument(reader);
                        }
                    XPathNavigator xPathNavigator;

                    xPathNavigator = xPathDocument.CreateNavigator();
                    XPathNodeIterator xPathNodeItor = xPathNavigator.Select("/PendingBackups/PendingBackup");
                    while (xPathNodeItor.MoveNext())
                        {
                        XPathNavigator node = xPathNodeItor.Current;

                        //Choose child node.
                        XPathNodeIterator nodeItroChild = node.SelectChildren(XPathNodeType.All);

                        string name = "";
                        string date = "";
                        // The first two child nodes are read by position, whatever they are named.
                        // A missing one leaves "" in its slot.
                        if (nodeItroChild.MoveNext())
                            name = nodeItroChild.Current.Value;

                        if (nodeItroChild.MoveNext())
                            date = nodeItroChild.Current.Value;
                        // A repeated name makes Add throw, which is wrapped below.
                        pendingBackupDictionary.Add(name, date);
                        }
                    }
                }
            catch (Exception exception)
                {
                //Raise an error.
                JALREMEXException eException = new JALREMEXException("Error while getting settings", exception);
                eException.Code = JALREMEXExceptionCode.XMLParsingFailed;

                throw eException; //Caller should handle the exception and decide what to do based on that.
                }

            return pendingBackupDictionary;
            }
        #endregion

        #endregion

        #region Private

        #region methods

        /// <summary>
        ///     Creates reader settings that do not resolve DTDs or external entities
        /// </summary>
        /// <returns></returns>
        private static XmlReaderSettings CreateSafeReaderSettings()
            {
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // A document that contains a DOCTYPE fails to load instead of having its DTD
            // processed.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            // With no resolver, no external resources are fetched while reading.
            readerSettings.XmlResolver = null;
            return readerSettings;
            }

        /// <summary>
        ///     Constructs Type specified Object
        /// </summary>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private object ConstructObject(object value, string type)
            {
            // Upper-casing lets "DateTime", "datetime" and "DATETIME" all match the same case.
            type = type.ToUpper();
            // This default is what any unmatched type returns, including "" when the type
            // attribute is absent.
            object results = value.ToString();

            try
                {
                switch (type)
                    {
                    case "STRING":
                        results = value.ToString();

                        break;

                    case "BOOLEAN":
                        // bool.Parse accepts only true/false text in any letter case; anything
                        // else throws and is wrapped below.
                        results = bool.Parse(value.ToString());

                        break;

                    case "DATETIME":
                        //Check for empty attribute
                        if (!string.IsNullOrEmpty(value.ToString()))
                            {
                                string str = value.ToString();
                                // Only values with exactly two slashes are converted. Anything
                                // else falls through and stays the original string.
                                string[] mainParts = str.ToString().Split('/');
                                //Sample format = "2/3/2008 9:00:00 AM"
                            if (mainParts.Length == 3)
                                {
                                // For example, "2008 9:00:00 AM, x" is cut back to "2008 9:00:00
                                // AM".
                                if (mainParts[2].Contains(","))
                                    {
                                    //Check whether the parsed string contains a "," towards the end
                                    //If so then remove the part afteer the ","
                                    mainParts[2] = mainParts[2].Remove(mainParts[2].IndexOf(","));
                                    }

                                mainParts[2] = mainParts[2].Trim();
                                // The time starts at the first space, so "2008 9:00:00 AM" gives "
                                // 9:00:00 AM". With no space, IndexOf returns -1 and Substring
                                // throws.
                                string timePart = mainParts[2].Substring(mainParts[2].IndexOf(" "));
                                // Removing the time text leaves only the year, "2008".
                                mainParts[2] = mainParts[2].Replace(timePart, "");
                                // " 9:00:00 AM" splits into " 9", "00" and "00 AM". Fewer than
                                // three pieces makes an index throw later.
                                string[] timeParts = timePart.Split(':');
                                // An AM/PM marker after the seconds is removed and applied to the
                                // hour, so "2/3/2008 9:00:00 PM" builds 3 Feb 2008 21:00:00 with
                                // month 2 and day 3. Without a marker the hour is taken as written.
                                int hour = int.Parse(timeParts[0].Trim());
                                string secondsPart = timeParts[2].Trim();
                                // The check on the seconds piece works because the marker follows
                                // the seconds in the expected layout.
                                bool isPm = secondsPart.EndsWith("PM", StringComparison.OrdinalIgnoreCase);
                                if (isPm || secondsPart.EndsWith("AM", StringComparison.OrdinalIgnoreCase))
                                    {
                                    // "00 AM" becomes "00", so int.Parse gets digits only.
                                    secondsPart = secondsPart.Substring(0, secondsPart.Length - 2).Trim();
                                    // Midnight and noon come out right: 12 AM gives 12 % 12 + 0 =
                                    // 0, and 12 PM gives 0 + 12 = 12.
                                    hour = hour % 12 + (isPm ? 12 : 0);
                                    }
                                // The parts are month/day/year, so the year is at index 2, the
                                // month at 0 and the day at 1.
                                results = new DateTime(int.Parse(mainParts[2]),
                                                       int.Parse(mainParts[0]), int.Parse(mainParts[1]),
                                                       hour, int.Parse(timeParts[1].Trim()),
                                                       int.Parse(secondsPart));
                                }
                            }
                        break;
                    }
                }
            catch (Exception exception)
                {
                //Raise an error.
                JALREMEXException eException = new JALREMEXException("Error while constructing object", exception);
                eException.Code = JALREMEXExceptionCode.XMLParsingFailed;

                throw eException; //Caller should handle the exception and decide what to do based on that.
                }

            // Depending on the type and input, the result is a string, a bool or a DateTime, so
            // callers must check its runtime type.
            return results;
            }

        #endregion

        #endregion
        }
    }
