/*
 * Performs the device-side file work for backups, returning every outcome as a Result (statusCode
 * 1 for success, 0 for failure, with the exception's text, stack and context) instead of throwing.
 * Streamed writes follow a fixed order: CreateFile or OpenFile registers a stream under a new
 * handle in openFiles, WriteFile appends through it, and CloseFile removes and closes it. Data.xml
 * edits follow a separate path: LoadDataXml reads and decrypts the whole file, the entry is
 * changed in memory, and SaveDataXml writes Data.xml and index.htm back through WriteDeviceFile.
 * StoredPath decides, from deviceLocked, whether a caller's path is used as is or encoded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace Selletor.CloudBackup.HostServices
{
    /// <summary>
    /// Does the file work that PluginChannelServerV2 hands on: the backed-up files and folders on the
    /// device, each folder's Data.xml (one entry element per item, known by its id child) and the
    /// index.htm built from it with Settings\IndexTemplate.htm. On a locked device every file is
    /// encrypted with the key derived from the service CEK, and the names below the service folder
    /// are stored obfuscated, as the export and the viewer read them.
    /// </summary>
    public class HostBackupDataService
    {
        /// <summary>
        /// SaveDataXml replaces every occurrence of this marker in the template with the list
        /// items; a template without the marker produces an index.htm with no entries.
        /// </summary>
        private const string ENTRIES_MARK = "<!--ENTRIES-->";

        private string deviceLetter;
        private bool deviceLocked;
        private string htmlIndexTemplatePath;
        private DataSecurity dataSecurity = new DataSecurity();
        /// <summary>
        /// Stays null on an unlocked device; Register and the byte helpers only use it when
        /// deviceLocked is set.
        /// </summary>
        private byte[] dataKey;
        /// <summary>
        /// Maps each handle number to the stream the writes go through, which is the encrypting
        /// wrapper on a locked device.
        /// </summary>
        private Dictionary<long, Stream> openFiles = new Dictionary<long, Stream>();
        /// <summary>
        /// Incremented before use, so the first handle is 1 and no number is handed out twice by
        /// one instance.
        /// </summary>
        private long lastHandle;

        public HostBackupDataService(string serviceCEK, string deviceLetter, bool deviceLocked, string htmlIndexTemplatePath)
        {
            this.deviceLetter = deviceLetter;
            this.deviceLocked = deviceLocked;
            this.htmlIndexTemplatePath = htmlIndexTemplatePath;
            if (deviceLocked)
            {
                // Derived once here; every encrypted read and write in this instance uses this
                // same key.
                dataKey = dataSecurity.GenerateUserDataKey(serviceCEK);
            }
        }

        /// <summary>
        /// Names below drive, backup folder and service folder become Base64 of their UTF-8 text,
        /// with '/' written as '-'. A file keeps its last extension in clear, so "Data.xml" becomes
        /// "RGF0YQ==.xml"; a directory name is encoded whole.
        /// </summary>
        public string GetobfuscatedFilePath(string filePath, bool isDirectory)
        {
            // Trims all trailing separators and adds exactly one, so on Windows both "E:" and
            // "E:\" give "E:\".
            string root = deviceLetter.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!filePath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("The path is not on the device: " + filePath);
            }
            // parts[0] is the backup folder and parts[1] the service folder, so encoding starts at
            // index 2; for "E:\B\S\Photos\a.jpg" only "Photos" and the stem "a" are encoded.
            string[] parts = filePath.Substring(root.Length).Split(Path.DirectorySeparatorChar);
            for (int i = 2; i < parts.Length; i++)
            {
                // Only the last part of a file path keeps an extension, and only the text from its
                // last dot: for "a.tar.gz", ".gz" stays clear and "a.tar" is encoded.
                string extension = (i == parts.Length - 1 && !isDirectory) ? Path.GetExtension(parts[i]) : string.Empty;
                string name = parts[i].Substring(0, parts[i].Length - extension.Length);
                // An empty name, from a doubled separator or a file named just ".xml", is left
                // unchanged rather than encoded.
                if (name.Length > 0)
                {
                    // Only '/' is replaced, because it is not allowed in a file name; Base64's '+'
                    // and '=' remain as they are.
                    parts[i] = Convert.ToBase64String(Encoding.UTF8.GetBytes(name)).Replace("/", "-") + extension;
                }
            }
            return root + string.Join(Path.DirectorySeparatorChar.ToString(), parts);
        }

        public Result IsFileExists(string filePath, out bool isFileExists)
        {
            // Checks the path exactly as given, and File.Exists returns false instead of throwing,
            // so this method always reports success.
            isFileExists = File.Exists(filePath);
            return Success(string.Empty);
        }

        public Result CreateDirectory(string dirPath)
        {
            try
            {
                // Creates any missing parent folders and does nothing if the folder already
                // exists.
                Directory.CreateDirectory(StoredPath(dirPath, true));
                return Success(string.Empty);
            }
            catch (Exception ex)
            {
                return Failure(ex, dirPath);
            }
        }

        public Result DeleteDirectory(string dirPath)
        {
            try
            {
                // The recursive delete removes the folder's contents too; a missing folder throws,
                // and that is returned as a failure.
                Directory.Delete(StoredPath(dirPath, true), true);
                return Success(string.Empty);
            }
            catch (Exception ex)
            {
                return Failure(ex, dirPath);
            }
        }

        public Result RenameDirectory(string orgDirPath, string newDirPath)
        {
            try
            {
                // Both paths are encoded in the same way, so on a locked device the move goes from
                // one encoded name to another.
                Directory.Move(StoredPath(orgDirPath, true), StoredPath(newDirPath, true));
                return Success(string.Empty);
            }
            catch (Exception ex)
            {
                return Failure(ex, orgDirPath + " -> " + newDirPath);
            }
        }

        public Result RenameFile(string orgFilePath, string newFilePath)
        {
            try
            {
                // File.Move throws if the target already exists, so the rename comes back as a
                // failure instead of overwriting the target.
                File.Move(StoredPath(orgFilePath, false), StoredPath(newFilePath, false));
                return Success(string.Empty);
            }
            catch (Exception ex)
            {
                return Failure(ex, orgFilePath + " -> " + newFilePath);
            }
        }

        /// <summary>
        /// The path is already the stored one: the channel obfuscates it on a locked device.
        /// </summary>
        public Result CreateFile(string filePath, out FileHandle file)
        {
            file = null;
            try
            {
                // FileStream does not create parent folders, so they are created first;
                // FileMode.Create truncates an existing file.
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                file = Register(filePath, new FileStream(filePath, FileMode.Create, FileAccess.Write));
                return Success(string.Empty);
            }
            catch (Exception ex)
            {
                return Failure(ex, filePath);
            }
        }

        /// <summary>
        /// Opens a file to write more to its end. An encrypted file is rewritten from its plain
        /// content, as its cipher can't be continued.
        /// </summary>
        public Result OpenFile(string filePath, out FileHandle file)
        {
            file = null;
            try
            {
                string storedPath = StoredPath(filePath, false);
                if (!deviceLocked)
                {
                    // On an unlocked device the new bytes go straight onto the end of the existing
                    // file.
                    file = Register(storedPath, new FileStream(storedPath, FileMode.Append, FileAccess.Write));
                    return Success(string.Empty);
                }
                // Decrypts the whole current content, recreates the file and writes that content
                // back through a new encrypting stream, so later WriteFile calls continue after
                // it. A missing file gives no content, which makes this behave like CreateFile.
                byte[] content = ReadDeviceFile(filePath);
                file = Register(storedPath, new FileStream(storedPath, FileMode.Create, FileAccess.Write));
                // Must follow Register, because the stream is looked up under the newly issued
                // handle.
                openFiles[file.Handle].Write(content, 0, content.Length);
                return Success(string.Empty);
            }
            catch (Exception ex)
            {
                return Failure(ex, filePath);
            }
        }

        public Result WriteFile(FileHandle file, byte[] fileData, int length, bool updateExtension)
        {
            try
            {
                // Writes only the first length bytes of the buffer; an unknown or already-closed
                // handle throws, and that is returned as a failure.
                openFiles[file.Handle].Write(fileData, 0, length);
                return Success(string.Empty);
            }
            catch (Exception ex)
            {
                return Failure(ex, file.FilePath);
            }
        }

        public Result CloseFile(FileHandle file)
        {
            try
            {
                Stream stream;
                // An unknown or already-closed handle still returns success; the entry is removed
                // before Close, so a Close that throws still frees the handle.
                if (openFiles.TryGetValue(file.Handle, out stream))
                {
                    openFiles.Remove(file.Handle);
                    stream.Close();
                }
                return Success(string.Empty);
            }
            catch (Exception ex)
            {
                return Failure(ex, file.FilePath);
            }
        }

        /// <summary>
        /// The path is already the stored one: the channel obfuscates it on a locked device.
        /// </summary>
        public Result DeleteFile(string filePath)
        {
            try
            {
                // File.Delete does not throw for a missing file, so deleting twice succeeds.
                File.Delete(filePath);
                return Success(string.Empty);
            }
            catch (Exception ex)
            {
                return Failure(ex, filePath);
            }
        }

        /// <summary>
        /// Adds one entry element to the Data.xml at dataFilePath, in place of the entry with the
        /// same id if there is one, and rebuilds the folder's index.htm.
        /// </summary>
        public Result WriteDataFile(string dataFilePath, string data, int length)
        {
            try
            {
                // A missing or empty Data.xml loads as an empty entries root, so the first write
                // creates the file.
                XmlDocument dataDoc = LoadDataXml(dataFilePath);
                XmlDocument entryDoc = new XmlDocument();
                // With no resolver, external DTDs and entities in the incoming entry text are not
                // fetched.
                entryDoc.XmlResolver = null;
                entryDoc.InnerXml = data;
                // A node from another XmlDocument must be imported before it can be inserted into
                // this one.
                XmlNode entry = dataDoc.ImportNode(entryDoc.DocumentElement, true);
                XmlNode idNode = entry.SelectSingleNode("id");
                // An entry without an id child is always appended, so repeated writes of it add
                // copies; a replaced entry keeps its old position.
                XmlNode oldEntry = idNode == null ? null : FindEntry(dataDoc, idNode.InnerText);
                if (oldEntry != null)
                {
                    dataDoc.DocumentElement.ReplaceChild(entry, oldEntry);
                }
                else
                {
                    dataDoc.DocumentElement.AppendChild(entry);
                }
                SaveDataXml(dataFilePath, dataDoc);
                return Success(string.Empty);
            }
            catch (Exception ex)
            {
                return Failure(ex, dataFilePath);
            }
        }

        /// <summary>
        /// Sets the XMLElementName child of the entry with the given id in the Data.xml at
        /// dataFilePath, adding the child when the entry has none.
        /// </summary>
        public Result UpdateMetadata(string dataFilePath, string XMLElementName, string XMLElementValue, string entryId)
        {
            try
            {
                XmlDocument dataDoc = LoadDataXml(dataFilePath);
                XmlNode entry = FindEntry(dataDoc, entryId);
                if (entry == null)
                {
                    return Failure(new ArgumentException("No entry " + entryId), dataFilePath);
                }
                // The indexer returns the first child element with that name; an empty child is
                // created here so the next line has an element to set.
                if (entry[XMLElementName] == null)
                {
                    entry.AppendChild(dataDoc.CreateElement(XMLElementName));
                }
                entry[XMLElementName].InnerText = XMLElementValue;
                SaveDataXml(dataFilePath, dataDoc);
                return Success(string.Empty);
            }
            catch (Exception ex)
            {
                return Failure(ex, dataFilePath);
            }
        }

        /// <summary>
        /// On success errMsg holds the value, as the channel reads it.
        /// </summary>
        public Result GetXmlNodeValue(string dataFilePath, string XMLElementName, string entryId)
        {
            try
            {
                XmlNode entry = FindEntry(LoadDataXml(dataFilePath), entryId);
                if (entry == null || entry[XMLElementName] == null)
                {
                    return Failure(new ArgumentException("No " + XMLElementName + " in entry " + entryId), dataFilePath);
                }
                // The value travels in errMsg, with statusCode 1 marking it as a value rather than
                // an error.
                return Success(entry[XMLElementName].InnerText);
            }
            catch (Exception ex)
            {
                return Failure(ex, dataFilePath);
            }
        }

        private string StoredPath(string path, bool isDirectory)
        {
            return deviceLocked ? GetobfuscatedFilePath(path, isDirectory) : path;
        }

        private FileHandle Register(string storedPath, FileStream fileStream)
        {
            FileHandle file = new FileHandle();
            file.Handle = ++lastHandle;
            file.FilePath = storedPath;
            // Only the wrapper is stored, so the FileStream is reached and closed through it.
            openFiles.Add(file.Handle, deviceLocked ? dataSecurity.CreateCryptoStream(fileStream, dataKey) : fileStream);
            return file;
        }

        private byte[] ReadDeviceFile(string filePath)
        {
            string storedPath = StoredPath(filePath, false);
            // An empty array means "no file" to both callers: LoadDataXml starts a new document
            // and OpenFile starts with no content.
            if (!File.Exists(storedPath))
            {
                return new byte[0];
            }
            byte[] content = File.ReadAllBytes(storedPath);
            // Decrypts the whole file at once, unlike the streaming encryption that Register sets
            // up for handles.
            return deviceLocked ? dataSecurity.DecryptBytes(content, dataKey) : content;
        }

        private void WriteDeviceFile(string filePath, byte[] content)
        {
            string storedPath = StoredPath(filePath, false);
            Directory.CreateDirectory(Path.GetDirectoryName(storedPath));
            // The parent folders are created just before this line, so Data.xml and index.htm can
            // be written into a folder that does not exist yet.
            File.WriteAllBytes(storedPath, deviceLocked ? dataSecurity.Encrypt(content, dataKey) : content);
        }

        private XmlDocument LoadDataXml(string dataFilePath)
        {
            XmlDocument dataDoc = new XmlDocument();
            dataDoc.XmlResolver = null;
            byte[] content = ReadDeviceFile(dataFilePath);
            if (content.Length == 0)
            {
                dataDoc.LoadXml("<entries/>");
            }
            else
            {
                dataDoc.Load(new MemoryStream(content));
            }
            return dataDoc;
        }

        private static XmlNode FindEntry(XmlDocument dataDoc, string entryId)
        {
            // Searches only the root's direct entry children, and the first one with a matching id
            // wins.
            foreach (XmlNode entry in dataDoc.DocumentElement.SelectNodes("entry"))
            {
                if (entry["id"] != null && entry["id"].InnerText == entryId)
                {
                    return entry;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes Data.xml and the index.htm beside it: the template with one list item per entry,
        /// its name linked to its physicalFileName.
        /// </summary>
        private void SaveDataXml(string dataFilePath, XmlDocument dataDoc)
        {
            WriteDeviceFile(dataFilePath, Encoding.UTF8.GetBytes(dataDoc.OuterXml));
            StringBuilder items = new StringBuilder();
            foreach (XmlNode entry in dataDoc.DocumentElement.SelectNodes("entry"))
            {
                // The label falls back from name to physicalFileName to id, and is empty if the
                // entry has none of them.
                XmlNode name = entry["name"] ?? entry["physicalFileName"] ?? entry["id"];
                string text = WebUtility.HtmlEncode(name == null ? string.Empty : name.InnerText);
                if (entry["physicalFileName"] != null)
                {
                    // HtmlEncode also encodes quotes, so a file name cannot end the href attribute
                    // early.
                    text = "<a href=\"" + WebUtility.HtmlEncode(entry["physicalFileName"].InnerText) + "\">" + text + "</a>";
                }
                items.AppendLine("<li>" + text + "</li>");
            }
            // The template is read from disk as plain text on every save, while the resulting
            // index is encrypted on a locked device.
            string html = File.ReadAllText(htmlIndexTemplatePath).Replace(ENTRIES_MARK, items.ToString());
            // The index path passes through StoredPath in WriteDeviceFile, so on a locked device
            // its name is encoded as well.
            WriteDeviceFile(Path.Combine(Path.GetDirectoryName(dataFilePath), "index.htm"), Encoding.UTF8.GetBytes(html));
        }

        private static Result Success(string value)
        {
            Result result = new Result();
            result.statusCode = 1;
            result.errMsg = value;
            return result;
        }

        /// <summary>
        /// The failure keeps the exception's message and stack trace along with the path or rename
        /// pair that was being handled.
        /// </summary>
        private static Result Failure(Exception ex, string context)
        {
            Result result = new Result();
            result.statusCode = 0;
            result.errMsg = ex.Message;
            result.stackTrace = ex.StackTrace;
            result.context = context;
            return result;
        }
    }
}
