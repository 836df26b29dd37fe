/*
 * Shows one of three full-size message panels, for no device connected, no service configured, or
 * no data for a service, in place of other content. The constructor builds the designer controls
 * and scales their fonts by Common.CurrentScaleFactor. Each Show method first calls SetPanels to
 * hide and undock all three panels, then docks its own panel to Fill, brings it to the front and
 * fills its labels from resources. The service setup link and its icon both raise
 * OnControlButtonClick, using the link's Tag as the action.
 */
using System;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.DeviceInterface;
using System.Globalization;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common;

namespace SelleTor.CloudCatcher
{
    public partial class AppMessagePane : JALREMEXControlBase 
    {
        const float defaultDPI = 96f;
        ServiceSettings srvSettings;  
        /// <summary>
        /// Static, so all instances share it: every constructor sets it to 1, and
        /// ShowNoServiceDataMessage moves it to 2 after its one-off rescale. Creating another pane
        /// resets it, so the next ShowNoServiceDataMessage on any pane rescales again.
        /// </summary>
        static int counterCtrlsInitialized = 0;

        public ServiceSettings SrvSettings
        {
            get { return srvSettings; }
            set { srvSettings = value; }
        }

        public AppMessagePane()
        {
            InitializeComponent();

            // At this point Width is still the designer size of 751, so SetPanels and
            // ShowNoServiceDataMessage widen the separators again once the real width is known.
            pnlSeperatorTop.Width = this.Width;            
            pnlSeperatorMiddle.Width = this.Width;

            SetFontFactorDPIChange(Common.CurrentScaleFactor);
            counterCtrlsInitialized = 1;

        }

        /// <summary>
        /// Replaces each font with a new one of the same name, sized by the factor; 9pt Tahoma at
        /// 1.25 becomes 11.25pt. The GraphicsUnit overload gives a regular style. lblMessage,
        /// lblNoServiceDataMesg and lnklblBuy use the style overload, which keeps styles such as
        /// lblMessage's bold. A second call scales the fonts again on top of the first.
        /// </summary>
        private void SetFontFactorDPIChange(float currentScaleFactor)
        {
            this.lblServiceName.Font = new System.Drawing.Font(this.lblServiceName.Font.Name, this.lblServiceName.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            this.lblAdditionalInfo.Font = new System.Drawing.Font(this.lblAdditionalInfo.Font.Name, this.lblAdditionalInfo.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            this.lblCopyright.Font = new System.Drawing.Font(this.lblCopyright.Font.Name, this.lblCopyright.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            this.lblMainText.Font = new System.Drawing.Font(this.lblMainText.Font.Name, this.lblMainText.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);

            this.lblMessage.Font = new System.Drawing.Font(this.lblMessage.Font.Name, this.lblMessage.Font.Size * currentScaleFactor, this.lblMessage.Font.Style);
            this.lblMessage_1.Font = new System.Drawing.Font(this.lblMessage_1.Font.Name, this.lblMessage_1.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            this.lblMessage_2.Font = new System.Drawing.Font(this.lblMessage_2.Font.Name, this.lblMessage_2.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            this.lblMessage_3.Font = new System.Drawing.Font(this.lblMessage_3.Font.Name, this.lblMessage_3.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            this.lblMessage_4.Font = new System.Drawing.Font(this.lblMessage_4.Font.Name, this.lblMessage_4.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            this.lblMessage_5.Font = new System.Drawing.Font(this.lblMessage_5.Font.Name, this.lblMessage_5.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            this.lblMessage_6.Font = new System.Drawing.Font(this.lblMessage_6.Font.Name, this.lblMessage_6.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            this.lblMessage_7.Font = new System.Drawing.Font(this.lblMessage_7.Font.Name, this.lblMessage_7.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            this.lblMessageNoServiceConfigured_1.Font = new System.Drawing.Font(this.lblMessageNoServiceConfigured_1.Font.Name, this.lblMessageNoServiceConfigured_1.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            this.lblMessageNoServiceConfigured_2.Font = new System.Drawing.Font(this.lblMessageNoServiceConfigured_2.Font.Name, this.lblMessageNoServiceConfigured_2.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);            
            this.lblNoServiceDataMesg.Font = new System.Drawing.Font(this.lblNoServiceDataMesg.Font.Name, this.lblNoServiceDataMesg.Font.Size * currentScaleFactor, this.lblNoServiceDataMesg.Font.Style);

            this.lnkServiceSetup.Font = new System.Drawing.Font(this.lnkServiceSetup.Font.Name, this.lnkServiceSetup.Font.Size * currentScaleFactor, System.Drawing.GraphicsUnit.Point);
            this.lnklblBuy.Font = new System.Drawing.Font(this.lnklblBuy.Font.Name, this.lnklblBuy.Font.Size * currentScaleFactor, this.lnklblBuy.Font.Style);                  

        }

        /// <summary>
        /// Resets all three panels to hidden, undocked and at the back before a Show method picks
        /// one. Without this, a panel left docked to Fill from an earlier call would stay visible
        /// over the new one.
        /// </summary>
        void SetPanels()
        {
            pnlNoDeviceConnected.Visible = false;
            pnlNoDeviceConnected.Dock = System.Windows.Forms.DockStyle.None;
            pnlNoDeviceConnected.SendToBack();

            pnlNoServiceConfigured.Visible = false;
            pnlNoServiceConfigured.Dock = System.Windows.Forms.DockStyle.None;
            pnlNoServiceConfigured.SendToBack();

            pnlNoServiceData.Visible = false;
            pnlNoServiceData.Dock = System.Windows.Forms.DockStyle.None;
            pnlNoServiceData.SendToBack();

            pnlSeperatorTop.Width = this.Width;
            pnlSeperatorMiddle.Width = this.Width;
        }

        public void ShowNoDeviceConnectedMessage()
        {            
            SetPanels();
            pnlNoDeviceConnected.Visible = true;
            pnlNoDeviceConnected.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlNoDeviceConnected.BringToFront();

            lblMessage.Text = Properties.Resources.AppMessage_NoDeviceConnectedMsg;
            lblMessage_1.Text = Properties.Resources.AppMessage_NoDeviceConnectedMsg_1;
            lblMessage_2.Text = Properties.Resources.AppMessage_NoDeviceConnectedMsg_2;
            lblMessage_3.Text = Properties.Resources.AppMessage_NoDeviceConnectedMsg_3;
            lblMessage_4.Text = Properties.Resources.AppMessage_NoDeviceConnectedMsg_4;

            lblMessage_5.Text = Properties.Resources.AppMessage_NoDeviceConnectedMsg_GettingStarted;
            lblCopyright.Text = Properties.Resources.AppMessage_Copyright_Text;
            try
            {
                // Splits the resource text around a single {...} segment: "Need one? {buy} today"
                // gives "Need one?", "buy" and "today". These go to lblMessage_6, the link and
                // lblMessage_7, which sit side by side in panel3. Without a '{', IndexOf gives -1
                // and Substring throws. Likewise, if '}' comes before '{', the inner Substring
                // gets a negative length. In both cases the catch leaves all three labels
                // unchanged, because they are only assigned once every substring has succeeded.
                int intBuyStart = Properties.Resources.AppMessage_NoDeviceConnectedMsg_5.IndexOf("{");
                int intBuyEnd = Properties.Resources.AppMessage_NoDeviceConnectedMsg_5.IndexOf("}");
                string strPartOne = Properties.Resources.AppMessage_NoDeviceConnectedMsg_5.Substring(0, intBuyStart);
                string strPartTwo = Properties.Resources.AppMessage_NoDeviceConnectedMsg_5.Substring(intBuyEnd + 1, (Properties.Resources.AppMessage_NoDeviceConnectedMsg_5.Length) - intBuyEnd - 1);
                string strBuy = Properties.Resources.AppMessage_NoDeviceConnectedMsg_5.Substring(intBuyStart + 1, (intBuyEnd - intBuyStart - 1));
                this.lblMessage_6.Text = strPartOne.Trim();
                this.lblMessage_7.Text = strPartTwo.Trim();
                this.lnklblBuy.Text = strBuy.Trim();
            }
            catch (Exception)
            {
            }
        }

        private void lnklblBuy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the browser at the address held in the "app.getNewDeviceURL" application
            // setting.
            Selletor.CloudBackup.Common.Common.LaunchBrowser(HostController.Instance.AppSettings.GetSetting("app.getNewDeviceURL").ToString());
        }
        public void ShowNoServiceConfiguredMessage()
        {
            SetPanels();
            pnlNoServiceConfigured.Visible = true;
            pnlNoServiceConfigured.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlNoServiceConfigured.BringToFront();

            lblMessageNoServiceConfigured_1.Text = SelleTor.CloudCatcher.Properties.Resources.AppMessagePane_NoServiceConfiguredMsg_1;
            lblMessageNoServiceConfigured_2.Text = SelleTor.CloudCatcher.Properties.Resources.AppMessagePane_txtGetStarted_Text;
        }

        /// <summary>
        /// The key for the localized folder name is the service name with spaces removed plus
        /// "_FolderName", so "My Music" looks up "MyMusic_FolderName". The lookup uses the current
        /// device's culture. If no such resource exists, GetString returns null and lblServiceName
        /// ends up showing no text.
        /// </summary>
        public void ShowNoServiceDataMessage(string serviceName)
        {
            SetPanels();
            pnlNoServiceData.Visible = true;
            pnlNoServiceData.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlSeperatorTop.Width = this.Width;
            pnlSeperatorMiddle.Width = this.Width;
            pnlNoServiceData.BringToFront();

            lblNoServiceDataMesg.Text = string.Format(SelleTor.CloudCatcher.Properties.Resources.AppMessage_NoDataAvilableMsg, serviceName);

            //To localize source folder like My Music
            CultureInfo culture = new CultureInfo(Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice.GetSetting("device.culture").ToString());
            string strFileNameToAppend = Properties.Resources.ResourceManager.GetString(serviceName.Replace(" ", "") + "_FolderName", culture);
            lblServiceName.Text = strFileNameToAppend;

            // The link is made visible again here, then its text is set and it is repositioned, so
            // it is placed from its new text.
            if (!lnkServiceSetup.Visible)
            { 
                lnkServiceSetup.Visible = true; 
            }
            lnkServiceSetup.Text = string.Format(SelleTor.CloudCatcher.Properties.Resources.DataViewerPane_linkServiceSettings_Text, serviceName);

            //Place the Link
            int intServiceNameWidth = TextRenderer.MeasureText(lnkServiceSetup.Text, lnkServiceSetup.Font).Width;
            // Right-aligns the link by measuring its rendered text: with Width 751 and a text
            // width of 100, X is 751 - 28 - 100 = 623. The icon then goes 19 pixels to its left,
            // at 604.
            lnkServiceSetup.Location = new Point(this.Width - 28 - intServiceNameWidth, this.lnkServiceSetup.Location.Y);

            // The DROP DOWN Pict box at extreme right
            //Note: 19 is the distance of picturebox from lnkServiceSetup
            pictBoxServiceSettings.Location = new Point(lnkServiceSetup.Location.X - 19, pictBoxServiceSettings.Location.Y);

            // This scaling comes on top of the one done in the constructor, so the label ends at
            // its designer size times the factor squared: 12pt at 1.25 gives 15pt, then 18.75pt.
            // The GraphicsUnit overload used here also makes the style regular.
            if (counterCtrlsInitialized == 1)
            {
                this.lblNoServiceDataMesg.Font = new System.Drawing.Font(this.lblNoServiceDataMesg.Font.Name, this.lblNoServiceDataMesg.Font.Size * Common.CurrentScaleFactor, System.Drawing.GraphicsUnit.Point);
                counterCtrlsInitialized = 2;
            }
            
        }

        /// <summary>
        /// Write-only: it enables or disables the link and the icon together and swaps the icon
        /// between its normal image and its _D variant.
        /// </summary>
        public bool ActivateServiceSetupLink
        {
            set
            {
                lnkServiceSetup.Enabled = value;
                pictBoxServiceSettings.Enabled = value;
                if (value)
                {
                    pictBoxServiceSettings.Image = SelleTor.CloudCatcher.Properties.Resources.DataViewer_ServiceSetupIcon;
                }
                else
                {
                    pictBoxServiceSettings.Image = SelleTor.CloudCatcher.Properties.Resources.DataViewer_ServiceSetupIcon_D;
                }
            }
        }

       

        /// <summary>
        /// The action string comes from the sender's Tag; lnkServiceSetup's Tag is "ServiceSetup"
        /// in the designer. Any exception is swallowed, for example when Tag is null, and in that
        /// case no event is raised.
        /// </summary>
        private void lnkServiceSetup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Control ctrl = (Control)sender;
                ControlButtonsClickEventHandler arg = new ControlButtonsClickEventHandler();
                arg.Action = ctrl.Tag.ToString();
                OnControlButtonClick(this, arg);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The link is wired to this handler as well, so hovering over either the link or the icon
        /// shows the _M image on the icon.
        /// </summary>
        private void pictBoxServiceSettings_MouseEnter(object sender, EventArgs e)
        {
            pictBoxServiceSettings.Image = SelleTor.CloudCatcher.Properties.Resources.DataViewer_ServiceSetupIcon_M;
        }

        /// <summary>
        /// Always restores the normal image, whatever image the ActivateServiceSetupLink setter
        /// chose before the hover.
        /// </summary>
        private void pictBoxServiceSettings_MouseLeave(object sender, EventArgs e)
        {
            pictBoxServiceSettings.Image = SelleTor.CloudCatcher.Properties.Resources.DataViewer_ServiceSetupIcon;
        }

        /// <summary>
        /// Passes the link as sender so that the action is read from the link's Tag rather than the
        /// icon's. The null event args are never read by that handler.
        /// </summary>
        private void pictBoxServiceSettings_Click(object sender, EventArgs e)
        {
            lnkServiceSetup_LinkClicked(lnkServiceSetup, null);
        }
    }
}
