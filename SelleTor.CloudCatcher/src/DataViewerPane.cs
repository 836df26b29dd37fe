/*
 * Shows one service's backed-up data in an embedded WebBrowser that loads local HTML pages from
 * the backup folder. Around it sit a header with a shortened, clickable folder path, a breadcrumb,
 * a back button and a setup link, and a status bar with item counts, total size and latest update.
 * Every navigation first passes webBrowserMain_Navigating, which lets a URL through only once it
 * carries the marker query. Each finished load then runs webBrowserMain_Navigated, which refreshes
 * the path link, footer, breadcrumb and the newest-first serviceHistory list that the back button
 * pops. Locked mode and no-data mode hide the browser instead. SetCurrentFolderPath stores the
 * full folder in lnkCurrentPagePath.Tag, and the footer and folder-open code read that Tag
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using System.Diagnostics;
using Selletor.CloudBackup.DeviceInterface;
using System.Drawing;
using Selletor.CloudBackup.Host;
using System.Globalization;



namespace SelleTor.CloudCatcher
{
    public partial class DataViewerPane : JALREMEXControlBase
        {
            #region Constants

            private const float defaultDPI = 96.0f;
            
            #endregion Constants
            #region Fields


            /// <summary>
            /// Read only by SetServiceDetails, which takes the link text from the entry stored
            /// under the empty-string key.
            /// </summary>
            private Dictionary<string, string> serviceDetails;
            private Dictionary<string, string> serviceCounters;
            /// <summary>
            /// Local path of the last fully loaded document, written in webBrowserMain_Navigated.
            /// </summary>
            private string currentNavigatedPageUrl;
            private string navigateToPage;
            /// <summary>
            /// Value inserted into the localized setup-link format string by
            /// ServiceSettingsLinkText.
            /// </summary>
            private string serviceSettingsLink;
            private string serviceRootPath;
            /// <summary>
            /// Queried for "service.name" and "service.folderName"; locked mode, no-data mode and
            /// breadcrumb clicks dereference it, so it must be set before any of them runs.
            /// </summary>
            private ServiceSettings srvSettings;
            private bool isCallFromApplication = true;
            #endregion

            #region Public Properties

            public ServiceSettings SrvSettings
            {
                get { return srvSettings; }
                set { srvSettings = value; }
            }


        public Dictionary<string, string> ServiceCounters
            {
                get { return serviceCounters; }
                // A null value is stored without touching the status bar. A non-null value calls
                // SetStatusBarFooter, which rebuilds the footer from the current folder link and
                // the disk, not from this dictionary.
                set 
                {
                    serviceCounters = value;
                    if (serviceCounters != null)
                    {
                        SetStatusBarFooter();
                    }
                }
            }

            
            public Dictionary<string, string> ServiceDetails
            {
                get { return serviceDetails; }
                // Every assignment calls SetServiceDetails, which does nothing when the value is
                // null.
                set
                {
                    serviceDetails = value;
                    SetServiceDetails();
                }
            }

            public string ServiceSettingsLinkText
			{
				get {
					return serviceSettingsLink;
				}
				// Right-aligns the link 25 px from the control's right edge, with the icon 19 px
				// to its left. Example: control width 657 and measured text width 40 give link X =
				// 657 - 25 - 40 = 592 and icon X = 573.
				set {
					serviceSettingsLink = value;
					linkServiceSettings.Text = string.Format(Properties.Resources.DataViewerPane_linkServiceSettings_Text, serviceSettingsLink);
					linkServiceSettings.Location = new Point(this.Width - 25 - TextRenderer.MeasureText(linkServiceSettings.Text, linkServiceSettings.Font).Width, linkServiceSettings.Location.Y);
					pictBoxServiceSettingsIcon.Location = new Point(linkServiceSettings.Location.X - 19, pictBoxServiceSettingsIcon.Location.Y);
				}
			}


            public String ServiceRootPath
            {
                get { return serviceRootPath; }
                set { serviceRootPath = value; }
            }

            public bool IsCallFromApplication
            {
                get { return isCallFromApplication; }
                set { isCallFromApplication = value; }
            }

            public String CurrentNavigatedPageUrl
            {
                get { return currentNavigatedPageUrl; }
                set { currentNavigatedPageUrl = value; }
            }


            public string NavigateToPage
            {
                // Write-only. Restores the normal browsing layout that locked and no-data modes
                // hide, and starts the navigation. The page only appears after the Navigating
                // handler has accepted it and Navigated has run.
                set
                {
                    this.navigateToPage = value;
                    // The export pane is pushed behind and the browser and status bar are raised,
                    // so the browser is on top again even if locked mode filled the area with the
                    // pane.
                    pnlExportPane.Visible = false;//On navigation, hide Export Panel
                    pnlExportPane.SendToBack();
                    webBrowserMain.BringToFront();
                    pnlStatusBar.BringToFront();
                    // Navigate only starts the load; the header and footer are refreshed later in
                    // webBrowserMain_Navigated, not here.
                    webBrowserMain.Navigate(value);
                    pnlStatusBar.Visible = true;
                    webBrowserMain.Visible = true;
                    ctrlBreadCrumb.Visible = true;
                    lblBreadCrumServiceName.Visible = false;
                    lnkCurrentPagePath.Visible = true;
                    lnkCurrentPagePath.BringToFront();
                    lblOpenFolder.Visible = true;
                    lblOpenFolder.BringToFront();
                    lblOpenInBrowser.Visible = true;
                    pictBoxFolderIcon.Visible = true;
                }
            }

            /// <summary>
            /// Newest entry at index 0. Navigated inserts at the front and the back button removes
            /// from the front, so replacing this list changes what back returns to.
            /// </summary>
            public List<Uri> ServiceHistory
            {
                get { return serviceHistory; }
                set { serviceHistory = value; }
            }

        /// <summary>
        /// This is activate the service setup icon image clickable.
        /// it should be true when the nav pane shows active cell.
        /// </summary>
        public bool ActivateServiceSetupLink
        {
            // A disabled link or icon raises no click events, so the setup action can't be
            // triggered while this is false. The icon also switches to its disabled image.
            set
            {
                if (value)
                {
                    pictBoxServiceSettingsIcon.BackgroundImage = Properties.Resources.DataViewer_ServiceSetupIcon;
                }
                else
                {
                    pictBoxServiceSettingsIcon.BackgroundImage = Properties.Resources.DataViewer_ServiceSetupIcon_D;
                }
                linkServiceSettings.Enabled = value;
                pictBoxServiceSettingsIcon.Enabled = value;
            }
        }

            #endregion Public Properties

            #region Consttructor

            /// <summary>
            /// Constructor
            /// Initialize Component. Sets Size of the Windows User Conrol.
            /// Register The events for pictution and Nevigation
            /// </summary>
            public DataViewerPane()
            {
                InitializeComponent();
                // Separators are sized 10 px narrower than the control, using the width the
                // designer code has just set.
                pnlSeperatorMiddle.Width = this.Width - 10;
                pnlSeperatorTop.Width = this.Width - 10;
                pnlSeperatorBottom.Width = this.Width - 10;

                // Breadcrumb link clicks are routed to NavigateBrowserToPage, which drives the
                // same browser and history.
                ctrlBreadCrumb.DisplayPageInBrowser += new BreadcrumbCtrl.HandleLinkClick(NavigateBrowserToPage);
                IsCallFromApplication = true;
                ToolTip tooltip = new ToolTip();
                // SetCaptions positions the folder icon and "Open" label from the heading's
                // measured width, so it must run after InitializeComponent has created and sized
                // them.
                SetCaptions();
                lblOpenFolder.Refresh();
                // Fonts are scaled once at construction. Example: a factor of 1.25 turns the 9 pt
                // header labels into 11.25 pt.
                SetFontFactorDPIChange(Common.CurrentScaleFactor);
            }

            #endregion Consttructor

            #region DPI related functions

            /// <summary>
            /// The loop reaches only the four direct child panels. Children that set no font of
            /// their own, such as the status bar labels, inherit the scaled panel font. The header
            /// labels have explicit designer fonts, so the following lines rebuild each of them
            /// separately.
            /// </summary>
            private void SetFontFactorDPIChange(float currentScaleFactor)
            {
                foreach (Control c in Controls)
                {
                    // This Font constructor takes no style and yields a regular face; the explicit
                    // rebuilds below pass Font.Style so bold labels stay bold.
                    c.Font = new System.Drawing.Font(c.Font.Name, c.Font.Size * currentScaleFactor,
                                                            System.Drawing.GraphicsUnit.Point);
                }

                lblBackedUpData.Font = new System.Drawing.Font(lblBackedUpData.Font.Name, lblBackedUpData.Font.Size * currentScaleFactor,
                                                        lblBackedUpData.Font.Style, System.Drawing.GraphicsUnit.Point);
                lblBreadCrumServiceName.Font = new System.Drawing.Font(lblBreadCrumServiceName.Font.Name, lblBreadCrumServiceName.Font.Size * currentScaleFactor,
                                                        lblBreadCrumServiceName.Font.Style, System.Drawing.GraphicsUnit.Point);

                lblOpenFolder.Font = new System.Drawing.Font(lblOpenFolder.Font.Name, lblOpenFolder.Font.Size * currentScaleFactor,
                                                        lblOpenFolder.Font.Style, System.Drawing.GraphicsUnit.Point);
                lblOpenInBrowser.Font = new System.Drawing.Font(lblOpenInBrowser.Font.Name, lblOpenInBrowser.Font.Size * currentScaleFactor,
                                                        lblOpenInBrowser.Font.Style, System.Drawing.GraphicsUnit.Point);
                lnkCurrentPagePath.Font = new System.Drawing.Font(lnkCurrentPagePath.Font.Name, lnkCurrentPagePath.Font.Size * currentScaleFactor,
                                                        lnkCurrentPagePath.Font.Style, System.Drawing.GraphicsUnit.Point);
                linkServiceSettings.Font = new System.Drawing.Font(linkServiceSettings.Font.Name, linkServiceSettings.Font.Size * currentScaleFactor,
                                                        linkServiceSettings.Font.Style, System.Drawing.GraphicsUnit.Point);
            }

            #endregion DPI related functions

            #region UI Update Methods

            private void SetCaptions()
            {
                // Captions come from localized resources, so the widths used just below depend on
                // the current language.
                lblBackedUpData.Text = Properties.Resources.DataViewerPane_lblBackedUpData;
                lblOpenInBrowser.Text = Properties.Resources.DataViewerPane_lblInYourBrowser_Text;
                lblOpenFolder.Text = Properties.Resources.DataViewerPane_lblOpen_Text;

                // lblBackedUpData is AutoSize, so Right reflects the localized heading. Example: X
                // 16 and width 227 give Right 243, so the icon goes to 268 and, with the icon 21
                // px wide, the label goes to 268 + 21 + 4 = 293.
                pictBoxFolderIcon.Left = this.lblBackedUpData.Right + 25;
                lblOpenFolder.Left = pictBoxFolderIcon.Right +4;
                lblOpenFolder.Visible = true;
                // Uses the designer-created tooltip field, the same one SetCurrentFolderPath uses
                // for the path link.
                tooltip.SetToolTip(pictBoxNavigateBack, Properties.Resources.DataViewerPane_pictBoxNavigateBack_Tooltip); 
            }

            /// <summary>
            /// The clicked control's Tag, "ServiceSetup" for the designer-built link, becomes the
            /// Action of the event raised through OnControlButtonClick. The settings icon reuses
            /// this handler with a null e, which is never read.
            /// </summary>
            private void linkServiceSettings_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
            {
                try
                {
                	// Any exception, such as a null Tag, is swallowed, and the click then does
                	// nothing.
                	Control con = (Control) sender;
					ControlButtonsClickEventHandler eventData = new ControlButtonsClickEventHandler();
					eventData.Action = con.Tag.ToString();
					OnControlButtonClick(this, eventData);
				}
				catch
				{
								
				}
            }

            /// <summary>
            /// Rebuilds the status bar from the folder in lnkCurrentPagePath.Tag, so
            /// SetCurrentFolderPath must have run first. Branch priority: folders win over albums,
            /// albums over posts, and otherwise the remaining media types are combined. With no
            /// current device it returns and the previous text stays. With an empty link text
            /// nothing changes either.
            /// </summary>
            private void SetStatusBarFooter()
            {
				if (HostController.Instance.CurrentDevice == null)
					return;
				
                if (!String.IsNullOrEmpty(lnkCurrentPagePath.Text))
                {
                    DeviceManager devmanager = new DeviceManager();
                    ExportData data = new ExportData();
                    long size = 0;
                    string dataItems;
                    string modfLabel = string.Empty;
                    StringBuilder sb = new StringBuilder();
                    // Stays true when counts and size come from scanning the disk. The message and
                    // document branches set it false when the page URL supplies the count and
                    // update date.
                    bool isRecursive = true;
                    string modifiedat = string.Empty;
                    // Counts per media type for the folder. Every lookup below first checks
                    // ContainsKey, because a type may be absent from the dictionary.
                    Dictionary<MediaTypes, int> mediaItems = data.GetNumberOfItemsByMedia(lnkCurrentPagePath.Tag.ToString());

                    //if current folder contains folder then check for sub-folders too
                    if (mediaItems.ContainsKey(MediaTypes.Folder) && mediaItems[MediaTypes.Folder]>0)
                    {
                        sb.Append(string.Format(Properties.Resources.DataViewerPane_lblStatus_Common, mediaItems[MediaTypes.Folder], Properties.Resources.DataViewerPane_MediaTypes_Folder));
                        // Folder case: the count of subfolders plus the size of the whole subtree.
                        size= GetSize(lnkCurrentPagePath.Tag.ToString(), "*.*", true);
                    }

                    //if  current folder contains albums
                    else if ((mediaItems.ContainsKey(MediaTypes.Album)) && (mediaItems[MediaTypes.Album]>0))
                    {
                        size = GetSize(lnkCurrentPagePath.Tag.ToString(), "*.*", true);
                        // When audio or video items sit beside albums, all three are summed under
                        // the folder label. Example: 2 albums, 3 audio and no video key give 2 + 3
                        // + 0 = 5.
                        if ((mediaItems.ContainsKey(MediaTypes.Audio) && mediaItems[MediaTypes.Audio] > 0) || (mediaItems.ContainsKey(MediaTypes.Video) && mediaItems[MediaTypes.Video] > 0))
                        {
                            sb.Append(string.Format(Properties.Resources.DataViewerPane_lblStatus_Common, (mediaItems[MediaTypes.Album] + (mediaItems.ContainsKey(MediaTypes.Audio) ? mediaItems[MediaTypes.Audio] : 0) + (mediaItems.ContainsKey(MediaTypes.Video) ? mediaItems[MediaTypes.Video] : 0)), Properties.Resources.DataViewerPane_MediaTypes_Folder));
                        }
                        else
                        {
                            sb.Append(string.Format(Properties.Resources.DataViewerPane_lblStatus_Common,mediaItems[MediaTypes.Album], Properties.Resources.DataViewerPane_MediaTypes_Album));
                        }                       
                    }

                    //if Facebook Posts
                    else if ((mediaItems.ContainsKey(MediaTypes.Posts)) && (mediaItems[MediaTypes.Posts]>0))
                    {
                        size = GetSize(lnkCurrentPagePath.Tag.ToString(), "*.*", true);
                        // The Audio count is shown with the images label. Example: 4 audio, 2
                        // video and 10 posts give "4 <images> && 2 <videos> in " followed by the
                        // formatted post count.
                        if (mediaItems.ContainsKey(MediaTypes.Audio) && mediaItems[MediaTypes.Audio] > 0)
                        {
                            sb.Append(mediaItems[MediaTypes.Audio] + " " + Properties.Resources.DataViewerPane_MediaTypes_Images);
                        }
                        if (mediaItems.ContainsKey(MediaTypes.Video) && mediaItems[MediaTypes.Video] > 0)
                        {
                            if (sb.Length > 0)
                                sb.Append(" && ");
                            sb.Append(mediaItems[MediaTypes.Video] + " " + Properties.Resources.DataViewerPane_MediaTypes_Videos);
                        }
                        if (sb.Length > 0)
                        {
                            sb.Append(" in ");
                        }
                        sb.Append(string.Format(Properties.Resources.DataViewerPane_lblStatus_Common,mediaItems[MediaTypes.Posts], Properties.Resources.DataViewerPane_MediaTypes_Posts));
                    }

                    //if Facebook Other Media Types
                    else
                    {
                        if (mediaItems.ContainsKey(MediaTypes.Audio) && mediaItems[MediaTypes.Audio] > 0)
                        {
                            // Audio alone counts only top-level files; the contacts and combined
                            // branches below may replace this with a recursive size.
                            size = GetSize(lnkCurrentPagePath.Tag.ToString(), "*.*", false);
                            sb.Append(string.Format(Properties.Resources.DataViewerPane_lblStatus_Common, mediaItems[MediaTypes.Audio], Properties.Resources.DataViewerPane_MediaTypes_Images));
                        }
                        if (mediaItems.ContainsKey(MediaTypes.Contact) && mediaItems[MediaTypes.Contact] > 0)
                        {
                            sb.Append(string.Format(Properties.Resources.DataViewerPane_lblStatus_Common, mediaItems[MediaTypes.Contact], Properties.Resources.DataViewerPane_MediaTypes_Contacts));
                            // Contacts overwrite size with the recursive total rather than adding
                            // to it.
                            size = GetSize(lnkCurrentPagePath.Tag.ToString(), "*.*", true);
                        }
                        if (mediaItems.ContainsKey(MediaTypes.Video) && mediaItems[MediaTypes.Video] > 0)
                        {
                            if (mediaItems.ContainsKey(MediaTypes.Audio) && mediaItems[MediaTypes.Audio] > 0)
                            {
                                // With both audio and video present, the builder is emptied, which
                                // also drops any contact text, and replaced by their sum under the
                                // folder label. The size is recomputed recursively.
                                sb.Remove(0, sb.Length);//reset string builder object
                                sb.Append(string.Format(Properties.Resources.DataViewerPane_lblStatus_Common, (mediaItems[MediaTypes.Audio] + mediaItems[MediaTypes.Video]), Properties.Resources.DataViewerPane_MediaTypes_Folder));
                                size = GetSize(lnkCurrentPagePath.Tag.ToString(), "*.*", true);
                            }
                            else
                            {
                                sb.Append(string.Format(Properties.Resources.DataViewerPane_lblStatus_Common, mediaItems[MediaTypes.Video], Properties.Resources.DataViewerPane_MediaTypes_Videos));
    							// Video alone adds its top-level size to whatever the contacts
    							// step already computed.
    							size += GetSize(lnkCurrentPagePath.Tag.ToString(), "*.*", false);								
                            }
                        }
                        if (mediaItems.ContainsKey(MediaTypes.SMS) && mediaItems[MediaTypes.SMS] > 0)
                        {
                            if (sb.Length > 0)
                                sb.Append(" && ");
                            // if last updated values are from field.
                            if (webBrowserMain.Url.LocalPath.Contains("&totItems="))
                            {
                              // +10 and +12 are the lengths of "&totItems=" and "&lastUpdate=".
                              // Example: a path ending "&totItems=42&lastUpdate=X" gives result
                              // "42" and modifiedat "X".
                              string result = webBrowserMain.Url.LocalPath.Substring(webBrowserMain.Url.LocalPath.IndexOf("&totItems=") + 10, webBrowserMain.Url.LocalPath.IndexOf("&lastUpdate") - (webBrowserMain.Url.LocalPath.IndexOf("&totItems=") + 10));
                              modifiedat = webBrowserMain.Url.LocalPath.Substring(webBrowserMain.Url.LocalPath.IndexOf("&lastUpdate=") + 12);
                              if (!String.IsNullOrEmpty(modifiedat))
                              {

                                // Backslashes in the date text become slashes before the settings
                                // date parser sees it, and the parsed date is reformatted for
                                // display.
                                modifiedat = modifiedat.Replace("\\", "/");
                               // DateTime conversion to get proper formatt of date
                                DateTime datetime = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(modifiedat);
                                modifiedat = Common.GetDateInJALREMEXFormat(datetime);

                               }
                               sb.Append(string.Format(Properties.Resources.DataViewerPane_lblStatus_Common, result, Properties.Resources.DataViewerPane_MediaTypes_Messages));
                                // Suppresses the size text and keeps the URL-supplied date,
                                // because the recursive block below would overwrite modifiedat.
                                isRecursive = false;
							}
							
							else
                            {
                                sb.Append(string.Format(Properties.Resources.DataViewerPane_lblStatus_Common, mediaItems[MediaTypes.SMS], Properties.Resources.DataViewerPane_MediaTypes_Messages));
                                //calculate recursive files of current folder
                                size += GetSize(lnkCurrentPagePath.Tag.ToString(), "*.*", true);
                            }
                           
                        }
                        if (mediaItems.ContainsKey(MediaTypes.WordDoc) && mediaItems[MediaTypes.WordDoc] > 0)
                        {
                            if (sb.Length > 0)
                                sb.Append(" && ");
                            // Same URL-supplied count and date handling as the message branch,
                            // labelled as documents.
                            if (webBrowserMain.Url.LocalPath.Contains("&totItems="))
                            {
                                string result = webBrowserMain.Url.LocalPath.Substring(webBrowserMain.Url.LocalPath.IndexOf("&totItems=") + 10, webBrowserMain.Url.LocalPath.IndexOf("&lastUpdate") - (webBrowserMain.Url.LocalPath.IndexOf("&totItems=") + 10));
                                modifiedat = webBrowserMain.Url.LocalPath.Substring(webBrowserMain.Url.LocalPath.IndexOf("&lastUpdate=") + 12);
                                if (!String.IsNullOrEmpty(modifiedat))
                                {

                                    modifiedat = modifiedat.Replace("\\", "/");
                                    // DateTime conversion to get proper formatt of date
                                    DateTime datetime = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(modifiedat);
                                    modifiedat = Common.GetDateInJALREMEXFormat(datetime);

                                }
                                sb.Append(string.Format(Properties.Resources.DataViewerPane_lblStatus_Common, result, Properties.Resources.DataViewerPane_MediaTypes_Docs));
                                isRecursive = false;
                            }
                            else
                            {
                                sb.Append(string.Format(Properties.Resources.DataViewerPane_lblStatus_Common, mediaItems[MediaTypes.WordDoc], Properties.Resources.DataViewerPane_MediaTypes_Docs));
                                // Unlike the message branch, this assigns the recursive size,
                                // replacing any earlier total.
                                size= GetSize(lnkCurrentPagePath.Tag.ToString(), "*.*", true);
                            }
                        }
                    }

                    if (isRecursive)
                    {
                        // DataSizeToShow returns the formatted number and passes the unit label
                        // out through modfLabel; both are inserted into the status template after
                        // the item text.
                        dataItems = Common.DataSizeToShow(size, 1, out modfLabel);
                        lblStatusText.Text = string.Format(Properties.Resources.DataViewerPane_lblStatus_Text, sb.ToString(), dataItems, modfLabel);

                        // The disk's latest item date replaces any date taken earlier in this
                        // method.
                        modifiedat = Common.GetDateInJALREMEXFormat( data.GetMostUpdatedItemDate(lnkCurrentPagePath.Tag.ToString()));
                    }
                    else
                    {
                        lblStatusText.Text = sb.ToString();
                    }

                    // An empty date hides the label; otherwise it sits 45 px after the end of the
                    // status text.
                    if (String.IsNullOrEmpty(modifiedat))
                    {
                        lblLastUpdatedItem.Visible = false;
                    }
                    else
                    {
                        lblLastUpdatedItem.Visible = true;
                        lblLastUpdatedItem.Text = string.Format(Properties.Resources.DataViewerPane_lblMostUpdatedItem, modifiedat);
                        lblLastUpdatedItem.Left = lblStatusText.Left + lblStatusText.Width + 45;
                    }
                }
            }

            /// <summary>
            /// Geting total size of Export Folder
            /// </summary>
            /// <param name="Path"></param>
            /// <param name="Extn"></param>
            /// <returns></returns>
            private long GetSize(string Path, string Extn, bool IsRecursive)
            {
                string[] Files;
                long size = 0, count=0;
                if (IsRecursive)
                {
                    // Directory.GetFiles throws when Path doesn't exist, so the folder must exist
                    // before this is called.
                    Files = Directory.GetFiles(Path, Extn, SearchOption.AllDirectories);
                }
                else
                {
                    Files = Directory.GetFiles(Path, Extn, SearchOption.TopDirectoryOnly);
                }
                            
             	count=Files.Length;
                for (int i = 0; i < Files.Length; i++)
                {
                    FileInfo MyFile = new FileInfo(Files[i]);
                    // Files named index.htm, data.xml or clone.htm, in any letter case, are left
                    // out of the total.
                    if(MyFile.Name.ToLower()=="index.htm" || MyFile.Name.ToLower()=="data.xml" || MyFile.Name.ToLower()=="clone.htm") 
						count--;
                    else
                    	size += MyFile.Length;
                }
                return size;
            }

            private void SetServiceDetails()
            {
                if (serviceDetails != null)
                {
                    // Throws KeyNotFoundException when the dictionary has no empty-string key. It
                    // also overwrites the formatted text from ServiceSettingsLinkText without
                    // re-measuring the link's position.
                    linkServiceSettings.Text = serviceDetails[""];
                }
            }
            #endregion UI Update Methods

            #region Internal logic application

			private void lnkCurrentPagePath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
				try
				{
					// Process.Start on the folder path in Tag hands it to the shell to open; any
					// failure is ignored.
					Process.Start(lnkCurrentPagePath.Tag.ToString());
				}
			
				catch (Exception)
				{
				}
			}

		#region window size Change to Take effect in the Web Browser
                
            private void DataViewerPane_Resize(object sender, System.EventArgs e)
            {
                // No Document means nothing has loaded yet, and there is no path to re-fit.
                if (webBrowserMain.Document != null)
                {
                    // Re-fits the shortened path to the new width. Doubling "&" keeps LinkLabel
                    // from treating it as a mnemonic prefix, so it shows literally.
                    lnkCurrentPagePath.Text = SetCurrentFolderPath(Path.GetDirectoryName(webBrowserMain.Document.Url.LocalPath)).Replace("&","&&");
                    // Reset after SetCurrentFolderPath so Tag holds the document's directory, the
                    // folder the link opens.
                    lnkCurrentPagePath.Tag = Path.GetDirectoryName(webBrowserMain.Document.Url.LocalPath);

                    // Keeps the trailing "in your file browser" text directly after the link's
                    // measured width.
                    lblOpenInBrowser.Location = new Point(lnkCurrentPagePath.Location.X + TextRenderer.MeasureText(lnkCurrentPagePath.Text, lnkCurrentPagePath.Font).Width, lnkCurrentPagePath.Location.Y);
                }
            }

        #endregion window size Change to Take effect in the Web Browser
        #region ExportPanel

            #region Locked Page
            /// <summary>
            /// Replaces browsing with an export pane. Requires a current device and srvSettings,
            /// both dereferenced without checks.
            /// </summary>
            public void SetDataViewerForLockedMode(bool isBackupInProgress)
            {
                pnlStatusBar.Visible = false;
                webBrowserMain.Visible = false;
                ctrlBreadCrumb.Visible = false;
                lnkCurrentPagePath.Visible = false;
                lblOpenFolder.Visible = false;
                lblOpenInBrowser.Visible = false;
                pictBoxFolderIcon.Visible = false;

                lblBreadCrumServiceName.Visible = true;
                CultureInfo culture = new CultureInfo(HostController.Instance.CurrentDevice.GetSetting("device.culture").ToString());
                // Resource key is the service name with spaces removed plus "_FolderName", looked
                // up in the device's culture. Example: "My Service" gives "MyService_FolderName".
                string folderName = Properties.Resources.ResourceManager.GetString(this.srvSettings.GetSetting("service.name").ToString().Replace(" ", "") + "_FolderName", culture);
                lblBreadCrumServiceName.Text = folderName;

                // Old children are removed first so the pane holds only the new DataExportPane.
                pnlExportPane.Controls.Clear();
                EnableBackNavigation(false);
                DataExportPane dataexportPanel = new DataExportPane();
                pnlExportPane.Visible = true;
                dataexportPanel.SrvSettings = srvSettings;
                dataexportPanel.Dock = DockStyle.Fill;
                // Docking both to Fill and raising the pane makes it cover the area the hidden
                // browser used.
                pnlExportPane.Dock = DockStyle.Fill;
                pnlExportPane.Controls.Add(dataexportPanel);
                pnlExportPane.BringToFront();
                // The pane's UI state follows whether a backup is running.
                if (isBackupInProgress)
                {
                    dataexportPanel.setUIDisbale(true);
                }
                else
                {
                    dataexportPanel.setUIDisbale(false);
                }
               
            }
            #endregion Locked Page

            #region Succesfull Backup with no data
            // to paint the initial page before backup.
            public void SetDataViewerForSuccessfullBackupWithNoData(bool isBackupInProgress,string Path)
            {
                // Links to the parent folder of Path. SetCurrentFolderPath also stores that folder
                // in Tag, so clicking the link opens it.
                lnkCurrentPagePath.Text = SetCurrentFolderPath(new FileInfo(Path).DirectoryName);
                lblOpenInBrowser.Location = new Point(lnkCurrentPagePath.Location.X + TextRenderer.MeasureText(lnkCurrentPagePath.Text, lnkCurrentPagePath.Font).Width, lnkCurrentPagePath.Location.Y);

                lblBreadCrumServiceName.Visible = true;
                // The plain service-name label replaces the breadcrumb, and the browser, status
                // bar and export pane are hidden.
                ctrlBreadCrumb.Visible = false;
                CultureInfo culture = new CultureInfo(HostController.Instance.CurrentDevice.GetSetting("device.culture").ToString());
                string folderName = Properties.Resources.ResourceManager.GetString(this.srvSettings.GetSetting("service.name").ToString().Replace(" ", "") + "_FolderName", culture);
                lblBreadCrumServiceName.Text = folderName;
                EnableBackNavigation(false);
                lnkCurrentPagePath.Visible = true;
                lnkCurrentPagePath.BringToFront();
                lblOpenFolder.Visible = true;
                lblOpenFolder.BringToFront();
                lblOpenInBrowser.Visible = true;
                pictBoxFolderIcon.Visible = true;
                linkServiceSettings.Visible = true;
                pictBoxServiceSettingsIcon.Visible = true;
                webBrowserMain.Visible = false;
                pnlStatusBar.Visible = false;
                pnlExportPane.Visible = false;
               
            }
            #endregion Succesfull Backup with no data

        #endregion ExportPanel
        #endregion internal functionality

        #region Breadcrumb functionality

            /// <summary>
            /// Breadcrumb link handler. A link's Tag may hold a Uri or any value whose string form
            /// is the target; the load then passes the Navigating handler as usual.
            /// </summary>
            public void NavigateBrowserToPage(Object sender, System.EventArgs e)
            {
                
                if (sender is LinkLabel)
                {
                    LinkLabel label = (LinkLabel)sender;
                    if (label.Tag is Uri)
                    {
                        Uri url = (Uri)label.Tag;
                        webBrowserMain.Navigate(url);
                    }
                    else
                    {
                        webBrowserMain.Navigate(((LinkLabel)sender).Tag.ToString());
                    }
                    
                    // Clicking the link whose text equals the configured service folder name,
                    // ignoring case, means returning to the root. History and breadcrumb map are
                    // cleared now, so the next Navigated inserts the root as the only entry and
                    // back stays disabled.
                    if (srvSettings.GetSetting("service.folderName").ToString().ToLower() == ((LinkLabel)sender).Text.ToLower())
                    {
                        this.EnableBackNavigation(false);
                        serviceHistory.Clear();
                        this.ctrlBreadCrumb.ClearNavigationURLDict();
                    }
                }
            }      

            /// <summary>
            /// Event handler for webBrowserMain.Navigated event
            /// Calls SetServicePath for the BreadCrumBar update
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void webBrowserMain_Navigated(Object sender, WebBrowserNavigatedEventArgs e)
            {
                // This also runs for the second, marker-bearing load that the Navigating handler
                // issues, which is the one that actually displays.
                this.CurrentNavigatedPageUrl = this.webBrowserMain.Document.Url.LocalPath;
                //Code to Fix ToolTip
                lnkCurrentPagePath.Text = this.SetCurrentFolderPath(this.webBrowserMain.Document.Url.LocalPath).Replace("&", "&&");
                lblOpenInBrowser.Location = new Point(lnkCurrentPagePath.Location.X + TextRenderer.MeasureText(lnkCurrentPagePath.Text, lnkCurrentPagePath.Font).Width, lnkCurrentPagePath.Location.Y);
                SetStatusBarFooter();
                // Breadcrumb width is the space left of the settings icon minus 50. Example: icon
                // X 561 and breadcrumb X 29 give 482.
                this.ctrlBreadCrumb.BreadcrumbLength = pictBoxServiceSettingsIcon.Location.X - ctrlBreadCrumb.Location.X - 50;
                this.ctrlBreadCrumb.SetBreadcrumbPath(this.webBrowserMain.Document.Url);
                
                // Inserted only when different from the top entry, so reaching a page via the back
                // button, which navigates to the entry already at the top, doesn't duplicate it.
                if (this.ServiceHistory.Count == 0 || this.ServiceHistory[0] != this.webBrowserMain.Document.Url)
                    this.ServiceHistory.Insert(0, this.webBrowserMain.Document.Url);

                // Back is enabled only when the browser itself can go back and the history holds
                // more than one entry.
                if (this.webBrowserMain.CanGoBack)
                {
                    if (ServiceHistory.Count > 1)
                    {
                        EnableBackNavigation(true);
                    }
                    else
                        EnableBackNavigation(false);
                }
                else
                {
                    //To track back buttonstate, since every HTML Document except root does not support go back
                    //#it could navigate back
                    //#Disable Back if no server history
                    EnableBackNavigation(false);
                }
            }

            /// <summary>
            /// Places the link after "Open" and returns the text to show, shortened to fit the
            /// space. The full path goes into Tag and, when shortened, into the tooltip. Shortening
            /// drops leading segments after the root folder, then falls back to trimming
            /// characters.
            /// </summary>
            private String SetCurrentFolderPath(String path)
            {
                lnkCurrentPagePath.Location = new Point(lblOpenFolder.Location.X+TextRenderer.MeasureText(lblOpenFolder.Text,lblOpenFolder.Font).Width+2, lblOpenFolder.Location.Y-1);
                
                Size sizeinBrowserText = TextRenderer.MeasureText(lblOpenInBrowser.Text, lblOpenInBrowser.Font);
                int totalWidthOccupiedByLastText = sizeinBrowserText.Width + 2; 
                int widthOfOurControl = this.Width;
                if (widthOfOurControl == 0)
                    widthOfOurControl = 706; //on desinger mode width property is 0 

                // Example: width 657, link X 322 and "in your file browser" measuring 111 + 2 give
                // 657 - 322 - 113 = 222 px.
                int widthAllowedForCurrentLink = Math.Abs(widthOfOurControl - lnkCurrentPagePath.Location.X - totalWidthOccupiedByLastText);

                LinkLabel temp = new LinkLabel();
                StringBuilder ellipses = new StringBuilder();

                // Strips the marker query and keeps the directory. Example:
                // "C:\a\b\page.htm?jalremex=1" becomes "C:\a\b".
                if (path.Contains("?jalremex=1"))
                    path = Path.GetDirectoryName(path.Substring(0, path.IndexOf("?jalremex=1")));
                //Code to Fix ToolTip
                temp.Text = path.Replace("&", "&&");
                lnkCurrentPagePath.Tag = path;
                temp.Font = lnkCurrentPagePath.Font;
                // The tooltip is cleared first so a path that now fits shows none.
                tooltip.SetToolTip(lnkCurrentPagePath, "");
                //no need for shortening
                Size sizeInfoText = TextRenderer.MeasureText(temp.Text, temp.Font);
                if (sizeInfoText.Width <= widthAllowedForCurrentLink)
                    return path;

                tooltip.SetToolTip(lnkCurrentPagePath, path);

                // Takes everything up to and including the second separator, such as "C:\ipod\".
                // With fewer than two separators both IndexOf calls fall to -1, the length becomes
                // 0 and rootFolder is empty.
                string rootFolder = path.Substring(0, path.IndexOf(Path.DirectorySeparatorChar, path.IndexOf(Path.DirectorySeparatorChar) + 1) + 1);//this will have X:\abc\ e.g.- C:\ipod\

                string tempDriveIfRequired = string.Empty;

                path = path.Substring(rootFolder.Length); //abc\def as path

                Size sizeOfRootPath = TextRenderer.MeasureText(rootFolder, temp.Font);
                int extraWidth = sizeOfRootPath.Width;
                // The root's width is subtracted, so the loop below fits only the remaining tail.
                widthAllowedForCurrentLink = widthAllowedForCurrentLink - extraWidth;

                // Each pass drops the leading segment through ShortenPath. Example:
                // "user\Photos\2010" becomes "Photos\2010", then "2010". When no separator is
                // left, the loop stops.
                while (TextRenderer.MeasureText(path, temp.Font).Width > widthAllowedForCurrentLink)
                {
					if (path.Contains(Path.DirectorySeparatorChar.ToString()))
					{
						path = ShortenPath(path.TrimEnd(Path.DirectorySeparatorChar));
						temp.Text = path;
					}
					else
					{
						tempDriveIfRequired = ".." + Path.DirectorySeparatorChar + path;
						break;
					}
                }
  
                //in above loop we made first string of path= "rootfolder\...\newpath", now this new path is a single string ("..\newpath")
                tempDriveIfRequired = rootFolder + ".." + Path.DirectorySeparatorChar + path;
                temp.Text = tempDriveIfRequired;
                // Joined text is still wider than the reduced allowance, so ShortenDrivePath
                // switches to the drive root and cuts characters.
                if (TextRenderer.MeasureText(temp.Text, temp.Font).Width > widthAllowedForCurrentLink)
                {
                    tempDriveIfRequired = ShortenDrivePath(rootFolder, path, widthAllowedForCurrentLink);
                }
                return tempDriveIfRequired;
                
            }

            //takes the relative path without Drive or rootfolder
        //takes the path after backup: always absolute : like "C:\iPod\user_2012_11_19_11_47_47\Facebook\Photos\user\2010"
            private string ShortenPath(string path)
            {
                // Drops the first segment and returns the rest. Example: "a\b\c" gives "b\c", and
                // "..\x\y" starts at the ".." so ".." is the dropped part, giving "x\y". A single
                // segment comes back unchanged.
                StringBuilder returnStr = new StringBuilder();
                path.Replace("/", @"\");            
                string[] parts;

                //if called after shortening Drive path; path would be as follows "..\Facebook\Photos\user\2010";
                if (path.Contains(".." + Path.DirectorySeparatorChar))
                {
                    path = path.Substring(path.IndexOf(".." + Path.DirectorySeparatorChar));
                    parts = path.Split(new char[] { Path.DirectorySeparatorChar }); //["..", "Facebook", "Photos", "2010"]
                }
                else 
                    parts = path.Split(new char[] { Path.DirectorySeparatorChar }); 
                    //parts= {"user_2012_11_19_11_47_47", "Facebook", "Photos", "user", "2010"}
                if (parts.Length == 1)
                    return parts[0];

                for (int i = 1; i < parts.Length; i++)
                {
                    // Empty segments are skipped, so doubled separators collapse.
                    if (!String.IsNullOrEmpty(parts[i]))
                        returnStr.Append(parts[i] + Path.DirectorySeparatorChar);//"Facebook\Photos\user\2010"
                }

                return returnStr.ToString().TrimEnd(Path.DirectorySeparatorChar);

            }

        //n= widthAllowedForLink - lengthoccupied by breadcrum
        //path=  Facebook\Photos\user\2010
        //rootPath=C:        
        //displays part of path: C:\..\2010
        private String ShortenDrivePath(string rootPath, string path, int n)
        {
            // Reduces the root folder to its drive root. Example: "C:\ipod\" becomes "C:\", so the
            // text starts "C:\..\".
            rootPath = Path.GetPathRoot(rootPath);
            string shortenDriveStr = rootPath + ".." + Path.DirectorySeparatorChar + path;
            LinkLabel temp = new LinkLabel();
            temp.Font = lnkCurrentPagePath.Font;
            temp.Text = shortenDriveStr;

            string originalstr = shortenDriveStr;

            // Removes three characters per pass until the text fits. If three or fewer remain,
            // "..." is appended and the loop stops.
            while (TextRenderer.MeasureText(temp.Text, temp.Font).Width > n)
            {
                if (shortenDriveStr.Length > 3)
                    shortenDriveStr = shortenDriveStr.Substring(0, shortenDriveStr.Length - 3);
                else
                {
                    shortenDriveStr.Replace(".", String.Empty);
                    shortenDriveStr += "...";
                    break;
                }
                temp.Text = shortenDriveStr;
            }
            // A cut string gets its last three characters replaced by "...". A string that fitted
            // unchanged is returned as built.
            if (!shortenDriveStr.EndsWith("...") && (shortenDriveStr != originalstr))
            {
                shortenDriveStr = shortenDriveStr.Substring(0, shortenDriveStr.Length - 3) + "...";
            }
            return shortenDriveStr;
        }
        #endregion Breadcrumb functionality

        #region To Track History Of Visited Webpages

            /// <summary>
            /// Event handler for pictBoxNavigateBack.CLick event
            /// if back is Enabled, THIS USES THE SERIVCEHISTORY FORM DATAVIEWPANE
            /// </summary>
            /// <param name="sender">Object</param>
            /// <param name="e"></param>
            private void pictBoxNavigateBack_Click(object sender, System.EventArgs e)
            {
				// Tag holds the string EnableBackNavigation wrote, so back works only after that
				// method has marked the button "enabled".
				if (pictBoxNavigateBack.Tag.ToString().ToLower().Equals("enabled"))
				{
                    if (ServiceHistory.Count > 1)
                    {
                        //To Track Backwards & force by if for selectserviceHompage at root lev , go back root or exit.
                        ServiceHistory.Remove(ServiceHistory[0]);
                        // After the current page is removed, index 0 is the previous page.
                        // Navigated then finds it equal to the top entry and doesn't add it again.
                        this.ctrlBreadCrumb.PickBackNavURiInfo(ServiceHistory[0]);
                        webBrowserMain.Navigate(ServiceHistory[0]);
                        // With only the root left there is nothing further back.
                        if (ServiceHistory.Count == 1)
                        {
                            EnableBackNavigation(false);
                        }
                    }
                    else
                    {
                        EnableBackNavigation(false);
                    }
				}
            }
        #endregion To Track History Of Visited Webpages

        #region Browser Navigation Handling

            /// <summary>
            /// Any URL without the "jalremex=1" marker is cancelled. An existing local file is then
            /// reloaded with "?jalremex=1" appended, and that second navigation passes straight
            /// through. Without the marker check, each navigation would cancel and reissue itself
            /// forever. Targets that are not existing files, including web addresses, are never
            /// shown.
            /// </summary>
            private void webBrowserMain_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
            {
                if (!e.Url.ToString().Contains("jalremex=1"))
                {
                    // LocalPath maps a file URI to its disk path. Any other target, such as a web
                    // address, fails File.Exists and is cancelled.
                    if (File.Exists(e.Url.LocalPath.ToString()))
                    {
                        e.Cancel = true;
                        // The reissued URL carries the marker, so the check above lets the second
                        // pass through unchanged.
                        webBrowserMain.Navigate(e.Url.ToString() + "?jalremex=1");
                    }
                    else
                    {
                        e.Cancel = true;
                       
                    }
                    
                }
            }
         #endregion Browser Navigation Handling

        #region UI Events Triggers For colot override for Some controls

            /// <summary>
            /// Also wired to the setup link's mouse events in the designer, so hovering either the
            /// link or the icon highlights the icon.
            /// </summary>
            private void pictBoxServiceSettingsIcon_MouseEnter(object sender, System.EventArgs e)
            {
                pictBoxServiceSettingsIcon.BackgroundImage = Properties.Resources.DataViewer_ServiceSetupIcon_M;
            }

            private void pictBoxServiceSettingsIcon_MouseLeave(object sender, System.EventArgs e)
            {
                pictBoxServiceSettingsIcon.BackgroundImage = Properties.Resources.DataViewer_ServiceSetupIcon;
            }

        #region Browser Size Event Change
            private void webBrowserMain_SizeChanged(object sender, EventArgs e)
            {
                Form parent = webBrowserMain.FindForm();
                if (parent != null)
                {
                    // Refreshes the page only when the size really changed and the window isn't
                    // minimized.
                    if ((this.lastSize != this.webBrowserMain.Size) && (parent.WindowState != FormWindowState.Minimized))
                    {
                        this.webBrowserMain.Refresh(WebBrowserRefreshOption.Normal);
                    }

                    // lastSize is not updated while minimized. Restoring to the size held before
                    // minimizing therefore causes no refresh.
                    if (parent.WindowState != FormWindowState.Minimized)
                    {
                        this.lastSize = this.webBrowserMain.Size;
                    }

                }
            }

            /// <summary>
            /// Occour on the Nevigation one page to next page to update the 'Back'button
            /// </summary>
            /// <param name="enable"></param>
            private void EnableBackNavigation(bool enable)
            {
                // The Tag string is what pictBoxNavigateBack_Click checks. The images only change
                // the look, with disabled using one image for both normal and hover.
                if (enable)
                {
                    pictBoxNavigateBack.Tag = "enabled";
					pictBoxNavigateBack.NormalImage = Properties.Resources.DataViewer_BackButton_Normal;                    
                    pictBoxNavigateBack.HoverImage = Properties.Resources.DataViewer_BackButton_Hover;
                }
                else
                {
                    pictBoxNavigateBack.Tag = "disabled";
					pictBoxNavigateBack.NormalImage = Properties.Resources.DataViewer_BackButton_Disabled;
                    pictBoxNavigateBack.HoverImage = Properties.Resources.DataViewer_BackButton_Disabled;
                }
            }
            #endregion Browser Size Event Change

        #region UI Event Modification
            /// <summary>
            /// The folder icon highlights when the pointer is over the icon, the "Open" label, the
            /// path link or the trailing text, so all four read as one target.
            /// </summary>
            private void pictBoxFolderIcon_MouseEnter(object sender, System.EventArgs e)
            {
                pictBoxFolderIcon.Image = Properties.Resources.DataViewer_FolderIcon_M;
            }

            private void pictBoxFolderIcon_MouseLeave(object sender, System.EventArgs e)
            {
                pictBoxFolderIcon.Image = Properties.Resources.DataViewer_FolderIcon;
            }

            private void lblOpenFolder_MouseEnter(object sender, EventArgs e)
            {
                pictBoxFolderIcon.Image = Properties.Resources.DataViewer_FolderIcon_M;
            }

            private void lblOpenFolder_MouseLeave(object sender, EventArgs e)
            {
                pictBoxFolderIcon.Image = Properties.Resources.DataViewer_FolderIcon;
            }

            private void lnkCurrentPagePath_MouseEnter(object sender, EventArgs e)
            {
                pictBoxFolderIcon.Image = Properties.Resources.DataViewer_FolderIcon_M;
                // Link text turns to the same red as the designer's visited link color while
                // hovered.
                lnkCurrentPagePath.LinkColor = Color.FromArgb(205, 28, 33);
            }

            private void lnkCurrentPagePath_MouseLeave(object sender, EventArgs e)
            {
                pictBoxFolderIcon.Image = Properties.Resources.DataViewer_FolderIcon;
                // Back to the dark text color the designer gives the link.
                lnkCurrentPagePath.LinkColor = Color.FromArgb(57, 54, 54);
            }

            private void lblOpenInBrowser_MouseEnter(object sender, EventArgs e)
            {
                pictBoxFolderIcon.Image = Properties.Resources.DataViewer_FolderIcon_M;
            }

            private void lblOpenInBrowser_MouseLeave(object sender, EventArgs e)
            {
                pictBoxFolderIcon.Image = Properties.Resources.DataViewer_FolderIcon;
            }

        #endregion UI Event Modification

            private void pictBoxServiceSettingsIcon_Click(object sender, EventArgs e)
            {
                // Passing the link as sender makes its Tag supply the action name for the raised
                // event.
                this.linkServiceSettings_LinkClicked(this.linkServiceSettings, null);
            }

        #endregion UI Events Triggers For colot override for Some controls

        /// <summary>
        /// Newest first; see ServiceHistory.
        /// </summary>
        private List<Uri> serviceHistory = new List<Uri>();
        /// <summary>
        /// Last browser size seen while not minimized. It starts at 0×0, so the first such size
        /// change triggers a refresh.
        /// </summary>
        private Size lastSize = new Size(0, 0);

        internal void ClearBreadCrumbs()
        {
            // Clears only the breadcrumb's URL map; serviceHistory and the back button state are
            // left as they are.
            this.ctrlBreadCrumb.ClearNavigationURLDict();
        }

        internal void ClearBrowserData()
        {
            // Blanks the loaded page's body text; with no document it does nothing.
            if (webBrowserMain.Document != null)
                webBrowserMain.Document.Body.InnerText = String.Empty;
            
        }
    }
}
