/*
 * Keeps a trail of visited pages and shows it as a row of links in a panel. Each SetBreadcrumbPath
 * call builds a crumb (text, id, tooltip) from the URI's local path. The first time a URI is seen,
 * it stores a copy of the trail as it stood before that page. It then appends the crumb and
 * rebuilds the panel from ShortenPath, which fits the trail into BreadcrumbLength pixels. A link
 * click, or PickBackNavURiInfo, puts back the stored copy for a URI, so the next SetBreadcrumbPath
 * call appends to the trail as it was before that page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SelleTor.CloudCatcher;
using System.Drawing;
using System.IO;

namespace SelleTor.CloudCatcher
{
    public class BreadcrumbCtrl : JALREMEXControlBase
    {
        private const float defaultDPI = 96F;
        /// <summary>
        /// Width budget in pixels, compared with TextRenderer widths in ShortenPath; while it stays
        /// 0 every non-empty trail counts as too wide.
        /// </summary>
        private int breadcrumbLength;
        /// <summary>
        /// Current trail, oldest first; ShortenPath always keeps element 0 as the leading crumb.
        /// </summary>
        private List<BreadCrumb> lstBreadCrumbs = new List<BreadCrumb>();
        /// <summary>
        /// Trail copies keyed by page URI, each holding the crumbs that led to that page but not
        /// the page itself; only the first visit to a URI records one.
        /// </summary>
        private Dictionary<Uri, List<BreadCrumb>> dictBrdCrumbsByURI = new Dictionary<Uri, List<BreadCrumb>>();
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlMain;

        /// <summary>
        /// Read once at construction; multiplies the 9 pt Tahoma size used both to measure and to
        /// draw crumbs.
        /// </summary>
        float currentScaleFactor = 1.0F;
        public delegate void HandleLinkClick(object sender, EventArgs e);
        /// <summary>
        /// Raised by BreadCrumbLink_Click with the clicked LinkLabel as sender; its Tag holds the
        /// crumb's Uri.
        /// </summary>
        public event HandleLinkClick DisplayPageInBrowser;

        public BreadcrumbCtrl()
        {
            InitializeComponent();
            currentScaleFactor = Common.CurrentScaleFactor;           
        }

        public int BreadcrumbLength
        {
            get { return breadcrumbLength; }
            set { breadcrumbLength = value; }
        }

        /// <summary>
        /// Plain data for one crumb; Position is only set in the query-string branch of
        /// SetBreadcrumbPathNew.
        /// </summary>
        class BreadCrumb
        {
            private string id;
            private string text;
            private Uri uri;
            private int position;
            private string toolTip;

            public string Id
            {
                get { return id; }
                set { id = value; }
            }

            public string Text
            {
                get { return text; }
                set { text = value; }
            }

            public Uri Uri
            {
                get { return uri; }
                set { uri = value; }
            }

            public int Position
            {
                get { return position; }
                set { position = value; }
            }

            public string Tooltip
            {
                get { return toolTip; }
                set { toolTip = value; }
            }
        }

        internal void SetBreadcrumbPath(Uri m_currentBrowserURI)
        {
            SetBreadcrumbPathNew(m_currentBrowserURI);
        }

        private void SetBreadcrumbPathNew(Uri m_currentBrowserURI)
        {
            try
            {
                string currentBrowserURI = m_currentBrowserURI.LocalPath;
                // hostAddress is the prefix up to and including the second directory separator.
                // For "C:\docs\help\topic\page.htm" it is "C:\docs\", filePath becomes
                // "help\topic\page.htm", and then the directory "help\topic".
                string hostAddress = currentBrowserURI.Substring(0, currentBrowserURI.IndexOf(Path.DirectorySeparatorChar, currentBrowserURI.IndexOf(Path.DirectorySeparatorChar) + 1) + 1);
                string filePath = currentBrowserURI.Substring(currentBrowserURI.IndexOf(hostAddress) + hostAddress.Length);

                filePath = Path.GetDirectoryName(filePath);

                StringBuilder sbToolTip = new StringBuilder();


                BreadCrumb brdCrumb = new BreadCrumb();
                brdCrumb.Uri = m_currentBrowserURI;
  
                // When the path carries this marker, the crumb text comes from the data parameter
                // and the position from the bc parameter instead of from the directory structure.
                if (currentBrowserURI.Contains("?jalremex=1&"))
                {
                    string pathFromURI = currentBrowserURI.Substring(0, currentBrowserURI.IndexOf("?jalremex=1"));
                    string queryStringPart = currentBrowserURI.Substring(currentBrowserURI.IndexOf("?jalremex=1"));
                    // Takes the text between "&bc=" and the next "&totItems", and between "&data="
                    // and the next "&bc". For example,
                    // "...?jalremex=1&data=page.htm&bc=a\b&totItems=3" gives "a\b" and "page.htm".
                    string breadcrumbPath = queryStringPart.Substring(queryStringPart.IndexOf("&bc=") + 4, queryStringPart.IndexOf("&totItems", queryStringPart.IndexOf("&bc=") + 4) - (queryStringPart.IndexOf("&bc=") + 4));
                    string fileNameData = queryStringPart.Substring(queryStringPart.IndexOf("&data=") + 6, queryStringPart.IndexOf("&bc", queryStringPart.IndexOf("&data=") + 6) - (queryStringPart.IndexOf("&data=") + 6));

                    breadcrumbPath = "\\" + breadcrumbPath;
                    // The leading backslash joins bc onto the directory of the path for the
                    // tooltip; the position is the segment count plus one, so "\a\b" gives 3. The
                    // file name is appended straight after bc with no separator.
                    int itemPosition = breadcrumbPath.Split("\\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Length + 1;
                    sbToolTip.Append(Path.GetDirectoryName(pathFromURI));
                    sbToolTip.Append(breadcrumbPath);
                    sbToolTip.Append(fileNameData);
                    brdCrumb.Text = fileNameData;
                    brdCrumb.Id = fileNameData + "_" + itemPosition;
                    brdCrumb.Position = itemPosition;
                    brdCrumb.Tooltip = sbToolTip.ToString();
                }
                else
                {
                    string serverPath = string.Empty;
                    // Position is the number of non-empty directory segments and the text is the
                    // last one. With the example above, "help\topic" gives Id "topic_2", text
                    // "topic" and tooltip "C:\docs\help\topic".
                    int itemPosition = filePath.Split(new char[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries).Length;
                    
                    string[] items = filePath.Split(Path.DirectorySeparatorChar);
                    serverPath = items[items.Length - 1];

                    string itemId = serverPath + "_" + itemPosition;
                    brdCrumb.Id = itemId;
                    brdCrumb.Text = serverPath;
                    brdCrumb.Tooltip = Path.GetDirectoryName(currentBrowserURI);
                }

                // The copy is taken before the new crumb is appended, so restoring it and
                // revisiting the page adds the page back exactly once. The list is copied, but the
                // BreadCrumb objects in it are shared with lstBreadCrumbs.
                if (!dictBrdCrumbsByURI.ContainsKey(m_currentBrowserURI))
                {
                    List<BreadCrumb> lstBrdCrumbCopy = new List<BreadCrumb>();
                    lstBrdCrumbCopy.AddRange(lstBreadCrumbs);
                    dictBrdCrumbsByURI.Add(m_currentBrowserURI, lstBrdCrumbCopy);
                }
                // Labels treat a single '&' as a mnemonic prefix, so it is doubled for display; Id
                // was built earlier and keeps the single '&'.
                brdCrumb.Text = brdCrumb.Text.Replace("&", "&&");
                lstBreadCrumbs.Add(brdCrumb);
                // The whole panel is rebuilt on every call. Any exception up to here, including
                // from ShortenPath, is caught below, leaving the panel unchanged while earlier
                // list and dictionary changes stay in place.
                List<Control> lstControl = ShortenPath(lstBreadCrumbs, breadcrumbLength);
                pnlMain.Controls.Clear();
                pnlMain.Controls.AddRange(lstControl.ToArray());

            }
            catch (Exception)
            {
            }
        }

        internal void ClearNavigationURLDict()
        {
            lstBreadCrumbs.Clear();
            dictBrdCrumbsByURI.Clear();
            pnlMain.Controls.Clear();
        }

        /// <summary>
        /// Used for back navigation. An unknown URI leaves the trail unchanged.
        /// </summary>
        internal void PickBackNavURiInfo(Uri uri)
        {
            if (dictBrdCrumbsByURI.ContainsKey(uri))
            {
                List<BreadCrumb> lstTempBreadCrumb = dictBrdCrumbsByURI[uri];
                lstBreadCrumbs.Clear();
                lstBreadCrumbs.AddRange(lstTempBreadCrumb);
            }
        }

        /// <summary>
        /// Joins all texts, each prefixed with " &gt; ", and measures them in bold Tahoma. The bold
        /// weight and the extra leading separator make this wider than the regular-weight labels
        /// actually drawn.
        /// </summary>
        private int GetTextLength(List<BreadCrumb> bList)
        {
            string totalText = string.Empty;
            foreach (BreadCrumb brdCrumb in bList)
            {
                totalText = totalText + " > " + brdCrumb.Text;
            }

            float fontSize = 9F * currentScaleFactor;
            Size s = TextRenderer.MeasureText(totalText, new Font("Tahoma", fontSize, FontStyle.Bold, GraphicsUnit.Point));
            return s.Width;
        }

        private void BreadCrumbLink_Click(object sender, EventArgs e)
        {
            // Without a subscriber the trail is not restored either.
            if (DisplayPageInBrowser != null)
            {
                if (sender is LinkLabel)
                {
                    LinkLabel linkLabel = (LinkLabel)sender;
                    // Restores the trail that preceded the clicked crumb's page before the host
                    // navigates there, so the following SetBreadcrumbPath re-appends that page.
                    if (linkLabel.Tag != null && dictBrdCrumbsByURI.ContainsKey((Uri)linkLabel.Tag))
                    {
                        List<BreadCrumb> lstTempBreadCrumb = dictBrdCrumbsByURI[(Uri)linkLabel.Tag];
                        lstBreadCrumbs.Clear();
                        lstBreadCrumbs.AddRange(lstTempBreadCrumb);
                    }
                }
                DisplayPageInBrowser(sender, e);
            }
        }

        /// <summary>
        /// Needs a non-empty list, since element 0 is read unconditionally. The chosen crumbs are
        /// copies, so the text truncation below never alters the crumbs kept in the trail or in the
        /// stored copies.
        /// </summary>
        private List<Control> ShortenPath(List<BreadCrumb> brdCrumbList, int totWidthAvailable)
        {
            List<Control> controlList = new List<Control>();
            Point currLoc = new Point(9, 9);
            ToolTip tp = new ToolTip();
            int noOfItems = 0;
            int i = 0;
            List<BreadCrumb> newBrdList = new List<BreadCrumb>();
            newBrdList.Add(brdCrumbList[0]);

            if (GetTextLength(brdCrumbList) <= totWidthAvailable)
            {
                newBrdList = new List<BreadCrumb>();
                newBrdList.AddRange(brdCrumbList);
            }
            else
            {
                // Walks from the newest crumb backwards, inserting each copy at index 1 right
                // after the leading crumb, which keeps the chosen crumbs in their original order.
                for (i = brdCrumbList.Count - 1; i >= 0; i--)
                {
                    if (GetTextLength(newBrdList) <= totWidthAvailable)
                    {
                        BreadCrumb brd = new BreadCrumb();
                        brd.Id = brdCrumbList[i].Id;
                        brd.Position = brdCrumbList[i].Position;
                        brd.Text = brdCrumbList[i].Text;
                        brd.Tooltip = brdCrumbList[i].Tooltip;
                        brd.Uri = brdCrumbList[i].Uri;
                        newBrdList.Insert(1, brd);
                        noOfItems++;
                    }
                    // On the first overflow, the previous crumb is also added if only one was
                    // taken, so at least the two newest show. An "..." crumb is then inserted
                    // unless every crumb after the first is already in. For [R,A,B,C,D,E] where
                    // [R,E] overflows, D is added and "..." takes index 6-2-1=3 (C), giving
                    // [R,...,D,E].
                    if (GetTextLength(newBrdList) > totWidthAvailable)
                    {
                        if (noOfItems == 1 && brdCrumbList.Count > 2)
                        {
                            BreadCrumb brd = new BreadCrumb();
                            brd.Id = brdCrumbList[i - 1].Id;
                            brd.Position = brdCrumbList[i - 1].Position;
                            brd.Text = brdCrumbList[i - 1].Text;
                            brd.Tooltip = brdCrumbList[i - 1].Tooltip;
                            brd.Uri = brdCrumbList[i - 1].Uri;
                            newBrdList.Insert(1, brd);
                            noOfItems++;
                        }
                        if (noOfItems == brdCrumbList.Count - 1)
                        {
                            break;
                        }

                        BreadCrumb brdNew = new BreadCrumb();
                        brdNew.Text = "...";
                        // The "..." crumb carries the Id, Uri and tooltip of the newest crumb left
                        // out, so clicking it navigates there.
                        brdNew.Id = brdCrumbList[brdCrumbList.Count - noOfItems - 1].Id;
                        brdNew.Position = brdCrumbList[brdCrumbList.Count - noOfItems - 1].Position;
                        brdNew.Uri = brdCrumbList[brdCrumbList.Count - noOfItems - 1].Uri;
                        brdNew.Tooltip = brdCrumbList[brdCrumbList.Count - noOfItems - 1].Tooltip;
                        newBrdList.Insert(1, brdNew);
                        break;
                    }
                }
            }

            // Still too wide, so trailing texts are truncated. The actualText checks strip a
            // previously added "..." but never one that was part of the original text.
            if (GetTextLength(newBrdList) > totWidthAvailable)
            {
                if (noOfItems == 1)
                {
                    // Each pass drops two characters and appends "...": "Introduction" becomes
                    // "Introducti...", then "Introduc...", and so on. Once a text has fewer than
                    // two characters left, Remove throws and the caller's catch ends the update.
                    string actualText = newBrdList[newBrdList.Count - 1].Text;
                    while (GetTextLength(newBrdList) > totWidthAvailable)
                    {
                        string textLastItem = newBrdList[newBrdList.Count - 1].Text;
                        if (textLastItem.EndsWith("...") && textLastItem != actualText)
                        {
                            textLastItem = textLastItem.Remove(textLastItem.Length - 3);
                        }
                        textLastItem = textLastItem.Remove(textLastItem.Length - 2) + "...";

                        newBrdList[newBrdList.Count - 1].Text = textLastItem;
                    }
                }
                else if (noOfItems == 2)
                {
                    // With two shown items, the last two texts are shortened towards equal length
                    // until the whole row fits.
                    int last = newBrdList.Count - 1;
                    int secondLast = newBrdList.Count - 2;
                    string actualTextlast = newBrdList[last].Text;
                    string actualTextsecondLast = newBrdList[secondLast].Text;

                    while (GetTextLength(newBrdList) > totWidthAvailable)
                    {
                        if (newBrdList[last].Text.EndsWith("...") && newBrdList[last].Text != actualTextlast)
                        {
                            newBrdList[last].Text = newBrdList[last].Text.Remove(newBrdList[last].Text.Length - 3);
                        }
                        if (newBrdList[secondLast].Text.EndsWith("...") && newBrdList[secondLast].Text != actualTextsecondLast)
                        {
                            newBrdList[secondLast].Text = newBrdList[secondLast].Text.Remove(newBrdList[secondLast].Text.Length - 3);
                        }
                        // The longer last text loses one character per step until it is no longer
                        // longer than the second-to-last, or until the row fits.
                        if (newBrdList[last].Text.Length > newBrdList[secondLast].Text.Length)
                        {
                            while (newBrdList[last].Text.Length > newBrdList[secondLast].Text.Length)
                            {
                                if (newBrdList[last].Text.EndsWith("...") && newBrdList[last].Text != actualTextlast)
                                {
                                    newBrdList[last].Text = newBrdList[last].Text.Remove(newBrdList[last].Text.Length - 3);
                                }
                                newBrdList[last].Text = newBrdList[last].Text.Remove(newBrdList[last].Text.Length - 1) + "...";

                                if (GetTextLength(newBrdList) <= totWidthAvailable)
                                {
                                    break;
                                }
                            }
                        }
                        else if (newBrdList[last].Text.Length < newBrdList[secondLast].Text.Length)
                        {
                            // The second-to-last text is cut to the last text's length, then "..."
                            // is appended.
                            newBrdList[secondLast].Text = newBrdList[secondLast].Text.Remove(newBrdList[last].Text.Length) + "...";
                        }
                        else if (newBrdList[last].Text.Length == newBrdList[secondLast].Text.Length)
                        {
                            // Equal lengths: both lose one character and get "...".
                            newBrdList[last].Text = newBrdList[last].Text.Remove(newBrdList[last].Text.Length - 1) + "...";
                            newBrdList[secondLast].Text = newBrdList[secondLast].Text.Remove(newBrdList[secondLast].Text.Length - 1) + "...";
                        }
                    }
                }
            }

            float fontSize = 9F * currentScaleFactor;
            // Every crumb except the last becomes a red LinkLabel followed by a ">" label. They
            // are placed left to right from (9,9), each advancing by its measured width.
            for (i = 0; i < newBrdList.Count - 1; i++)
            {
                BreadCrumb brdCrumb = newBrdList[i];
                LinkLabel lk = new LinkLabel();
                lk.Text = brdCrumb.Text;
                lk.Name = brdCrumb.Id;
                // BreadCrumbLink_Click uses this Uri to find the stored trail copy.
                lk.Tag = brdCrumb.Uri;
                lk.AutoSize = true;
                lk.Font = new Font("Tahoma", fontSize, FontStyle.Regular, GraphicsUnit.Point);
                lk.LinkColor = Color.Red;
                lk.LinkBehavior = LinkBehavior.NeverUnderline;
                lk.Cursor = Cursors.Hand;
                lk.Click += new EventHandler(BreadCrumbLink_Click);
                lk.Location = currLoc;
                controlList.Add(lk);
                tp.SetToolTip(lk, brdCrumb.Tooltip);
                currLoc.X = currLoc.X + TextRenderer.MeasureText(lk.Text, lk.Font).Width;

                Label l = new Label();
                l.AutoSize = true;
                l.Text = ">";
                l.Font = new Font("Tahoma", fontSize, FontStyle.Regular, GraphicsUnit.Point);
                l.Location = currLoc;
                currLoc.X = currLoc.X + TextRenderer.MeasureText(l.Text, l.Font).Width;
                controlList.Add(l);
            }

            // The last crumb is the current page, so it is a plain, non-clickable label. Its
            // tooltip is only set when it would add something beyond the text.
            BreadCrumb bd = newBrdList[newBrdList.Count - 1];
            Label ll = new Label();
            ll.AutoSize = true;
            ll.Text = bd.Text;
            ll.Font = new Font("Tahoma", fontSize, FontStyle.Regular, GraphicsUnit.Point);
            ll.Location = currLoc;
            if (bd.Text != bd.Tooltip)
            {
                tp.SetToolTip(ll, bd.Tooltip);
            }
            currLoc.X = currLoc.X + TextRenderer.MeasureText(ll.Text, ll.Font).Width;
            controlList.Add(ll);

            return controlList;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(350, 33);
            this.pnlMain.TabIndex = 0;
            // 
            // BreadcrumbCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "BreadcrumbCtrl";
            this.Size = new System.Drawing.Size(350, 33);
            this.ResumeLayout(false);

        }
    }
}
