/*
 * Shows a borderless "testing connection" popup and checks the given service settings on a
 * background thread once the form loads. The Load handler starts a thread that runs TestSettings.
 * TestSettings finds the plug-in named by the settings' "service.serviceId" value in
 * PluginRepository and asks it to authenticate those settings. The result, the form itself and the
 * plug-in's error code are passed to OnAuthenticationDone, so a caller subscribes before showing
 * the form. The constructor shrinks the label font by 96 divided by the screen DPI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Host;

namespace SelleTor.CloudBackup.Plugin.GmailSettings.Controls
{
    public class ServiceConnectivityTestingForm : Form
    {
        const float defaultDPI = 96; //Default DPI

        /// <summary>
        /// Handlers receive whether authentication succeeded, this form so they can close it, and
        /// the plug-in's error code, which stays 0 when no plug-in was asked.
        /// </summary>
        public delegate void AuthenticationDone(bool status, ServiceConnectivityTestingForm frm, int errorCode);

        /// <summary>
        /// Raised on the worker thread started by the Load handler, not on the UI thread, so a
        /// handler that touches controls has to marshal through Invoke.
        /// </summary>
        public event AuthenticationDone OnAuthenticationDone;

        ServiceSettings srvSettings;
        public ServiceConnectivityTestingForm(ServiceSettings srvSettings)
        {
            InitializeComponent();
            this.srvSettings = srvSettings;

            lblInfo.Text = Resource.ServiceConnectivityTesting_Label;

            using (Graphics g = this.CreateGraphics())
            {
                float currentDPI = 0;

                currentDPI = g.DpiX;

                //Check if currentDPI is not equal to default DPI.
                if (currentDPI != defaultDPI)
                {
                    float currentScaleFactor = 1;
                    // At 120 DPI the factor is 96 / 120 = 0.8, so the 9 pt label becomes 7.2 pt,
                    // which draws 7.2 × 120 / 72 = 12 pixels high, the same as 9 pt at 96 DPI.
                    currentScaleFactor = defaultDPI / currentDPI;
                    lblInfo.Font = new Font(lblInfo.Font.Name, lblInfo.Font.Size * currentScaleFactor, GraphicsUnit.Point);
                }
            }



        }

        /// <summary>
        /// TestSettings function will reterive the cloud service plugin using its id and authenticate
        /// the settings with it. The result is reported through OnAuthenticationDone.
        /// </summary>
        private void TestSettings()
        {
            bool result = false;
            int errorCode = 0;

            if (null != srvSettings)
            {

                IPlugin srv = null;

                int sts = -1;

                // GetPlugin returns a status and fills srv through the out parameter; any status
                // but 1 leaves result false.
                sts = PluginRepository.Instance.GetPlugin(srvSettings.GetSetting("service.serviceId").ToString(), out srv);

                // 1 is the found status, the same value as Errors.PLUGIN_FOUND.
                if (sts == 1)
                {
                    result = srv.Authenticate(srvSettings, out errorCode);
                }
            }

            // With null settings or no plug-in found, this reports false with error code 0.
            OnAuthenticationDone(result, this, errorCode);
        }

        /// <summary>
        /// This function starts testing the service settings on a separate thread. This function will be called when the form loads.
        /// </summary>
        /// <param name="sender">The form.</param>
        /// <param name="e">Not being used.</param>
        void ServiceConnectivityTestingForm_Load(Object sender, EventArgs e)
        {
            lblInfo.Text = Resource.ServiceConnectivityTesting_Label;
            // Authentication runs off the UI thread so the form stays responsive while it waits.
            Thread t1 = new Thread(TestSettings);
            t1.Start();

        }

        #region " User generated fx's "

        /// <summary>
        /// This will be invokeed before termination of this plugin.
        /// </summary>
        /// <param name="disposing">Boolean value, wheter to dispose</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.PictureBox pictBoxBackGround;
        private System.Windows.Forms.PictureBox pictBoxTestingAnimation;

        /// <summary>
        /// TransparencyKey equals BackColor (127, 127, 127), so any part of the form not covered by
        /// the picture boxes is see-through; lblInfo sits inside the background picture box.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.pictBoxBackGround = new System.Windows.Forms.PictureBox();
            this.pictBoxTestingAnimation = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBackGround)).BeginInit();
            this.pictBoxBackGround.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxTestingAnimation)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(14, 62);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(208, 33);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "Testing your connection to Gmail";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictBoxBackGround
            // 
            this.pictBoxBackGround.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxBackGround.BackgroundImage = Resource.ServiceConnectivity_Background;
            this.pictBoxBackGround.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictBoxBackGround.Controls.Add(this.lblInfo);
            this.pictBoxBackGround.Location = new System.Drawing.Point(1, 2);
            this.pictBoxBackGround.Name = "pictBoxBackGround";
            this.pictBoxBackGround.Size = new System.Drawing.Size(242, 114);
            this.pictBoxBackGround.TabIndex = 2;
            this.pictBoxBackGround.TabStop = false;
            // 
            // pictBoxTestingAnimation
            // 
            this.pictBoxTestingAnimation.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.pictBoxTestingAnimation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictBoxTestingAnimation.Image = Resource.ServiceConnectivity_Progress_Animation;
            this.pictBoxTestingAnimation.Location = new System.Drawing.Point(75, 21);
            this.pictBoxTestingAnimation.Name = "pictBoxTestingAnimation";
            this.pictBoxTestingAnimation.Size = new System.Drawing.Size(79, 22);
            this.pictBoxTestingAnimation.TabIndex = 4;
            this.pictBoxTestingAnimation.TabStop = false;
            // 
            // ServiceConnectivityTestingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.ClientSize = new System.Drawing.Size(250, 130);
            this.Controls.Add(this.pictBoxTestingAnimation);
            this.Controls.Add(this.pictBoxBackGround);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ServiceConnectivityTestingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ServiceConnectivityTestingForm";
            this.TransparencyKey = System.Drawing.Color.FromArgb(127, 127, 127);
            this.Load += new System.EventHandler(this.ServiceConnectivityTestingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBackGround)).EndInit();
            this.pictBoxBackGround.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxTestingAnimation)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
