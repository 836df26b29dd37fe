/*
 * Wraps a borderless TextBox in three image-backed panels and adds watermark and password masking
 * to it. The constructor builds the children, relays the inner box's TextChanged through the
 * TextBox_TextChanged event, and scales fonts when the screen DPI is not 96. On Enter or Click the
 * watermark is cleared and masking is applied. On Leave, an empty box gets the watermark back,
 * unmasked and grey. IsReadOnly, Text and UseSystemPasswordChar pass straight to the inner box,
 * while IsPassword and WatermarkText are only stored and read by the focus handlers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Selletor.CloudBackup.Common.Properties;

namespace Selletor.CloudBackup.Common
{
    /// <summary>
    /// This control is used for single line TextBox wrapper.
    /// </summary>
    public class CustomTextBox : UserControl
    {
        /// <summary>
        /// The dpi value which came from graphics context on 100% scale.
        /// As we are setting fonts on a 100% scale resolution.
        /// </summary>
        private const float defaultDPI = 96.0f;

        /// <summary>
        /// Ratio of 96 to the measured horizontal DPI; it stays 1 at 96 DPI. At 120 DPI it is
        /// 96/120 = 0.8, so the designer's 9-point Tahoma becomes 7.2 points.
        /// </summary>
        private float currentScaleFactor = 1.0f;
        string m_Watermark;

        /// <summary>
        /// Read only by the Click/Enter handler to choose between the password and plain branches.
        /// </summary>
        bool m_IsPassword = false;
        /// <summary>
        /// Kept apart from the inner box's own value because Leave sets that to '\0' to show the
        /// watermark, and Click/Enter restores it from here.
        /// </summary>
        char m_PasswordChar;

        private System.ComponentModel.IContainer components = null;
        private Panel pnlTxtBox_CurrentPassword_Right;
        private Panel pnlTxtBox_CurrentPassword_Center;
        public TextBox ctrlTextBox;
        private Panel pnlTxtBox_CurrentPassword_Left;

        public CustomTextBox()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, so ctrlTextBox already exists here.
            this.ctrlTextBox.TextChanged += new EventHandler(ctrlTextBox_TextChanged);
            using (Graphics g = this.CreateGraphics())
            {
                float dpiX = 0.0f;
                dpiX = g.DpiX;
                // At exactly 96 DPI no fonts are rebuilt and the designer sizes stay as they are.
                if (dpiX != CustomTextBox.defaultDPI)
                {
                    this.currentScaleFactor = CustomTextBox.defaultDPI / dpiX;
                    this.SetFontFactorDPIChange();
                }
            }
        }

        /// <summary>
        /// Alters the fonts as per the dpi change.
        /// </summary>
        private void SetFontFactorDPIChange()
        {
            // this.Controls holds only the three panels; ctrlTextBox sits inside the center panel,
            // so it is not reached here.
            foreach (Control ctrl in this.Controls)
            {
                ctrl.Font = new Font(ctrl.Font.Name, ctrl.Font.Size * this.currentScaleFactor, ctrl.Font.Style, GraphicsUnit.Point);
            }
            // Handles the inner box separately because its explicitly set font is not reached by
            // the loop above.
            this.ctrlTextBox.Font = new Font(this.ctrlTextBox.Font.Name, ctrlTextBox.Font.Size * this.currentScaleFactor, ctrlTextBox.Font.Style, GraphicsUnit.Point);
        }

        #region Events

        /// <summary>
        /// Used to notify when the textbox
        /// text is changed.
        /// </summary>
        public event CustomTextBox_TextChanged TextBox_TextChanged;

        /// <summary>
        /// This delegate is declared for the event type
        /// for the event handler.
        /// </summary>
        public delegate void CustomTextBox_TextChanged(object sender, EventArgs e);
        #endregion 

        #region Properties

        /// <summary>
        /// Gets or sets the IsPassword property.
        /// </summary>
        [System.ComponentModel.Description("True if control will be used to input passwords")]
        [System.ComponentModel.Browsable(true)]
        public bool IsPassword
        {
            get
            {
                return m_IsPassword;
            }
            set
            {
                m_IsPassword = value;
            }
        }

        /// <summary>
        /// Gets or sets the Password Char Property.
        /// </summary>
        [System.ComponentModel.Description("The password char")]
        [System.ComponentModel.Browsable(true)]
        public char PasswordChar
        {
            get
            {
                return m_PasswordChar;
            }
            set
            {
                m_PasswordChar = value;
                // Pushed to the inner box at once, so masking takes effect even before the first
                // focus.
                this.ctrlTextBox.PasswordChar = value;
            }
        }

        /// <summary>
        /// Gets or sets the WatermarkText property.
        /// </summary>
        [System.ComponentModel.Description("The watermark text to display when text box is blank.")]
        [System.ComponentModel.Browsable(true)]
        public string WatermarkText
        {
            get
            {
                return m_Watermark;
            }
            set
            {
                m_Watermark = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether text in the text box is read-only.
        /// </summary>
        [System.ComponentModel.Description("Gets or sets a value indicating whether text in the text box is read-only.")]
        [System.ComponentModel.Browsable(true)]
        public bool IsReadOnly
        {
            get
            {
                return ctrlTextBox.ReadOnly;
            }
            set
            {
                ctrlTextBox.ReadOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets the textbox's Text.
        /// </summary>
        [System.ComponentModel.Description("The text to display in the control's textbox.")]
        [System.ComponentModel.Browsable(true)]
        public string Text
        {
            // Hides the inherited Text rather than overriding it, so code holding this control as
            // a Control reads the base property, not the inner box.
            get
            {
                return this.ctrlTextBox.Text;
            }
            set
            {
                this.ctrlTextBox.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text in the System.Windows.Forms.TextBox
        /// control should appear as the default password character.
        /// </summary>
        [System.ComponentModel.Description("Gets or sets a value indicating whether the text in the System.Windows.Forms.TextBox control should appear as the default password character.")]
        [System.ComponentModel.Browsable(true)]
        public bool UseSystemPasswordChar
        {
            get
            {
                return ctrlTextBox.UseSystemPasswordChar;
            }
            set
            {
                ctrlTextBox.UseSystemPasswordChar = value;
            }
        }

        #endregion 

        #region Methods

        /// <summary>
        /// Handles the TextBox Click Event
        /// To Display the watermarked Text as in the property
        /// Watermark.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBoxCurrPassword_Click(object sender, EventArgs e)
        {
            // A read-only box keeps the grey placeholder colour when it is focused.
            if (!this.IsReadOnly)
            {
                this.ctrlTextBox.ForeColor = System.Drawing.Color.Black;
            }
            if (IsPassword)
            {
                // Any text equal to the watermark counts as the placeholder and is cleared,
                // including the same text typed by the user.
                if (!string.IsNullOrEmpty(this.WatermarkText) && this.ctrlTextBox.Text.Equals(this.WatermarkText))
                {
                    this.ctrlTextBox.Text = "";
                }
                if (this.UseSystemPasswordChar)
                {
                    // With UseSystemPasswordChar true, the system character is shown in place of
                    // this '*'.
                    this.ctrlTextBox.PasswordChar = '*';
                    this.ctrlTextBox.UseSystemPasswordChar = true;
                }
                else
                {
                    this.ctrlTextBox.PasswordChar = this.PasswordChar;
                }
            }
            else
            {
                // In the plain branch, the stored PasswordChar is restored only when the watermark
                // is actually being cleared.
                if (!string.IsNullOrEmpty(this.WatermarkText))
                {
                    if (this.ctrlTextBox.Text.Equals(this.WatermarkText))
                    {
                        this.ctrlTextBox.Text = "";
                        this.ctrlTextBox.PasswordChar = this.PasswordChar;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Leave event of the 
        /// textbox. If the Text in the control
        /// is equals to Null the Control 
        /// displays the Watermarked Text
        /// as in the Watermark property.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBoxCurrPassword_Leave(object sender, EventArgs e)
        {
            // Only an empty box is reset. The '\0' turns masking off so that the watermark reads
            // as plain text.
            if (ctrlTextBox.Text == "")
            {
                if (!string.IsNullOrEmpty(WatermarkText))
                {
                    this.ctrlTextBox.PasswordChar = '\0';
                    this.ctrlTextBox.Text = WatermarkText;
                }
                // These are the designer's starting colours, so an empty box looks as it did at
                // startup even when no watermark is set.
                ctrlTextBox.BackColor = Color.FromArgb(246, 246, 246);
                ctrlTextBox.ForeColor = Color.FromArgb(156, 154, 154);                               
            }
        }

        /// <summary>
        /// Runs on SizeChanged. At a width of 213, the inner box becomes 208 wide and the right
        /// panel moves to X = 2 + 208 - 2 = 208.
        /// </summary>
        private void CustomTextBox_Resize(object sender, EventArgs e)
        {
            this.ctrlTextBox.Width = this.Width - 5;
            this.pnlTxtBox_CurrentPassword_Right.Location = new Point(this.ctrlTextBox.Location.X + this.ctrlTextBox.Width - 2, this.pnlTxtBox_CurrentPassword_Right.Location.Y);
        }

        /// <summary>
        /// Handles the TextChanged event 
        /// on the Textbox and fires the 
        /// TextBoxTextChanged event to its
        /// parent class.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ctrlTextBox_TextChanged(object sender, EventArgs e)
        {
            // With no subscribers, nothing is raised. The sender passed on is the inner TextBox,
            // not this control.
            if (TextBox_TextChanged != null)
            {
                TextBox_TextChanged(sender, e);
            }
        }
        #endregion 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The child controls themselves are released by base.Dispose, which disposes the
            // Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Lays out the left panel at x=1, the center panel at x=5 (width 205) and the right panel
        /// at x=206. The inner box starts in the grey watermark colours. Enter and Click share one
        /// handler, so focus gained by the keyboard also clears the watermark.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTxtBox_CurrentPassword_Right = new Panel();
            this.pnlTxtBox_CurrentPassword_Left = new Panel();
            this.pnlTxtBox_CurrentPassword_Center = new Panel();
            this.ctrlTextBox = new TextBox();
            this.pnlTxtBox_CurrentPassword_Center.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTxtBox_CurrentPassword_Right
            // 
            this.pnlTxtBox_CurrentPassword_Right.AutoSize = true;
            this.pnlTxtBox_CurrentPassword_Right.BackColor = Color.Transparent;
            this.pnlTxtBox_CurrentPassword_Right.BackgroundImage = Resources.TextBox_Background_Right_Normal;
            this.pnlTxtBox_CurrentPassword_Right.Location = new Point(206, 3);
            this.pnlTxtBox_CurrentPassword_Right.Name = "pnlTxtBox_CurrentPassword_Right";
            this.pnlTxtBox_CurrentPassword_Right.Size = new Size(5, 25);
            this.pnlTxtBox_CurrentPassword_Right.TabIndex = 44;
            // 
            // pnlTxtBox_CurrentPassword_Left
            // 
            this.pnlTxtBox_CurrentPassword_Left.AutoSize = true;
            this.pnlTxtBox_CurrentPassword_Left.BackColor = Color.Transparent;
            this.pnlTxtBox_CurrentPassword_Left.BackgroundImage = Resources.TextBox_Background_Left_Normal;
            this.pnlTxtBox_CurrentPassword_Left.Location = new Point(1, 3);
            this.pnlTxtBox_CurrentPassword_Left.Name = "pnlTxtBox_CurrentPassword_Left";
            this.pnlTxtBox_CurrentPassword_Left.Size = new Size(5, 25);
            this.pnlTxtBox_CurrentPassword_Left.TabIndex = 42;
            // 
            // pnlTxtBox_CurrentPassword_Center
            // 
            this.pnlTxtBox_CurrentPassword_Center.AutoSize = true;
            this.pnlTxtBox_CurrentPassword_Center.BackColor = Color.Transparent;
            this.pnlTxtBox_CurrentPassword_Center.BackgroundImage = Resources.TextBox_Background_Center_Normal;
            this.pnlTxtBox_CurrentPassword_Center.Controls.Add(this.ctrlTextBox);
            this.pnlTxtBox_CurrentPassword_Center.Location = new Point(5, 3);
            this.pnlTxtBox_CurrentPassword_Center.Name = "pnlTxtBox_CurrentPassword_Center";
            this.pnlTxtBox_CurrentPassword_Center.Size = new Size(205, 28);
            this.pnlTxtBox_CurrentPassword_Center.TabIndex = 43;
            // 
            // ctrlTextBox
            // 
            this.ctrlTextBox.AcceptsReturn = true;
            this.ctrlTextBox.AcceptsTab = true;
            this.ctrlTextBox.BackColor = Color.FromArgb(246, 246, 246);
            this.ctrlTextBox.BorderStyle = BorderStyle.None;
            this.ctrlTextBox.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ctrlTextBox.ForeColor = Color.FromArgb(156, 154, 154);
            this.ctrlTextBox.Location = new Point(2, 6);
            this.ctrlTextBox.Name = "ctrlTextBox";
            this.ctrlTextBox.Size = new Size(200, 19);
            this.ctrlTextBox.TabIndex = 2;
            this.ctrlTextBox.Click += new EventHandler(this.txtBoxCurrPassword_Click);
            this.ctrlTextBox.Leave += new EventHandler(this.txtBoxCurrPassword_Leave);
            this.ctrlTextBox.Enter += new EventHandler(this.txtBoxCurrPassword_Click);
            // 
            // CustomTextBox
            // 
            this.Controls.Add(this.pnlTxtBox_CurrentPassword_Right);
            this.Controls.Add(this.pnlTxtBox_CurrentPassword_Center);
            this.Controls.Add(this.pnlTxtBox_CurrentPassword_Left);
            this.Name = "CustomTextBox";
            this.Size = new Size(213, 32);
            this.SizeChanged += new EventHandler(this.CustomTextBox_Resize);
            this.pnlTxtBox_CurrentPassword_Center.ResumeLayout(false);
            this.pnlTxtBox_CurrentPassword_Center.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
