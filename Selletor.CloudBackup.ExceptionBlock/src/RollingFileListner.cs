/*
 * Trace listener that rolls its log file by size. Before each write it reads its two custom
 * attributes from configuration. When the current file plus the message would reach MaxFileSize,
 * it copies the file to a timestamped archive and may delete the oldest file in the folder. It
 * then tells the base listener to overwrite the file instead of appending to it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.VisualBasic.Logging;

using System.IO;

namespace Selletor.CloudBackup.ExceptionBlock
{
    sealed class RollingFileListner : FileLogTraceListener
    {
        private bool rollingRequired;
        /// <summary>
        /// Default archive limit, replaced by the maxArcivedFileCount attribute when that attribute
        /// is set.
        /// </summary>
        private int maxArchivedFileCount = 5;
        /// <summary>
        /// Byte estimate used when the message size cannot be computed.
        /// </summary>
        private int _sizebuffer = 700;

        public bool RollingRequired
        {
            get { return rollingRequired; }
            set { rollingRequired = value; }
        }
        public int MaxArchivedFileCount
        {
            get { return maxArchivedFileCount; }
            set { maxArchivedFileCount = value; }
        }
        public override void Write(string message)
        {
            try
            {
                // Attributes are read again on every write, so configured values override anything
                // set through the properties.
                if (this.Attributes["rollingRequired"] != null)
                {
                    RollingRequired = Convert.ToBoolean(this.Attributes["rollingRequired"]);
                }
                if (this.Attributes["maxArcivedFileCount"] != null)
                {
                    MaxArchivedFileCount = Convert.ToInt32(this.Attributes["maxArcivedFileCount"]);
                }

                if (RollingRequired)
                {
                    if (NewFileRequired(message))
                    {
                        // Append false asks the base listener to overwrite the file, whose
                        // contents the archive copy has just saved.
                        this.Append = false;
                    }
                    else
                    {
                        this.Append = true;
                    }
                }
                else
                {
                    this.Append = true;
                }

                base.Write(message);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds the two custom attribute names to the base list so that the configuration file may
        /// set them.
        /// </summary>
        protected override string[] GetSupportedAttributes()
        {
            string[] baseOutput = base.GetSupportedAttributes();
            string[] newOutput;
            string[] userIDs = { "rollingRequired", "maxArcivedFileCount" };

            newOutput = new string[((baseOutput.Length + userIDs.Length))];
            baseOutput.CopyTo(newOutput, 0);
            userIDs.CopyTo(newOutput, baseOutput.Length);
            return newOutput;

        }
        private bool NewFileRequired(string message)
        {
            FileInfo fi = new FileInfo(FullLogFileName);
            // Projected size is the size on disk plus the message's UTF-16 byte count; for
            // example, a 1000-byte file and a 50-character message give 1100.
            long fileLenWillBe = fi.Exists ? fi.Length : 0;
            try
            {
                fileLenWillBe += Encoding.Unicode.GetByteCount(message);
            }
            catch
            {
                fileLenWillBe += _sizebuffer;
            }

            if (fileLenWillBe >= MaxFileSize)
            {
                DirectoryInfo dirInfo = new DirectoryInfo(CustomLocation);
                // Counts every file in CustomLocation, not only logs. With the default of 5,
                // deletion starts at six files, and only one file is removed each time the log
                // rolls.
                if ((dirInfo.GetFiles().Length > maxArchivedFileCount))
                {
                    FileInfo fileInfo = GetOldestFile(dirInfo);
                    fileInfo.Delete();
                }
                // Inserts the tick count before ".log", so app.log becomes app<ticks>.log. Replace
                // changes every ".log" occurrence in the full path.
                string newFileName = FullLogFileName.Replace(".log", DateTime.Now.Ticks + ".log");
                // File.Copy throws if the target name already exists; Write catches the exception
                // and throws it again.
                File.Copy(FullLogFileName, newFileName);
                return true;
            }
            return false;
        }

        private FileInfo GetOldestFile(DirectoryInfo directory)
        {
            FileInfo returnFile = null;
            foreach (FileInfo file in directory.GetFiles())
            {
                // Keeps the file with the earliest LastWriteTime, and on a tie the one enumerated
                // first. An empty folder gives null.
                if (returnFile == null || (file.LastWriteTime < returnFile.LastWriteTime))
                {
                    returnFile = file;
                }
            }

            return returnFile;
        }
    }
}
