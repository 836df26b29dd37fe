/*
 * Exercises PluginChannelServerV2's file calls as a backup core makes them, against a fresh temp
 * folder per test that Dispose deletes. A file is backed up in three calls tied by a handle:
 * create under a relative path, write bytes, then close with a metadata entry. After the close,
 * the tests expect the file, Data.xml and index.htm in the service folder. Every call returns 1 on
 * success, or 0 with an error text on failure. On a locked channel the tests expect encrypted
 * contents under Base64-encoded names, and read them back through Security.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.HostServices;
using Xunit;

namespace CloudCatcher.Tests
{
    /// <summary>
    /// Drives PluginChannelServerV2 as a core does; a temp folder stands for the device's drive.
    /// </summary>
    public class HostServicesTests : IDisposable
    {
        const string CEK = "1804289383";
        const string GmailRoot = "D18C7A12-7F80-4d3f-9EE0-1F3953DC4790_Gmail";
        static readonly char Sep = Path.DirectorySeparatorChar;

        /// <summary>
        /// A unique folder per instance, so tests never see each other's files.
        /// </summary>
        readonly string drive = Path.Combine(Path.GetTempPath(), "scc-device-" + Guid.NewGuid().ToString("N"));
        // The plug-in root as LanguageResources.xml maps it for en-US.
        readonly string serviceFolder;

        public HostServicesTests()
        {
            // Files are expected under SCC/Gmail, even though Initialize is given SCC plus
            // GmailRoot.
            serviceFolder = Path.Combine(drive, "SCC", "Gmail");
            Directory.CreateDirectory(drive);
        }

        public void Dispose()
        {
            Directory.Delete(drive, true);
        }

        PluginChannelServerV2 Channel(bool locked)
        {
            PluginChannelServerV2 channel = new PluginChannelServerV2();
            channel.Initialize(CEK, locked, Path.Combine(drive, "SCC", GmailRoot), drive, "en-US");
            return channel;
        }

        static byte[] Utf8(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        static string Obfuscated(string name, string extension)
        {
            // Base64-encodes the name's UTF-8 bytes, turns '/' into '-' and appends the extension
            // unencoded. For example, "Messages" becomes "TWVzc2FnZXM=", keeping the '=' padding.
            return Convert.ToBase64String(Utf8(name)).Replace("/", "-") + extension;
        }

        static byte[] Decrypt(string path)
        {
            Security security = new Security();
            // The key comes from the same CEK the channel is given, so it reads what the locked
            // channel wrote.
            return security.DecryptUserDataBytes(File.ReadAllBytes(path), security.GenerateUserDataKey(CEK));
        }

        static void BackUpMessage(PluginChannelServerV2 channel, string id, string fileName, string body)
        {
            string error;
            // Folder paths are relative to the plug-in root.
            Assert.Equal(1, channel.CreateDirectoryV2(Utf8("Messages"), out error));
            // 7 is the handle that the following write and close refer to.
            Assert.Equal(1, channel.CreateFileV2(Utf8("Messages" + Sep + fileName), 7, out error));
            Assert.Equal(1, channel.WriteFile(7, Utf8(body), out error, false));
            // The close text is the entry XML followed directly by the folder path under the root,
            // ending in a separator.
            string entry = "<entry template=\"GMailMessage\"><id>" + id + "</id><name>Mail " + id + "</name><physicalFileName>"
                + fileName + "</physicalFileName></entry>" + GmailRoot + Sep + "Messages" + Sep;
            // The tests expect closing the handle to add this entry to Data.xml and index.htm.
            Assert.Equal(1, channel.CloseFileV2(7, Utf8(entry), out error));
        }

        [Fact]
        public void FileWithMetadataLandsInTheServiceFolderWithDataXmlAndIndex()
        {
            BackUpMessage(Channel(false), "m1", "mail1.eml", "Subject: hello");

            string folder = Path.Combine(serviceFolder, "Messages");
            Assert.Equal("Subject: hello", File.ReadAllText(Path.Combine(folder, "mail1.eml")));
            XmlDocument data = new XmlDocument();
            data.Load(Path.Combine(folder, "Data.xml"));
            // The entry is looked up by its id and must keep the physical file name.
            Assert.Equal("mail1.eml", data.SelectSingleNode("//entry[id='m1']/physicalFileName").InnerText);
            // index.htm must link the file by name, with the entry's name, here "Mail m1", as the
            // link text.
            Assert.Contains("<a href=\"mail1.eml\">Mail m1</a>", File.ReadAllText(Path.Combine(folder, "index.htm")));
        }

        [Fact]
        public void LockedDeviceStoresEncryptedFilesUnderObfuscatedNamesThatSecurityReads()
        {
            BackUpMessage(Channel(true), "m1", "mail1.eml", "Subject: hello");

            // On a locked device the folder name is encoded too.
            string folder = Path.Combine(serviceFolder, Obfuscated("Messages", ""));
            string stored = Path.Combine(folder, Obfuscated("mail1", ".eml"));
            // The stored bytes must differ from the plain text.
            Assert.NotEqual("Subject: hello", File.ReadAllText(stored));
            Assert.Equal("Subject: hello", Encoding.UTF8.GetString(Decrypt(stored)));
            Assert.Contains("<id>m1</id>", Encoding.UTF8.GetString(Decrypt(Path.Combine(folder, Obfuscated("Data", ".xml")))));
            Assert.Contains("Mail m1", Encoding.UTF8.GetString(Decrypt(Path.Combine(folder, Obfuscated("index", ".htm")))));
            // No plain Data.xml may be left beside the encoded one.
            Assert.False(File.Exists(Path.Combine(folder, "Data.xml")));
        }

        [Fact]
        public void RenameDeleteExistsAndMetadataActOnTheLockedDevicesFiles()
        {
            PluginChannelServerV2 channel = Channel(true);
            BackUpMessage(channel, "a1", "a.eml", "body");
            // Plain names are used even though the device is locked; the channel is expected to
            // find the stored files from them.
            string folder = Path.Combine(serviceFolder, "Messages");
            string dataXml = Path.Combine(folder, "Data.xml");
            string error, value;
            bool exists;

            Assert.Equal(1, channel.IsFileExists(Path.Combine(folder, "a.eml"), out exists, out error));
            Assert.True(exists);
            // RenameFile and DeleteFile take paths relative to the plug-in root, while the exists
            // checks take full paths.
            Assert.Equal(1, channel.RenameFile("Messages" + Sep + "a.eml", "Messages" + Sep + "b.eml", out error));
            Assert.False(channel.IsFileExistsV2(Utf8(Path.Combine(folder, "a.eml")), out error));
            Assert.True(channel.IsFileExistsV2(Utf8(Path.Combine(folder, "b.eml")), out error));

            // Sets physicalFileName of entry a1 in Data.xml, so the metadata follows the rename.
            Assert.Equal(1, channel.UpdateMetadata(Utf8(dataXml), Utf8("physicalFileName"), Utf8("b.eml"), Utf8("a1"), out error));
            Assert.Equal(1, channel.GetXmlNodeValue(Utf8(dataXml), Utf8("physicalFileName"), Utf8("a1"), out value, out error));
            Assert.Equal("b.eml", value);
            // An id with no entry gives 0.
            Assert.Equal(0, channel.GetXmlNodeValue(Utf8(dataXml), Utf8("physicalFileName"), Utf8("none"), out value, out error));

            Assert.Equal(1, channel.DeleteFile("Messages" + Sep + "b.eml", out error));
            Assert.False(channel.IsFileExistsV2(Utf8(Path.Combine(folder, "b.eml")), out error));
        }

        [Fact]
        public void AWriteToAFileThatIsNotOpenIsReportedAsFailed()
        {
            string error;
            // Handle 9 was never created, so the write must fail with a non-empty error.
            Assert.Equal(0, Channel(false).WriteFile(9, Utf8("lost"), out error, false));
            Assert.NotEmpty(error);
        }

        [Fact]
        public void OpeningAnEncryptedFileContinuesItsContent()
        {
            PluginChannelServerV2 channel = Channel(true);
            string error;
            // The non-V2 calls take a plain string path, and this file sits at the top of the
            // service folder.
            Assert.Equal(1, channel.CreateFile("notes.txt", 1, out error));
            channel.WriteFile(1, Utf8("one"), out error, false);
            channel.CloseFile(1, string.Empty, out error);

            // Reopening under a new handle must append rather than replace, so the decrypted file
            // holds both writes, "onetwo".
            Assert.Equal(1, channel.OpenFile("notes.txt", 2, out error));
            channel.WriteFile(2, Utf8("two"), out error, false);
            channel.CloseFile(2, string.Empty, out error);

            Assert.Equal("onetwo", Encoding.UTF8.GetString(Decrypt(Path.Combine(serviceFolder, Obfuscated("notes", ".txt")))));
        }
    }
}
