/*
 * Shows a borderless, rounded progress window while a separate thread exports data through
 * ExportData, then reports the outcome to its owner through OnExportDone. The Load handler fills
 * the labels from resource strings and starts the export thread. ExportData's OnFileDecrypted
 * callbacks arrive on that thread and are posted to the UI thread with BeginInvoke, where
 * UpdateExportStatus rewrites the progress text. An error code of "0" means progress. Any other
 * code, or a click on the Cancel link, stops the export, stores the code for ErrorCode and raises
 * OnExportDone with false; completion raises it with true.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common;
using SelleTor.CloudCatcher.Properties;

namespace SelleTor.CloudCatcher
{
    public partial class DataExportProgressForm : Form
    {
        #region Variable Declaration

        private const float defaultDPI = 96F;
        String strServiceName = string.Empty;

        Settings srvSettings;
        ExportData export;

        string destinationPath = string.Empty;
        /// <summary>
        /// Read only in the Load handler to build the opening text, so it shows "0 of N"; later
        /// progress comes from the callback arguments instead.
        /// </summary>
        int totalBackupedFile = 0;
        long totalBackupedFileSize = 0;
        /// <summary>
        /// Stays empty until a failed callback or the Cancel link sets it; the owner reads it
        /// through ErrorCode once OnExportDone reports false.
        /// </summary>
        string errorCode = string.Empty;

        int totalNumberOfFiles = 0;
        long totalSize = 0;

        #endregion Variable Declaration


        #region Events, Delegate Declaration

        /// <summary>
        /// status is true only after an error-free completion; frm lets one handler tell which
        /// progress form finished.
        /// </summary>
        public delegate void ExportDone(bool status, DataExportProgressForm frm);
        public event ExportDone OnExportDone;

        #endregion Events, Delegate Declaration


        #region External Method Declarations

        [DllImport("Gdi32.dll", CharSet = CharSet.Auto)]
        private extern static IntPtr CreateRoundRectRgn(int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect,   // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );

        #endregion External Method Declarations


        #region Public Properties

        public string ErrorCode
        {
            get { return this.errorCode; }
        }

        #endregion Public Properties


        #region Intializations

        /// <summary>
        /// totalNumberOfFiles and totalSize serve only as the fixed "of N" totals in the progress
        /// text.
        /// </summary>
        public DataExportProgressForm(Settings srvSettings, string destinationPath, int totalNumberOfFiles, long totalSize)
        {
            this.InitializeComponent();

            this.srvSettings = srvSettings;
            this.destinationPath = destinationPath;
            this.totalNumberOfFiles = totalNumberOfFiles;
            this.totalSize = totalSize;

            this.SetFontFactorDPIChange(Common.CurrentScaleFactor);
            // The size is set before the region is built, because the rounded region is cut from
            // the current Width and Height.
            this.Size = new Size(302, 119);
            // Corners use a 20 by 20 ellipse; the window shows only inside this region.
            this.Region = Region.FromHrgn(DataExportProgressForm.CreateRoundRectRgn(0, 0, this.Width, this.Height, 20, 20));

            this.lnkCancel.Text = Resources.DataExportProgress_Cancel;
        }

        #endregion Intializations


        #region Event Methods

        /// <summary>
        /// Each label keeps its font name and style and only its size is multiplied, so a 9pt bold
        /// font at factor 1.25 becomes 11.25pt bold.
        /// </summary>
        private void SetFontFactorDPIChange(float currentScaleFactor)
        {
            this.lblInfo.Font = new System.Drawing.Font(this.lblInfo.Font.Name, this.lblInfo.Font.Size * currentScaleFactor, this.lblInfo.Font.Style);
            this.lblProgressInfo.Font = new System.Drawing.Font(this.lblProgressInfo.Font.Name, this.lblProgressInfo.Font.Size * currentScaleFactor, this.lblProgressInfo.Font.Style);
        }

        private void DataExportProgressForm_Load(object sender, EventArgs e)
        {
            // The resource key is "PluginName_" plus the service id with its hyphens removed, so
            // an id "ab-cd" looks up "PluginName_abcd".
            this.strServiceName = Resources.ResourceManager.GetString("PluginName_" + this.srvSettings.GetSetting("service.serviceId").ToString().Replace("-", ""));
            this.lblInfo.Text = string.Format(Resources.DataExportProgress_Info, this.strServiceName);
            String strSize = "";
            // strSize is shared by both size calls; this works because each concatenation reads
            // strSize right after its own call fills it.
            this.lblProgressInfo.Text = string.Format(Resources.DataExportProgress_Update, this.totalBackupedFile.ToString(), this.totalNumberOfFiles.ToString(), Common.DataSizeToShow(this.totalBackupedFileSize, 1, out strSize) + strSize, Common.DataSizeToShow(this.totalSize, 1, out strSize) + strSize);

            // Starting the export here, once the form is loaded, lets later BeginInvoke calls find
            // the form's window handle.
            System.Threading.Thread thrdExport = new System.Threading.Thread(StartExport);
            thrdExport.Start();
        }

        private void StartExport()
        {
            export = new ExportData();
            export.OnFileDecrypted += new ExportData.FileDecrypted(export_OnFileDecrypted);
            export.ExportEncryptedData(this.srvSettings, this.destinationPath);
        }

        /// <summary>
        /// Runs on the export thread, so it must not touch controls directly. If the form's handle
        /// is gone, BeginInvoke throws InvalidOperationException; that exception is logged here and
        /// is not passed back to the export thread.
        /// </summary>
        private void export_OnFileDecrypted(int fileCount, long fileSize, bool isCompleted, string errorCode)
        {
            try
            {
                this.BeginInvoke(new UpdateExportStatusCallback(this.UpdateExportStatus), new object[] { fileCount, fileSize, isCompleted, errorCode });
            }
            catch (System.InvalidOperationException ex)
            {
                Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage(ex.Message);
            }
        }

        private delegate void UpdateExportStatusCallback(int fileCount, long fileSize, bool isCompleted, string errorCode);
        private void UpdateExportStatus(int fileCount, long fileSize, bool isCompleted, string errorCode)
        {
            if (errorCode.Equals("0"))
            {
                string strTotalSize = "", strBackupedSize="";
                // The callback's fileCount and fileSize are running totals, giving text such as 23
                // of 32 files, 23MB of 40MB.
                this.lblProgressInfo.Text = string.Format(Resources.DataExportProgress_Update, fileCount.ToString(), this.totalNumberOfFiles.ToString(), Common.DataSizeToShow(fileSize, 1, out strBackupedSize) + strBackupedSize, Common.DataSizeToShow(this.totalSize, 1, out strTotalSize) + strTotalSize);
                this.lblProgressInfo.Refresh();

                if (isCompleted)
                {
                    // Blocks the UI thread for one second, which keeps the final count on screen
                    // before the owner is notified.
                    System.Threading.Thread.Sleep(1000);
                    // The owner must subscribe to OnExportDone before completion, error or cancel,
                    // or this call throws.
                    this.OnExportDone.Invoke(true, this);
                    return;
                }
            }
            else
            {
                // export can still be null if the export thread has not yet created it.
                if (export != null)
                {
                    export.StopExport();
                }
                this.errorCode = errorCode;
                this.OnExportDone.Invoke(false, this);
            }
        }

        private void lnkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (export != null)
            {
                export.StopExport();
            }
            // "420" marks a cancel by the user, which sets it apart from codes reported by the
            // export.
            this.errorCode = "420";
            this.OnExportDone.Invoke(false, this);
        }

        #endregion Event Methods

        private void DataExportProgressForm_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1-pixel white solid line on all four sides of the client area.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.White, 1, ButtonBorderStyle.Solid, Color.White, 1, ButtonBorderStyle.Solid, Color.White, 1, ButtonBorderStyle.Solid, Color.White, 1, ButtonBorderStyle.Solid);
        }
    }
}
