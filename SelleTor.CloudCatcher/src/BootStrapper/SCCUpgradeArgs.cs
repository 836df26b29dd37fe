using System;

namespace Selletor.CloudBackup.BootStrapper
{
    /// <summary>
    /// Outcome of an update download, handed to SCCAutoUpgradeAgent.OnDownloadComplete.
    /// </summary>
    public class SCCUpgradeArgs : EventArgs
    {
        public SCCUpgradeArgs(int statusCode)
        {
            StatusCode = statusCode;
        }

        /// <summary>
        /// 1 when the newer version is downloaded and ready to install, 0 when there is none to
        /// download, 600 when the download failed.
        /// </summary>
        public int StatusCode { get; private set; }
    }
}
