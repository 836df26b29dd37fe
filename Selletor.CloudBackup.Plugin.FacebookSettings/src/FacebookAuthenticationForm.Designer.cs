namespace Selletor.CloudBackup.plugin.FacebookSettings
{
    partial class FacebookAuthenticationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FacebookAuthenticationForm));
            this.webBrowserFacebook = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowserFacebook
            // 
            this.webBrowserFacebook.AllowWebBrowserDrop = false;
            this.webBrowserFacebook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserFacebook.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserFacebook.Location = new System.Drawing.Point(0, 0);
            this.webBrowserFacebook.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserFacebook.Name = "webBrowserFacebook";
            this.webBrowserFacebook.ScriptErrorsSuppressed = true;
            this.webBrowserFacebook.Size = new System.Drawing.Size(677, 472);
            this.webBrowserFacebook.TabIndex = 1;
            this.webBrowserFacebook.WebBrowserShortcutsEnabled = false;
            // 
            // FacebookAuthenticationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(677, 472);
            this.Controls.Add(this.webBrowserFacebook);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FacebookAuthenticationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Facebook Authentication Form";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.WebBrowser webBrowserFacebook;
    }
}
