/*
 * Exports a device's encrypted backup to a plain folder and reads summary figures from its data
 * file. ExportEncryptedData stores the settings and destination in fields and starts StartExport
 * on a new thread. That thread checks the device key against the key store with CheckPassword,
 * walks the service folder through DecryptFiles and ExportFile, copies the application's resource
 * folder, and reports progress and errors through OnFileDecrypted. Stored file and folder names
 * are base64 text decoded by GetOriginalFileName, and IsInsideFolder keeps every decoded path
 * under the destination. The other public methods read Data.xml, either plain or decrypted with a
 * key derived from a salt, to find the newest item date and to count items per MediaTypes
 * category.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Selletor.CloudBackup.Common;
using System.Threading;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Host;
using System.Xml;
using System.Reflection;
using System.Security;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Holds one export's settings, destination, worker thread and running totals; the date and
    /// count query methods use none of this state.
    /// </summary>
    public class ExportData
    {
        #region CONSTANTS
        /// <summary>
        /// Composite format for a service's backup folder. Path.Combine runs once at type load on
        /// the placeholders, so formatting with drive "E:", folder "Backup" and service "Mail"
        /// gives "E:\Backup\Mail" on Windows.
        /// </summary>
        private static readonly string DEVICE_BACKUP_PATH = Path.Combine("{0}", "{1}", "{2}");
        /// <summary>
        /// Same pattern ending in a fixed Settings folder; CheckPassword formats it with the drive
        /// and backup folder and appends KeyStore.xml.
        /// </summary>
        private static readonly string DEVICE_SERVICE_SETTING_PATH = Path.Combine("{0}", "{1}", "Settings");
        #endregion

        /// <summary>
        /// Count of exported files and sum of their plaintext bytes, leaving out index.htm,
        /// Data.xml and clone.htm. Nothing resets them, so a later export on the same instance
        /// starts from the earlier totals.
        /// </summary>
        private int totalNoOfFilesDecrypted = 0;
        private long totalFileSize = 0;

        /// <summary>
        /// fileCount and fileSize carry the running totals. isCompleted is true only on the final
        /// success report, and errorCode is "0" for progress or success, otherwise one of the
        /// numeric codes raised in StartExport, CreateDir or ExportFile.
        /// </summary>
        public delegate void FileDecrypted(int fileCount, long fileSize, bool isCompleted, string errorCode);

        /// <summary>
        /// Raised without a null check throughout this class, so a handler has to be attached
        /// before an export starts.
        /// </summary>
        public event FileDecrypted OnFileDecrypted;

        /// <summary>
        /// Checks password for passwordfile encryption
        /// </summary>
        /// <param name="AKEKey">plain CEK</param>
        /// <param name="driveLetter">Drive letter of the device</param>
        /// <returns></returns>
        public bool CheckPassword(byte[] AKEKey, string driveLetter)
        {

            bool status = false;
            try
            {
                Security secObj = new Security();
                string driveLetterpath = driveLetter;

                // The drive letter is used both to look up the device and as the first part of the
                // key store path.
                DeviceSettings currentDevice = HostController.Instance.GetDevice(driveLetterpath);

                String folderName = currentDevice.GetSetting("CloudBackup_FolderName").ToString();
                string path = Path.Combine(String.Format(DEVICE_SERVICE_SETTING_PATH, driveLetterpath, folderName), "KeyStore.xml");
                byte[] fileContent = System.IO.File.ReadAllBytes(path);

                // Decrypts the whole key store with the supplied key. A wrong key shows up either
                // as an exception here or as bytes that do not parse as XML below.
                fileContent = secObj.DecryptBytes(fileContent, AKEKey);

                string strXml = Encoding.ASCII.GetString(fileContent);
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, no external entity or DTD is fetched while parsing.
                xmlDoc.XmlResolver = null;
                // Assigning InnerXml parses the text. That parse is the actual password test,
                // since the document is never read afterwards.
                xmlDoc.InnerXml = strXml;

                status = true;
            }
            catch (JALREMEXException ex)
            {
                // JALREMEXException goes to the caller instead of being read as a wrong key,
                // except the one Security throws when the key does not decrypt the key store.
                if (ex.Code != JALREMEXExceptionCode.SecurityException)
                {
                    throw ex;
                }
            }
            catch (Exception)
            {
                // Any other failure, such as a missing key store file or malformed XML, leaves the
                // result false, the same as a wrong password.
                status = false;
            }

            return status;
        }

        #region Export
        /// <summary>
        /// These fields hand the settings and destination from ExportEncryptedData to the worker
        /// thread. ExportEncryptedData assigns them before the thread starts.
        /// </summary>
        Settings settings;
        string destPath;
        Thread exportThread;
        public void ExportEncryptedData(Settings settings, String destPath)
        {
            this.settings = settings;
            this.destPath = destPath;
            // StartExport returns nothing, so results reach the caller only through
            // OnFileDecrypted.
            exportThread = new Thread(new ThreadStart(StartExport));
            exportThread.Start();
        }

        public void StopExport()
        {
            // Does nothing when no export was ever started on this instance.
            if (exportThread != null)
            {
                try
                {
                    // Abort raises ThreadAbortException inside StartExport, whose handler only
                    // logs it, so a stopped export sends no final event. Any exception from Abort
                    // itself is swallowed.
                    exportThread.Abort();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns the newest update date in the plain Data.xml under dataXMLPath. It returns
        /// DateTime.MinValue when the file is missing or holds no dates. A failure part way is
        /// logged, and the method returns the newest date seen before it.
        /// </summary>
        public DateTime GetMostUpdatedItemDate(string dataXMLPath)
        {
            DateTime latestItemDate = DateTime.MinValue;
            try
            {
                if (File.Exists(Path.Combine(dataXMLPath, "Data.xml")))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(Path.Combine(dataXMLPath,"Data.xml"));
                    XmlNodeList entryNodeList = xmlDoc.GetElementsByTagName("entry");
                    foreach (XmlNode entryNode in entryNodeList)
                    {
                        foreach (XmlNode node in entryNode.ChildNodes)
                        {
                            // Only the first child with one of these names is used per entry. The
                            // break after it skips later date children, even when this one is
                            // empty.
                            if (node.Name == "latestUpdatedDate" || node.Name == "dateUpdated" || node.Name == "updatedDate")
                            {
                                if (node.InnerText != string.Empty)
                                {
                                    // Text is parsed by GetDateFromSettingsObject, so the accepted
                                    // formats are whatever it accepts. Any exception it throws
                                    // ends the scan through the outer catch.
                                    if (Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(node.InnerText) > latestItemDate)
                                    {
                                        latestItemDate = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(node.InnerText);
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage("Message " + ex.Message + " Trace " + ex.StackTrace);
            }
            return latestItemDate;
        }

        /// <summary>
        /// Same scan for a folder whose file names are encoded and whose Data.xml is encrypted. The
        /// data key is derived from cekSalt, and a modificationdate child in any letter case also
        /// counts as a date.
        /// </summary>
        public DateTime GetMostUpdatedItemDateForLockedDevices(string dataXMLPath, string cekSalt)
        {
            DateTime latestItemDate = DateTime.MinValue;
            try
            {
                string dataFileName = string.Empty;
                // Finds the encrypted data file by decoding each stored name. A name that does not
                // decode is skipped and the loop moves on; the first match wins.
                string[] files = Directory.GetFiles(dataXMLPath);
                foreach (string filePath in files)
                {
                    try
                    {
                        if (GetOriginalFileName(filePath, true) == "Data.xml")
                        {
                            dataFileName = filePath;
                            break;
                        }
                    }
                    catch
                    {
                        dataFileName = string.Empty;
                    }
                }

                // GetFiles returns full paths, so Path.Combine yields the found file's path
                // unchanged. When nothing matched, the empty name leaves the folder path itself,
                // File.Exists is false for a directory, and MinValue is returned.
                if (File.Exists(Path.Combine(dataXMLPath, dataFileName)))
                {
                    Security secObj = new Security();
                    byte[] CEK = secObj.GenerateUserDataKey(cekSalt);
                    byte[] srcBytes = File.ReadAllBytes(Path.Combine(dataXMLPath, dataFileName));
                    byte[] fileContent = secObj.DecryptUserDataBytes(srcBytes, CEK);
                    // The decrypted data file is read as UTF-8, while CheckPassword reads the key
                    // store as ASCII.
                    string strXml = Encoding.UTF8.GetString(fileContent);
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.InnerXml = strXml;
                    XmlNodeList entryNodeList = xmlDoc.GetElementsByTagName("entry");
                    foreach (XmlNode entryNode in entryNodeList)
                    {
                        foreach (XmlNode node in entryNode.ChildNodes)
                        {
                            if (node.Name == "latestUpdatedDate" || node.Name == "dateUpdated" || node.Name == "updatedDate" || node.Name.ToLower() == "modificationdate")
                            {
                                if (node.InnerText != string.Empty)
                                {
                                    if (Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(node.InnerText) > latestItemDate)
                                    {
                                        latestItemDate = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(node.InnerText);
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage("Message " + ex.Message + " Trace " + ex.StackTrace);
            }
            return latestItemDate;
        }

        /// <summary>
        /// Counts items per category from the plain Data.xml. The dictionary stays empty when the
        /// file is missing; otherwise all eight categories start at zero. Each block tests the
        /// template attribute or the type child with XPath contains, a case-sensitive substring
        /// match. Most count queries run over the whole document, not only the entries that
        /// triggered the block. An exception, such as a totalItems child that is missing or not an
        /// integer, is logged, and the counts reached so far are returned.
        /// </summary>
        public Dictionary<MediaTypes, int> GetNumberOfItemsByMedia(string serviceFolderPath)
        {
            Dictionary<MediaTypes, int> itemsCount = new Dictionary<MediaTypes, int>();
            try
            {
                if (File.Exists(Path.Combine(serviceFolderPath, "Data.xml")))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(Path.Combine(serviceFolderPath, "Data.xml"));
                    XmlNodeList entryNodeList = xmlDoc.GetElementsByTagName("entry");
                    itemsCount.Add(MediaTypes.Contact, 0);
                    itemsCount.Add(MediaTypes.Document, 0);
                    itemsCount.Add(MediaTypes.Folder, 0);
                    itemsCount.Add(MediaTypes.Image, 0);
                    itemsCount.Add(MediaTypes.Message, 0);
                    itemsCount.Add(MediaTypes.Post, 0);
                    itemsCount.Add(MediaTypes.Video, 0);
                    itemsCount.Add(MediaTypes.Media, 0);

                    #region SugarSync
                    //Count for Folder (SugarSync)
                    if (xmlDoc.SelectNodes("//entry[contains(@template, 'Folder')]").Count > 0)
                    {
                        // Folder-template entries add their totalItems to Folder, and when any
                        // exist, Wall-template entries add theirs too. The Wall block below adds
                        // the same totals to Post, so those entries count in both categories.
                        foreach (XmlNode node in xmlDoc.SelectNodes("//entry[contains(@template, 'Folder')]"))
                        {
                            itemsCount[MediaTypes.Folder] += int.Parse(node.SelectSingleNode("totalItems").InnerText);
                        }
                        foreach (XmlNode node in xmlDoc.SelectNodes("//entry[contains(@template, 'Wall')]"))
                        {
                            itemsCount[MediaTypes.Folder] += int.Parse(node.SelectSingleNode("totalItems").InnerText);
                        }
                    }
                    #endregion

                    if (xmlDoc.SelectNodes("//entry[contains(@template, 'File')]").Count > 0)
                    {
                        // When any entry's type contains Folder, File-template entries count into
                        // Message: folders add their totalItems and other entries add one each.
                        // Example: one File entry of type Folder with totalItems 5 plus two of
                        // another type gives Message 7. With no such type, every File entry counts
                        // as one Document.
                        if (xmlDoc.SelectNodes("//entry[contains(type,'Folder')]").Count > 0)
                        {
                            foreach (XmlNode node in xmlDoc.SelectNodes("//entry[contains(@template, 'File')]"))
                            {
                                // Here the type must equal Folder exactly, while the test above
                                // only needs it to contain Folder.
                                if (Convert.ToString(node.SelectSingleNode("type").InnerText) == "Folder")
                                {
                                    itemsCount[MediaTypes.Message] += int.Parse(node.SelectSingleNode("totalItems").InnerText);
                                }
                                else
                                {
                                    itemsCount[MediaTypes.Message] = itemsCount[MediaTypes.Message] + 1;
                                }
                            }
                        }
                        else
                        {
                            itemsCount[MediaTypes.Document] += xmlDoc.SelectNodes("//entry[contains(@template, 'File')]").Count;
                        }
                    }

                    if (xmlDoc.SelectNodes("//entry[contains(@template, 'Document')]").Count > 0)
                    {
                        itemsCount[MediaTypes.Document] += xmlDoc.SelectNodes("//entry[contains(@template, 'Document')]").Count;
                    }

                    if (xmlDoc.SelectNodes("//entry[contains(@template, 'Media')]").Count > 0)
                    {
                        // The three type tests differ in case: folder is lowercase here, while
                        // Image and Video are capitalised.
                        itemsCount[MediaTypes.Media] += xmlDoc.SelectNodes("//entry[contains(type, 'folder')]").Count;
                        itemsCount[MediaTypes.Image] += xmlDoc.SelectNodes("//entry[contains(type, 'Image')]").Count;
                        itemsCount[MediaTypes.Video] += xmlDoc.SelectNodes("//entry[contains(type, 'Video')]").Count;
                    }

                    if (xmlDoc.SelectNodes("//entry[contains(@template, 'Contact')]").Count > 0)
                    {
                        itemsCount[MediaTypes.Contact] += xmlDoc.SelectNodes("//entry[contains(@template, 'Contact')]").Count;
                    }

                    // When any template contains the longer marker tested first, every
                    // Message-template entry counts as one message, and the folder branch below is
                    // skipped. Entries with that marker also contain Message, so they are counted
                    // too.
                    if (xmlDoc.SelectNodes("//entry[contains(@template, 'GMailMessage')]").Count > 0)
                        itemsCount[MediaTypes.Message] += xmlDoc.SelectNodes("//entry[contains(@template, 'Message')]").Count;
                    else if (xmlDoc.SelectNodes("//entry[contains(@template, 'Message')]").Count > 0)
                    {
                        // Otherwise entries whose type contains Folder add their totalItems to
                        // Folder, not Message, skipping any without that child. Each Message entry
                        // counts once only when no such entry exists.
                        if (xmlDoc.SelectNodes("//entry[contains(type, 'Folder')]").Count > 0)
                        {
                            foreach (XmlNode node in xmlDoc.SelectNodes("//entry[contains(type, 'Folder')]"))
                            {
                                if (node.SelectSingleNode("totalItems") != null)
                                {
                                    itemsCount[MediaTypes.Folder] += int.Parse(node.SelectSingleNode("totalItems").InnerText);
                                }
                            }
                        }
                        else
                        {
                            itemsCount[MediaTypes.Message] += xmlDoc.SelectNodes("//entry[contains(@template, 'Message')]").Count;
                        }
                    }

                    if (xmlDoc.SelectNodes("//entry[contains(type, 'Posts')]").Count > 0)
                    {
                        itemsCount[MediaTypes.Post] += xmlDoc.SelectNodes("//entry[contains(type, 'Posts')]").Count;
                    }

                    if (xmlDoc.SelectNodes("//entry[contains(@template, 'Wall')]").Count > 0)
                    {
                        // Each Wall entry adds its totalItems to Post. Images and videos are added
                        // only when both totals are present, and a value that is not an integer
                        // adds nothing instead of failing.
                        foreach (XmlNode node in xmlDoc.SelectNodes("//entry[contains(@template, 'Wall')]"))
                        {
                            itemsCount[MediaTypes.Post] += int.Parse(node.SelectSingleNode("totalItems").InnerText);

                            if ((node.SelectSingleNode("totalImages") != null) && (node.SelectSingleNode("totalVideos") != null))
                            {
                                int totalImageVideoCount = 0;
                                if (int.TryParse(node.SelectSingleNode("totalImages").InnerText, out totalImageVideoCount))
                                {
                                    itemsCount[MediaTypes.Image] += totalImageVideoCount;
                                }
                                totalImageVideoCount = 0;
                                if (int.TryParse(node.SelectSingleNode("totalVideos").InnerText, out totalImageVideoCount))
                                {
                                    itemsCount[MediaTypes.Video] += totalImageVideoCount;
                                }
                            }
                            else
                            {
                                //For SugarSync
                                itemsCount[MediaTypes.Image] += 0;
                                itemsCount[MediaTypes.Video] += 0;
                            }
                        }
                    }

                    if ((xmlDoc.SelectNodes("//entry[contains(@template, 'Tree')]").Count > 0))
                    {
                        // Each Tree entry counts as one post instead of adding a totalItems value.
                        // Its images and videos are added the same way as for Wall.
                        itemsCount[MediaTypes.Post] += xmlDoc.SelectNodes("//entry[contains(@template, 'Tree')]").Count;

                        foreach (XmlNode node in xmlDoc.SelectNodes("//entry[contains(@template, 'Tree')]"))
                        {
                            if ((node.SelectSingleNode("totalImages") != null) && (node.SelectSingleNode("totalVideos") != null))
                            {
                                int totalImageVideoCount = 0;
                                if (int.TryParse(node.SelectSingleNode("totalImages").InnerText, out totalImageVideoCount))
                                {
                                    itemsCount[MediaTypes.Image] += totalImageVideoCount;
                                }
                                totalImageVideoCount = 0;
                                if (int.TryParse(node.SelectSingleNode("totalVideos").InnerText, out totalImageVideoCount))
                                {
                                    itemsCount[MediaTypes.Video] += totalImageVideoCount;
                                }
                            }
                            else
                            {
                                //For SugarSync
                                itemsCount[MediaTypes.Image] += 0;
                                itemsCount[MediaTypes.Video] += 0;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
            return itemsCount;
        }

        /// <summary>
        /// Lock-mode counterpart: locates and decrypts the encoded Data.xml like
        /// GetMostUpdatedItemDateForLockedDevices and returns each category as a nested map whose
        /// single Count key holds a long. It has no File, Wall or Tree handling, and folder-typed
        /// Message entries must carry totalItems. The map stays empty when no data file is found.
        /// </summary>
        public Dictionary<MediaTypes, Dictionary<string, long>> GetNumberOfItemsByMediaForLockMode(string serviceFolderPath, string cekSalt)
        {
            Dictionary<MediaTypes, Dictionary<string, long>> itemsCount = new Dictionary<MediaTypes, Dictionary<string, long>>();
            try
            {
                string dataFileName = string.Empty;
                string[] files = Directory.GetFiles(serviceFolderPath);
                foreach (string filePath in files)
                {
                    try
                    {
                        if (GetOriginalFileName(filePath, true) == "Data.xml")
                        {
                            dataFileName = filePath;
                            break;
                        }
                    }
                    catch
                    {
                        dataFileName = string.Empty;
                    }
                }
                // Unlike the date method, the empty name is tested directly, before any key is
                // derived.
                if (!String.IsNullOrEmpty(dataFileName))
                {
                    Security secObj = new Security();
                    byte[] CEK = secObj.GenerateUserDataKey(cekSalt);
                    byte[] srcBytes = File.ReadAllBytes(Path.Combine(serviceFolderPath, dataFileName));
                    byte[] fileContent = secObj.DecryptUserDataBytes(srcBytes, CEK);
                    string strXml = Encoding.UTF8.GetString(fileContent);
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.InnerXml = strXml;
                    XmlNodeList entryNodeList = xmlDoc.GetElementsByTagName("entry");
                    itemsCount.Add(MediaTypes.Contact, new Dictionary<string, long> { { "Count", 0 } });
                    itemsCount.Add(MediaTypes.Document, new Dictionary<string, long> { { "Count", 0 } });
                    itemsCount.Add(MediaTypes.Folder, new Dictionary<string, long> { { "Count", 0 } });
                    itemsCount.Add(MediaTypes.Image, new Dictionary<string, long> { { "Count", 0 } });
                    itemsCount.Add(MediaTypes.Message, new Dictionary<string, long> { { "Count", 0 } });
                    itemsCount.Add(MediaTypes.Post, new Dictionary<string, long> { { "Count", 0 } });
                    itemsCount.Add(MediaTypes.Video, new Dictionary<string, long> { { "Count", 0 } });
                    itemsCount.Add(MediaTypes.Media, new Dictionary<string, long> { { "Count", 0 } });

                    #region SugarSync
                    //Count for Folder (SugarSync)
                    if (xmlDoc.SelectNodes("//entry[contains(@template, 'Folder')]").Count > 0)
                    {
                        foreach (XmlNode node in xmlDoc.SelectNodes("//entry[contains(@template, 'Folder')]"))
                        {
                            itemsCount[MediaTypes.Folder]["Count"] += int.Parse(node.SelectSingleNode("totalItems").InnerText);
                        }
                    }
                    #endregion

                    if (xmlDoc.SelectNodes("//entry[contains(@template, 'Document')]").Count > 0)
                    {
                        itemsCount[MediaTypes.Document]["Count"] += xmlDoc.SelectNodes("//entry[contains(@template, 'Document')]").Count;
                    }

                    if (xmlDoc.SelectNodes("//entry[contains(@template, 'Media')]").Count > 0)
                    {
                        // Here folder entries exclude the image and video counts: when any
                        // folder-typed entry exists only Media grows, whereas the plain method
                        // adds all three.
                        if (xmlDoc.SelectNodes("//entry[contains(type, 'folder')]").Count > 0)
                        {
                            itemsCount[MediaTypes.Media]["Count"] += xmlDoc.SelectNodes("//entry[contains(type, 'folder')]").Count;
                        }
                        else
                        {
                            itemsCount[MediaTypes.Image]["Count"] += xmlDoc.SelectNodes("//entry[contains(type, 'Image')]").Count;
                            itemsCount[MediaTypes.Video]["Count"] += xmlDoc.SelectNodes("//entry[contains(type, 'Video')]").Count;
                        }
                    }

                    if (xmlDoc.SelectNodes("//entry[contains(@template, 'Contact')]").Count > 0)
                    {
                        itemsCount[MediaTypes.Contact]["Count"] += xmlDoc.SelectNodes("//entry[contains(@template, 'Contact')]").Count;
                    }

                    if (xmlDoc.SelectNodes("//entry[contains(@template, 'Message')]").Count > 0)
                    {
                        if (xmlDoc.SelectNodes("//entry[contains(type, 'Folder')]").Count > 0)
                        {
                            foreach (XmlNode node in xmlDoc.SelectNodes("//entry[contains(type, 'Folder')]"))
                            {
                                // totalItems has no null check here, so a folder entry without it
                                // throws, and the outer catch returns the counts reached so far.
                                itemsCount[MediaTypes.Folder]["Count"] += int.Parse(node.SelectSingleNode("totalItems").InnerText);
                            }
                        }
                        else
                        {
                            itemsCount[MediaTypes.Message]["Count"] += xmlDoc.SelectNodes("//entry[contains(@template, 'Message')]").Count;
                        }
                    }

                    if (xmlDoc.SelectNodes("//entry[contains(type, 'Posts')]").Count > 0)
                    {
                        itemsCount[MediaTypes.Post]["Count"] += xmlDoc.SelectNodes("//entry[contains(type, 'Posts')]").Count;
                    }
                }
            }
            catch (Exception ex)
            {

                Logger.LogMessage(ex.StackTrace);
            }
            return itemsCount;

        }
        /// <summary>
        /// Export all Data and Media to the destination folder.
        /// </summary>
        private void StartExport()
        {
            try
            {
                // Drive letter and backup folder come from the current device; the service folder
                // name and key salt come from the settings given to ExportEncryptedData.
                string driveLetter =
                    HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString();
                DeviceSettings currentDevice = HostController.Instance.CurrentDevice;
                String folderName = currentDevice.GetSetting("CloudBackup_FolderName").ToString();

                string serviceFolderPath = String.Format(DEVICE_BACKUP_PATH, driveLetter, folderName, settings.GetSetting("service.folderName").ToString());

                string CEKSalt = settings.GetSetting("service.CEK").ToString();
                Security secObj = new Security();
                // CEK decrypts the data files, while AKEKey is used only to prove the password
                // through CheckPassword.
                byte[] CEK = secObj.GenerateUserDataKey(CEKSalt);
                byte[] AKEKey = HostController.Instance.GetAKEK(driveLetter);

                DirectoryInfo dirInfo = new DirectoryInfo(serviceFolderPath);

                // destPath must name a folder under an existing parent: for D:\Exports\Mail the
                // parent D:\Exports must exist, otherwise 412 is reported and nothing is written.
                // A destPath with no separator makes Remove throw, which the general catch reports
                // as 500.
                if (!Directory.Exists(destPath.Remove(destPath.LastIndexOf(Path.DirectorySeparatorChar))))
                {
                    OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, false, "412");
                    return;
                }

                // The password check, decryption, resource copy and completion event run in this
                // order. A failure inside DecryptFiles propagates to the catch below, so no
                // success event follows it.
                if (CheckPassword(AKEKey, driveLetter))
                {
                    DecryptFiles(destPath, secObj, CEK, dirInfo);

                    ExportResourceFolder(driveLetter, destPath);

                    OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, true, "0");
                }
                else
                    OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, false, "410");
            }
            catch (ThreadAbortException ex)
            {
                // An abort from StopExport lands here and is only logged. The runtime raises the
                // abort again when this handler ends.
                Logger.LogMessage("EXPORT EXCEPTION - " + ex.Message + " STACK TRACE " + ex.StackTrace);
            }
            catch (Exception ex)
            {
                Logger.LogMessage("EXPORT EXCEPTION - " + ex.Message + " STACK TRACE " + ex.StackTrace);
                // Any other failure ends the export with code 500 and the totals reached so far.
                OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, false, "500");
            }
        }
        #endregion

        #region Export Resource Folder
        /// <summary>
        /// Copies the Resources folder inside the Settings folder beside the running assembly to
        /// Settings\Resources next to the export. For example, destPath D:\Exports\Mail gives
        /// D:\Exports\Settings\Resources. When the source folder is missing, nothing is copied.
        /// </summary>
        private static void ExportResourceFolder(string driveLetter, string destPath)
        {
            DirectoryInfo baseDirInfo = new DirectoryInfo(Path.Combine(
                Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                "Settings"));

            string pathToResourcesFolder = Path.Combine(baseDirInfo.FullName, "Resources");
            if (Directory.Exists(pathToResourcesFolder))
            {
                string exportResDirPath = Path.Combine(destPath.Remove(destPath.LastIndexOf(Path.DirectorySeparatorChar)), "Settings", "Resources");
                Directory.CreateDirectory(exportResDirPath);
                CopyResourceFile(pathToResourcesFolder, exportResDirPath);
            }
        }
        /// <summary>
        /// Depth-first copy: subfolders are copied before the current folder's files. Directories
        /// and files named .svn, compared in any letter case, are skipped, and existing files are
        /// overwritten.
        /// </summary>
        private static void CopyResourceFile(string resourcesPath, string exportResDirPath)
        {
            foreach (string path in Directory.GetDirectories(resourcesPath))
            {
                if (!Path.GetFileName(path).ToLower().Equals(".svn"))
                {
                    CopyResourceFile(path, Path.Combine(exportResDirPath, Path.GetFileName(path)));
                }
            }

            // This is a case-sensitive substring test on the whole target path, so a target whose
            // path contains .svn anywhere gets no files at that level.
            if (!exportResDirPath.Contains(".svn"))
            {
                // CreateDirectory creates missing parents and has no effect when the folder
                // already exists.
                Directory.CreateDirectory(exportResDirPath);
                string[] fileArray = Directory.GetFiles(resourcesPath);
                foreach (string path in fileArray)
                {
                    if (!Path.GetFileName(path).ToLower().Equals(".svn"))
                    {
                        System.IO.File.Copy(path, Path.Combine(exportResDirPath, Path.GetFileName(path)), true);
                    }
                }
            }
        }
        #endregion

        #region Decrypt Directory
        /// <summary>
        /// Read and decrypt the files stored in the device.
        /// </summary>
        /// <param name="destPath">Destination path where the files should be exported</param>
        /// <param name="secObj">Object of Security class</param>
        /// <param name="CEK">CEK</param>
        /// <param name="dirSrc">Directory Info of the source folder</param>
        private void DecryptFiles(string destPath, Security secObj, Byte[] CEK, DirectoryInfo dirSrc)
        {
            try
            {
                #region Decrypt Subdirectories
                // Subfolders are handled first, each mapped to a destination folder named by its
                // decoded name, before this folder's own files are exported.
                foreach (DirectoryInfo df in dirSrc.GetDirectories())
                {
                    // A name that fails to decode throws here, and the catch below passes it up,
                    // so the export ends without reporting completion.
                    string dirName = GetOriginalFileName(df.Name, false);
                    string dirPath = destPath + Path.DirectorySeparatorChar + dirName;
                    // A decoded name such as ..\x, or an absolute path, would resolve outside
                    // destPath. Such a folder and everything below it is skipped.
                    if (!IsInsideFolder(destPath, dirPath))
                    {
                        continue;
                    }
                    DecryptFiles(dirPath, secObj, CEK, df);
                }
                #endregion

                #region Create Directory
                // Subfolders already create this folder as a parent of their own paths; this call
                // still covers folders with no subfolders.
                CreateDir(destPath);
                #endregion

                #region Decrypt Files
                FileInfo[] fDirSrc = dirSrc.GetFiles();
                ExportFile(destPath, secObj, CEK, fDirSrc);
                #endregion

            }
            catch (IOException)
            {
                // Both handlers rethrow unchanged, so any failure other than an abort reaches
                // StartExport, which reports 500.
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Create destination directory
        /// </summary>
        /// <param name="destPath">destination directory path</param>
        private void CreateDir(string destPath)
        {
            // Reports failures through the event instead of throwing and returns normally in every
            // case, so DecryptFiles goes on to export the folder's files afterwards.
            try
            {
                Directory.CreateDirectory(destPath);
            }
            catch (JALREMEXException)
            {
            }
            catch (DirectoryNotFoundException ex)
            {
                // The code depends on whether the exception message names destPath: 412 when it
                // does, 411 when it names another path.
                if (ex.Message.Contains(destPath))
                {
                    OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, false, "412");
                }
                else
                {
                    OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, false, "411");
                }
                return;
            }
            catch (UnauthorizedAccessException)
            {
                // Access and security denials both report 413.
                OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, false, "413");
                return;
            }
            catch (SecurityException)
            {
                OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, false, "413");
                return;
            }
            catch (IOException ex)
            {
                // Only an IOException whose message contains this English text is reported, as
                // 414. Any other IOException, like any other exception, is ignored here.
                if (ex.Message.Contains("There is not enough space on the disk"))
                {
                    OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, false, "414");
                    return;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Decrypt and Export a files to the export folder.
        /// </summary>
        /// <param name="destPath">Export Path</param>
        /// <param name="secObj">Object for Security class</param>
        /// <param name="CEK">CEK</param>
        /// <param name="fDirSrc">Collection of FileInfo Objects</param>
        private void ExportFile(string destPath, Security secObj, Byte[] CEK, FileInfo[] fDirSrc)
        {
            byte[] fileContent, plaintext;
            if (fDirSrc.Length != 0)
            {
                string fileName;
                foreach (FileInfo fInfo in fDirSrc)
                {
                    // The host's plain stats.txt (every stored name is encoded) is no backed-up file.
                    if (fInfo.Name.Equals("stats.txt"))
                    {
                        continue;
                    }
                    try
                    {
                        fileContent = File.ReadAllBytes(fInfo.FullName);
                        // Decryption runs before the name and path checks. A decryption failure
                        // that is not one of the I/O cases below ends the export with 500.
                        plaintext = secObj.DecryptUserDataBytes(fileContent, CEK);
                        // Stored files are an encoded base name plus a plain extension, so only
                        // the base is decoded and the extension is kept.
                        fileName = GetOriginalFileName(fInfo.FullName, true);
                        // A decoded name that would resolve outside destPath is skipped after
                        // decryption, with no event.
                        if (!IsInsideFolder(destPath, destPath + Path.DirectorySeparatorChar + fileName))
                        {
                            continue;
                        }
                        // The two pages and Data.xml are written as text; every other file is
                        // written as raw bytes.
                        if (fileName.Equals("index.htm") || fileName.Equals("Data.xml") || fileName.Equals("clone.htm"))
                        {
                            string html = Encoding.UTF8.GetString(plaintext);
                            // Anything before the first < is dropped, for example a leading U+FEFF
                            // decoded from a byte order mark. When < comes first or is absent, the
                            // text is kept whole.
                            int start = html.IndexOf('<');
                            if (start > 0)
                            {
                                html = html.Substring(start, html.Length - start);
                            }

                            // Written back as UTF-8 with a byte order mark, so each of these files
                            // begins with exactly one.
                            UTF8Encoding pureUTF8WithBOM = new UTF8Encoding(true);
                            File.WriteAllText(destPath + Path.DirectorySeparatorChar + fileName, html, pureUTF8WithBOM);
                        }
                        else
                        {
                            File.WriteAllBytes(destPath + Path.DirectorySeparatorChar + fileName, plaintext);
                        }

                        // Only other files count toward the totals. The post-increment passes the
                        // count before this file, so three files report 0, 1 and 2, and the
                        // success event in StartExport then carries 3.
                        if (!fileName.Equals("index.htm") && !fileName.Equals("Data.xml") && !fileName.Equals("clone.htm"))
                        {
                            totalFileSize += plaintext.Length;
                            OnFileDecrypted(totalNoOfFilesDecrypted++, totalFileSize, false, "0");
                        }
                    }
                    catch (JALREMEXException)
                    {
                        // A JALREMEXException reports 500 for this file, and the loop then carries
                        // on with the next file.
                        OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, false, "500");
                    }
                    catch (DirectoryNotFoundException ex)
                    {
                        // Same mapping as in CreateDir, applied per file without stopping the
                        // loop: 412 when the message names destPath, 411 otherwise.
                        if (ex.Message.Contains(destPath))
                        {
                            OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, false, "412");
                        }
                        else
                        {
                            OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, false, "411");
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, false, "413");
                    }
                    catch (SecurityException)
                    {
                        OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, false, "413");
                    }
                    catch (IOException ex)
                    {
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                            OnFileDecrypted(totalNoOfFilesDecrypted, totalFileSize, false, "414");
                        }
                        else
                        {
                            // Other I/O errors skip the file with no event.
                            continue;
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Resolves both paths and compares them ignoring case. The separator appended to the
        /// folder keeps a sibling with the same prefix from passing. Example: C:\out becomes
        /// C:\out\, so C:\out\a passes, while C:\outside\a fails, and so does C:\out\..\x, which
        /// resolves to C:\x.
        /// </summary>
        private static bool IsInsideFolder(string folderPath, string childPath)
        {
            // Trailing separators of either kind are trimmed first, so exactly one is appended.
            string folder = Path.GetFullPath(folderPath).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string child = Path.GetFullPath(childPath);
            return child.StartsWith(folder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Turns a stored name back into its plain form. The base name is base64 text with /
        /// written as -, because / is a path separator. With isFileName true the extension stays
        /// plain, so RGF0YQ==.xml becomes Data.xml; with false the whole name is decoded. Invalid
        /// base64 throws FormatException, which each caller catches or passes on.
        /// </summary>
        private string GetOriginalFileName(string obfuscatedFilePath, bool isFileName)
        {
            string fileName = Path.GetFileName(obfuscatedFilePath);
            string result = fileName;
            string fileExt = Path.GetExtension(obfuscatedFilePath);
            // Remove cuts at the last occurrence of the extension text, dropping it and anything
            // after it.
            if (isFileName)
                fileName = fileName.Remove(fileName.LastIndexOf(fileExt));
            // An empty base is returned unchanged: for ".xml" the extension is the whole name, so
            // ".xml" comes back.
            if (!string.IsNullOrEmpty(fileName))
            {
                fileName = fileName.Replace("-", "/");
                // The decoded bytes are read as UTF-8.
                result = Encoding.UTF8.GetString(Convert.FromBase64String(fileName));
                if (isFileName)
                    result += fileExt;
            }
            return result;
        }
        #endregion

    }
}
