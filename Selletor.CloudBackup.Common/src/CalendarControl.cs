/*
 * A fixed-size month calendar that starts hidden, is shown by SetCalendarDate with the given date
 * marked, and hides itself and raises CalendarDateSelected when a numbered day cell is clicked.
 * The constructor builds the designer layout, creates and places the day buttons, draws the
 * current month and shrinks fonts when the screen DPI is not 96. DrawCalendarForDate paints one
 * month into buttons indexed 1 to 37, putting day 1 in the button whose index is its weekday
 * number counted from Sunday as 1. The month label is shared state: its Tag holds the shown month
 * number and its text ends with the year, and the click, navigation and SetCalendarDate paths read
 * both back from it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Selletor.CloudBackup.Common
{
    public class CalendarControl : UserControl
    {
        #region Private ENUMs
        /// <summary>
        /// Give the number of the day in the week
        /// </summary>
        private enum WeekDay
        {
            /// <summary>
            /// Starting at 1 makes each value equal to the index of the day button in that
            /// weekday's column of the first grid row, so the first of the month can be placed
            /// directly by this number.
            /// </summary>
            Sunday = 1,
            Monday,
            Tuesday,
            Wednesday,
            Thursday,
            Friday,
            Saturday
        };

        /// <summary>
        /// Give the number of the month in the year.
        /// </summary>
        private enum Month
        {
            /// <summary>
            /// Starting at 1 matches DateTime.Month, so the month number stored in the label Tag
            /// parses straight into this enum.
            /// </summary>
            January = 1,
            February,
            March,
            April,
            May,
            June,
            July,
            August,
            September,
            October,
            November,
            December
        };
        #endregion

        #region Delegates and Events
        /// <summary>
        /// Receives the date built from the clicked cell, or DateTime's default value if that date
        /// could not be built.
        /// </summary>
        public delegate void CalendarDateSelectedEvent(DateTime date);
        /// <summary>
        /// Raised by the day-cell click handler after the control has hidden itself; the handler
        /// does not change the stored selection.
        /// </summary>
        public event CalendarDateSelectedEvent CalendarDateSelected;
        #endregion

        #region Private variables
        /// <summary>
        /// Stores the date which is currently selected.
        /// </summary>
        private DateTime m_CurrentSelectedDate;
        /// <summary>
        /// The DPI at which the designer font sizes apply unchanged.
        /// </summary>
        private const float defaultDPI = 96.0f;
        /// <summary>
        /// Multiplier for every rescaled font size; stays 1 unless the constructor measures a
        /// different horizontal DPI.
        /// </summary>
        float currentScaleFactor = 1.0f;
        #endregion

        /// <summary>
        /// Order matters here: InitializeCalendar adds the day buttons to the grid built by
        /// InitializeComponent, and the DPI step must come after both so those buttons are in the
        /// grid when their fonts are rescaled.
        /// </summary>
        public CalendarControl()
        {
            InitializeComponent();
            InitializeCalendar();
            DrawCalendarForDate(DateTime.Today);
            Hide();
            using (Graphics g = this.CreateGraphics())
            {
                float xDPI = 0;
                xDPI = g.DpiX;
                if (xDPI != defaultDPI)
                {
                    // The factor is the inverse of the DPI ratio, so fonts shrink on denser
                    // screens; at 144 DPI it is 96 / 144 = 0.667 and a 6.75 pt weekday label
                    // becomes 4.5 pt, while the control keeps its fixed 180 by 180 size.
                    currentScaleFactor = defaultDPI / xDPI;
                    SetFontFactorDPIChange();
                }
            }
        }

        private void SetFontFactorDPIChange()
        {
            // The control's own Controls collection holds only the base panel, so this loop
            // rescales just that panel; nested controls are handled by the lines below.
            foreach (Control childControl in this.Controls)
            {
                childControl.Font = new System.Drawing.Font(childControl.Font.Name, childControl.Font.Size * currentScaleFactor, childControl.Font.Style, GraphicsUnit.Point);
            }

            lblMonday.Font = new System.Drawing.Font(lblMonday.Font.Name, lblMonday.Font.Size * currentScaleFactor, lblMonday.Font.Style, GraphicsUnit.Point);
            lblTuesday.Font = new System.Drawing.Font(lblTuesday.Font.Name, lblTuesday.Font.Size * currentScaleFactor, lblTuesday.Font.Style, GraphicsUnit.Point);
            lblWednesday.Font = new System.Drawing.Font(lblWednesday.Font.Name, lblWednesday.Font.Size * currentScaleFactor, lblWednesday.Font.Style, GraphicsUnit.Point);
            lblThursday.Font = new System.Drawing.Font(lblThursday.Font.Name, lblThursday.Font.Size * currentScaleFactor, lblThursday.Font.Style, GraphicsUnit.Point);
            lblFriday.Font = new System.Drawing.Font(lblFriday.Font.Name, lblFriday.Font.Size * currentScaleFactor, lblFriday.Font.Style, GraphicsUnit.Point);
            lblSaturday.Font = new System.Drawing.Font(lblSaturday.Font.Name, lblSaturday.Font.Size * currentScaleFactor, lblSaturday.Font.Style, GraphicsUnit.Point);
            lblSunday.Font = new System.Drawing.Font(lblSunday.Font.Name, lblSunday.Font.Size * currentScaleFactor, lblSunday.Font.Style, GraphicsUnit.Point);

            lblMonth.Font = new System.Drawing.Font(lblMonth.Font.Name, lblMonth.Font.Size * currentScaleFactor, lblMonth.Font.Style, GraphicsUnit.Point);
            pnlTitle.Font = new System.Drawing.Font(pnlTitle.Font.Name, pnlTitle.Font.Size * currentScaleFactor, pnlTitle.Font.Style, GraphicsUnit.Point);
            tblpnlGrid.Font = new System.Drawing.Font(tblpnlGrid.Font.Name, tblpnlGrid.Font.Size * currentScaleFactor, tblpnlGrid.Font.Style, GraphicsUnit.Point);

            // This reaches the day buttons added by InitializeCalendar, whose fonts were set
            // explicitly to 7 pt Tahoma.
            foreach (Control childControl in tblpnlGrid.Controls)
            {
                // The weekday labels were already rescaled above.
                if (childControl is Label)
                {
                    continue;
                }
                childControl.Font = new System.Drawing.Font(childControl.Font.Name, childControl.Font.Size * currentScaleFactor, childControl.Font.Style, GraphicsUnit.Point);
            }
        }

        /// <summary>
        /// Sets localized weekday captions, then creates the day buttons and places them in grid
        /// rows 1 onward, below the weekday labels in row 0.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage(System.String)", Justification = "This is a debug exception block. No need to localize")]
        private void InitializeCalendar()
        {
            // The default value is 1 January of year 1, so DrawCalendarForDate marks no cell as
            // selected until SetCalendarDate stores a real date.
            m_CurrentSelectedDate = new DateTime();

            // A failed resource lookup is logged and the remaining labels keep their designer
            // text.
            try
            {
                lblSunday.Text = Properties.Resources.ResourceManager.GetString("Calendar_WeekDay_Sunday", CultureInfo.CurrentUICulture);
                lblMonday.Text = Properties.Resources.ResourceManager.GetString("Calendar_WeekDay_Monday", CultureInfo.CurrentUICulture);
                lblTuesday.Text = Properties.Resources.ResourceManager.GetString("Calendar_WeekDay_Tuesday", CultureInfo.CurrentUICulture);
                lblWednesday.Text = Properties.Resources.ResourceManager.GetString("Calendar_WeekDay_Wednesday", CultureInfo.CurrentUICulture);
                lblThursday.Text = Properties.Resources.ResourceManager.GetString("Calendar_WeekDay_Thursday", CultureInfo.CurrentUICulture);
                lblFriday.Text = Properties.Resources.ResourceManager.GetString("Calendar_WeekDay_Friday", CultureInfo.CurrentUICulture);
                lblSaturday.Text = Properties.Resources.ResourceManager.GetString("Calendar_WeekDay_Saturday", CultureInfo.CurrentUICulture);
            }
            catch (Exception ex)
            {
                Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage("Error in calender " + ex.Message);
            }

            // Add event handlers to all the ImageButtons.
            imgButtonDays = new ImageButton[38];

            // Thirty-eight buttons are created but index 0 is never placed in the grid or wired to
            // a click; indexes 1 to 37 cover the worst case of a 31-day month starting on
            // Saturday, 7 + 31 - 1 = 37.
            for (int i = 0; i < 38; i++)
            {
                imgButtonDays[i] = new ImageButton();

                // imgButtonDays[i]
                imgButtonDays[i].BackColor = Color.Transparent;
                imgButtonDays[i].Dock = DockStyle.Fill;
                imgButtonDays[i].DownImage = null;
                imgButtonDays[i].FlatAppearance.BorderSize = 0;
                imgButtonDays[i].FlatAppearance.MouseDownBackColor = Color.Transparent;
                imgButtonDays[i].FlatAppearance.MouseOverBackColor = Color.Transparent;
                imgButtonDays[i].FlatStyle = FlatStyle.Flat;
                imgButtonDays[i].Font = new System.Drawing.Font("Tahoma", 7F);
                imgButtonDays[i].HoverImage = null;
                imgButtonDays[i].Location = new System.Drawing.Point(0, 15);
                imgButtonDays[i].Margin = new Padding(0);
                imgButtonDays[i].Name = "imageButton1";
                imgButtonDays[i].NormalImage = null;
                imgButtonDays[i].ForeColor = Color.FromArgb(57, 54, 54);
                imgButtonDays[i].Size = new Size(24, 20);
                imgButtonDays[i].Text = string.Empty;
                imgButtonDays[i].TextAlign = ContentAlignment.MiddleCenter;
            }

            // Place the day buttons in the grid below the weekday labels.
            int dayCount = 1;
            // Button n lands in row (n - 1) / 7 + 1 and column (n - 1) % 7: rows 1 to 5 take
            // buttons 1 to 35, and row 6 gets only 36 and 37 in the Sunday and Monday columns.
            for (int tblpnlGridRow = 1; tblpnlGridRow < 8; ++tblpnlGridRow)
            {
                for (int tblpnlGridColumn = 0; tblpnlGridColumn < 7; ++tblpnlGridColumn)
                {
                    // The break leaves only the inner loop, so the last row receives no buttons
                    // and its inner loop stops at once.
                    if (dayCount > 37)
                    {
                        break;
                    }

                    imgButtonDays[dayCount].Text = string.Empty;
                    imgButtonDays[dayCount].ImageAlign = ContentAlignment.MiddleCenter;
                    // Only the placed buttons 1 to 37 get the click handler.
                    imgButtonDays[dayCount].Click += new EventHandler(CalendarControl_Click);
                    tblpnlGrid.Controls.Add(imgButtonDays[dayCount], tblpnlGridColumn, tblpnlGridRow);
                    dayCount++;
                }
            }
        }
        /// <summary>
        /// Method to remove all the text from the Calendar
        /// </summary>
        private void EraseCalendarDaysText()
        {
            
            // Starts at 1 to match the placed buttons; ForeColor is not reset here because
            // DrawCalendarForDate sets it on every cell it numbers.
            for (int i = 1; i < 38; i++)
            {
                imgButtonDays[i].BackColor = Color.Transparent;
                imgButtonDays[i].Text = string.Empty;
                imgButtonDays[i].NormalImage = null;
            }
        }

        private void DrawCalendarForDate(DateTime date)
        {
            // The invariant culture yields the English month name, which forms the resource key,
            // for example Calendar_Month_March; the visible name comes from the current UI
            // culture.
            string monthStr = date.ToString("MMMM", CultureInfo.InvariantCulture);
            string caledarMonth = Properties.Resources.ResourceManager.GetString("Calendar_Month_" + monthStr,CultureInfo.CurrentUICulture);
            // The year must stay at the end of this text because other methods parse the last five
            // characters, such as " 2024", back into the year.
            lblMonth.Text = string.Format("{0} {1}", caledarMonth, date.Year.ToString());
            // The shown month number is kept in Tag so SetCalendarDate and the navigation and
            // click handlers can recover it without parsing localized text.
            lblMonth.Tag = date.Month.ToString();

            // Pause the layout before updating the cells.
            SuspendLayout();

            // Set only when the drawn month and year match today, to enable the today marker
            // below.
            bool isCurrentMonth = false;
            // Determine the cell of the month for the start day.
            WeekDay weekDay = (WeekDay)Enum.Parse(typeof(WeekDay), new DateTime(date.Year, date.Month, 1).DayOfWeek.ToString());
            // For a month whose first day is a Friday this gives 6, so day 1 goes into button 6,
            // row 1, column 5 under the Friday label.
            int weekDayValue = (int)weekDay;

            if (date.Year == DateTime.Today.Year)
            {
                if (date.Month == DateTime.Today.Month)
                {
                    isCurrentMonth = true;
                }
            }


            // Counts calendar days while the loop below walks button indexes from the first day's
            // cell.
            int day = 1;

            // Number of days in the month.
            int monthLength = System.DateTime.DaysInMonth(date.Year, date.Month);

            // Erase all the text on the calendar
            EraseCalendarDaysText();

            // Compare the day number with the Total number of days
            // at the end of each draw iteration.
            for (int dayCount = weekDayValue; dayCount < 38; dayCount++)
            {
                // Buttons past the last day of the month stay blank from the erase step, and blank
                // cells are ignored by the click handler.
                if (day <= monthLength)
                {
                    imgButtonDays[dayCount].Text = day.ToString();
                    imgButtonDays[dayCount].ForeColor = Color.FromArgb(57, 54, 54);

                    if (isCurrentMonth)
                    {
                        if (day == DateTime.Today.Day)
                        {
                            imgButtonDays[dayCount].NormalImage = Properties.Resources.CalendarControl_Today;
                        }
                    }

                    // Checked after the today marker, so when the selected date is today the
                    // selected image and white text win.
                    if (m_CurrentSelectedDate.Month == date.Month && day == m_CurrentSelectedDate.Day
                        && m_CurrentSelectedDate.Year == date.Year)
                    {
                        imgButtonDays[dayCount].NormalImage = Properties.Resources.CalendarControl_SelectedDate;
                        imgButtonDays[dayCount].ForeColor = Color.White;
                    }

                    day++;
                }
            }

            // Resume the layout after the updates done.
            ResumeLayout(true);
        }

        #region Public Functions
        /// <summary>
        /// To be used in the client code to program a date on the UI.
        /// </summary>
        /// <param name="date">Date that needs to be shown against the calendar control</param>
        public void SetCalendarDate(DateTime date)
        {
            // If the selected date is same but the visible month and year are different then need to redraw the calendar.
            if (date.Month == m_CurrentSelectedDate.Month && date.Year == m_CurrentSelectedDate.Year)
            {
                // Same selected date again; what remains is whether the grid currently shows its
                // month.
                if (date.Day == m_CurrentSelectedDate.Day)
                {
                    // If the same date is set on the calendar control as the visible one then do not redraw again and again.
                    if (int.Parse(lblMonth.Tag.ToString(), CultureInfo.InvariantCulture) == date.Month)
                    {
                        // Only the month number in Tag is compared here, not the shown year, so
                        // the existing drawing is reused without redraw.
                        Show();
                    }
                    else
                    {
                        DrawCalendarForDate(date);
                        Show();
                    }
                }
                else
                {
                    // This uses the same index formula as DrawCalendarForDate. The shortcut only
                    // works when the cells are already drawn for this month and year, which the
                    // check below establishes.
                    if (int.Parse(lblMonth.Tag.ToString(), CultureInfo.InvariantCulture) != date.Month
                        || int.Parse(lblMonth.Text.Substring(lblMonth.Text.Length - 5), CultureInfo.InvariantCulture) != date.Year)
                    {
                        // The grid shows another page, so the selection is stored first and a full
                        // redraw marks it, instead of patching cells.
                        m_CurrentSelectedDate = date;
                        DrawCalendarForDate(date);
                        Show();
                        return;
                    }
                    // Recomputes the first weekday so the day-to-index formula matches
                    // DrawCalendarForDate: a month starting on Wednesday (4) puts the 15th at 4 +
                    // 15 - 1 = 18, row 3, column 3.
                    WeekDay weekDay = (WeekDay)Enum.Parse(typeof(WeekDay), new DateTime(date.Year, date.Month, 1).DayOfWeek.ToString());

                    // New 
                    int day = (int)weekDay + date.Day - 1;

                    // Remove the existing selection
                    imgButtonDays[(int)weekDay + m_CurrentSelectedDate.Day - 1].NormalImage = null;
                    imgButtonDays[(int)weekDay + m_CurrentSelectedDate.Day - 1].ForeColor = Color.FromArgb(57, 54, 54);

                    // Add the new selection
                    if (DateTime.Today.Month == date.Month && DateTime.Today.Year == date.Year)
                    {
                        // Clearing the old selection can have wiped the today image if the old
                        // selection was today, so the today marker is restored before the new
                        // selection is drawn.
                        imgButtonDays[(int)weekDay + DateTime.Today.Day - 1].NormalImage = Properties.Resources.CalendarControl_Today;
                        imgButtonDays[(int)weekDay + DateTime.Today.Day - 1].ForeColor = Color.FromArgb(57, 54, 54);
                    }

                    // Drawn last so that selecting today shows the selected image rather than the
                    // today image.
                    imgButtonDays[day].NormalImage = Properties.Resources.CalendarControl_SelectedDate;
                    imgButtonDays[day].ForeColor = Color.White;

                    // Updated only after the old cell was cleared, since that step needed the
                    // previous day.
                    m_CurrentSelectedDate = date;
                    Show();
                }
            }
            else
            {
                // The currently visible month and the requested redraw month is different so need to redraw again.

                m_CurrentSelectedDate = date;
                // Also covers the first call, because the default stored date never matches a real
                // month and year.
                DrawCalendarForDate(date);
                Show();
            }
        }
        #endregion

        #region Private Functions
        void CalendarControl_Click(object sender, EventArgs e)
        {
            // Blank cells before the first or after the last day carry no text and are ignored.
            if (!string.IsNullOrEmpty(((ImageButton)sender).Text))
            {
                DateTime selectedDate = new DateTime();

                // In case the when the text is out of range do not do anything.
                // This is useful when empty dates between two months are not handled.
                int currentYear = int.Parse(lblMonth.Text.Substring(lblMonth.Text.Length - 5), CultureInfo.InvariantCulture);
                try
                {
                    // Year from the label text, month from the Tag, day from the button text; if
                    // construction throws, selectedDate keeps DateTime's default value.
                    selectedDate = new DateTime(currentYear, int.Parse(lblMonth.Tag.ToString(), CultureInfo.InvariantCulture), int.Parse(((ImageButton)sender).Text));
                }
                catch
                {
                    // Do not do anything as the Date selected is actually the date from the subsequent or preceeding month.
                }

                // The control hides and the event is raised even when the date could not be built;
                // the selection highlight is not moved here.
                Hide();
                if (null != CalendarDateSelected)
                {
                    CalendarDateSelected(selectedDate);
                }
            }
        }

        /// <summary>
        /// Redraws the following month from its first day without changing the stored selection,
        /// which DrawCalendarForDate still highlights if it falls on the new page.
        /// </summary>
        void pictNextMonth_Click(object sender, EventArgs e)
        {
            // Enum.Parse accepts the numeric string in Tag, so "7" becomes July.
            Month month = (Month)Enum.Parse(typeof(Month), lblMonth.Tag.ToString(), true);
            month++;
            // November: 11 + 1 = 12, 12 % 12 = 0, restored to December below; December: 12 + 1 =
            // 13, 13 % 12 = 1, January.
            month = (Month)((int)month % 12);

            // For the cases when the next month is
            // December and its turn of the year
            if ((int)month == 0)
            {
                month = Month.December;
            }

            int currentYear = int.Parse(lblMonth.Text.Substring(lblMonth.Text.Length - 5), CultureInfo.InvariantCulture);

            // Increase the year if the calendar turns the new year
            if (month.Equals(Month.January))
            {
                // Only the December to January step lands on January here, so only that step
                // advances the year.
                currentYear++;
            }

            DrawCalendarForDate(new DateTime(currentYear, (int)month, 1));
        }

        /// <summary>
        /// Redraws the preceding month from its first day, leaving the stored selection untouched.
        /// </summary>
        void pictPrevMonth_Click(object sender, EventArgs e)
        {
            Month month = (Month)Enum.Parse(typeof(Month), lblMonth.Tag.ToString(), true);
            month--;
            // January: 1 - 1 = 0, and 0 % 12 = 0, which the check below turns into December; other
            // months give 1 to 11 unchanged.
            month = (Month)((int)month % 12);

            if ((int)month == 0)
            {
                month = Month.December;
            }

            int currentYear = int.Parse(lblMonth.Text.Substring(lblMonth.Text.Length - 5), CultureInfo.InvariantCulture);
            if (month.Equals(Month.December))
            {
                // Only January steps back to December, so only that step moves to the previous
                // year.
                currentYear--;
            }

            DrawCalendarForDate(new DateTime(currentYear, (int)month, 1));
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        private Panel pnlBase;
        private Panel pnlTitle;
        private Label lblMonth;
        private TableLayoutPanel tblpnlGrid;
        private Label lblSunday;
        private Label lblMonday;
        private Label lblTuesday;
        private Label lblWednesday;
        private Label lblThursday;
        private Label lblFriday;
        private Label lblSaturday;
        /// <summary>
        /// Filled by InitializeCalendar, not by the designer code below; index 0 is created but
        /// unused.
        /// </summary>
        private ImageButton[] imgButtonDays;
        private ImageButton pictPrevMonth;
        private ImageButton pictNextMonth;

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

        /// <summary>
        /// Builds the fixed 180 by 180 layout: a title panel with the month label and arrow
        /// buttons, and a 7-column grid of 23 px columns whose row 0 (15 px) holds weekday labels
        /// and whose six 18 px rows receive the day buttons afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBase = new Panel();
            this.tblpnlGrid = new TableLayoutPanel();
            this.lblSunday = new Label();
            this.lblMonday = new Label();
            this.lblTuesday = new Label();
            this.lblWednesday = new Label();
            this.lblThursday = new Label();
            this.lblFriday = new Label();
            this.lblSaturday = new Label();
            this.pnlTitle = new Panel();
            this.pictPrevMonth = new ImageButton();
            this.pictNextMonth = new ImageButton();
            this.lblMonth = new Label();
            this.pnlBase.SuspendLayout();
            this.tblpnlGrid.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBase
            // 
            this.pnlBase.BackColor = Color.Transparent;
            this.pnlBase.BackgroundImage = Properties.Resources.CalendarControl_Main_Background;
            this.pnlBase.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlBase.Controls.Add(this.tblpnlGrid);
            this.pnlBase.Controls.Add(this.pnlTitle);
            this.pnlBase.Dock = DockStyle.Fill;
            this.pnlBase.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pnlBase.Location = new System.Drawing.Point(0, 0);
            this.pnlBase.Margin = new Padding(0);
            this.pnlBase.MaximumSize = new Size(180, 180);
            this.pnlBase.MinimumSize = new Size(180, 180);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new Size(180, 180);
            this.pnlBase.TabIndex = 0;
            // 
            // tblpnlGrid
            // 
            this.tblpnlGrid.ColumnCount = 7;
            this.tblpnlGrid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            this.tblpnlGrid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            this.tblpnlGrid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            this.tblpnlGrid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            this.tblpnlGrid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            this.tblpnlGrid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            this.tblpnlGrid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            this.tblpnlGrid.Controls.Add(this.lblSunday, 0, 0);
            this.tblpnlGrid.Controls.Add(this.lblMonday, 1, 0);
            this.tblpnlGrid.Controls.Add(this.lblTuesday, 2, 0);
            this.tblpnlGrid.Controls.Add(this.lblWednesday, 3, 0);
            this.tblpnlGrid.Controls.Add(this.lblThursday, 4, 0);
            this.tblpnlGrid.Controls.Add(this.lblFriday, 5, 0);
            this.tblpnlGrid.Controls.Add(this.lblSaturday, 6, 0);
            this.tblpnlGrid.Location = new System.Drawing.Point(10, 39);
            this.tblpnlGrid.Margin = new Padding(0);
            this.tblpnlGrid.Name = "tblpnlGrid";
            this.tblpnlGrid.RowCount = 7;
            this.tblpnlGrid.RowStyles.Add(new RowStyle(SizeType.Absolute, 15F));
            this.tblpnlGrid.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tblpnlGrid.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tblpnlGrid.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tblpnlGrid.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tblpnlGrid.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tblpnlGrid.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tblpnlGrid.Size = new Size(161, 124);
            this.tblpnlGrid.TabIndex = 1;
            // 
            // lblSunday
            // 
            this.lblSunday.Dock = DockStyle.Fill;
            this.lblSunday.FlatStyle = FlatStyle.Flat;
            this.lblSunday.Font = new System.Drawing.Font("Tahoma", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSunday.ForeColor = Color.FromArgb(208, 28, 33);
            this.lblSunday.Location = new System.Drawing.Point(0, 0);
            this.lblSunday.Margin = new Padding(0);
            this.lblSunday.Name = "lblSunday";
            this.lblSunday.Size = new Size(23, 15);
            this.lblSunday.TabIndex = 0;
            this.lblSunday.Text = "Sun";
            this.lblSunday.TextAlign = ContentAlignment.TopCenter;
            this.lblSunday.UseMnemonic = false;
            // 
            // lblMonday
            // 
            this.lblMonday.Dock = DockStyle.Fill;
            this.lblMonday.Font = new System.Drawing.Font("Tahoma", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMonday.ForeColor = Color.FromArgb(208, 28, 33);
            this.lblMonday.Location = new System.Drawing.Point(23, 0);
            this.lblMonday.Margin = new Padding(0);
            this.lblMonday.Name = "lblMonday";
            this.lblMonday.Size = new Size(23, 15);
            this.lblMonday.TabIndex = 1;
            this.lblMonday.Text = "Mon";
            this.lblMonday.TextAlign = ContentAlignment.TopCenter;
            this.lblMonday.UseMnemonic = false;
            // 
            // lblTuesday
            // 
            this.lblTuesday.Dock = DockStyle.Fill;
            this.lblTuesday.Font = new System.Drawing.Font("Tahoma", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTuesday.ForeColor = Color.FromArgb(208, 28, 33);
            this.lblTuesday.Location = new System.Drawing.Point(46, 0);
            this.lblTuesday.Margin = new Padding(0);
            this.lblTuesday.Name = "lblTuesday";
            this.lblTuesday.Size = new Size(23, 15);
            this.lblTuesday.TabIndex = 2;
            this.lblTuesday.Text = "Tue";
            this.lblTuesday.TextAlign = ContentAlignment.TopCenter;
            this.lblTuesday.UseMnemonic = false;
            // 
            // lblWednesday
            // 
            this.lblWednesday.Dock = DockStyle.Fill;
            this.lblWednesday.Font = new System.Drawing.Font("Tahoma", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblWednesday.ForeColor = Color.FromArgb(208, 28, 33);
            this.lblWednesday.Location = new System.Drawing.Point(69, 0);
            this.lblWednesday.Margin = new Padding(0);
            this.lblWednesday.Name = "lblWednesday";
            this.lblWednesday.Size = new Size(23, 15);
            this.lblWednesday.TabIndex = 3;
            this.lblWednesday.Text = "Wed";
            this.lblWednesday.TextAlign = ContentAlignment.TopCenter;
            this.lblWednesday.UseMnemonic = false;
            // 
            // lblThursday
            // 
            this.lblThursday.Dock = DockStyle.Fill;
            this.lblThursday.Font = new System.Drawing.Font("Tahoma", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblThursday.ForeColor = Color.FromArgb(208, 28, 33);
            this.lblThursday.Location = new System.Drawing.Point(92, 0);
            this.lblThursday.Margin = new Padding(0);
            this.lblThursday.Name = "lblThursday";
            this.lblThursday.Size = new Size(23, 15);
            this.lblThursday.TabIndex = 4;
            this.lblThursday.Text = "Thu";
            this.lblThursday.TextAlign = ContentAlignment.TopCenter;
            this.lblThursday.UseMnemonic = false;
            // 
            // lblFriday
            // 
            this.lblFriday.Dock = DockStyle.Fill;
            this.lblFriday.Font = new System.Drawing.Font("Tahoma", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFriday.ForeColor = Color.FromArgb(208, 28, 33);
            this.lblFriday.Location = new System.Drawing.Point(115, 0);
            this.lblFriday.Margin = new Padding(0);
            this.lblFriday.Name = "lblFriday";
            this.lblFriday.Size = new Size(23, 15);
            this.lblFriday.TabIndex = 5;
            this.lblFriday.TextAlign = ContentAlignment.TopCenter;
            this.lblFriday.UseMnemonic = false;
            // 
            // lblSaturday
            // 
            this.lblSaturday.Dock = DockStyle.Fill;
            this.lblSaturday.Font = new System.Drawing.Font("Tahoma", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSaturday.ForeColor = Color.FromArgb(208, 28, 33);
            this.lblSaturday.Location = new System.Drawing.Point(138, 0);
            this.lblSaturday.Margin = new Padding(0);
            this.lblSaturday.Name = "lblSaturday";
            this.lblSaturday.Size = new Size(23, 15);
            this.lblSaturday.TabIndex = 6;
            this.lblSaturday.TextAlign = ContentAlignment.TopCenter;
            this.lblSaturday.UseMnemonic = false;
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = Color.Transparent;
            this.pnlTitle.BackgroundImage = Properties.Resources.CalendarControl_Title_Background;
            this.pnlTitle.BackgroundImageLayout = ImageLayout.None;
            this.pnlTitle.Controls.Add(this.pictPrevMonth);
            this.pnlTitle.Controls.Add(this.pictNextMonth);
            this.pnlTitle.Controls.Add(this.lblMonth);
            this.pnlTitle.Location = new System.Drawing.Point(11, 13);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new Size(160, 26);
            this.pnlTitle.TabIndex = 0;
            // 
            // pictPrevMonth
            // 
            this.pictPrevMonth.BackColor = Color.Transparent;
            this.pictPrevMonth.DownImage = null;
            this.pictPrevMonth.FlatAppearance.BorderSize = 0;
            this.pictPrevMonth.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.pictPrevMonth.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.pictPrevMonth.FlatStyle = FlatStyle.Flat;
            this.pictPrevMonth.Font = new System.Drawing.Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.pictPrevMonth.HoverImage = Properties.Resources.CalendarControl_PrevMonth_Hover;
            this.pictPrevMonth.Image = Properties.Resources.CalendarControl_PrevMonth_Normal;
            this.pictPrevMonth.Location = new System.Drawing.Point(5, 6);
            this.pictPrevMonth.Name = "pictPrevMonth";
            this.pictPrevMonth.NormalImage = Properties.Resources.CalendarControl_PrevMonth_Normal;
            this.pictPrevMonth.Size = new Size(6, 12);
            this.pictPrevMonth.TabIndex = 2;
            this.pictPrevMonth.TabStop = false;
            this.pictPrevMonth.UseVisualStyleBackColor = false;
            this.pictPrevMonth.Click += new EventHandler(this.pictPrevMonth_Click);
            // 
            // pictNextMonth
            // 
            this.pictNextMonth.BackColor = Color.Transparent;
            this.pictNextMonth.DownImage = null;
            this.pictNextMonth.FlatAppearance.BorderSize = 0;
            this.pictNextMonth.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.pictNextMonth.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.pictNextMonth.FlatStyle = FlatStyle.Flat;
            this.pictNextMonth.Font = new System.Drawing.Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.pictNextMonth.HoverImage = Properties.Resources.CalendarControl_NextMonth_Hover;
            this.pictNextMonth.Image = Properties.Resources.CalendarControl_NextMonth_Normal;
            this.pictNextMonth.Location = new System.Drawing.Point(146, 6);
            this.pictNextMonth.Name = "pictNextMonth";
            this.pictNextMonth.NormalImage = Properties.Resources.CalendarControl_NextMonth_Normal;
            this.pictNextMonth.Size = new Size(7, 12);
            this.pictNextMonth.TabIndex = 1;
            this.pictNextMonth.TabStop = false;
            this.pictNextMonth.UseVisualStyleBackColor = false;
            this.pictNextMonth.Click += new EventHandler(this.pictNextMonth_Click);
            // 
            // lblMonth
            // 
            this.lblMonth.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMonth.ForeColor = Color.White;
            this.lblMonth.Location = new System.Drawing.Point(17, 6);
            this.lblMonth.Margin = new Padding(0);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new Size(122, 13);
            this.lblMonth.TabIndex = 0;
            this.lblMonth.Text = "September";
            this.lblMonth.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // CalendarControl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Controls.Add(this.pnlBase);
            this.MaximumSize = new Size(180, 180);
            this.MinimumSize = new Size(180, 180);
            this.Name = "CalendarControl";
            this.Size = new Size(180, 180);
            this.pnlBase.ResumeLayout(false);
            this.tblpnlGrid.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
