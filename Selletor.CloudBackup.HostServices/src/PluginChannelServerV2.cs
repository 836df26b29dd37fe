/*
 * Implements the plugin channel as a COM class that turns plugin requests into calls on
 * HostBackupDataService, confining paths to the plugin folder and rewriting culture placeholders.
 * Initialize loads the culture's name-to-value pairs, creates the host service and maps the plugin
 * root, and every other member depends on that state. Path arguments are decoded from UTF-8 in the
 * V2 forms, culture-mapped, joined to PluginRoot and checked with IsInsidePluginRoot before they
 * reach the host service. Open and created files are tracked in filePointers under caller-chosen
 * integer keys until CloseFile or DeleteFile removes them, and creations, deletions and closes
 * adjust per-type size and count totals kept in stats.txt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Reflection;

namespace Selletor.CloudBackup.HostServices
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients reach this class only through
    /// IPluginChannelServerV2, so public members outside that interface can be called only from
    /// .NET code.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("SelleTor.CloudBackup")]
    [Guid("4A986F2C-2A88-4606-B618-B378BC7374A5")]
    public class PluginChannelServerV2 : IPluginChannelServerV2
    {

        /// <summary>
        /// Maps the integer pointer a caller supplies to CreateFile or OpenFile onto the host's
        /// FileHandle. Entries stay until CloseFile or DeleteFile(int) removes them, and each key
        /// can be registered only once at a time.
        /// </summary>
        Dictionary<long, FileHandle> filePointers;
        /// <summary>
        /// Null until Initialize runs, so every member that reaches the host service requires
        /// Initialize to have been called first.
        /// </summary>
        HostBackupDataService HostService;
        /// <summary>
        /// When true, CreateFile, DeleteFile(string) and both existence checks replace the file
        /// path with the one HostService returns for it before using it.
        /// </summary>
        private bool lockMode;
        private string serviceCEKSalt;
        /// <summary>
        /// The culture-mapped plugin folder. Relative paths from callers are joined to it, and
        /// IsInsidePluginRoot uses it as the boundary.
        /// </summary>
        private string PluginRoot { get; set; }
        /// <summary>
        /// Used by UpdateStats to build the thumbnail and resource folder names that are kept out
        /// of the user image and video totals.
        /// </summary>
        private string currentCulture;

        /// <summary>
        /// Get the image extensions.
        /// </summary>
        private List<String> imageExtensions = new List<string>();

        /// <summary>
        /// Get the video extensions
        /// </summary>
        private List<String> videoExtensions = new List<string>();

        /// <summary>
        /// Holds the name and value attributes read for the current culture. ApplyCultureToPath and
        /// ApplyCultureToString replace each name found in a string with its value.
        /// </summary>
        private Dictionary<string, string> dictLangResources = new Dictionary<string, string>();
        #region constructor
        /// <summary>
        /// Only prepares empty state and the extension lists; Initialize must follow before any
        /// file operation.
        /// </summary>
        public PluginChannelServerV2()
        {
            filePointers = new Dictionary<long, FileHandle>();
            PopulateFileExtentions();
        }
        #endregion

        #region IPluginChannel Methods
        /// <summary>
        /// Resources are loaded before the plugin root is mapped because ApplyCultureToPath reads
        /// dictLangResources. A missing or broken LanguageResources.xml makes this method throw.
        /// </summary>
        public void Initialize(string serviceCEK, bool deviceLocked, string pluginRoot, string deviceLetter, string culture)
        {
            if (string.IsNullOrEmpty(culture))
            {
                // A null or empty culture falls back to en-US, which also selects the element
                // looked up in LanguageResources.xml.
                culture = "en-US";
            }
            currentCulture = culture;
            LoadLanguageResources(culture);
            string binPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The index template is expected at Settings/IndexTemplate.htm in the assembly's
            // folder; only its path is passed on here.
            string htmlIndexTemplate = Path.Combine(binPath, Path.Combine("Settings", "IndexTemplate.htm"));
            HostService = new HostBackupDataService(serviceCEK, deviceLetter, deviceLocked,
                                                    htmlIndexTemplate);
            PluginRoot = ApplyCultureToPath(pluginRoot);
            lockMode = deviceLocked;
        }

        /// <summary>
        /// Replaces every dictionary name found in oriPath with its value, in the dictionary's
        /// enumeration order, so a later pair can also match text produced by an earlier
        /// replacement. For example, with one pair A to B, the path X\A\Y becomes X\B\Y. Matching
        /// is ordinal and case-sensitive.
        /// </summary>
        private string ApplyCultureToPath(string oriPath)
        {
            string modifiedPath = oriPath;
            //Apply culture to path
            foreach (KeyValuePair<string, string> item in dictLangResources)
            {
                if (modifiedPath.Contains(item.Key))
                {
                    modifiedPath = modifiedPath.Replace(item.Key, item.Value);
                }
            }
            return modifiedPath;
        }

        /// <summary>
        /// Resolves both paths with Path.GetFullPath, which collapses . and .. segments, and
        /// accepts the path only if it starts with the root plus a trailing separator, ignoring
        /// case. With PluginRoot C:\P, the path C:\P\..\Q resolves to C:\Q and is rejected. The
        /// trailing separator keeps C:\P2\x from passing as a child of C:\P.
        /// </summary>
        private bool IsInsidePluginRoot(string path)
        {
            try
            {
                string root = Path.GetFullPath(PluginRoot + Path.DirectorySeparatorChar);
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any failure to resolve a path, such as invalid characters or a null value,
                // counts as outside the root.
                return false;
            }
        }

        /// <summary>
        /// Uses the same ordered substitution as ApplyCultureToPath, applied to metadata values and
        /// XML inner markup instead of paths.
        /// </summary>
        private string ApplyCultureToString(string oriString)
        {
            string modifiedString = oriString;
            //Apply culture to metadata
            foreach (KeyValuePair<string, string> item in dictLangResources)
            {
                if (modifiedString.Contains(item.Key))
                {
                    modifiedString = modifiedString.Replace(item.Key, item.Value);
                }
            }
            return modifiedString;
        }

        private void LoadLanguageResources(string culture)
        {
            try
            {
                // LanguageResources.xml is read from the folder of the executing assembly, not
                // from the plugin root.
                String path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "LanguageResources.xml");
                XmlDocument languageResourcesDoc = new XmlDocument();
                languageResourcesDoc.Load(path);
                // GetElementById matches only attributes declared as ID type in the document's
                // DTD. When no element matches, cultureResources is null and the loop throws
                // NullReferenceException.
                XmlNode cultureResources=languageResourcesDoc.GetElementById(culture);
                foreach (XmlNode node in cultureResources.ChildNodes)
                {
                    // Each child must carry name and value attributes. A missing attribute throws
                    // NullReferenceException, and a repeated name makes Dictionary.Add throw
                    // ArgumentException.
                    dictLangResources.Add(node.Attributes["name"].Value, node.Attributes["value"].Value);
                }
            }
            catch
            {
                // The bare rethrow keeps the original stack trace, so the failure reaches the
                // caller of Initialize unchanged.
                throw;
            }
        }

        /// <summary>
        /// Entries are stored upper-case with a leading dot, matching what GetDataType produces
        /// from Path.GetExtension after ToUpper.
        /// </summary>
        private void PopulateFileExtentions()
        {
            imageExtensions.Add(".JPEG");
            imageExtensions.Add(".JPG");
            imageExtensions.Add(".TIF");
            imageExtensions.Add(".TIFF");
            imageExtensions.Add(".BMP");
            imageExtensions.Add(".GIF");
            imageExtensions.Add(".PSD");
            imageExtensions.Add(".PNG");
            imageExtensions.Add(".TGA");
            imageExtensions.Add(".DNG");
            imageExtensions.Add(".CRW");
            imageExtensions.Add(".CR2");
            imageExtensions.Add(".RAW");
            imageExtensions.Add(".RAF");
            imageExtensions.Add(".3FR");
            imageExtensions.Add(".DCR");
            imageExtensions.Add(".KDC");
            imageExtensions.Add(".MRW");
            imageExtensions.Add(".NEF");
            imageExtensions.Add(".NRW");
            imageExtensions.Add(".ORF");
            imageExtensions.Add(".RW2");
            imageExtensions.Add(".PEF");
            imageExtensions.Add(".X3F");
            imageExtensions.Add(".SRF");
            imageExtensions.Add(".SR2");

            videoExtensions.Add(".3G2");
            videoExtensions.Add(".3GP");
            videoExtensions.Add(".3GPP");
            videoExtensions.Add(".ASF");
            videoExtensions.Add(".AVI");
            videoExtensions.Add(".DAT");
            videoExtensions.Add(".DIVX");
            videoExtensions.Add(".DV");
            videoExtensions.Add(".F4V");
            videoExtensions.Add(".FLV");
            videoExtensions.Add(".M2TS");
            videoExtensions.Add(".M4V");
            videoExtensions.Add(".MKV");
            videoExtensions.Add(".MOD");
            videoExtensions.Add(".MOV");
            videoExtensions.Add(".MP4");
            videoExtensions.Add(".MPE");
            videoExtensions.Add(".MPEG");
            videoExtensions.Add(".MPEG4");
            videoExtensions.Add(".MPG");
            videoExtensions.Add(".MTS");
            videoExtensions.Add(".NSV");
            videoExtensions.Add(".OGM");
            videoExtensions.Add(".OGV");
            videoExtensions.Add(".QT");
            videoExtensions.Add(".TOD");
            videoExtensions.Add(".TS");
            videoExtensions.Add(".VOB");
            videoExtensions.Add(".WMV");
        }


        /// <summary>
        /// Returns the existence flag itself rather than a status code. A failing host call still
        /// returns whatever isFileExists was set to, with the Result text in errorDetails.
        /// </summary>
        public bool IsFileExistsV2(byte[] filePath, out string errorDetails)
        {
            bool isFileExists = false;
            string actualFilePath = System.Text.Encoding.UTF8.GetString(filePath);
            // The decoded path is culture-mapped and then used as given, without joining it to
            // PluginRoot.
            actualFilePath = ApplyCultureToPath(actualFilePath);
            if (lockMode)
            {
                try
                {
                    // In lock mode the host service supplies the on-disk form of the path. If it
                    // throws, the message is returned and the file is reported as absent.
                    actualFilePath = HostService.GetobfuscatedFilePath(actualFilePath, false);
                }
                catch (Exception e)
                {
                    errorDetails = e.Message;
                    isFileExists = false;
                    return false;
                }

            }
            Result res = HostService.IsFileExists(actualFilePath, out isFileExists);
            if (res.statusCode == 1)
                errorDetails = "";
            else
                errorDetails = res.ToString();
            return isFileExists;
            
        }

        /// <summary>
        /// Performs the same check for a plain string path, but returns the host's status code and
        /// passes the flag out through isFileExists. The path is not culture-mapped.
        /// </summary>
        public int IsFileExists(string filePath, out bool isFileExists, out string errorDetails)
        {

            if (lockMode)
            {
                try
                {
                    filePath = HostService.GetobfuscatedFilePath(filePath, false);
                }
                catch (Exception e)
                {
                    errorDetails = e.Message;
                    isFileExists = false;
                    // A failed lock-mode mapping reports status 0 with the exception message.
                    return 0;
                }

            }
            Result res = HostService.IsFileExists(filePath, out isFileExists);
            if (res.statusCode == 1)
                errorDetails = "";
            else
                errorDetails = res.ToString();
            return res.statusCode;
        }

        /// <summary>
        /// Culture mapping runs on the relative path before CreateDirectory joins it to PluginRoot,
        /// so the already-mapped root is not rewritten a second time.
        /// </summary>
        public int CreateDirectoryV2(byte[] dirPath, out string errorDetails)
        {
            string createotherPath = System.Text.Encoding.UTF8.GetString(dirPath);
            createotherPath = ApplyCultureToPath(createotherPath);
            return CreateDirectory(createotherPath, out errorDetails);
        }

        public int CreateDirectory(string dirPath, out string errorDetails)
        {
            // For PluginRoot C:\P and dirPath Album this builds C:\P\Album. A dirPath of ..\X
            // resolves outside the root and is refused.
            string fullDirPath = PluginRoot + Path.DirectorySeparatorChar + dirPath;
            if (!IsInsidePluginRoot(fullDirPath))
            {
                errorDetails = "The path is outside the plugin folder.";
                // Local refusals return 0 without calling the host service, so 0 is also the code
                // callers see for a path outside the root.
                return 0;
            }
            Result res = HostService.CreateDirectory(fullDirPath);
            // Status 1 means success with empty errorDetails. Any other code is returned as is,
            // with the Result's message, stack trace and context joined in errorDetails.
            if (res.statusCode == 1)
                errorDetails = "";
            else
                errorDetails = res.ToString();
            return res.statusCode;
        }

        /// <summary>
        /// Joins dirPath to PluginRoot and deletes the folder through the host service only if the
        /// resolved path stays inside the root.
        /// </summary>
        public int DeleteDirectory(string dirPath, out string errorDetails)
        {
            string fullDirPath = PluginRoot + Path.DirectorySeparatorChar + dirPath;
            if (!IsInsidePluginRoot(fullDirPath))
            {
                errorDetails = "The path is outside the plugin folder.";
                return 0;
            }
            Result res = HostService.DeleteDirectory(fullDirPath);
            if (res.statusCode == 1)
                errorDetails = "";
            else
                errorDetails = res.ToString();
            return res.statusCode;
        }

        public int DeleteDirectoryV2(byte[] dirPath, out string errorDetails)
        {
            string deleteDirPath = System.Text.Encoding.UTF8.GetString(dirPath);
            deleteDirPath = ApplyCultureToPath(deleteDirPath);
            return DeleteDirectory(deleteDirPath, out errorDetails);
        }

        /// <summary>
        /// Both the original and the new path must resolve inside the plugin root, so a rename can
        /// neither move a folder out of it nor pull one in.
        /// </summary>
        public int RenameDirectory(string orgDirName, string newDirName, out string errorDetails)
        {
            string fullOrgPath = PluginRoot + Path.DirectorySeparatorChar + orgDirName;
            string fullNewPath = PluginRoot + Path.DirectorySeparatorChar + newDirName;
            if (!IsInsidePluginRoot(fullOrgPath) || !IsInsidePluginRoot(fullNewPath))
            {
                errorDetails = "The path is outside the plugin folder.";
                return 0;
            }
            Result res = HostService.RenameDirectory(fullOrgPath, fullNewPath);
            if (res.statusCode == 1)
                errorDetails = "";
            else
                errorDetails = res.ToString();
            return res.statusCode;
        }

        /// <summary>
        /// Decodes and culture-maps both names independently before delegating.
        /// </summary>
        public int RenameDirectoryV2(byte[] orgDirName, byte[] newDirName, out string errorDetails)
        {
            string orgDirPath = System.Text.Encoding.UTF8.GetString(orgDirName);
            string newDirPath = System.Text.Encoding.UTF8.GetString(newDirName);
            orgDirPath = ApplyCultureToPath(orgDirPath);
            newDirPath = ApplyCultureToPath(newDirPath);
            return RenameDirectory(orgDirPath, newDirPath, out errorDetails);
        }

        /// <summary>
        /// Follows RenameDirectory: both names are joined to PluginRoot and must stay inside it
        /// before the host service renames the file.
        /// </summary>
        public int RenameFile(string orgFileName, string newFileName, out string errorDetails)
        {
            string fullOrgPath = PluginRoot + Path.DirectorySeparatorChar + orgFileName;
            string fullNewPath = PluginRoot + Path.DirectorySeparatorChar + newFileName;
            if (!IsInsidePluginRoot(fullOrgPath) || !IsInsidePluginRoot(fullNewPath))
            {
                errorDetails = "The path is outside the plugin folder.";
                return 0;
            }
            Result res = HostService.RenameFile(fullOrgPath, fullNewPath);
            if (res.statusCode == 1)
                errorDetails = "";
            else
                errorDetails = res.ToString();
            return res.statusCode;
        }

        public int RenameFileV2(byte[] orgFileName, byte[] newFileName, out string errorDetails)
        {
            string orgFilePath = System.Text.Encoding.UTF8.GetString(orgFileName);
            string newFilePath = System.Text.Encoding.UTF8.GetString(newFileName);
            orgFilePath = ApplyCultureToPath(orgFilePath);
            newFilePath = ApplyCultureToPath(newFilePath);
            return RenameFile(orgFilePath, newFilePath, out errorDetails);
        }

        /// <summary>
        /// Writes a buffer to the file registered under filePointer, passing the whole array
        /// length. The pointer must come from an earlier successful CreateFile or OpenFile.
        /// </summary>
        public int WriteFile(int filePointer, byte[] fileData, out string errorDetails, bool updateExtension)
        {
            errorDetails = string.Empty;
            try
            {

            // An unregistered pointer throws KeyNotFoundException, and a null fileData throws on
            // Length. Both end in the catch, which logs the exception and returns 0.
            FileHandle fileH = filePointers[filePointer];
            Result res = HostService.WriteFile(fileH, fileData, fileData.Length, updateExtension);
            if (res.statusCode == 1)
                errorDetails = "";
            else
                errorDetails = res.ToString();
            return res.statusCode;
            }
            catch (Exception e)
            {
                // Failures are recorded in the Windows event log with message and stack trace
                // before the message is returned.
                EventLog.WriteEntry("JALREMEX HOST", e.Message + " *** " + e.StackTrace);
                errorDetails = e.Message;
            }
            return 0;
        }

        /// <summary>
        /// Same as the interface WriteFile, but hands the caller's length to the host service
        /// instead of fileData.Length. Only .NET callers can reach it.
        /// </summary>
        public int WriteFile(int filePointer, byte[] fileData, int length, out string errorDetails, bool updateExtension)
        {
            errorDetails = string.Empty;
            try
            {

            FileHandle fileH = filePointers[filePointer];
            Result res = HostService.WriteFile(fileH, fileData, length, updateExtension);
            if (res.statusCode == 1)
                errorDetails = "";
            else
                errorDetails = res.ToString();
            return res.statusCode;
            }
            catch (Exception e)
            {
                EventLog.WriteEntry("JALREMEX HOST", e.Message + " *** " + e.StackTrace);
                errorDetails = e.Message;
            }
            return 0;
        }

        /// <summary>
        /// Writes dataXML as the folder's Data.xml file. filePath is not joined to PluginRoot, so
        /// it must already be a full path inside the root to pass the check.
        /// </summary>
        public int WriteFolderDataXML(string filePath, string dataXML, out string errorDetails)
        {
            try
            {
                // Data.xml is appended with no separator, so filePath must end with one.
                // C:\P\Album\ gives C:\P\Album\Data.xml, while C:\P\Album gives
                // C:\P\AlbumData.xml.
                filePath = filePath + "Data.xml";
            }
            catch (Exception e)
            {
                errorDetails = e.Message + " " + e.StackTrace;
                return 0;
            }
            if (!IsInsidePluginRoot(filePath))
            {
                errorDetails = "The path is outside the plugin folder.";
                return 0;
            }
            // The length passed is dataXML's character count, not a byte count.
            Result res = HostService.WriteDataFile(filePath, dataXML, dataXML.Length);
            if (res.statusCode == 1)
                errorDetails = "";
            else
                errorDetails = res.ToString();
            return res.statusCode;
        }

        /// <summary>
        /// Decodes the path and the XML from UTF-8, rewrites culture names inside a fixed set of
        /// child elements, and hands the re-serialized XML to WriteFolderDataXML.
        /// </summary>
        public int WriteFolderDataXMLV2(byte[] filePath, byte[] dataXML, out string errorDetails)
        {
            string actualFilePath = System.Text.Encoding.UTF8.GetString(filePath);
            actualFilePath = ApplyCultureToPath(actualFilePath);
            string actualDataXML = System.Text.Encoding.UTF8.GetString(dataXML);
            XmlDocument data = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the XML are not fetched
            // during parsing.
            data.XmlResolver = null;
            // Malformed XML throws XmlException here, and nothing in this method catches it.
            data.InnerXml = actualDataXML;
            // ChildNodes holds only top-level nodes such as the declaration and the root element.
            // Each relative SelectSingleNode below therefore looks at direct children of the root
            // element, and nodes without such a child are skipped by the null checks.
            XmlNodeList xmlNodes = data.ChildNodes;
            foreach (XmlNode subchild in xmlNodes)
            {
                XmlNode physicalFileName = subchild.SelectSingleNode("physicalFileName");
                if (physicalFileName != null)
                {
                    // Setting InnerXml re-parses the mapped text, so a replacement value must
                    // itself be well-formed markup or this line throws.
                    physicalFileName.InnerXml = ApplyCultureToString(physicalFileName.InnerXml);
                }
                XmlNode name = subchild.SelectSingleNode("name");
                if (name != null)
                {
                    name.InnerXml = ApplyCultureToString(name.InnerXml);
                }
                XmlNode coverNode = subchild.SelectSingleNode("coverImage");
                if (coverNode != null)
                {
                    coverNode.InnerXml = ApplyCultureToString(coverNode.InnerXml);
                }
                XmlNode dateTakenNode = subchild.SelectSingleNode("dateTaken");
                if (dateTakenNode != null)
                {
                    dateTakenNode.InnerXml = ApplyCultureToString(dateTakenNode.InnerXml);
                }
                XmlNode dateNode = subchild.SelectSingleNode("date");
                if (dateNode != null)
                {
                    dateNode.InnerXml = ApplyCultureToString(dateNode.InnerXml);
                }
                XmlNode thumbnail = subchild.SelectSingleNode("thumbnail");
                if (thumbnail != null)
                {
                    thumbnail.InnerXml = ApplyCultureToString(thumbnail.InnerXml);
                }
                XmlNode creationDate = subchild.SelectSingleNode("creationDate");
                if (creationDate != null)
                {
                    creationDate.InnerXml = ApplyCultureToString(creationDate.InnerXml);
                }

                XmlNode latestUpdatedDisplayDate = subchild.SelectSingleNode("latestUpdatedDisplayDate");
                if (latestUpdatedDisplayDate != null)
                {
                    latestUpdatedDisplayDate.InnerXml = ApplyCultureToString(latestUpdatedDisplayDate.InnerXml);
                }
                XmlNode latestUpdatedDate = subchild.SelectSingleNode("latestUpdatedDate");
                if (latestUpdatedDate != null)
                {
                    latestUpdatedDate.InnerXml = ApplyCultureToString(latestUpdatedDate.InnerXml);
                }
                XmlNode actorThumbnailNode = subchild.SelectSingleNode("actorThumbnail");
                if (actorThumbnailNode != null)
                {
                    actorThumbnailNode.InnerXml = ApplyCultureToString(actorThumbnailNode.InnerXml);
                }

                XmlNode targetThumbnailNode = subchild.SelectSingleNode("targetThumbnail");
                if (targetThumbnailNode != null)
                {
                    targetThumbnailNode.InnerXml = ApplyCultureToString(targetThumbnailNode.InnerXml);
                }
                XmlNode iconNode = subchild.SelectSingleNode("icon");
                if (iconNode != null)
                {
                    iconNode.InnerXml = ApplyCultureToString(iconNode.InnerXml);
                }
                XmlNode sourceLinkNode = subchild.SelectSingleNode("sourceLink");
                if (sourceLinkNode != null)
                {
                    sourceLinkNode.InnerXml = ApplyCultureToString(sourceLinkNode.InnerXml);
                }
                // SelectSingleNode returns only the first match, so only the first attachment's
                // thumbnail and source are rewritten.
                XmlNode attachmentThumbnailNode = subchild.SelectSingleNode("attachments/attachment/thumbnail");
                if (attachmentThumbnailNode != null)
                {
                    attachmentThumbnailNode.InnerXml = ApplyCultureToString(attachmentThumbnailNode.InnerXml);
                }
                XmlNode attachmentSourceNode = subchild.SelectSingleNode("attachments/attachment/source");
                if (attachmentSourceNode != null)
                {
                    attachmentSourceNode.InnerXml = ApplyCultureToString(attachmentSourceNode.InnerXml);
                }

                XmlNode createdDate = subchild.SelectSingleNode("createdDate");
                if (createdDate != null)
                {
                    createdDate.InnerXml = ApplyCultureToString(createdDate.InnerXml);
                }

                XmlNode createdTime = subchild.SelectSingleNode("createdTime");
                if (createdTime != null)
                {
                    createdTime.InnerXml = ApplyCultureToString(createdTime.InnerXml);
                }

                XmlNode updatedTime = subchild.SelectSingleNode("updatedTime");
                if (updatedTime != null)
                {
                    updatedTime.InnerXml = ApplyCultureToString(updatedTime.InnerXml);
                }
            }
            // Re-serializing through InnerXml is what carries the rewritten values into the string
            // passed on.
            actualDataXML = data.InnerXml;
            data = null;
            // The already-mapped path goes to WriteFolderDataXML, which appends Data.xml and
            // performs the plugin-root check.
            return WriteFolderDataXML(actualFilePath, actualDataXML, out errorDetails);
        }

        /// <summary>
        /// Writes the Data.xml index carried in CloseFile's dataXml. The string holds XML ending in
        /// &lt;/entry&gt;, followed by a folder path relative to the parent of PluginRoot. Only
        /// CloseFile calls this method, after it has checked the pointer.
        /// </summary>
        private int WriteDataFile(long filePointer, string data, out string errorDetails)
        {
            string indexFilePath = string.Empty;
            byte[] bytes;
            try
            {

            FileHandle fileH = filePointers[filePointer];
            // The index path starts at the parent of PluginRoot, so the trailing folder text must
            // begin with the plugin folder's own name to pass the root check.
            indexFilePath = Path.GetDirectoryName(PluginRoot) + Path.DirectorySeparatorChar;

            int sIndex = data.LastIndexOf("</entry>");
            // Everything after the last </entry>, which is 8 characters long, is the folder. With
            // PluginRoot C:\D\P and data <entry>..</entry>P\Album\, the path becomes C:\D\ plus
            // P\Album\, and then C:\D\P\Album\Data.xml after mapping and the suffix.
            indexFilePath += data.Substring(sIndex + 8);
            // Mapping covers the whole path, including the parent of PluginRoot, and runs before
            // Data.xml is added.
            indexFilePath = ApplyCultureToPath(indexFilePath);
            indexFilePath += "Data.xml";
            if (!IsInsidePluginRoot(indexFilePath))
            {
                errorDetails = "The path is outside the plugin folder.";
                return 0;
            }

            // Cutting at sIndex + 8 keeps the closing </entry> tag and drops the folder text,
            // leaving only the XML to parse.
            data = data.Substring(0, sIndex + 8);
            // Modify the child xml elements.
            //Allow modification of xml elements as per the locale.
            XmlDocument xmlDocData=new XmlDocument();
            xmlDocData.XmlResolver = null;
            xmlDocData.InnerXml = data;
            XmlNodeList xmlNodes = xmlDocData.ChildNodes;

            // Rewrites the same date, thumbnail, icon, link and attachment fields as
            // WriteFolderDataXMLV2. physicalFileName, name and coverImage are left as sent.
            foreach (XmlNode subchild in xmlNodes)
            {
                XmlNode dateTakenNode = subchild.SelectSingleNode("dateTaken");
                if (dateTakenNode != null)
                {
                    dateTakenNode.InnerXml = ApplyCultureToString(dateTakenNode.InnerXml);
                }
                XmlNode dateNode = subchild.SelectSingleNode("date");
                if (dateNode != null)
                {
                    dateNode.InnerXml = ApplyCultureToString(dateNode.InnerXml);
                }
                XmlNode thumbnail = subchild.SelectSingleNode("thumbnail");
                if (thumbnail != null)
                {
                    thumbnail.InnerXml = ApplyCultureToString(thumbnail.InnerXml);
                }
                XmlNode creationDate = subchild.SelectSingleNode("creationDate");
                if (creationDate != null)
                {
                    creationDate.InnerXml = ApplyCultureToString(creationDate.InnerXml);
                }

                XmlNode latestUpdatedDisplayDate = subchild.SelectSingleNode("latestUpdatedDisplayDate");
                if (latestUpdatedDisplayDate != null)
                {
                    latestUpdatedDisplayDate.InnerXml = ApplyCultureToString(latestUpdatedDisplayDate.InnerXml);
                }
                XmlNode latestUpdatedDate = subchild.SelectSingleNode("latestUpdatedDate");
                if (latestUpdatedDate != null)
                {
                    latestUpdatedDate.InnerXml = ApplyCultureToString(latestUpdatedDate.InnerXml);
                }
                XmlNode actorThumbnailNode = subchild.SelectSingleNode("actorThumbnail");
                if (actorThumbnailNode != null)
                {
                    actorThumbnailNode.InnerXml = ApplyCultureToString(actorThumbnailNode.InnerXml);
                }

                XmlNode targetThumbnailNode = subchild.SelectSingleNode("targetThumbnail");
                if (targetThumbnailNode != null)
                {
                    targetThumbnailNode.InnerXml = ApplyCultureToString(targetThumbnailNode.InnerXml);
                }
                XmlNode iconNode = subchild.SelectSingleNode("icon");
                if (iconNode != null)
                {
                    iconNode.InnerXml = ApplyCultureToString(iconNode.InnerXml);
                }
                XmlNode sourceLinkNode = subchild.SelectSingleNode("sourceLink");
                if (sourceLinkNode != null)
                {
                    sourceLinkNode.InnerXml = ApplyCultureToString(sourceLinkNode.InnerXml);
                }
                XmlNode attachmentThumbnailNode = subchild.SelectSingleNode("attachments/attachment/thumbnail");
                if (attachmentThumbnailNode != null)
                {
                    attachmentThumbnailNode.InnerXml = ApplyCultureToString(attachmentThumbnailNode.InnerXml);
                }
                XmlNode attachmentSourceNode = subchild.SelectSingleNode("attachments/attachment/source");
                if (attachmentSourceNode != null)
                {
                    attachmentSourceNode.InnerXml = ApplyCultureToString(attachmentSourceNode.InnerXml);
                }

                XmlNode createdDate = subchild.SelectSingleNode("createdDate");
                if (createdDate != null)
                {
                    createdDate.InnerXml = ApplyCultureToString(createdDate.InnerXml);
                }

                XmlNode createdTime = subchild.SelectSingleNode("createdTime");
                if (createdTime != null)
                {
                    createdTime.InnerXml = ApplyCultureToString(createdTime.InnerXml);
                }

                XmlNode updatedTime = subchild.SelectSingleNode("updatedTime");
                if (updatedTime != null)
                {
                    updatedTime.InnerXml = ApplyCultureToString(updatedTime.InnerXml);
                }
            }
            data=xmlDocData.InnerXml;
            xmlDocData = null;

            // The UTF-8 byte count, not the character count, is what gets passed to the host
            // service as the length.
            bytes = System.Text.Encoding.UTF8.GetBytes(data);
            }
            catch (Exception e)
            {
                errorDetails = e.Message + " " + e.StackTrace;
                return 0;
            }
            // This call runs outside the try, so only parsing and path building are caught here.
            Result res = HostService.WriteDataFile(indexFilePath, data, bytes.Length);
            if (res.statusCode == 1)
                errorDetails = "";
            else
                errorDetails = res.ToString();
            return res.statusCode;
        }

        /// <summary>
        /// Creates a file under PluginRoot and registers the returned handle under filePointer. The
        /// root check runs on the plain path, before lock mode may replace it with the host
        /// service's form.
        /// </summary>
        public int CreateFile(string fileName, int filePointer, out string errorDetails)
        {
            String actualFileName = PluginRoot + Path.DirectorySeparatorChar + fileName;
            if (!IsInsidePluginRoot(actualFileName))
            {
                errorDetails = "The path is outside the plugin folder.";
                return 0;
            }
            if (lockMode)
            {
                try
                {
                    actualFileName = HostService.GetobfuscatedFilePath(actualFileName, false);
                }
                catch (Exception e)
                {
                    errorDetails = e.Message;
                    return 0;
                }
            }
            // An existing file is first removed from the stats totals and then deleted, so closing
            // the new file adds its size without counting the old one twice.
            if (File.Exists(actualFileName))
            {
                UpdateStats(actualFileName, true);
                File.Delete(actualFileName);
            }
            FileHandle fileP = null;
            Result res = HostService.CreateFile(actualFileName, out fileP);
            if (res.statusCode == 1)
            {
                // Dictionary.Add throws ArgumentException if filePointer is still registered, and
                // that exception leaves this method. A pointer must be closed or deleted before it
                // is reused.
                filePointers.Add(filePointer, fileP);
                errorDetails = "";
            }
            else
                errorDetails = res.ToString();
            return res.statusCode;
        }

        public int CreateFileV2(byte[] fileName, int filePointer, out string errorDetails)
        {
            string actualFileName = System.Text.Encoding.UTF8.GetString(fileName);
            actualFileName = ApplyCultureToPath(actualFileName);
            return CreateFile(actualFileName, filePointer, out errorDetails);
        }

        /// <summary>
        /// Closes and deletes the file registered under filePointer. An unknown pointer counts as
        /// already gone and returns 1 with empty details.
        /// </summary>
        public int DeleteFile(int filePointer, out string errorDetails)
        {
            if (filePointers.ContainsKey(filePointer))
            {
                FileHandle fileP = filePointers[filePointer];
                Result closeRes = HostService.CloseFile(fileP);            // Deletion only if the file is closed properly...
                // The pointer is unregistered even when closing fails, so a later call with it
                // takes the unknown-pointer branch.
                filePointers.Remove(filePointer);
                if (closeRes.statusCode == 1)
                {
                    Result res = HostService.DeleteFile(fileP.FilePath);
                    if (res.statusCode == 1)
                    {
                        errorDetails = "";
                        return res.statusCode;
                    }
                    else
                    {
                        errorDetails = res.ToString();
                        return res.statusCode;
                    }
                }
                else
                {
                    errorDetails = closeRes.ToString();
                    return closeRes.statusCode;
                }
            }
            else
            {
                errorDetails = "";
                return 1;
            }
        }

        /// <summary>
        /// Deletes a file by a path relative to PluginRoot, applying the root check and then the
        /// lock-mode mapping.
        /// </summary>
        public int DeleteFile(string filePath, out string errorDetails)
        {
            filePath = PluginRoot + Path.DirectorySeparatorChar + filePath;
            if (!IsInsidePluginRoot(filePath))
            {
                errorDetails = "The path is outside the plugin folder.";
                return 0;
            }
            if (lockMode)
            {
                try
                {
                    filePath = HostService.GetobfuscatedFilePath(filePath, false);
                }
                catch (Exception e)
                {
                    errorDetails = e.Message;
                    return 0;
                }
            }
            // UpdateStats reads the file's length, so it must run before the deletion. If the file
            // is missing, FileInfo.Length throws and the exception leaves this method.
            UpdateStats(filePath, true);
            Result delRes = HostService.DeleteFile(filePath);
            if (delRes.statusCode == 1)
            {
                errorDetails = "";
            }
            else
                errorDetails = delRes.ToString();
            return delRes.statusCode;
        }

        public int DeleteFileV2(byte[] filePath, out string errorDetails)
        {
            string actualFilePath = System.Text.Encoding.UTF8.GetString(filePath);
            actualFilePath = ApplyCultureToPath(actualFilePath);
            return DeleteFile(actualFilePath, out errorDetails);
        }

        /// <summary>
        /// Opens an existing file under PluginRoot through the host service and registers its
        /// handle. As in CreateFile, a filePointer that is still registered makes Add throw.
        /// </summary>
        public int OpenFile(string fileName, int filePointer, out string errorDetails)
        {
            FileHandle file = null;
            string fullFileName = PluginRoot + Path.DirectorySeparatorChar + fileName;
            if (!IsInsidePluginRoot(fullFileName))
            {
                errorDetails = "The path is outside the plugin folder.";
                return 0;
            }
            Result res = HostService.OpenFile(fullFileName, out file);
            if (res.statusCode == 1)
            {
                filePointers.Add(filePointer, file);
                errorDetails = "";
            }
            else
                errorDetails = res.ToString();
            return res.statusCode;
        }

        public int OpenFileV2(byte[] fileName, int filePointer, out string errorDetails)
        {
            string actualFileName = System.Text.Encoding.UTF8.GetString(fileName);
            actualFileName = ApplyCultureToPath(actualFileName);
            return OpenFile(actualFileName, filePointer, out errorDetails);
        }

        /// <summary>
        /// Finishes a file registered under filePointer: it optionally writes the folder index,
        /// closes the handle, adds the file to the stats totals and unregisters it. An unknown
        /// pointer returns 1 with empty details.
        /// </summary>
        public int CloseFile(int filePointer, string dataXml, out string errorDetails)
        {
            try
            {

                if (filePointers.ContainsKey(filePointer))
                {
                    if (dataXml != null && dataXml != String.Empty)
                    {
                        // If the index write fails, its code is returned at once and the file
                        // stays open and registered under filePointer.
                        int res = WriteDataFile(filePointer, dataXml, out errorDetails);
                        if (res != 1)
                            return res;
                    }
                    FileHandle file = filePointers[filePointer];
                    Result res1 = HostService.CloseFile(file);
                    // Stats run after the close, so the size added is the file's final length.
                    // They also run when the close failed.
                    UpdateStats(file.FilePath, false);

                    filePointers.Remove(filePointer);
                    if (res1.statusCode == 1)
                    {
                        FileInfo fileInfo = new FileInfo(file.FilePath);
                        // On success errorDetails carries the file's length in bytes as a decimal
                        // string, for example 2048, not an error text.
                        errorDetails = fileInfo.Length.ToString();
                        return res1.statusCode;
                    }
                    else
                    {
                        errorDetails = res1.ToString();
                        return res1.statusCode;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from these steps, including from the stats file, is logged to the
                // event log and returned as status 0.
                EventLog.WriteEntry("JALREMEX HOST", ex.Message + " *** " + ex.StackTrace);
                errorDetails = ex.Message;
                return 0;
            }
            errorDetails = "";
            return 1;

        }

        /// <summary>
        /// Decodes dataXml before delegating to CloseFile, trying strict UTF-8 first, then the
        /// system default encoding, then ASCII.
        /// </summary>
        public int CloseFileV2(int filePointer, byte[] dataXml, out string errorDetails)
        {

            string actualDataXml = String.Empty;

            // The second argument makes invalid UTF-8 bytes throw instead of being replaced, and
            // that exception is what triggers the fallbacks.
            System.Text.UTF8Encoding utf8Encoder = new System.Text.UTF8Encoding(true, true);

            try
            {
                actualDataXml = utf8Encoder.GetString(dataXml);
            }
            catch (Exception)
            {
                try
                {
                    actualDataXml = System.Text.Encoding.Default.GetString(dataXml);
                }
                catch (Exception)
                {
                    actualDataXml = System.Text.Encoding.ASCII.GetString(dataXml);
                }
            }

            return CloseFile(filePointer, actualDataXml, out errorDetails);
        }

        /// <summary>
        /// Reads one element's value for an entry from the given XML file through the host service.
        /// The value arrives in the Result's errMsg field and is moved to nodevalue on success.
        /// </summary>
        public int GetXmlNodeValue(byte[] filePath, byte[] XMLElementName, byte[] entryId, out string nodevalue, out string errorDetails)
        {
            string path = System.Text.Encoding.UTF8.GetString(filePath);
            string name = System.Text.Encoding.UTF8.GetString(XMLElementName);
            string id = System.Text.Encoding.UTF8.GetString(entryId);
            Result res = HostService.GetXmlNodeValue(path, name, id);
            errorDetails = res.errMsg;
            if (res.statusCode == 1)
            {
                errorDetails = "";
                nodevalue = res.errMsg;
                // Returns 1 or 0 rather than the host's status code. On failure errorDetails holds
                // errMsg alone, not the full Result text.
                return 1;
            }
            else
            {
                errorDetails = res.errMsg;
                nodevalue = string.Empty;
                return 0;
            }
        }

        /// <summary>
        /// Sets one metadata element for an entry in the XML file at filePath. The decoded path is
        /// culture-mapped and must already be a full path inside PluginRoot, because it is not
        /// joined to it.
        /// </summary>
        public int UpdateMetadata(byte[] filePath, byte[] XMLElementName, byte[] XMLElementValue, byte[] entryId, out string errorDetails)
        {
            string path = System.Text.Encoding.UTF8.GetString(filePath);
            path = ApplyCultureToPath(path);
            if (!IsInsidePluginRoot(path))
            {
                errorDetails = "The path is outside the plugin folder.";
                return 0;
            }
            string name = System.Text.Encoding.UTF8.GetString(XMLElementName);
            string value = System.Text.Encoding.UTF8.GetString(XMLElementValue);
            string id = System.Text.Encoding.UTF8.GetString(entryId);
            // Only the value is culture-mapped; the element name and the entry id are passed on as
            // decoded.
            value = ApplyCultureToString(value);
            Result res = HostService.UpdateMetadata(path, name, value, id);
            if (res.statusCode == 1)
            {
                errorDetails = "";
            }
            else
                errorDetails = res.ToString();
            return res.statusCode;
        }

        /// <summary>
        /// Reports true if any interface is up and is neither loopback nor a tunnel. The loop does
        /// not stop early, but the result is the same.
        /// </summary>
        public bool IsNetworkUp()
        {
            bool result = false;
            NetworkInterface[] ifaces = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface iface in ifaces)
            {
                if (iface.OperationalStatus == OperationalStatus.Up &&
                    iface.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                    iface.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Adjusts the size and count totals in stats.txt under PluginRoot for one file, upward on
        /// a close and downward on a deletion. The totals go to the file's data type and to FOLDER.
        /// For images and videos outside the thumbnail and resource folders, they also go to
        /// USERSIMAGE or USERSVIDEO.
        /// </summary>
        private void UpdateStats(string filePath, Boolean fileDeleted)
        {
            string extension = Path.GetExtension(filePath);
            // fileDeleted is passed as GetDataType's renamedFile flag, so the _old suffix is
            // stripped only on deletion.
            string dataType = GetDataType(extension, fileDeleted);
            string counterFilePath = Path.Combine(PluginRoot, "stats.txt");
            string countersData = string.Empty;
            if (File.Exists(counterFilePath))
            {
                countersData = File.ReadAllText(counterFilePath);
            }
            else
            {
                // A missing stats file starts with every key at zero. Each key must be present,
                // because UpdateStatValues only rewrites existing entries.
                countersData = "VIDEOS.SIZE=0;IMAGES.SIZE=0;MESSAGES.SIZE=0;DOCS.SIZE=0;CONTACTS.SIZE=0;POSTS.SIZE=0;FOLDER.SIZE=0;USERSVIDEO.SIZE=0;USERSIMAGE.SIZE=0;VIDEOS.COUNT=0;IMAGES.COUNT=0;MESSAGES.COUNT=0;DOCS.COUNT=0;CONTACTS.COUNT=0;POSTS.COUNT=0;FOLDER.COUNT=0;USERSVIDEO.COUNT=0;USERSIMAGE.COUNT=0;";
            }
            FileInfo fileInfo = new FileInfo(filePath);

            // FileInfo.Length throws FileNotFoundException when the file does not exist, and that
            // exception leaves UpdateStats for its caller.
            long length = fileInfo.Length;
            long count = 1;
            if (fileDeleted)
            {
                // A deletion subtracts the file's length and one from the count, for example -2048
                // and -1.
                length = -fileInfo.Length;
                count = -1;
            }
            countersData = UpdateStatValues(countersData, length, dataType + ".SIZE");
            countersData = UpdateStatValues(countersData, count, dataType + ".COUNT");
            countersData = UpdateStatValues(countersData, length, "FOLDER.SIZE");
            countersData = UpdateStatValues(countersData, count, "FOLDER.COUNT");
            // Avoid to count the Thumbnails and Resources in Users_Images and Users_Videos

            if ((dataType.ToUpper() == "VIDEOS" || dataType.ToUpper() == "IMAGES"))
            {
                // The excluded names are checked both plain and as Base64 of their UTF-8 bytes,
                // each preceded by a directory separator. Files under either form of the thumbnail
                // or resource folder are thus left out of the user totals.
                string encodedFileName = Convert.ToBase64String(Encoding.UTF8.GetBytes(
                    ApplyCultureToString(currentCulture + "_Thumbnail")));
                string encodedResFolderName = Convert.ToBase64String(Encoding.UTF8.GetBytes(
                    ApplyCultureToString(currentCulture + "_Resources")));
                string thumbNailString = ApplyCultureToString(currentCulture + "_Thumbnail");
                string resString = ApplyCultureToString(currentCulture + "_Resources");
                if(!filePath.Contains(Path.DirectorySeparatorChar + encodedFileName) && !filePath.Contains(Path.DirectorySeparatorChar + encodedResFolderName) &&
                    !filePath.Contains(Path.DirectorySeparatorChar + resString) && !filePath.Contains(Path.DirectorySeparatorChar + thumbNailString))
                {
                    // Dropping the last character turns IMAGES into IMAGE and VIDEOS into VIDEO,
                    // which gives the keys USERSIMAGE and USERSVIDEO.
                    countersData = UpdateStatValues(countersData, length, "USERS" + dataType.Substring(0, dataType.Length - 1) + ".SIZE");
                    countersData = UpdateStatValues(countersData, count, "USERS" + dataType.Substring(0, dataType.Length - 1) + ".COUNT");
                }
            }
            if (File.Exists(counterFilePath))
            {
                File.Delete(counterFilePath);
            }
            File.WriteAllText(counterFilePath, countersData);
        }

        /// <summary>
        /// Adds valToAdd to the value stored under key dataType in a KEY=value; string and returns
        /// the new string. With IMAGES.SIZE=100; and 50, the entry becomes IMAGES.SIZE=150;.
        /// </summary>
        private string UpdateStatValues(string countersData, long valToAdd, string dataType)
        {
            try
            {
                int indexOfData = countersData.IndexOf(dataType + "=");
                // If the key is absent, IndexOf returns -1 and the search for ; throws. The catch
                // then logs the exception and returns the data unchanged.
                int rangeOfData = countersData.IndexOf(";", indexOfData) - indexOfData;
                long dataValue = 0;
                string dataString = countersData.Substring(indexOfData, rangeOfData);
                // A value that does not parse as a long is treated as 0.
                long.TryParse(dataString.Substring(dataString.IndexOf("=") + 1), out dataValue);
                string tempData;
                // A total is never allowed below zero: subtracting 150 from IMAGES.SIZE=100 keeps
                // 100 rather than writing -50 or 0.
                if (dataValue + valToAdd >= 0)
                    tempData = (dataValue + valToAdd).ToString();
                else
                    tempData = dataValue.ToString();
                // Replace swaps every occurrence of the exact old KEY=value text. With the default
                // key set, that is only the one matched entry.
                countersData = countersData.Replace(dataString, dataType + "=" + tempData);
            }
            catch (Exception e)
            {
                EventLog.WriteEntry("UpdateStatValues exception", e.Message + "STACK TRACE" + e.StackTrace + "COUNTERS DATA " + countersData);
            }
            return countersData;
        }
        /// <summary>
        /// Returns the type of data.
        /// </summary>
        /// <param name="extension">Extension of the file.</param>
        /// <returns>Data type.</returns>
        private string GetDataType(string extension, Boolean renamedFile)
        {
            // With renamedFile set, which UpdateStats does on deletion, an extension containing
            // _old loses its last four characters. For example, .jpg_old becomes .jpg and then
            // counts as IMAGES.
            if (renamedFile && extension.Contains("_old"))
            {
                extension = extension.Substring(0, extension.Length - 4);
            }
            // Upper-casing makes the lookups case-insensitive against the upper-case extension
            // lists.
            extension = extension.ToUpper();
            if (imageExtensions.Contains(extension))
            {
                return "IMAGES";
            }
            if (videoExtensions.Contains(extension))
            {
                return "VIDEOS";
            }
            if (extension.Equals(".VCF"))
            {
                return "CONTACTS";
            }
            if (extension.Equals(".EML"))
            {
                return "MESSAGES";
            }
            if (extension.Equals(".XML"))
            {
                return "POSTS";
            }
            // Any other extension, including none at all, counts as DOCS.
            return "DOCS";
        }
        #endregion


    }

}
