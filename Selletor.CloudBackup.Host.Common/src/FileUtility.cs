using System;
using System.IO;
using Selletor.CloudBackup.ExceptionBlock;

namespace Selletor.CloudBackup.Host.Common
    { 
    /// <summary>
    ///     Class FileUtility.
    /// </summary>
    public class FileUtility
        {

        #region public

        /// <summary>
        ///     Name of the folder in the temporary path
        /// </summary>
        private const string TEMP_FOLDER_NAME = "SCC";

        #region Read/Write

        /// <summary>
        ///     Reads from file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>System.String.</returns>
        public static string ReadFile(string filePath)
            {
            string results = string.Empty;

            try
                {
                // The reader is closed only on success. If ReadToEnd throws, the file handle is
                // left for the finalizer.
                StreamReader streamReader = new StreamReader(filePath);
                results = streamReader.ReadToEnd();
                streamReader.Close();
                }
            catch (Exception exception)
                {
                //Raise an error.
                JALREMEXException eException = new JALREMEXException("Error while reading file", exception);
                // Every read failure, including a missing file, is reported with this one code.
                eException.Code = JALREMEXExceptionCode.RecoveryFileReadFailed;

                throw eException; //Caller should handle the exception and decide what to do based on that.
                }

            return results;
            }

        #endregion

        /// <summary>
        /// Gets the temporary folder path.
        /// </summary>
        /// <returns>System.String.</returns>
        public static string GetTempFolderPath()
            {
            try
                {
                 //Get the temporary folder path
                string tempFolderPath = Path.Combine(Path.GetTempPath(), TEMP_FOLDER_NAME);
                return tempFolderPath;
                }
            catch (Exception exception)
                {
                // Path errors here reuse the file-read message and code, so callers cannot tell
                // the two apart.
                JALREMEXException eException = new JALREMEXException("Error while reading file", exception);
                eException.Code = JALREMEXExceptionCode.RecoveryFileReadFailed;
                throw eException;
                }
            }
        }
        #endregion
    }
