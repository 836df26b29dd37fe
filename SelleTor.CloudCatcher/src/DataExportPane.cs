/*
 * Shows a summary of one service's backup on the current device and exports that backup to a
 * folder the user picks. Assigning SrvSettings runs InitializeControl, which builds the service
 * folder path, fills the date and item labels, and adds to the file and size totals. The folder
 * button sets destPath and the destination text, and each text change re-runs
 * CheckBtnExportEnable. btnExport_Click validates the inputs with ValidPath and shows a
 * DataExportProgressForm with destPath and the totals. While that form is shown, the device
 * password is swapped for the typed one. The form's OnExportDone event is moved onto the UI thread
 * and handled in HandleExportDone, which either shows an error or opens the exported index page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Host;
using System.Text;
using Selletor.CloudBackup.DeviceInterface;
using System.IO;
using Selletor.CloudBackup.ExceptionBlock;
using SelleTor.CloudCatcher;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Settings pane that lists one service's backup on the current device and exports it to a
    /// chosen folder. SrvSettings must be set before the folder button or export is used, because
    /// both read it and the service folder path it fills in.
    /// </summary>
    public class DataExportPane : JALREMEXControlBase
    {

        /// <summary>
        /// Backing field for SrvSettings. InitializeControl, the folder button and the progress
        /// form all read it, so it must be set before any of them is used.
        /// </summary>
        private ServiceSettings srvSettings;
        /// <summary>
        /// Stays empty until a folder is picked. btnExport_Click passes it to the progress form,
        /// and HandleExportDone looks for index.htm under it.
        /// </summary>
        private string destPath = String.Empty;
        /// <summary>
        /// Filled only by InitializeControl. ValidPath refuses to export with code 411 when this
        /// folder does not exist.
        /// </summary>
        private string serviceFolderPath = String.Empty;

        /// <summary>
        /// Path.Combine runs once on the placeholder text, which gives a format string with
        /// separators between "{0}", "{1}" and "{2}". String.Format fills it in later.
        /// </summary>
        private static readonly string SERVICE_BACKUP_PATH = Path.Combine("{0}", "{1}", "{2}");
        /// <summary>
        /// Cloud backup root with a trailing separator. ValidPath checks the destination against
        /// this. For example, drive "X:" and folder "CB" give "X:\CB\".
        /// </summary>
        private static readonly string CLOUD_BACKUP_PATH = Path.Combine("{0}", "{1}") + Path.DirectorySeparatorChar;     
        private const float defaultDPI = 96f;
       
        /// <summary>
        /// Sum of the counts for contacts, devices, domains, messages, posts and docs whose size is
        /// above zero. It is handed to the progress form.
        /// </summary>
        private int totalNumberOfFiles;
        /// <summary>
        /// Sum of the "Size" values for the same media types as the file total, held as a 64-bit
        /// number.
        /// </summary>
        private Int64 totalSize;
        /// <summary>
        /// Display name looked up from resources by service id. It appears in the item label, and
        /// the images case compares against it.
        /// </summary>
        private string strServiceName;      

        public ServiceSettings SrvSettings
        {
            set
            {
                srvSettings = value;
                // Each assignment rebuilds the labels and the device path from the new settings.
                InitializeControl();
            }
            get
            {
                return srvSettings;
            }
        }

        /// <summary>
        /// The designer layout runs first, so every control exists before its text, visibility or
        /// font is changed.
        /// </summary>
        public DataExportPane()
        {
            InitializeComponent();
            txtDestinationFolder.Text = "";
            pnlError.Visible = false;
            // Both fields are empty here, so export starts disabled.
            CheckBtnExportEnable();
            // Rescales the fonts of the direct child controls once, at construction, by the
            // application's current scale factor.
            SetFontFactorDPIChange(Common.CurrentScaleFactor);
        }

        /// <summary>
        /// Method to show the lock screen UI control
        /// </summary>
        /// <param name="value"></param>
        public void setUIDisbale(bool value)
        {
            // The field clearing below runs for both values. After it, CheckBtnExportEnable keeps
            // export disabled until a password and a folder are entered again.
            btnExport.Enabled = !value;
            txtDestinationFolder.Text = String.Empty;
            txtPassword.Text = String.Empty;
            btnSelectFolder.Enabled = !value;
            txtPassword.Enabled = !value;
            pnlError.Visible = false;

            CheckBtnExportEnable();

            // Focus moves to the password box only when the pane is unlocked, so the user can type
            // right away.
            if (!value)
            {
                txtPassword.Focus();
            }
        }

        /// <summary>
        /// Method to initalize the control 
        /// </summary>
        private void InitializeControl()
        {
            // Used only to read the date of the most recently updated item from the service
            // folder.
            ExportData objOfData = new ExportData();
            pnlError.Visible = false;

            btnExport.Text = Properties.Resources.DataExportPane_Export;
            lblExportTo.Text = Properties.Resources.DataExportPane_ExportTo;
            lblInfo_1.Text = Properties.Resources.DataExportPane_Info_1_BoldPart;
            // Resource key is "PluginName_" plus the service id with its hyphens removed.
            strServiceName = Properties.Resources.ResourceManager.GetString("PluginName_" + srvSettings.GetSetting("service.serviceId").ToString().Replace("-", ""));
            lblInfo_2_NormalPart.Text = Properties.Resources.DataExportPane_Info_2_NormalPart;
            lblInfo_2.Text = Properties.Resources.DataExportPane_Info_2_BoldPart;
            lblInfo_1_Normal.Text = Properties.Resources.DataExportPane_Info_1_NormalPart;

            // The current device supplies the backup folder name here and the drive letter just
            // below.
            DeviceSettings deviceSettings = HostController.Instance.CurrentDevice;
            string strCloudBackupFolderName = deviceSettings.GetSetting("CloudBackup_FolderName").ToString();

            // Drive, backup folder and service folder joined. For example, "X:", "CB" and "Svc"
            // give "X:\CB\Svc". ValidPath later requires this folder to exist.
            serviceFolderPath = String.Format(SERVICE_BACKUP_PATH, HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString(),
                                strCloudBackupFolderName, SrvSettings.GetSetting("service.folderName").ToString());

            // The content key is passed together with the folder path to read the latest item
            // date. That read sits inside the try, so a failure leaves the date label unchanged.
            string CEK = srvSettings.GetSetting("service.CEK").ToString();
            try
            {
                string dateToShow = Common.GetDateInJALREMEXFormat(objOfData.GetMostUpdatedItemDateForLockedDevices(serviceFolderPath, CEK));
                lblMostUpdated.Text = String.Format(Properties.Resources.DataExportPane_MostUpdated, dateToShow);
                StringBuilder strNumberOfItems = new StringBuilder();

                // DataSizeToShow writes the unit text into this variable. It is appended right
                // after the number, inside the brackets.
                string noOfStrorageUnit = string.Empty;
                DeviceManager deviceManager = new DeviceManager();
                // Shows the service name with an empty list first, so the label is still filled if
                // the lookup below throws into the catch.
                lblNumberOfItems.Text = String.Format(Properties.Resources.DataExportPane_NumberOfItems, strServiceName, "");
                // Each media type maps to a dictionary that is read by the keys "Count" and
                // "Size". A missing key throws, and the catch below handles it.
                Dictionary<MediaTypes, Dictionary<string, Int64>> ddStorageDetails = deviceManager.GetStorageDetailsByMedia(serviceFolderPath, false);
                // Items are appended in the dictionary's enumeration order. Media types without a
                // case here are neither listed nor counted.
                foreach (KeyValuePair<MediaTypes, Dictionary<string, Int64>> kvp in ddStorageDetails)
                {
                    switch (kvp.Key)
                    {
                        case MediaTypes.Contacts:
                            // The gate is size, not count, so an entry with items but zero size is
                            // skipped. For example, contacts with Count 12 and a size above zero
                            // append "12", the contacts word and the formatted size in brackets.
                            if (kvp.Value["Size"] > 0)
                            {
                                strNumberOfItems.Append(kvp.Value["Count"]);
                                strNumberOfItems.Append(" " + Properties.Resources.DataViewerPane_MediaTypes_Contacts + " ");
                                strNumberOfItems.Append("(" + Common.DataSizeToShow(kvp.Value["Size"], 1, out noOfStrorageUnit) + noOfStrorageUnit + ") ");
                                // Convert.ToInt32 throws for counts above Int32.MaxValue, which
                                // ends in the catch below. The totals here are passed to the
                                // progress form.
                                totalNumberOfFiles += Convert.ToInt32(kvp.Value["Count"]);
                                totalSize += kvp.Value["Size"];
                            }
                            break;
                        // Devices and domains add to the totals but are not listed in the label.
                        case MediaTypes.Devices:
                            if (kvp.Value["Size"] > 0)
                            {
                                totalNumberOfFiles += Convert.ToInt32(kvp.Value["Count"]);
                                totalSize += kvp.Value["Size"];
                            }
                            break;
                        case MediaTypes.Domains:
                            if (kvp.Value["Size"] > 0)
                            {
                                totalNumberOfFiles += Convert.ToInt32(kvp.Value["Count"]);
                                totalSize += kvp.Value["Size"];
                            }
                            break;
                        case MediaTypes.Images:

                            // For the service whose plugin name matches this resource key, images
                            // are not listed. Images and videos are never added to the totals.
                            if (strServiceName != Properties.Resources.ResourceManager.GetString("PluginName_GM8EB97A01904f0bA6FCABE7C740EB35") && kvp.Value["Size"] > 0)
                            {
                                strNumberOfItems.Append(kvp.Value["Count"]);
                                strNumberOfItems.Append(" " + Properties.Resources.DataViewerPane_MediaTypes_Images + " ");
                                strNumberOfItems.Append("(" + Common.DataSizeToShow(kvp.Value["Size"], 1, out noOfStrorageUnit) + noOfStrorageUnit + ") ");
                            }
                            break;
                        case MediaTypes.Videos:
                            if (kvp.Value["Size"] > 0)
                            {
                                strNumberOfItems.Append(kvp.Value["Count"]);
                                strNumberOfItems.Append(" " + Properties.Resources.DataViewerPane_MediaTypes_Videos + " ");
                                strNumberOfItems.Append("(" + Common.DataSizeToShow(kvp.Value["Size"], 1, out noOfStrorageUnit) + noOfStrorageUnit + ") ");
                            }
                            break;
                        case MediaTypes.Messages:
                            if (kvp.Value["Size"] > 0)
                            {
                                strNumberOfItems.Append(kvp.Value["Count"]);
                                strNumberOfItems.Append(" " + Properties.Resources.DataViewerPane_MediaTypes_Messages + " ");
                                strNumberOfItems.Append("(" + Common.DataSizeToShow(kvp.Value["Size"], 1, out noOfStrorageUnit) + noOfStrorageUnit + ") ");
                                totalNumberOfFiles += Convert.ToInt32(kvp.Value["Count"]);
                                totalSize += kvp.Value["Size"];
                            }
                            break;
                        case MediaTypes.Posts:
                            if (kvp.Value["Size"] > 0)
                            {
                                strNumberOfItems.Append(kvp.Value["Count"]);
                                strNumberOfItems.Append(" " + Properties.Resources.DataViewerPane_MediaTypes_Posts + " ");
                                strNumberOfItems.Append("(" + Common.DataSizeToShow(kvp.Value["Size"], 1, out noOfStrorageUnit) + noOfStrorageUnit + ") ");
                                totalNumberOfFiles += Convert.ToInt32(kvp.Value["Count"]);
                                totalSize += kvp.Value["Size"];
                            }
                            break;
                        case MediaTypes.Docs:
                            if (kvp.Value["Size"] > 0)
                            {
                                strNumberOfItems.Append(kvp.Value["Count"]);
                                strNumberOfItems.Append(" " + Properties.Resources.DataViewerPane_MediaTypes_Docs + " ");
                                strNumberOfItems.Append("(" + Common.DataSizeToShow(kvp.Value["Size"], 1, out noOfStrorageUnit) + noOfStrorageUnit + ") ");
                                totalNumberOfFiles += Convert.ToInt32(kvp.Value["Count"]);
                                totalSize += kvp.Value["Size"];
                            }
                            break;
                    }


                }
                // With nothing listed, the label shows a zero folder count instead of an empty
                // list.
                if (strNumberOfItems.ToString() == string.Empty)
                {
                    strNumberOfItems.Append("0" + " " + Properties.Resources.DataViewerPane_MediaTypes_Folder);
                }
                // Replaces the placeholder text set before the lookup with the final list, which
                // always ends with a trailing space.
                lblNumberOfItems.Text = String.Format(Properties.Resources.DataExportPane_NumberOfItems, strServiceName, strNumberOfItems.ToString());

            }
            catch (Exception ex)
            {
                // Failures are only logged, and the labels keep whatever was already set.
                Logger.LogMessage("Exception in Initialize control of DataExportPane " + ex.Message);
            }

            // Set after the try and catch, so the password label is filled even when the lookup
            // throws.
            lblPassword.Text = Properties.Resources.DataExportPane_Password;
        }

        /// <summary>
        /// Handles the click event of the export button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Stays empty when there is no parent form. RestoreMenuItemState is also skipped in
            // that case.
            Dictionary<int, bool> isEnabledClone = new Dictionary<int, bool>();
            String deviceCurrentPwd = String.Empty;
            String ErrorCode = String.Empty;
            // Re-checks the inputs and uses the resulting button state as the guard.
            if (CheckBtnExportEnable() == true)
            {
                // ValidPath writes the code for the first check that fails. That code chooses the
                // message in the else branch.
                if (ValidPath(out ErrorCode) == true)
                {
                    pnlError.Visible = false;
                    // The device password is swapped for the typed one only while the progress
                    // form is shown, then put back below.
                    deviceCurrentPwd = HostController.Instance.CurrentDevice.GetSetting("device.password").ToString();                    
                   
                    HostController.Instance.CurrentDevice.SetSetting("device.password", txtPassword.Text);
                    if (ParentForm != null)
                    {
                        // Saves the menu state so it can be restored once the popup returns.
                        // ParentForm must be an JALREMEXMainForm, or the cast throws.
                        isEnabledClone = ((JALREMEXMainForm)ParentForm).StoreMenuItemState();
                    }

                    // Uses the settings, destPath and the totals that InitializeControl gathered
                    // when SrvSettings was last assigned.
                    DataExportProgressForm frm = new DataExportProgressForm(srvSettings, destPath, totalNumberOfFiles, totalSize);
                    // The progress form raises this event when export finishes. The handler only
                    // queues the real work onto the UI thread.
                    frm.OnExportDone += new DataExportProgressForm.ExportDone(frm_OnExportDone);
                    frm.Owner = this.ParentForm;
                    // ParentForm must also implement ISCBUPluginVisible for the call below.
                    frm.StartPosition = FormStartPosition.CenterParent;

                    ((ISCBUPluginVisible)ParentForm).ShowPopUpForm(frm, true, true);

                    // If the current device has gone by the time the popup returns, the saved
                    // password is not written back.
                    if (HostController.Instance.CurrentDevice != null)
                    {
                        HostController.Instance.CurrentDevice.SetSetting("device.password", deviceCurrentPwd);
                    }
                    // Clears the typed password and folder after every export attempt.
                    txtPassword.Text = string.Empty;
                    txtDestinationFolder.Text = string.Empty;
                    txtPassword.Focus();

                    // Runs after the popup returns and the fields are cleared, so the menu is
                    // restored to its state from before export.
                    if (ParentForm != null)
                    {
                        ((JALREMEXMainForm)ParentForm).RestoreMenuItemState(isEnabledClone);
                    }
                }
                else
                {
                    // Only 413 and 411 are mapped here. Any other code leaves lblError with its
                    // previous text.
                    pnlError.Visible = true;

                    // 413 covers a missing, empty or in-backup destination. 411 means the service
                    // folder is missing on the device.
                    if (ErrorCode == "413")
                    {
                        lblError.Text = Properties.Resources.Error_413;
                    }
                    else if (ErrorCode == "411")
                    {
                        lblError.Text = Properties.Resources.Error_411;
                    }

                    // Stays disabled until either text box changes and CheckBtnExportEnable runs
                    // again.
                    btnExport.Enabled = false;
                    // Select and then Focus put the cursor back in the password box so the user
                    // can retype it.
                    txtPassword.Select();
                    txtPassword.Focus();
                }
            }
        }

        /// <summary>
        /// Handles the on export done event 
        /// </summary>
        /// <param name="status"></param>
        /// <param name="frm"></param>
        void frm_OnExportDone(bool status, DataExportProgressForm frm)
        {
            // BeginInvoke runs the handler on the thread that owns this control. Whatever thread
            // raises the event, the progress form and labels are then touched only from there.
            BeginInvoke(new HandleExportDoneCallback(HandleExportDone), new object[] { status, frm });
        }

        /// <summary>
        /// Matches HandleExportDone's signature, so BeginInvoke can pass the status and the form as
        /// an object array.
        /// </summary>
        private delegate void HandleExportDoneCallback(bool status, DataExportProgressForm frm);

        /// <summary>
        /// Handles the export done
        /// </summary>
        /// <param name="status"></param>
        /// <param name="frm"></param>
        void HandleExportDone(bool status, DataExportProgressForm frm)
        {
            // The progress form is closed whatever the status. Its ErrorCode is read afterwards
            // from the same object.
            frm.Close();
            if (!status)
            {
                // Used when the progress form reports failure without a code.
                String ErrorCode = "500";

                // A null or empty code keeps "500", so the lookup below reads "Error_500".
                if (!string.IsNullOrEmpty(frm.ErrorCode))
                {
                    ErrorCode = frm.ErrorCode;
                }

                pnlError.Visible = true;
                // Looks up the message by code. For example, "411" reads resource "Error_411".
                lblError.Text = Properties.Resources.ResourceManager.GetString("Error_" + ErrorCode);
                txtPassword.Select();
                txtPassword.Focus();
                return;
            }

            //Open html file
            string htmFilePath = Path.Combine(destPath, "index.htm");
            // On success, opens the index page written under the destination folder.
            Selletor.CloudBackup.Common.Common.LaunchBrowser(htmFilePath);
        }

        private void lblSelectFolder_Click(object sender, EventArgs e)
        {
            // SelectedPath stays on the dialog after it closes. ValidPath later checks that same
            // folder.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // The destination is the picked folder plus the service folder name. Cancelling
                // the dialog keeps the previous values.
                destPath = Path.Combine(folderBrowserDialog.SelectedPath, SrvSettings.GetSetting("service.folderName").ToString());
                // Setting the text raises TextBox_TextChanged, which re-runs CheckBtnExportEnable.
                txtDestinationFolder.Text = Path.Combine(folderBrowserDialog.SelectedPath, SrvSettings.GetSetting("service.folderName").ToString());
                // After a folder is picked, focus moves to export. Whether that button is enabled
                // has already been decided by the text-change handler.
                btnExport.Focus();
            }
        }

        /// <summary>
        /// Handles the text changed event of text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            // The designer wires this handler to both text boxes. The password box is wired
            // through two events, so a change can run the check twice. Running it twice gives the
            // same result.
            CheckBtnExportEnable();
        }

        /// <summary>
        /// Method to enable or disable export button on the basis of inputted data
        /// </summary>
        /// <returns></returns>
        bool CheckBtnExportEnable()
        {
            // The password is tested as typed, so spaces count. The folder text is trimmed first.
            if ((string.IsNullOrEmpty(txtPassword.Text) == false) && (string.IsNullOrEmpty(txtDestinationFolder.Text.Trim()) == false))
            {
                btnExport.Enabled = true;
            }
            else
            {
                btnExport.Enabled = false;
            }

            // btnExport_Click uses the return value as its guard, so the same rule decides both
            // the button state and whether export proceeds.
            return btnExport.Enabled;
        }

        /// <summary>
        /// Method to validate the entered path
        /// </summary>
        /// <param name="ErrorCode"></param>
        /// <returns></returns>
        bool ValidPath(out string ErrorCode)
        {
            // Starts empty, and the value stays empty when validation passes.
            ErrorCode = "";

            if (string.IsNullOrEmpty(txtDestinationFolder.Text.Trim()) == false)
            {
                // Drive and folder name are read again from the current device on each check, not
                // taken from what InitializeControl saw.
                string strCloudBackupFolder = String.Format(CLOUD_BACKUP_PATH,
                    HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString(),
                    HostController.Instance.CurrentDevice.GetSetting("CloudBackup_FolderName").ToString());

                // Checks the folder the user picked, not the path with the service folder name
                // added.
                if (Directory.Exists(folderBrowserDialog.SelectedPath) == false)
                {
                    // Folder does not exist
                    ErrorCode = "413";
                    // The folder the user picked no longer exists.
                    return false;
                }

                // Rejects any destination whose text contains the device backup root, including
                // its subfolders.
                if (txtDestinationFolder.Text.Contains(strCloudBackupFolder) == true)
                {
                    // Invalid destination - Folder exists on Cloud Backup folder on Device
                    ErrorCode = "413";
                    // A plain text containment test, so case and separator differences in the path
                    // affect whether it matches.
                    return false;
                }

                // The source service folder must still exist at export time.
                if (Directory.Exists(serviceFolderPath) == false)
                {
                    // Selected Service Folder Not exists in the device
                    ErrorCode = "411";
                    // Validation fails because the source folder on the device is missing, not the
                    // destination.
                    return false;
                }

                // All three checks passed, and ErrorCode stays empty.
                return true;
            }

            // An empty destination is reported as 413.
            ErrorCode = "413";
            return false;
        }

        /// <summary>
        /// Each font is rebuilt from its name and size only. This constructor creates a
        /// regular-style font, so any bold or other style a child had is not carried over.
        /// </summary>
        private void SetFontFactorDPIChange(float currentScaleFactor)
        {
            // Only direct children are rescaled. Each call multiplies the current size again, so
            // 9pt at a factor of 1.25 becomes 11.25pt.
            foreach (Control ctrl in Controls)
            {
                // For example, a 9pt control at factor 1.25 becomes 11.25pt.
                ctrl.Font = new System.Drawing.Font(ctrl.Font.Name, ctrl.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            }
        }

        #region Designer Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Container components are disposed only when disposing is true and the container
            // exists. base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNumberOfItems = new System.Windows.Forms.Label();
            this.pictBoxLock = new System.Windows.Forms.PictureBox();
            this.lblMostUpdated = new System.Windows.Forms.Label();
            this.pnlSeperator = new System.Windows.Forms.Panel();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblExportTo = new System.Windows.Forms.Label();
            this.txtPassword = new Selletor.CloudBackup.Common.CustomTextBox();
            this.txtDestinationFolder = new Selletor.CloudBackup.Common.CustomTextBox();
            this.btnSelectFolder = new Selletor.CloudBackup.Common.ImageButton();
            this.btnExport = new Selletor.CloudBackup.Common.ImageButton();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlError = new System.Windows.Forms.Panel();
            this.lblError = new System.Windows.Forms.Label();
            this.lblInfo_2 = new Selletor.CloudBackup.Common.LabelBold();
            this.lblInfo_1 = new Selletor.CloudBackup.Common.LabelBold();
            this.lblInfo_1_Normal = new System.Windows.Forms.Label();
            this.lblInfo_2_NormalPart = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLock)).BeginInit();
            this.pnlError.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNumberOfItems
            // 
            this.lblNumberOfItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNumberOfItems.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumberOfItems.Location = new System.Drawing.Point(13, 12);
            this.lblNumberOfItems.Name = "lblNumberOfItems";
            this.lblNumberOfItems.Size = new System.Drawing.Size(522, 34);
            this.lblNumberOfItems.TabIndex = 0;
            this.lblNumberOfItems.Text = "label1";
            this.lblNumberOfItems.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pictBoxLock
            // 
            this.pictBoxLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxLock.Image = global::SelleTor.CloudCatcher.Properties.Resources.DataExportPane_LockImage;
            this.pictBoxLock.Location = new System.Drawing.Point(550, 18);
            this.pictBoxLock.Name = "pictBoxLock";
            this.pictBoxLock.Size = new System.Drawing.Size(89, 101);
            this.pictBoxLock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictBoxLock.TabIndex = 1;
            this.pictBoxLock.TabStop = false;
            // 
            // lblMostUpdated
            // 
            this.lblMostUpdated.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMostUpdated.AutoSize = true;
            this.lblMostUpdated.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMostUpdated.Location = new System.Drawing.Point(13, 49);
            this.lblMostUpdated.Name = "lblMostUpdated";
            this.lblMostUpdated.Size = new System.Drawing.Size(38, 14);
            this.lblMostUpdated.TabIndex = 2;
            this.lblMostUpdated.Text = "label1";
            // 
            // pnlSeperator
            // 
            this.pnlSeperator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeperator.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.SeparatorLine;
            this.pnlSeperator.Location = new System.Drawing.Point(7, 157);
            this.pnlSeperator.Name = "pnlSeperator";
            this.pnlSeperator.Size = new System.Drawing.Size(648, 1);
            this.pnlSeperator.TabIndex = 4;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(13, 195);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(38, 14);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "label1";
            // 
            // lblExportTo
            // 
            this.lblExportTo.AutoSize = true;
            this.lblExportTo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExportTo.Location = new System.Drawing.Point(13, 226);
            this.lblExportTo.Name = "lblExportTo";
            this.lblExportTo.Size = new System.Drawing.Size(38, 14);
            this.lblExportTo.TabIndex = 6;
            this.lblExportTo.Text = "label1";
            // 
            // txtPassword
            // 
            this.txtPassword.IsPassword = true;
            this.txtPassword.IsReadOnly = false;
            this.txtPassword.Location = new System.Drawing.Point(251, 188);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(248, 28);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.WatermarkText = null;            
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            this.txtPassword.TextBox_TextChanged += new Selletor.CloudBackup.Common.CustomTextBox.CustomTextBox_TextChanged(this.txtPassword_TextChanged);
            // 
            // txtDestinationFolder
            // 
            this.txtDestinationFolder.BackColor = System.Drawing.Color.White;
            this.txtDestinationFolder.Enabled = false;
            this.txtDestinationFolder.IsPassword = false;
            this.txtDestinationFolder.IsReadOnly = true;
            this.txtDestinationFolder.Location = new System.Drawing.Point(251, 219);
            this.txtDestinationFolder.Name = "txtDestinationFolder";
            this.txtDestinationFolder.PasswordChar = '\0';
            this.txtDestinationFolder.Size = new System.Drawing.Size(248, 28);
            this.txtDestinationFolder.TabIndex = 21;
            this.txtDestinationFolder.UseSystemPasswordChar = false;            
            this.txtDestinationFolder.WatermarkText = null;
            this.txtDestinationFolder.TextBox_TextChanged += new Selletor.CloudBackup.Common.CustomTextBox.CustomTextBox_TextChanged(this.txtPassword_TextChanged);
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectFolder.DownImage = null;
            this.btnSelectFolder.FlatAppearance.BorderSize = 0;
            this.btnSelectFolder.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelectFolder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectFolder.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectFolder.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton_small_Hover;
            this.btnSelectFolder.Image = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton_small_Normal;
            this.btnSelectFolder.Location = new System.Drawing.Point(505, 218);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton_small_Normal;
            this.btnSelectFolder.Size = new System.Drawing.Size(46, 30);
            this.btnSelectFolder.TabIndex = 1;
            this.btnSelectFolder.Text = "...";
            this.btnSelectFolder.UseVisualStyleBackColor = false;
            this.btnSelectFolder.Click += new System.EventHandler(this.lblSelectFolder_Click);
            // 
            // btnExport
            // 
            this.btnExport.AutoSize = true;
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.DownImage = null;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton_Hover;
            this.btnExport.Image = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            this.btnExport.Location = new System.Drawing.Point(251, 270);
            this.btnExport.Name = "btnExport";
            this.btnExport.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            this.btnExport.Size = new System.Drawing.Size(102, 37);
            this.btnExport.TabIndex = 2;
            this.btnExport.Text = global::SelleTor.CloudCatcher.Properties.Resources.DataExportPane_Export;
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // pnlError
            // 
            this.pnlError.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.InvalidUsrPasswordError;
            this.pnlError.Controls.Add(this.lblError);
            this.pnlError.Location = new System.Drawing.Point(4, 314);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(648, 30);
            this.pnlError.TabIndex = 85;
            this.pnlError.Visible = false;
            // 
            // lblError
            // 
            this.lblError.BackColor = System.Drawing.Color.Transparent;
            this.lblError.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblError.Location = new System.Drawing.Point(13, 7);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(617, 16);
            this.lblError.TabIndex = 7;
            this.lblError.Text = "label1";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInfo_2
            // 
            this.lblInfo_2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo_2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo_2.Location = new System.Drawing.Point(14, 136);
            this.lblInfo_2.Name = "lblInfo_2";
            this.lblInfo_2.Size = new System.Drawing.Size(600, 15);
            this.lblInfo_2.TabIndex = 87;
            this.lblInfo_2.Text = "labelBold1";
            // 
            // lblInfo_1
            // 
            this.lblInfo_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo_1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo_1.Location = new System.Drawing.Point(13, 74);
            this.lblInfo_1.Name = "lblInfo_1";
            this.lblInfo_1.Size = new System.Drawing.Size(522, 20);
            this.lblInfo_1.TabIndex = 88;
            this.lblInfo_1.Text = "label1";
            this.lblInfo_1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblInfo_1_Normal
            // 
            this.lblInfo_1_Normal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo_1_Normal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo_1_Normal.Location = new System.Drawing.Point(13, 93);
            this.lblInfo_1_Normal.Name = "lblInfo_1_Normal";
            this.lblInfo_1_Normal.Size = new System.Drawing.Size(522, 14);
            this.lblInfo_1_Normal.TabIndex = 89;
            this.lblInfo_1_Normal.Text = "label1";
            // 
            // lblInfo_2_NormalPart
            // 
            this.lblInfo_2_NormalPart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo_2_NormalPart.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo_2_NormalPart.Location = new System.Drawing.Point(13, 116);
            this.lblInfo_2_NormalPart.Name = "lblInfo_2_NormalPart";
            this.lblInfo_2_NormalPart.Size = new System.Drawing.Size(522, 14);
            this.lblInfo_2_NormalPart.TabIndex = 90;
            this.lblInfo_2_NormalPart.Text = "label1";
            // 
            // DataExportPane
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblInfo_2_NormalPart);
            this.Controls.Add(this.lblInfo_1_Normal);
            this.Controls.Add(this.lblInfo_1);
            this.Controls.Add(this.lblInfo_2);
            this.Controls.Add(this.pnlError);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnSelectFolder);
            this.Controls.Add(this.txtDestinationFolder);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblExportTo);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.pnlSeperator);
            this.Controls.Add(this.lblMostUpdated);
            this.Controls.Add(this.pictBoxLock);
            this.Controls.Add(this.lblNumberOfItems);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Name = "DataExportPane";
            this.Size = new System.Drawing.Size(655, 375);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLock)).EndInit();
            this.pnlError.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        private Label lblNumberOfItems;
        private PictureBox pictBoxLock;
        private Label lblMostUpdated;
        private Panel pnlSeperator;
        private Label lblPassword;
        private Label lblExportTo;
        /// <summary>
        /// Its typed text is written into the device password only for the duration of an export.
        /// </summary>
        private CustomTextBox txtPassword;
        /// <summary>
        /// Disabled and read-only in the designer, so only the folder button and code that clears
        /// it change its text.
        /// </summary>
        private CustomTextBox txtDestinationFolder;
        private ImageButton btnSelectFolder;
        /// <summary>
        /// Enabled only through CheckBtnExportEnable, except when setUIDisbale or a failed
        /// validation turns it off directly.
        /// </summary>
        private ImageButton btnExport;
        /// <summary>
        /// The picked path is combined with the service folder name to form destPath.
        /// </summary>
        private FolderBrowserDialog folderBrowserDialog;
        /// <summary>
        /// Hidden by the constructor, InitializeControl, setUIDisbale and successful validation. It
        /// is shown only for validation or export errors.
        /// </summary>
        private Panel pnlError;
        private LabelBold lblInfo_2;
        private Label lblError;
        private LabelBold lblInfo_1;
        private Label lblInfo_1_Normal;
        private Label lblInfo_2_NormalPart;


    }
}
