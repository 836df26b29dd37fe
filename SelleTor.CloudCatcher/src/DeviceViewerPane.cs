/*
 * Shows the host's drives as selectable rows, lets the user choose one and optionally set a Lock
 * Mode password, and then hands control back to the parent by raising an "Explore" or
 * "SetupDevice" control-button action. SetDevices is the entry point: it clears
 * HostController.Instance.CurrentDevice and builds either the setup layout or the explore layout.
 * Both layouts use AddDeviceControl, which fills pnlDevices, selects the first row and sizes the
 * list and its scrollbar. Row clicks change selectedDevice and CurrentDevice. btnNext_Click then
 * runs isValid, which checks the passwords and prepares the backup folder, before CallSetupDevice
 * writes the settings and raises the action. The fields selectedDevice, isDeviceProtectionChecked
 * and isExploreUI carry state between these handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using SelleTor.CloudCatcher.Properties;

using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.DeviceInterface;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.ExceptionBlock;

namespace SelleTor.CloudCatcher
{
    public partial class DeviceViewerPane : JALREMEXControlBase
    {
        #region Members

        /// <summary>
        /// True after SetDevices(true), or after InitializeControl finds drives but none of them
        /// configured.
        /// </summary>
        public bool IsForDeviceSetup { get { return isForDeviceSetup; } }
        /// <summary>
        /// The highlighted row. AddDeviceControl sets it to the first listed drive and row clicks
        /// change it. It stays null until a list containing at least one drive has been built.
        /// </summary>
        public DeviceControl SelectedDevice
        { get { return selectedDevice; } }

        /// <summary>
        /// Set to true by AddDeviceControl when a listed device has at least one service setting.
        /// Nothing in this class sets it back to false.
        /// </summary>
        public bool HasConfiguredDevices { get { return hasConfiuguredDevice; } }

        /// <summary>
        /// Format for the backup folder: argument 0 is the drive value and argument 1 is the folder
        /// name, each followed by the platform separator. On Windows, "E:" and "Backup" give
        /// "E:\Backup\".
        /// </summary>
        private static readonly string CLOUD_BACKUP_PATH = "{0}" + Path.DirectorySeparatorChar + "{1}" + Path.DirectorySeparatorChar;
        private const float defaultDPI = 96;
        private DeviceControl selectedDevice = null;
        /// <summary>
        /// When true, Next opens the selected device rather than configuring it. Only the
        /// several-configured-devices branch sets it, and SetDevices clears it.
        /// </summary>
        private bool isExploreUI = false;
        /// <summary>
        /// Mirrors the Lock Mode check box. isValid demands matching non-empty passwords only while
        /// this is true.
        /// </summary>
        private bool isDeviceProtectionChecked = false;
        private bool isForDeviceSetup = false;
        private bool hasConfiuguredDevice = false;
        #endregion

        #region Methods

        /// <summary>
        /// Entry point for showing the pane. The flag chooses between the setup layout and the
        /// explore layout.
        /// </summary>
        public void SetDevices(bool isForDevicesetup)
        {
            isForDeviceSetup = isForDevicesetup;
            isExploreUI = false;

            // Cleared so that CurrentDevice afterwards holds only a device chosen during this
            // pass, either by AddDeviceControl or by the single-configured branch.
            HostController.Instance.CurrentDevice = null;

            if (isForDevicesetup)
            {
                InitializeControlForDeviceSetup();
            }
            else
            {
                InitializeControl();
            }

        }

        /// <summary>
        /// Lists every drive whatever its configuration, shows the collapsed Advanced section, and
        /// labels Next for setup. With no drives, the list is emptied and the rest of the layout
        /// stays as it was.
        /// </summary>
        private void InitializeControlForDeviceSetup()
        {
            pnlDevices.Controls.Clear();
            if (HostController.Instance.GetDriveLettersCollection().Count != 0)
            {
                AddDeviceControl(false);
                pnlAdvanced.Visible = true;
                pnlAdvancedSettings.Visible = false;
                // Placed after AddDeviceControl because that call resizes pnlDeviceOuter. Next
                // ends up 50 px below the list's bottom edge.
                btnNext.Top = pnlDeviceOuter.Top + pnlDeviceOuter.Height + 50;

                btnNext.BringToFront();

                // Matches the collapsed state just shown, so the first click on Advanced expands
                // the section.
                isAdvancePanelClosed = true;
                btnNext.Text = Resources.DeviceViewerPane_btnNext_Text;
                // The prompt depends on how many drives the host reports: one message for several
                // drives, another for a single drive.
                if (HostController.Instance.GetDriveLettersCollection().Count > 1)
                {
                    lblSelectDeviceMessage.Text = Resources.DeviceViewerPane_lblSelectDeviceMessage_UnConfigured_Multi;
                }
                else
                {
                    lblSelectDeviceMessage.Text =
                        Resources.DeviceViewerPane_lblSelectDeviceMessage_UnConfigured_Single;
                }
            }
        }

        #endregion

        #region Construtors, Destructors & Related
        private bool isAdvancePanelClosed = true;
        /// <summary>
        /// Order matters. InitializeComponent creates the controls, SetCaptions replaces the
        /// designer texts with resource strings, the scrollbar stays hidden until a list has more
        /// than three rows, and fonts are scaled last.
        /// </summary>
        public DeviceViewerPane()
        {
            InitializeComponent();

            SetCaptions();

            scrollDeviceSelectionPane.Enabled = false;
            scrollDeviceSelectionPane.Visible = false;
            SetFontFactorDPIChange(Common.CurrentScaleFactor);
        }
        /// <summary>
        /// Multiplies font sizes by the scale factor: a 9 pt font at factor 1.25 becomes 11.25 pt.
        /// The loop reaches only direct children of this control, so nested labels and the button
        /// are rescaled by name. Each call reads the current size, so calling it again compounds
        /// the scaling.
        /// </summary>
        private void SetFontFactorDPIChange(float currentScaleFactor)
        {
            foreach (Control c in this.Controls)
            {
                if (c != null)
                {
                    c.Font = new Font(c.Font.Name, c.Font.Size * currentScaleFactor, GraphicsUnit.Point);
                }
            }
            btnNext.Font = new Font(btnNext.Font.Name, btnNext.Font.Size * currentScaleFactor, GraphicsUnit.Point);
            lblAdvanced.Font = new Font(lblAdvanced.Font.Name, lblAdvanced.Font.Size * currentScaleFactor, GraphicsUnit.Point);
            // Uses the overload that takes a FontStyle, so this label stays bold. The other lines
            // use the GraphicsUnit overload.
            lblImportant.Font = new Font(lblImportant.Font.Name, lblImportant.Font.Size * currentScaleFactor, lblImportant.Font.Style);
            lblImportant_2.Font = new Font(lblImportant_2.Font.Name, lblImportant_2.Font.Size * currentScaleFactor, GraphicsUnit.Point);
            lblInfo_1.Font = new Font(lblInfo_1.Font.Name, lblInfo_1.Font.Size * currentScaleFactor, GraphicsUnit.Point);
            lblInfo_2.Font = new Font(lblInfo_2.Font.Name, lblInfo_2.Font.Size * currentScaleFactor, GraphicsUnit.Point);
            lblPasswordError.Font = new Font(lblPasswordError.Font.Name, lblPasswordError.Font.Size * currentScaleFactor, GraphicsUnit.Point);
        }

        /// <summary>
        /// Replaces the designer texts with resource strings and lays out the Lock Mode heading and
        /// its description.
        /// </summary>
        private void SetCaptions()
        {
            lblSelectDeviceMessage.Text = Resources.DeviceViewerPane_lblSelectDeviceMessage_Configured;

            lblInsertNewDeviceMsg.Text = Resources.DeviceViewerPane_lblInsertNewDeviceMsg_Text;

            lblAdvanced.Text = Resources.DeviceViewerPane_lblAdvanced_Text;

            lblPasswordProtect.Text = Resources.DeviceViewer_lblPasswordProtect_Text;
            txtPassword.Text = Resources.DeviceViewer_txtPassword_Hint;
            txtRePassword.Text = Resources.DeviceViewer_txtRePassword_Hint;
            lblInfo_1.Text = Resources.DeviceViewerPane_lblLockModeInfo_Text_1;
            lblInfo_2.Text = Resources.DeviceViewerPane_lblLockModeInfo_Text_2;
            lblImportant.Text = Resources.DeviceViewer_lblImportant_Text;
            lblImportant_2.Text = Resources.DeviceViewer_lblImportant_Text_2;
            lblPasswordProtect.Text = Resources.DeviceViewer_lblPasswordProtect_Text;
            lblPasswordProtect_2.Text = Resources.DeviceViewer_lblPasswordProtect_Text1;
            // Places the description 1 px to the right of the heading and sizes it to end 10 px
            // before the password box. Example: heading at X 25 with width 77 puts the description
            // at X 103, and a box at X 400 gives width 400 - 103 - 10 = 287.
            lblPasswordProtect_2.Location = new Point(lblPasswordProtect.Location.X + lblPasswordProtect.Width + 1, lblPasswordProtect_2.Location.Y);
            lblPasswordProtect_2.Width = pnlTxtBox_CurrentPassword_Center.Location.X - lblPasswordProtect_2.Location.X - 10;
        }

        /// <summary>
        /// Explore path. It gathers drives whose "device.isConfigured" setting reads "true" in any
        /// letter case. Several matches: list only those and enter explore mode. One match: list
        /// it, make it current and raise "Explore" at once. None: fall back to the setup layout.
        /// </summary>
        private void InitializeControl()
        {
            pnlDevices.Controls.Clear();
            // Refreshes the Lock Mode info texts before the layout is chosen.
            SetInfoText();
            if (HostController.Instance.GetDriveLettersCollection().Count != 0)
            {
                List<DeviceSettings> configuredDevices = new List<DeviceSettings>();
                foreach (string driveLetter in HostController.Instance.GetDriveLettersCollection())
                {

                    DeviceSettings device = HostController.Instance.GetDevice(driveLetter);

                    if (device.GetSetting("device.isConfigured").ToString().ToLower() == "true")
                    {
                        configuredDevices.Add(device);
                    }
                }
                if (configuredDevices != null && configuredDevices.Count != 0)
                {
                    // The Advanced password section is hidden, since Next opens a device here
                    // rather than configuring one.
                    pnlAdvanced.Visible = false;
                    btnNext.Text = Resources.DeviceViewerPane_btnNext_Text_Configured;
                    lblInsertNewDeviceMsg.Visible = false;
                    if (configuredDevices.Count > 1)
                    {
                        lblSelectDeviceMessage.Text = Resources.DeviceViewerPane_lblSelectDeviceMessage_Configured;
                        AddDeviceControl(true);
                        isExploreUI = true;
                        btnNext.Top = pnlDeviceOuter.Top + pnlDeviceOuter.Height + 50;
                        // Centres Next under the list. Example: list left 4 and width 631, button
                        // width 95: 4 + 315 - 47 = 272.
                        btnNext.Location = new Point(pnlDeviceOuter.Left + (pnlDeviceOuter.Width / 2) - btnNext.Width / 2, btnNext.Location.Y);
                        btnNext.BringToFront();
                    }
                    else//one device configured
                    {
                        if (!isForDeviceSetup)
                        {
                            AddDeviceControl(true);
                            // Looks the device up again by its drive letter, so CurrentDevice
                            // holds the host's own instance for that letter.
                            DeviceSettings device =
                                HostController.Instance.GetDevice(
                                    configuredDevices[0].GetSetting("device.driveletter").ToString());
                            HostController.Instance.CurrentDevice = device;
                            btnNext.Top = pnlDeviceOuter.Top + pnlDeviceOuter.Height + 50;
                            btnNext.Location = new Point(pnlDeviceOuter.Left + (pnlDeviceOuter.Width / 2) - btnNext.Width / 2, btnNext.Location.Y);
                            // Raising "Explore" here means that with a single configured device
                            // the parent goes straight on without waiting for Next.
                            ControlButtonsClickEventHandler arg = new ControlButtonsClickEventHandler();
                            arg.Action = "Explore";
                            OnControlButtonClick(this, arg);
                        }
                    }
                }
                else
                {
                    // No configured device found: this builds the same layout as
                    // InitializeControlForDeviceSetup and also sets isForDeviceSetup, so
                    // IsForDeviceSetup reports the change.
                    AddDeviceControl(false);
                    pnlAdvanced.Visible = true;
                    pnlAdvancedSettings.Visible = false;
                    btnNext.Top = pnlDeviceOuter.Top + pnlDeviceOuter.Height + 50;
                    btnNext.BringToFront();
                    isAdvancePanelClosed = true;
                    isForDeviceSetup = true;
                    btnNext.Text = Resources.DeviceViewerPane_btnNext_Text;
                    if (HostController.Instance.GetDriveLettersCollection().Count > 1)
                    {
                        lblSelectDeviceMessage.Text = Resources.DeviceViewerPane_lblSelectDeviceMessage_UnConfigured_Multi;
                    }
                    else
                    {
                        lblSelectDeviceMessage.Text = Resources.DeviceViewerPane_lblSelectDeviceMessage_UnConfigured_Single;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the three Lock Mode info texts from resources.
        /// </summary>
        private void SetInfoText()
        {
            lblInfo_1.Text = Resources.DeviceViewerPane_lblLockModeInfo_Text_1;
            lblInfo_2.Text = Resources.DeviceViewerPane_lblLockModeInfo_Text_2;
            lblImportant.Text = Resources.DeviceViewer_lblImportant_Text;
        }

        /// <summary>
        /// Rebuilds the rows inside pnlDevices. The flag limits the list to drives whose
        /// "device.isConfigured" setting equals "true". Each drive gets a DeviceControl followed by
        /// a one-pixel separator, both docked to the top. It then selects the first drive and sizes
        /// the list either to fit all rows or to three rows with the custom scrollbar.
        /// </summary>
        private void AddDeviceControl(bool configuredDevice)
        {
            int count = 0;
            int height = 0;
            int selected_height = 0;
            List<string> driveLetters = Selletor.CloudBackup.Host.HostController.Instance.GetDriveLettersCollection();
            // Walks the drive letters from last to first, so the row for the first drive in the
            // collection is added last.
            for (int i = driveLetters.Count - 1; i >= 0; i--)
            {
                string driveLetter = driveLetters[i];
                DeviceSettings deviceSettings = Selletor.CloudBackup.Host.HostController.Instance.GetDevice(driveLetter);

                // With the flag false every drive passes; with it true only drives whose setting
                // equals the string "true" exactly.
                if (!configuredDevice || (deviceSettings.GetSetting("device.isConfigured")).Equals("true"))
                {
                    if (deviceSettings.ServiceSettings != null && deviceSettings.ServiceSettings.Count > 0)
                    {
                        hasConfiuguredDevice = true;
                    }
                    #region PictureBoxSeparatorTop
                    PictureBox pb = new PictureBox();
                    pb.Image = Resources.SeparatorLine;
                    pb.Height = 1;
                    pb.Dock = DockStyle.Top;
                    #endregion

                    DeviceControl deviceControl = new DeviceControl(deviceSettings);
                    // The row name combines the volume label and drive letter.
                    // ctrl_ControlButtons_Click uses this name to tell rows apart.
                    System.IO.DriveInfo dInfo = new System.IO.DriveInfo(deviceSettings.GetSetting("device.driveletter").ToString());
                    deviceControl.Name = dInfo.VolumeLabel + "(" + driveLetter + ")";
                    deviceControl.ControlButtons_Click += new ControlButtonsClickHandler(ctrl_ControlButtons_Click);
                    deviceControl.Dock = DockStyle.Top;

                    // height sums every row plus 2 px. selected_height keeps only the latest row's
                    // height plus 2, plus the separator added below. A 30 px row gives
                    // selected_height 33.
                    height = height + deviceControl.Height + 2;
                    selected_height = deviceControl.Height + 2;
                    pnlDevices.Controls.Add(deviceControl);

                    #region PictureBoxSeparatorBottom
                    PictureBox pb1 = new PictureBox();
                    pb1.Image = Resources.SeparatorLine;
                    pb1.Height = 1;
                    selected_height = selected_height + pb1.Height;
                    pb1.Dock = DockStyle.Top;
                    pnlDevices.Controls.Add(pb1);
                    #endregion

                    count++;
                    // Every row starts unselected; exactly one is selected after the loop.
                    deviceControl.IsSelected = false;
                }
            }
            if (pnlDevices.Controls.Count > 0)
            {
                // The last control added is a separator, so the one before it is the last
                // DeviceControl added. Because of the reverse walk, that is the first drive in the
                // collection.
                Control firstControl = pnlDevices.Controls[pnlDevices.Controls.Count - 2];
                if (!(firstControl is DeviceControl))
                {
                    firstControl = pnlDevices.Controls[driveLetters.Count - 1];
                }
                if (firstControl != null && firstControl is DeviceControl)
                {
                    DeviceControl firstDevice = (DeviceControl)firstControl;
                    if (firstDevice != null)
                    {
                        // Selecting the first row also makes its settings the host's current
                        // device and this pane's selectedDevice.
                        firstDevice.IsSelected = true;
                        HostController.Instance.CurrentDevice = (DeviceSettings)firstDevice.Device;
                        selectedDevice = firstDevice;
                    }
                }
            }
            // More than three rows: the list is limited to three rows' height and the custom
            // scrollbar is shown. Example: selected_height 33 gives 33 * 3 + 2 = 101, the outer
            // panel 106, then the inner panel 106 - 12 = 94.
            if (count > 3)
            {
                pnlDevices.AutoSize = false;
                pnlDeviceOuter.AutoSize = false;
                pnlDevices.Height = (selected_height) * 3 + 2;
                pnlDeviceOuter.Height = pnlDevices.Height + 5;
                pnlDevices.Height = pnlDeviceOuter.Height - 12;
                // The insert-device message sits 3 px below the list, and the Advanced section 20
                // px below it.
                lblInsertNewDeviceMsg.Top = pnlDeviceOuter.Top + pnlDeviceOuter.Height + 3;
                pnlAdvanced.Top = pnlDeviceOuter.Top + pnlDeviceOuter.Height + 20;
                scrollDeviceSelectionPane.Visible = true;
                scrollDeviceSelectionPane.Enabled = true;
                InitializeScrollBarControl(count);
            }
            else
            {
                // Three rows or fewer: everything fits. Example: two 30 px rows give height 64, so
                // pnlDevices becomes 73 px and pnlDeviceOuter 78 px.
                scrollDeviceSelectionPane.Visible = false;
                scrollDeviceSelectionPane.Enabled = false;
                pnlDevices.Width = pnlDeviceOuter.Width - (12);
                pnlDevices.Height = (height) + 9;
                pnlDeviceOuter.Height = pnlDevices.Height + 5;
                lblInsertNewDeviceMsg.Top = pnlDeviceOuter.Top + pnlDeviceOuter.Height + 3;
                pnlAdvanced.Top = pnlDeviceOuter.Top + pnlDeviceOuter.Height + 20;
            }
        }

        /// <summary>
        /// Maps the custom scrollbar onto the panel's own scroll range and subscribes handlers that
        /// keep the two positions in step, whether the scrollbar is dragged, the panel scrolls or
        /// the mouse wheel turns.
        /// </summary>
        private void InitializeScrollBarControl(int count)
        {
            scrollDeviceSelectionPane.Height = pnlDevices.Height + 9;
            scrollDeviceSelectionPane.Minimum = 0;
            // The range ends 25 px short of the scrollable content height, which matches the
            // LargeChange set next.
            scrollDeviceSelectionPane.Maximum = pnlDevices.DisplayRectangle.Height - 25;
            scrollDeviceSelectionPane.LargeChange = 25;
            scrollDeviceSelectionPane.SmallChange = 10;
            pnlDevices.VerticalScroll.Maximum = scrollDeviceSelectionPane.Maximum;
            pnlDevices.VerticalScroll.Minimum = 0;
            pnlDevices.VerticalScroll.LargeChange = scrollDeviceSelectionPane.LargeChange;
            pnlDevices.VerticalScroll.SmallChange = scrollDeviceSelectionPane.SmallChange;
            // AutoScrollPosition.Y is zero or negative, so it is zero when the list has just been
            // built.
            scrollDeviceSelectionPane.Value = pnlDevices.AutoScrollPosition.Y;
            scrollDeviceSelectionPane.Scroll -= null;
            scrollDeviceSelectionPane.Scroll += new EventHandler(scrollDeviceSelectionPane_Scroll);
            pnlDevices.Scroll += new ScrollEventHandler(pnlDevices_Scroll);
            pnlDevices.MouseWheel += new MouseEventHandler(pnlDevices_MouseWheel);
        }

        /// <summary>
        /// AutoScrollPosition reports offsets as negative numbers, so the absolute value is the
        /// scrollbar position.
        /// </summary>
        private void pnlDevices_MouseWheel(object sender, MouseEventArgs e)
        {
            scrollDeviceSelectionPane.Value = Math.Abs(pnlDevices.AutoScrollPosition.Y);
        }

        private void pnlDevices_Scroll(object sender, ScrollEventArgs e)
        {
            // Same sync as the wheel handler, for scrolls raised by the panel itself.
            scrollDeviceSelectionPane.Value = Math.Abs(pnlDevices.AutoScrollPosition.Y);
        }

        /// <summary>
        /// Opposite direction: the setter takes a positive offset. Invalidate and DoEvents let the
        /// scrollbar and rows repaint while the thumb is dragged.
        /// </summary>
        private void scrollDeviceSelectionPane_Scroll(object sender, EventArgs e)
        {
            pnlDevices.AutoScrollPosition = new Point(0, scrollDeviceSelectionPane.Value);
            scrollDeviceSelectionPane.Invalidate();
            Application.DoEvents();
        }

        /// <summary>
        /// Handles a row's button events. A click on the row that is already selected is ignored.
        /// Exceptions are only logged, so a failed selection leaves the previous state in place.
        /// </summary>
        private void ctrl_ControlButtons_Click(object sender, ControlButtonsClickEventHandler e)
        {
            try
            {
                DeviceControl selectedDeviceControl = (DeviceControl)sender;
                if (selectedDevice == selectedDeviceControl)
                {
                    return;
                }
                // Makes the clicked row the selected and current device and clears selection on
                // every other DeviceControl, compared by name.
                if (e.Action == "Selected")
                {
                    selectedDevice = selectedDeviceControl;
                    HostController.Instance.CurrentDevice = (DeviceSettings)selectedDevice.Device;
                    foreach (Control ctrl in pnlDevices.Controls)
                    {
                        if (ctrl.GetType() == selectedDeviceControl.GetType() &&
                            ctrl.Name != selectedDeviceControl.Name)
                        {
                            ((DeviceControl)ctrl).IsSelected = false;
                        }
                    }
                    // Setting the flag and then calling the toggle always ends in the unchecked
                    // state. Switching devices therefore turns Lock Mode off and empties both
                    // password boxes.
                    isDeviceProtectionChecked = true;
                    picBoxPasswordProtect_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// In explore mode Next opens the selected device. Otherwise the device is validated and
        /// configured. An already configured device first needs confirmation in a popup, and setup
        /// then continues in frmLockModeConfirmation_OnConfirmationDone.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            ControlButtonsClickEventHandler arg = new ControlButtonsClickEventHandler();
            if (isExploreUI)
            {
                DeviceSettings device =
                                HostController.Instance.GetDevice(
                                    selectedDevice.Device.GetSetting("device.driveletter").ToString());
                HostController.Instance.CurrentDevice = device;
                arg.Action = "Explore";
                OnControlButtonClick(this, arg);
            }
            else
            {
                #region Configure
                // Reconfiguring a configured device goes through the confirmation popup. A new
                // device is set up directly once isValid passes.
                if (selectedDevice.Device.GetSetting("device.isConfigured").ToString().Equals("true"))//if already configured
                {
                    if (isValid())
                    {
                        LockModeConfirmationForm frmLockModeConfirmation = new LockModeConfirmationForm();

                        frmLockModeConfirmation.OnConfirmationDone +=
                            new LockModeConfirmationForm.ConfirmationDone(frmLockModeConfirmation_OnConfirmationDone);
                        ((ISCBUPluginVisible)this.ParentForm).ShowPopUpForm(frmLockModeConfirmation, true, true);
                    }
                }
                else
                {
                    if (isValid())
                    {
                        CallSetupDevice(arg);
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Writes the password, the mode and the application culture into the selected device's
        /// settings, makes the matching host device current, and raises "SetupDevice".
        /// </summary>
        private void CallSetupDevice(ControlButtonsClickEventHandler arg)
        {
            selectedDevice.Device.SetSetting("device.password", txtPassword.Text);
            // Mode is "locked" whenever a password is present. isValid empties txtPassword when
            // Lock Mode is unchecked, so that case stores an empty password and "Unlocked".
            if (!String.IsNullOrEmpty(txtPassword.Text))
            {
                selectedDevice.Device.SetSetting("device.mode", "locked");
            }
            else
            {
                selectedDevice.Device.SetSetting("device.mode", "Unlocked");
            }
            selectedDevice.Device.SetSetting("device.culture", HostController.Instance.AppSettings.GetSetting("app.culture").ToString());
            DeviceSettings device = HostController.Instance.GetDevice(selectedDevice.Device.GetSetting("device.driveletter").ToString());
            HostController.Instance.CurrentDevice = device;
            arg.Action = "SetupDevice";
            OnControlButtonClick(this, arg);
        }

        /// <summary>
        /// Closes the popup and continues setup only when the user confirmed.
        /// </summary>
        private void frmLockModeConfirmation_OnConfirmationDone(bool status, LockModeConfirmationForm frm)
        {
            frm.Hide();
            frm.Close();
            if (status == true)
            {
                ControlButtonsClickEventHandler arg = new ControlButtonsClickEventHandler();
                CallSetupDevice(arg);
            } 
        }

        /// <summary>
        /// Two stages. First the password rule: with Lock Mode on, both boxes must be non-empty and
        /// equal; with it off, the password is cleared and the check passes. A failure shows the
        /// error panel 3 px below Next. Second, if the backup folder is missing on the drive,
        /// enough free space is required before the folder is created. An existing folder needs no
        /// further check.
        /// </summary>
        private bool isValid()
        {
            bool isValid = false;
            pnlError.Visible = false;
            if (isDeviceProtectionChecked)
            {
                if (txtPassword.Text.Equals(txtRePassword.Text) && !String.IsNullOrEmpty(txtRePassword.Text) && !String.IsNullOrEmpty(txtPassword.Text))
                {
                    isValid = true;
                }
            }
            else
            {
                // This clearing is what makes CallSetupDevice store an empty password and mode
                // "Unlocked".
                txtPassword.Text = "";
                isValid = true;
            }
            if (!isValid)
            {
                pnlError.Visible = true;
                pnlError.Top = btnNext.Top + btnNext.Height + 3;
                lblPasswordError.Text = Resources.ResourceManager.GetString("Error_312");
            }
            else
            {
                DeviceSettings device = HostController.Instance.GetDevice(selectedDevice.Device.GetSetting("device.driveletter").ToString());
                string driveLetter = device.GetSetting("device.driveletter").ToString();
                DriveInfo dInfo = new DriveInfo(driveLetter);
                string label = dInfo.VolumeLabel.ToString();
                try
                {
                    string cloudbackupfolderName = Resources.ResourceManager.GetString("CloudBackup_FolderName");
                    if (!Directory.Exists(String.Format(CLOUD_BACKUP_PATH, driveLetter, cloudbackupfolderName)))
                    {
                        if (selectedDevice.Device != null)
                        {
                            DeviceManager dm = new DeviceManager();
                            // The free space from DeviceManager is compared against 900 * 1024 =
                            // 921600, in whatever unit GetFreeSpace returns.
                            Double MAX_SIZE_REQUIRED = 900 * 1024;
                            double freespaceAvailable = dm.GetFreeSpace((DeviceSettings)selectedDevice.Device);
                            if (freespaceAvailable < MAX_SIZE_REQUIRED)
                            {
                                isValid = false;
                                pnlError.Visible = true;
                                pnlError.BringToFront();
                                pnlError.Top = btnNext.Top + btnNext.Height + 3;
                                TextInfo cultInfo = CultureInfo.CurrentCulture.TextInfo;
                                // Title-cases the volume label for the message, so "MY DRIVE"
                                // shows as "My Drive".
                                label = cultInfo.ToTitleCase(label.ToLower());
                                lblPasswordError.Text = String.Format(Resources.ResourceManager.GetString("Error_FAT16"), label + " (" + driveLetter + ")");
                            }
                            else
                            {
                                // Created only when space is sufficient, so a passing check leaves
                                // the folder in place for setup.
                                Directory.CreateDirectory(String.Format(CLOUD_BACKUP_PATH, driveLetter, cloudbackupfolderName));
                            }
                        }
                    }
                }
                catch (IOException ioex)
                {
                    // Any IOException fails validation. The drive-specific message is shown only
                    // for this one exception text; other IO errors fail without changing the error
                    // label.
                    isValid = false;
                    if (ioex.Message.ToLower() == "the directory or file cannot be created.\r\n")
                    {
                        pnlError.Visible = true;
                        pnlError.BringToFront();
                        pnlError.Top = btnNext.Top + btnNext.Height + 3;
                        TextInfo cultInfo = CultureInfo.CurrentCulture.TextInfo;
                        label = cultInfo.ToTitleCase(label.ToLower());
                        lblPasswordError.Text = String.Format(Resources.ResourceManager.GetString("Error_FAT16"), label + " (" + driveLetter + ")");
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Toggles the Advanced section. Expanded, Next moves to the bottom of pnlAdvanced;
        /// collapsed, it moves 50 px below pnlAdvanced's top. In both cases the error panel follows
        /// 3 px below Next.
        /// </summary>
        private void picBoxCloseAdvanced_Click(object sender, EventArgs e)
        {
            if (isAdvancePanelClosed)
            {
                picBoxCloseAdvanced.Image = Resources.CloseAdvanced;
                isAdvancePanelClosed = false;
                pnlAdvancedSettings.Visible = true;
                btnNext.Top = pnlAdvanced.Top + pnlAdvanced.Height;
                pnlError.Top = btnNext.Top + btnNext.Height + 3;
            }
            else
            {
                picBoxCloseAdvanced.Image = Resources.OpenAdvanced;
                isAdvancePanelClosed = true;
                pnlAdvancedSettings.Visible = false;
                btnNext.Top = pnlAdvanced.Top + 50;
                btnNext.BringToFront();
                pnlError.Top = btnNext.Top + btnNext.Height + 3;
            }
        }

        /// <summary>
        /// Toggles Lock Mode. Unchecking disables both boxes, removes masking, empties them and
        /// then restores the hint texts. Checking enables them and focuses the first box, whose
        /// Enter handler removes the hint and masks input.
        /// </summary>
        private void picBoxPasswordProtect_Click(object sender, EventArgs e)
        {
            if (isDeviceProtectionChecked)
            {
                picBoxPasswordProtect.Image = Resources.ButtonCheckBoxNormal;
                txtPassword.Enabled = false;
                txtRePassword.Enabled = false;
                // Masking is switched off so the hint text that SetTxtPasswordUI restores is
                // readable.
                txtPassword.PasswordChar = default(char);
                txtPassword.UseSystemPasswordChar = false;
                txtRePassword.PasswordChar = default(char);
                txtRePassword.UseSystemPasswordChar = false;
                isDeviceProtectionChecked = false;
                txtPassword.Text = string.Empty;
                txtRePassword.Text = string.Empty;
                SetTxtPasswordUI(txtPassword);
                SetTxtPasswordUI(txtRePassword);
            }
            else
            {
                picBoxPasswordProtect.Image = Resources.CheckBoxwithCheckMarkNormal;
                isDeviceProtectionChecked = true;
                txtPassword.Enabled = true;
                txtRePassword.Enabled = true;
                SetTxtPasswordUI(txtPassword);
                SetTxtPasswordUI(txtRePassword);
                txtPassword.Focus();
            }
        }

        /// <summary>
        /// Shared by both password boxes. An empty box gets its own hint back, chosen by the
        /// control's Name, unmasked and greyed. A box with text gets the normal entry colours.
        /// </summary>
        private void txtPassword_Leave(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            if (txt.Text.Equals(string.Empty))
            {
                txt.PasswordChar = default(char);
                txt.UseSystemPasswordChar = false;
                txt.ForeColor = Color.FromArgb(230, 230, 230);
                if (txt.Name == "txtPassword")
                {
                    txt.Text = Resources.DeviceViewer_txtPassword_Hint;
                }
                else
                {
                    txt.Text = Resources.DeviceViewer_txtRePassword_Hint;
                }
                txt.BackColor = Color.LightGray;
                txt.ForeColor = Color.Gray;
                return;
            }
            txt.BackColor = Color.FromArgb(246, 246, 246);
            txt.ForeColor = Color.Black;
        }

        /// <summary>
        /// Shows the right hint in an empty box. A box still holding a hint gets a light grey
        /// background.
        /// </summary>
        private void SetTxtPasswordUI(TextBox txt)
        {
            if (txt.Text.Equals(string.Empty))
            {
                if (txt.Name == "txtRePassword")
                {
                    txt.Text = Resources.DeviceViewer_txtRePassword_Hint;
                }
                else
                {
                    txt.Text = Resources.DeviceViewer_txtPassword_Hint;
                }
                txt.BackColor = Color.FromArgb(246, 246, 246);
                txt.ForeColor = Color.Gray;
            }
            else
            {
                if (txt.Text == Resources.DeviceViewer_txtPassword_Hint || txt.Text == Resources.DeviceViewer_txtRePassword_Hint)
                {
                    txt.BackColor = Color.LightGray;
                }
                txt.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Masks input and removes the hint only when the box holds one of the two hint texts, so a
        /// typed password survives leaving and re-entering the box.
        /// </summary>
        private void txtPassword_Enter(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            txt.BackColor = Color.FromArgb(246, 246, 246);
            txt.ForeColor = Color.Black;
            txt.PasswordChar = '*';
            txt.UseSystemPasswordChar = true;
            if (txt.Text.Equals(Resources.DeviceViewer_txtPassword_Hint) || txt.Text.Equals(Resources.DeviceViewer_txtRePassword_Hint))
            {
                txt.Text = string.Empty;
            }
        }

        /// <summary>
        /// Clicking the heading label toggles Lock Mode just like clicking the check box image.
        /// </summary>
        private void lblPasswordProtect_Click(object sender, EventArgs e)
        {
            picBoxPasswordProtect_Click(sender, e);
        }
        #endregion
    }
}
