/*
 * Owner-drawn vertical scroll bar that keeps an integer Value between Minimum and Maximum. It
 * paints one grey thumb whose size and place come from those bounds and LargeChange. Mouse input
 * goes through ScrollTo, which clamps the value and raises Scroll. Changing a bound clamps Value
 * again through its setter and raises nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Slim vertical scroll bar drawn by hand, for the device list of the device viewer. Dragging
    /// the thumb or clicking the track changes Value and raises Scroll; setting Value from code
    /// (to follow the list) raises nothing.
    /// </summary>
    public class CustomScrollbar : UserControl
    {
        private int minimum;
        private int maximum = 100;
        private int largeChange = 10;
        private int smallChange = 1;
        private int value;
        private bool dragging;
        private int dragOffset;

        public event EventHandler Scroll;

        public CustomScrollbar()
        {
            // Double-buffered user painting, repainted on every resize because the thumb height
            // depends on Height.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.FromArgb(230, 230, 230);
        }

        public int Minimum
        {
            get { return minimum; }
            // Assigning the current value again runs the clamp against the new bound.
            set { minimum = value; Value = this.value; }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; Value = this.value; }
        }

        public int LargeChange
        {
            get { return largeChange; }
            // Kept at 1 or more, so the divisor range + largeChange in ThumbBounds is always above
            // zero.
            set { largeChange = Math.Max(1, value); Invalidate(); }
        }

        public int SmallChange
        {
            get { return smallChange; }
            set { smallChange = value; }
        }

        /// <summary>
        /// Kept within Minimum and Maximum.
        /// </summary>
        public int Value
        {
            get { return value; }
            set
            {
                // If maximum is below minimum, the upper bound becomes minimum and Value can only
                // be minimum. With bounds 0 and 100, a value of 130 becomes 100 and -5 becomes 0.
                this.value = Math.Max(minimum, Math.Min(Math.Max(minimum, maximum), value));
                Invalidate();
            }
        }

        public bool LinkedControlScrolled { get; set; }

        private Rectangle ThumbBounds()
        {
            int range = Math.Max(0, maximum - minimum);
            // The thumb takes the visible share Height*largeChange/(range+largeChange), but is
            // never smaller than 20 pixels, or than the whole height if that is less. With Height
            // 200, range 90 and largeChange 10 it is 200*10/100 = 20.
            int thumbHeight = Math.Max(Math.Min(20, Height), Height * largeChange / (range + largeChange));
            // The top moves linearly over the free track. With Height 200, a thumb of 20, range 90
            // and value 45, the top is 180*45/90 = 90.
            int top = range == 0 ? 0 : (Height - thumbHeight) * (value - minimum) / range;
            return new Rectangle(1, top, Math.Max(1, Width - 2), thumbHeight);
        }

        private void ScrollTo(int newValue)
        {
            Value = newValue;
            if (Scroll != null)
            {
                Scroll(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush thumb = new SolidBrush(Enabled ? Color.FromArgb(150, 150, 150) : Color.FromArgb(200, 200, 200)))
            {
                e.Graphics.FillRectangle(thumb, ThumbBounds());
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Rectangle thumb = ThumbBounds();
            if (thumb.Contains(e.Location))
            {
                dragging = true;
                // Distance from the thumb top to the grab point, so the thumb doesn't jump under
                // the cursor while dragging.
                dragOffset = e.Y - thumb.Top;
            }
            else
            {
                // A click on the track above the thumb pages up by LargeChange; a click below it
                // pages down.
                ScrollTo(e.Y < thumb.Top ? value - largeChange : value + largeChange);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Rectangle thumb = ThumbBounds();
            // Skipped when the thumb fills the whole control, where the divisor below would be
            // zero.
            if (dragging && Height > thumb.Height)
            {
                // Inverse of the thumb-top formula: a top at 90 on a free track of 180 maps back
                // to 45 for bounds 0..90. Positions past either end are clamped by Value.
                ScrollTo(minimum + (e.Y - dragOffset) * (maximum - minimum) / (Height - thumb.Height));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Wheel up (positive Delta) lowers Value by SmallChange. Each wheel message moves
            // exactly one step, whatever the size of Delta.
            ScrollTo(e.Delta > 0 ? value - smallChange : value + smallChange);
        }
    }
}
