/*
 * Defines the COM-callable contract through which a plugin drives file, directory and metadata
 * operations under the host's plugin folder. Most operations come in two forms: a string form, and
 * a V2 form taking byte arrays that the implementation decodes as UTF-8 and culture-maps before
 * delegating to the string form. Integer results are status codes where 1 means success and
 * errorDetails is then empty. Initialize must be called before any other member.
 */
using System;
using System.Runtime.InteropServices;

namespace Selletor.CloudBackup.HostServices
{
    /// <summary>
    /// InterfaceIsDual exposes the members both to late-bound IDispatch callers and to early-bound
    /// vtable callers, so the member order here is part of the binary layout.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("680C5EBD-CCED-47de-AFF3-972A2438C842")]
    public interface IPluginChannelServerV2
    {
        /// <summary>
        /// On success the implementation returns the closed file's length in bytes as a decimal
        /// string in errorDetails, rather than an empty string.
        /// </summary>
        int CloseFileV2(int filePointer, byte[] dataXml, out string errorDetails);
        int CloseFile(int filePointer, string dataXml, out string errorDetails);
        int CreateDirectoryV2(byte[] dirPath, out string errorDetails);
        int CreateDirectory(string dirPath, out string errorDetails);
        int CreateFileV2(byte[] fileName, int filePointer, out string errorDetails);
        int CreateFile(string fileName, int filePointer, out string errorDetails);
        int DeleteDirectoryV2(byte[] dirPath, out string errorDetails);
        int DeleteDirectory(string dirPath, out string errorDetails);
        int DeleteFileV2(byte[] filePath, out string errorDetails);
        int DeleteFile(string filePath, out string errorDetails);
        int DeleteFile(int filePointer, out string errorDetails);
        void Initialize(string serviceCEK, bool deviceLocked, string pluginRoot, string deviceLetter, string culture);
        int OpenFileV2(byte[] fileName, int filePointer, out string errorDetails);
        int OpenFile(string fileName, int filePointer, out string errorDetails);
        int RenameDirectoryV2(byte[] orgDirName, byte[] newDirName, out string errorDetails);
        int RenameDirectory(string orgDirName, string newDirName, out string errorDetails);
        int RenameFileV2(byte[] orgFileName, byte[] newFileName, out string errorDetails);
        int RenameFile(string orgFileName, string newFileName, out string errorDetails);
        int WriteFile(int filePointer, byte[] fileData, out string errorDetails, bool updateExtension);
        int WriteFolderDataXMLV2(byte[] filePath, byte[] dataXML, out string errorDetails);
        int WriteFolderDataXML(string filePath, string dataXML, out string errorDetails);
        int UpdateMetadata(byte[] filePath, byte[] XMLElementName, byte[] XMLElementValue, byte[] entryId, out string errorDetails);
        int GetXmlNodeValue(byte[] filePath, byte[] XMLElementName, byte[] entryId, out string nodeValue, out string errorDetails);
        bool IsNetworkUp();
        int IsFileExists(string filePath, out bool isFileExists, out string errorDetails);
        bool IsFileExistsV2(byte[] filePath, out string errorDetails);
    }

}
