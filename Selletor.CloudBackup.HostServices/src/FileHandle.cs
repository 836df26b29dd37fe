/*
 * Holds a file path together with a long handle value; both are plain read-write properties with
 * no checks.
 */
namespace Selletor.CloudBackup.HostServices
{
    public class FileHandle
    {
        long handle;
        string filePath;

        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        public long Handle
        {
            get { return handle; }
            set { handle = value; }
        }
    }
}
