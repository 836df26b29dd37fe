/*
 * Shows one device as a clickable row: drive letter, total capacity, volume label and a backup
 * note, all read from the Settings object given to the constructor. The constructor builds the
 * layout, fills the labels once through InitializeUI, then scales every child control's font by
 * Common.CurrentScaleFactor. A click on the picture, any label or the background goes to one
 * handler, which marks the row selected, paints it with the selected background and white text,
 * and raises a "Selected" action through OnControlButtonClick. Hover and leave only swap the
 * background while the row is unselected.
 */
namespace SelleTor.CloudCatcher
{
    #region NameSpace

    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Selletor.CloudBackup.Common.DomainModel;
    using System.IO;
    using SelleTor.CloudCatcher.Properties;

    #endregion NameSpace

    /// <summary>
    ///   <para>Device Control</para>
    /// </summary>
    /// <remarks>
    ///   <para>responsible for  Device Control</para>
    /// </remarks>
    public partial class DeviceControl : JALREMEXControlBase
    {
        #region Private Member Variables
        private const float defaultDPI = 96f;
        #endregion Private Member Variables

        #region Properties

        /// <summary>
        /// gets or sets if control is selected
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            // The click handler only ever sets the flag to true, so clearing a selection has to go
            // through this setter, which repaints the row at once.
            set
            {
                isSelected = value;
                SetControlColor();
            }
        }

        /// <summary>
        /// Gets or sets Device Information
        /// </summary>
        public Settings Device
        {
            get { return device; }
            // Assigning a new Settings here does not refresh the labels, because InitializeUI
            // reads the device only from the constructor.
            set { device = value; }
        }
        #endregion Properties

        #region Private Member Variables
        private bool isSelected = false;
        private Settings device;
        #endregion

        #region Constructor and Deconstructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceControl"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public DeviceControl(Settings device)
        {
            // InitializeComponent must run first, because InitializeUI writes to the labels it
            // creates and the font scaling walks the Controls collection it fills.
            this.InitializeComponent();
            this.device = device;
            InitializeUI();
            SetFontFactorDPIChange(Common.CurrentScaleFactor);
        }
        #endregion Constructor and Deconstructor

        #region Resizing

        /// <summary>
        /// Sets the font factor DPI change.
        /// </summary>
        /// <param name="currentScaleFactor">The current scale factor.</param>
        private void SetFontFactorDPIChange(float currentScaleFactor)
        {
            foreach (Control c in this.Controls)
            {
                // The new size is the current size times the factor, so calling this again would
                // compound the scaling; for example, 9pt Tahoma at a factor of 1.25 becomes
                // 11.25pt. Only the family name is kept, not the style.
                c.Font = new Font(c.Font.Name, c.Font.Size * currentScaleFactor, GraphicsUnit.Point);
            }
        }
        #endregion Resizing

        #region Private Methods

        #region Event Handlers

        /// <summary>
        /// Device Control Click Actions.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblDeviceControl_Click(object sender, EventArgs e)
        {
            // This always sets true, even if the row is already selected, so every click raises
            // the "Selected" action again.
            isSelected = true;
            SetControlColor();
            ControlButtonsClickEventHandler eventArgs = new ControlButtonsClickEventHandler();
            eventArgs.Action = "Selected";
            OnControlButtonClick(this, eventArgs);
        }
        #endregion Event Handlers

        #region InitializeUI

        /// <summary>
        /// This function set the text on the UI for device name and device capacity
        /// </summary>
        private void InitializeUI()
        {
            if (device != null)
            {
                if (device.GetSetting("device.driveletter") != null)
                {
                    // The setting is shown in parentheses; for example, "F:" becomes "(F:)".
                    // DriveInfo.TotalSize throws if the drive is not ready, and nothing here
                    // catches it.
                    lblDeviceLetter.Text = "(" + device.GetSetting("device.driveletter").ToString() + ")";
                    DriveInfo drive = new DriveInfo(device.GetSetting("device.driveletter").ToString());
                    string unit = string.Empty;
                    // The number and its unit come back separately, with the unit through the out
                    // parameter, and they are joined with no space between them.
                    lblDeviceCapacity.Text = Common.DataSizeToShow(drive.TotalSize, 2, out unit) + unit;
                }

                // The driveName setting only gates this step; the text comes from the live volume
                // label. It is lower-cased first because ToTitleCase leaves all-caps words
                // unchanged, so "MY USB" becomes "My Usb".
                if (device.GetSetting("device.driveName") != null && device.GetSetting("device.driveletter") != null)
                {
                    System.Globalization.TextInfo textInfo = System.Globalization.CultureInfo.CurrentCulture.TextInfo;
                    DriveInfo drive = new DriveInfo(device.GetSetting("device.driveletter").ToString());
                    lblDeviceName.Text = textInfo.ToTitleCase(drive.VolumeLabel.ToLower());
                }
                if (device.GetSetting("device.isConfigured") != null)
                {
                    // The comparison ignores case, so "True" or "TRUE" shows the note and any
                    // other value clears it. If the setting is missing, the label keeps its
                    // designer text.
                    if (device.GetSetting("device.isConfigured").ToString().ToLower() == "true")
                    {
                        lblDeviceBackup.Text = Resources.DeviceControl_lblDeviceBackup_Text;
                    }
                    else
                    {
                        lblDeviceBackup.Text = "";
                    }
                }
            }
        }
        #endregion InitializeUI

        /// <summary>
        /// Sets the forecolor of all the components of Control.
        /// </summary>
        private void SetControlColor()
        {
            // Both branches set the background and all four label colours, so this also replaces
            // any hover background.
            if (isSelected)
            {
                BackgroundImage = Resources.DeviceViewer_DeviceSelected;
                lblDeviceBackup.ForeColor = Color.White;
                lblDeviceCapacity.ForeColor = Color.White;
                lblDeviceLetter.ForeColor = Color.White;
                lblDeviceName.ForeColor = Color.White;
            }
            else
            {
                BackgroundImage = Resources.DeviceViewer_Device_Normal;
                lblDeviceBackup.ForeColor = Color.Black;
                lblDeviceCapacity.ForeColor = Color.Black;
                lblDeviceLetter.ForeColor = Color.Black;
                lblDeviceName.ForeColor = Color.Black;
            }
        }

        private void DeviceControl_MouseHover(object sender, EventArgs e)
        {
            // A selected row ignores hover, so its selected background is not overwritten.
            if (!isSelected)
            {
                BackgroundImage = Resources.DeviceViewer_Device_Hover; 
            }
        }

        private void DeviceControl_MouseLeave(object sender, EventArgs e)
        {
            if (!isSelected)
            {
                BackgroundImage = Resources.DeviceViewer_Device_Normal; 
            }
        }

        #endregion Private Methods
    }
}
