/*
 * Shows how a backup's size splits across media types and across services, as a stacked colour bar
 * with a three-column legend for each view. The caller sets BackupSize, TotalSize, MediaValue and
 * ServiceValue before the form loads. Load builds bars and legends into pnlMediaTypes and
 * pnlServices from those dictionaries and opens on the media view. Paint draws a device-storage
 * image whose width follows BackupSize/TotalSize, then shifts every panel by half that width. The
 * two tab buttons swap which list panel shows, and the form closes when it loses activation or the
 * close button is pressed.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Selletor.CloudBackup.BootStrapper;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.DeviceInterface;
using System.Globalization;

#endregion USING DIRECTIVES

namespace SelleTor.CloudCatcher
{
    public partial class ZoominViewForm : Form
    {
        # region Color Constants

        /// <summary>
        /// Each inner dictionary must hold a "Color" entry (six hex digits) and a "Value" entry
        /// (bytes, parsed with Convert); a missing key throws inside the builder. Only Contacts,
        /// Docs, Images, Videos, Messages and Applications are read.
        /// </summary>
        private Dictionary<MediaTypes, Dictionary<string, string>> dMediaValue = new Dictionary<MediaTypes,Dictionary<string,string>>();
        /// <summary>
        /// Keyed by the text that the services legend prints after the percentage; each inner
        /// dictionary needs the same "Color" and "Value" entries as the media one.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> dServiceValue = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// X offsets of the three legend columns; the layout fills one row of three, then wraps to
        /// the next row.
        /// </summary>
        private const int LegendLeftPosition = 10;
        private const int LegendMidPosition = 150;
        private const int LegendRightPosition = 280;

        #endregion Color Constants

        #region Private Variables

        private const float defaultDPI = 96F;


        /// <summary>
        /// Denominator of every bar ratio in both builders and numerator of the width used in
        /// Paint.
        /// </summary>
        private long lBackupSize = 0;

        /// <summary>
        /// Read only by Paint, where it divides BackupSize to size the storage image; it can be set
        /// but not read from outside.
        /// </summary>
        private long lTotalSize = 0;

        /// <summary>
        /// Logs the exceptions caught by the panel builders and the tab handlers, so a bad entry
        /// does not stop the form from opening.
        /// </summary>
        private ExceptionManager exMgr = new ExceptionManager(); 


        #endregion Private Variables

        #region Constructor

        public ZoominViewForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it reads and replaces fonts on controls that
            // exist only from that point.
            SetFontFactorDPIChange(Common.CurrentScaleFactor);
            this.Size = new Size(702, 230);
        }

        /// <summary>
        /// Builds each font again with its size multiplied by the factor, e.g. 9pt × 1.25 gives
        /// 11.25pt. All three take lblCaption's style, which is bold like the two buttons in the
        /// designer.
        /// </summary>
        private void SetFontFactorDPIChange(float currentScaleFactor)
        {
            lblCaption.Font = new Font(lblCaption.Font.Name, lblCaption.Font.Size * currentScaleFactor, lblCaption.Font.Style);
            btnMediaMediaType.Font = new Font(btnMediaMediaType.Font.Name, btnMediaMediaType.Font.Size * currentScaleFactor, lblCaption.Font.Style);
            btnMediaServices.Font = new Font(btnMediaServices.Font.Name, btnMediaServices.Font.Size * currentScaleFactor, lblCaption.Font.Style);
        
        }

        #endregion Constructor

        #region Supporting Methods

        /// <summary>
        /// Walks dMediaValue in enumeration order. For each shown type it adds a bar segment to the
        /// right of the previous one in pnlMediaTypes, plus a 14px colour swatch and a percentage
        /// label.
        /// </summary>
        private void SetMediaDetails()
        {

            int iLeft = LegendLeftPosition;
            int iTop = 50;
            int iLegendCount = 0;
            const int iBarWidth = 405;
            const int iBarHeight = 36;
            int iLeftBar = 5;
            int iTopBar = 0;
            string sColor="";            
            string sType="";
            double dRatio = 0;
            double dPercentageRatio = 0;

            // Bytes not yet drawn. When an entry equals what remains, it is treated as the last
            // one and gets 100 minus the rounded percentages so far, so the legend adds up to 100.
            double dRemaining = lBackupSize;
            try
            {
                iLegendCount = 0;

                long lAppDataSize=0;

                foreach (KeyValuePair<MediaTypes, Dictionary<string, string>> kvMediaValue in dMediaValue)
                {
                    // Keys outside these six are skipped and take no legend slot.
                    if (kvMediaValue.Key == MediaTypes.Contacts || kvMediaValue.Key == MediaTypes.Docs || kvMediaValue.Key == MediaTypes.Images || kvMediaValue.Key == MediaTypes.Videos || kvMediaValue.Key == MediaTypes.Applications || kvMediaValue.Key==MediaTypes.Messages)
                    {
                        // Applications draws no segment of its own. Its size is kept in
                        // lAppDataSize and added to Docs.
                        if (kvMediaValue.Key != MediaTypes.Applications)
                        {
                            sColor = kvMediaValue.Value["Color"];                            

                            if (kvMediaValue.Key == MediaTypes.Docs)
                            {
                                dRatio = Convert.ToDouble(kvMediaValue.Value["Value"]);
                                // The size is added only if Applications came before Docs in
                                // enumeration; otherwise lAppDataSize is still 0.
                                dRatio += lAppDataSize;
                            }
                            else
                            {
                                dRatio = Convert.ToDouble(kvMediaValue.Value["Value"]);
                            }


                            // Example: backup 1000, Contacts 333 gives 0.333, booked as 33.30;
                            // remaining is 667. Images 667 then equals the remainder and gets (100
                            // − 33.30) / 100 = 0.667.
                            if (dRatio == dRemaining)
                            {
                                dRatio = (100 - dPercentageRatio) / 100;
                            }
                            else
                            {
                                dRatio = dRatio / Convert.ToDouble(lBackupSize);
                            }

                            // The percentage is rounded to two decimals through a string before it
                            // is added, so the leftover matches what the labels print.
                            dPercentageRatio += Convert.ToDouble((dRatio * 100).ToString("0.00"));
                            // Only the type's own value is taken off, not the Applications size
                            // added to Docs.
                            dRemaining = dRemaining - Convert.ToDouble(kvMediaValue.Value["Value"]);

                            //Creating a bar
                            Panel pnlMediaBar = new Panel();
                            pnlMediaTypes.Controls.Add(pnlMediaBar);
                            pnlMediaBar.Top = iTopBar;
                            pnlMediaBar.Left = iLeftBar;
                            // Segment width is its share of the 405px bar; 0.333 × 405 = 134.865,
                            // which Convert.ToInt32 rounds to 135.
                            pnlMediaBar.Width = Convert.ToInt32((Convert.ToDouble(iBarWidth) * dRatio));
                            pnlMediaBar.Height = iBarHeight;
                            pnlMediaBar.BackColor = RGBFromHex(sColor);
                            pnlMediaBar.Tag = "Media";
                            pnlMediaBar.Visible = true;
                            // The next segment starts where this one ends, so rounding errors add
                            // up along the bar.
                            iLeftBar = iLeftBar + (pnlMediaBar.Width);

                            //Creating a picturebox for each media type color
                            PictureBox pbServices = new PictureBox();
                            pbServices.BackColor = RGBFromHex(sColor);
                            pbServices.Height = 14;
                            pbServices.Width = 14;
                            pbServices.Left = iLeft;
                            pbServices.Top = iTop;
                            pbServices.Tag = "Media";
                            pnlMediaTypes.Controls.Add(pbServices);
                            pbServices.Visible = true;
                            if (kvMediaValue.Key == MediaTypes.Contacts)
                            {
                                sType = SelleTor.CloudCatcher.Properties.Resources.ZoominForm_lblContacts_Text;
                            }
                            else if (kvMediaValue.Key == MediaTypes.Docs)
                            {
                                sType = SelleTor.CloudCatcher.Properties.Resources.ZoominForm_lblDocs_Text;
                            }
                            else if (kvMediaValue.Key == MediaTypes.Images)
                            {
                                sType = SelleTor.CloudCatcher.Properties.Resources.ZoominForm_lblImages_Text;
                            }
                            else if (kvMediaValue.Key == MediaTypes.Messages)
                            {
                                sType = SelleTor.CloudCatcher.Properties.Resources.ZoominForm_lblMessages_Text;
                            }
                            else if (kvMediaValue.Key == MediaTypes.Videos)
                            {
                                sType = SelleTor.CloudCatcher.Properties.Resources.ZoominForm_lblVideos_Text;
                            }

                            // The label sits 20px right of its 14px swatch.
                            iLeft = iLeft + 20;

                            Label lblService = new Label();
                            // Invariant culture keeps a dot as the decimal separator in the legend
                            // text.
                            lblService.Text = (dRatio * 100).ToString("0.00", CultureInfo.InvariantCulture) + "% " + sType;
                            lblService.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
                            lblService.Font = new Font("Tahoma", 8F);
                            lblService.Font = new Font("Tahoma", 8F * Common.CurrentScaleFactor);
                            lblService.AutoSize = true;
                            lblService.Left = iLeft;
                            lblService.Top = iTop;
                            lblService.BackColor = System.Drawing.Color.White;
                            lblService.Tag = "Media";
                            pnlMediaTypes.Controls.Add(lblService);
                            lblService.Visible = true;

                            // The count before increment picks the next slot: 0 goes to the middle
                            // column, 1 to the right, 2 to the next row (iTop 50 → 72) back at the
                            // left.
                            if ((iLegendCount + 1) % 3 == 0)
                            {
                                iTop = iTop + 22;
                                iLeft = LegendLeftPosition;
                            }
                            else if ((iLegendCount + 1) % 3 == 1)
                            {
                                iLeft = LegendMidPosition;
                            }
                            else
                            {
                                iLeft = LegendRightPosition;
                            }

                            iLegendCount++;
                        }
                        else
                        {
                            lAppDataSize = Convert.ToInt64(kvMediaValue.Value["Value"]);
                        }
                        
                    }
                }

                // The panel is sized to the last legend row plus 22px; four items leave iTop at
                // 72, so the height is 94.
                pnlMediaTypes.Height = iTop + 22;
            }
            catch (Exception ex)
            {
                // Any failure (missing key, unparsable value, bad hex) ends the loop. Controls
                // added so far stay on the panel.
                JALREMEXException exToBeLogged = new JALREMEXException("Exeption inside SetMediaDetails method.", ex);
                exMgr.LogException(exToBeLogged);
            }
        }

        /// <summary>
        /// Same bar, swatch and legend scheme as SetMediaDetails, but over every entry of
        /// dServiceValue, adding to pnlServices.
        /// </summary>
        private void SetServiceDetails()
        {
            string sColor;
            int iLeft = LegendLeftPosition;
            int iTop = 50;
            int iLegendCount = 0;
            const int iBarWidth = 405;
            const int iBarHeight = 36;
            int iLeftBar = 5;
            const int iTopBar = 0;

            double dRatio = 0;
            double dPercentageRatio = 0;

            double dRemaining = lBackupSize;
            try
            {
                iLegendCount = 0;
                foreach (KeyValuePair<string, Dictionary<string, string>> kvService in dServiceValue)
                {
                    sColor = kvService.Value["Color"];
                    dRatio = Convert.ToDouble(kvService.Value["Value"]);

                    // Same last-entry rule as the media builder: an entry equal to the remaining
                    // bytes takes 100 minus the rounded percentages so far.
                    if (dRatio == dRemaining)
                    {
                        dRatio = (100 - dPercentageRatio) / 100;
                    }
                    else
                    {
                        dRatio = dRatio / Convert.ToDouble(lBackupSize);
                    }

                    dPercentageRatio += Convert.ToDouble((dRatio * 100).ToString("0.00"));
                    dRemaining = dRemaining - Convert.ToDouble(kvService.Value["Value"]);

                    //Creating a bar
                    Panel pnlMediaBar = new Panel();
                    pnlServices.Controls.Add(pnlMediaBar);
                    pnlMediaBar.Top = iTopBar;
                    pnlMediaBar.Left = iLeftBar;
                    pnlMediaBar.Width = Convert.ToInt32((Convert.ToDouble(iBarWidth) * dRatio));
                    pnlMediaBar.Height = iBarHeight;
                    pnlMediaBar.BackColor = RGBFromHex(sColor);
                    pnlMediaBar.Tag = "Services";
                    pnlMediaBar.Visible = true;
                    iLeftBar = iLeftBar + (pnlMediaBar.Width);

                    //Creating a picturebox for each service color
                    PictureBox pbServices = new PictureBox();
                    pbServices.BackColor = RGBFromHex(sColor);
                    pbServices.Height = 14;
                    pbServices.Width = 14;
                    pbServices.Left = iLeft;
                    pbServices.Top = iTop;
                    pbServices.Tag = "Services";
                    pnlServices.Controls.Add(pbServices);
                    pbServices.Visible = true;

                    iLeft = iLeft + 20;

                    Label lblService = new Label();
                    // The dictionary key is the legend name, printed as-is after the percentage.
                    lblService.Text = (dRatio * 100).ToString("0.00", CultureInfo.InvariantCulture) + "% " + kvService.Key;
                    lblService.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
                    lblService.Font = new Font("Tahoma", 8F);
                    lblService.Font = new Font("Tahoma", 8F * Common.CurrentScaleFactor);
                    lblService.AutoSize = true;
                    lblService.BackColor = System.Drawing.Color.White;
                    lblService.Left = iLeft;
                    lblService.Top = iTop;
                    lblService.Tag = "Services";
                    pnlServices.Controls.Add(lblService);
                    lblService.Visible = true;

                    if ((iLegendCount + 1) % 3 == 0)
                    {
                        iTop = iTop + 22;
                        iLeft = LegendLeftPosition;
                    }
                    else if ((iLegendCount + 1) % 3 == 1)
                    {
                        iLeft = LegendMidPosition;
                    }
                    else
                    {
                        iLeft = LegendRightPosition;
                    }

                    iLegendCount++;
                }


                // Height tracks the legend rows, and the tab handler uses it to size pnlCenter.
                pnlServices.Height = iTop + 22;

                
            }
            catch (Exception ex)
            {
                JALREMEXException exToBeLogged = new JALREMEXException("Exeption inside SetServiceDetails method.", ex);
                exMgr.LogException(exToBeLogged);
            }
        }

        /// <summary>
        /// Reads two hex digits each for red, green and blue, e.g. "FF8000" gives (255, 128, 0).
        /// Any length other than six gives black. Non-hex characters throw, and the caller's catch
        /// handles that.
        /// </summary>
        private Color RGBFromHex(string strHexValue)
        {
            Color objColor;

            if (strHexValue.Length == 6)
            {
                objColor = Color.FromArgb(Convert.ToByte(strHexValue.Substring(0, 2), 16),
                                        Convert.ToByte(strHexValue.Substring(2, 2), 16),
                                        Convert.ToByte(strHexValue.Substring(4, 2), 16));
            }
            else
            {
                objColor = Color.FromArgb(0, 0, 0);
            }

            return objColor;
        }


        #endregion

        #region Private Events

        /// <summary>
        /// Closing on deactivation makes the form act as a popup: a click anywhere outside it
        /// dismisses it.
        /// </summary>
        private void ZoominViewForm_Deactivate(object sender, EventArgs e)
        {
            this.Close();    
        }


        /// <summary>
        /// Shows the services list over the media list and stretches the background to fit.
        /// </summary>
        private void btnMediaServices_Click(object sender, EventArgs e)
        {
            try
            {
                pnlMediaTypes.Visible = false;
                pnlServices.Visible = true;
                pnlServices.BringToFront();
                // The centre background is the list height minus 36 (the bar height), and the
                // bottom strip is moved to its lower edge. For example, height 94 gives a centre
                // of 58 and a bottom top of 126 + 58 = 184.
                pnlCenter.Height = pnlServices.Height - 36;
                pnlBottom.Top = pnlCenter.Top + pnlCenter.Height;
                // The selected tab gets the selected image and white text; the other reverts to
                // the dark text colour.
                btnMediaServices.BackgroundImage = SelleTor.CloudCatcher.Properties.Resources.ZoominView_Tab_Selected;
                btnMediaMediaType.BackgroundImage = SelleTor.CloudCatcher.Properties.Resources.ZoominView_Tab_UnSelected;

                btnMediaMediaType.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
                btnMediaServices.ForeColor = System.Drawing.Color.White;
            }
            catch (Exception ex)
            {
                JALREMEXException exToBeLogged = new JALREMEXException("Exeption inside btnMediaServices_Click event.", ex);
                exMgr.LogException(exToBeLogged);
            }
        }

        private void btnMediaClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnMediaMediaType_Click(object sender, EventArgs e)
        {
            try
            {
                pnlServices.Visible = false;
                pnlMediaTypes.Visible = true;
                pnlMediaTypes.BringToFront();
                // Same sizing as the services tab, but driven by the media panel's height.
                pnlCenter.Height = pnlMediaTypes.Height - 36;
                pnlBottom.Top = pnlCenter.Top + pnlCenter.Height;
                btnMediaServices.BackgroundImage = SelleTor.CloudCatcher.Properties.Resources.ZoominView_Tab_UnSelected;
                btnMediaMediaType.BackgroundImage = SelleTor.CloudCatcher.Properties.Resources.ZoominView_Tab_Selected;

                btnMediaMediaType.ForeColor = System.Drawing.Color.White; 
                btnMediaServices.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54); 
           }
            catch (Exception ex)
            {
                JALREMEXException exToBeLogged = new JALREMEXException("Exeption inside btnMediaType_Click event.", ex);
                exMgr.LogException(exToBeLogged);
            }
        }

        /// <summary>
        /// Builds both panels once, so the sizes and dictionaries must be set before the form is
        /// shown; later changes are not drawn. The media view is selected first.
        /// </summary>
        private void ZoominViewForm_Load(object sender, EventArgs e)
        {
            SetMediaDetails();            
            SetServiceDetails();            
            pnlServices.Visible = false;
            pnlMediaTypes.Visible = true;
            pnlMediaTypes.BringToFront();
            // The background is sized here as well, because no tab click has happened yet.
            pnlCenter.Height = pnlMediaTypes.Height - 36;
            pnlBottom.Top = pnlCenter.Top + pnlCenter.Height;
            

        }

        private void ZoominViewForm_Paint(object sender, PaintEventArgs e)
        {
            int iTop = 84;
            Graphics g = e.Graphics;
            int iWidth;

            // The image is 71px at full capacity, scaled by the backup share; backup 25 of total
            // 100 gives 17.75, rounded to 18. TotalSize must be set before the first paint.
            iWidth = Convert.ToInt32(71.0 * Convert.ToDouble(lBackupSize) / Convert.ToDouble(lTotalSize));
            Bitmap bmp = SelleTor.CloudCatcher.Properties.Resources.DeviceStorage_DeviceBackup;

            g.DrawImage(bmp, 0, iTop, iWidth, 31);

            Bitmap bimg=SelleTor.CloudCatcher.Properties.Resources.ZoominFormBackground_Top;
            // The top background starts at half the storage image width, so the popup frame lines
            // up with it.
            g.DrawImage(bimg, iWidth/2, -2, bimg.Width, bimg.Height);

            


            // Every paint moves the panels to match, which keeps them aligned with what was just
            // drawn.
            pnlCenter.Left = iWidth/2;
            pnlBottom.Left = iWidth/2;
            pnlTop.Left = iWidth/2;
            // The list panels sit 220px inside the top panel, over the area where its bars appear.
            pnlMediaTypes.Left = pnlTop.Left + 220;
            pnlServices.Left = pnlTop.Left + 220;
            // The designer hides these panels, and they are shown only once Paint has positioned
            // them.
            pnlTop.Visible = true;
            pnlCenter.Visible = true;
            pnlBottom.Visible = true;
            // Sent to the back so the list panels, which overlap its lower part, stay visible
            // above it.
            pnlTop.SendToBack();
        }

        #endregion

        #region Public Properties

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The composited style paints child controls together off-screen, which reduces
                // flicker when panels move during Paint.
                cp.ExStyle |= 0x02000000;  // Turn on the WS_EX_COMPOSITED bit
                return cp;
            }
        }

        /// <summary>
        /// Set before Load and Paint; a value of zero leaves the ratios with nothing to divide by.
        /// </summary>
        public long BackupSize
        {
            set
            {
                this.lBackupSize = value;
            }
            get
            {
                return this.lBackupSize;
            }
        }

        /// <summary>
        /// Write-only; only Paint reads the stored value.
        /// </summary>
        public long TotalSize
        {
            set
            {
                this.lTotalSize = value;
            }
        }

        /// <summary>
        /// Replacing the dictionary after Load has no visible effect, because the bars are built
        /// only once.
        /// </summary>
        public Dictionary<MediaTypes, Dictionary<string, string>> MediaValue
        {
            set
            {
                dMediaValue = value;
            }
            get
            {
                return dMediaValue;
            }
        }

        public Dictionary<string, Dictionary<string, string>> ServiceValue
        {
            set
            {
                dServiceValue = value;
            }
            get
            {
                return dServiceValue;
            }
        }
        #endregion Public Properties

        
    }
}
