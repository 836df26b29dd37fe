/*
 * Button that shows its state as a BackgroundImage stretched to its size. The three image setters
 * and the mouse overrides update two flags and then call ShowStateImage, which picks the picture
 * to show. Padding is reduced to a single value applied to all four sides.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selletor.CloudBackup.Common
{
    /// <summary>
    /// Button drawn with NormalImage, HoverImage while the mouse is over it, and DownImage while
    /// it is pressed; a state without an image shows the normal one.
    /// </summary>
    public class ImageButton : Button
    {
        private Image normalImage;
        private Image hoverImage;
        private Image downImage;
        private bool mouseOver;
        private bool mouseDown;

        public ImageButton()
        {
            BackgroundImageLayout = ImageLayout.Stretch;
        }

        public Image NormalImage
        {
            get { return normalImage; }
            set { normalImage = value; ShowStateImage(); }
        }

        public Image HoverImage
        {
            get { return hoverImage; }
            set { hoverImage = value; ShowStateImage(); }
        }

        public Image DownImage
        {
            get { return downImage; }
            set { downImage = value; ShowStateImage(); }
        }

        /// <summary>
        /// Space in pixels between the button's edge and its text, on every side.
        /// </summary>
        public new int Padding
        {
            get { return base.Padding.All; }
            set { base.Padding = new Padding(value); }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            mouseOver = true;
            ShowStateImage();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mouseOver = false;
            // Leaving also clears the pressed flag, so a press dragged off the button stops
            // showing the down image.
            mouseDown = false;
            ShowStateImage();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Only the left button counts as a press; a right or middle press clears the flag.
            mouseDown = mevent.Button == MouseButtons.Left;
            ShowStateImage();
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            mouseDown = false;
            ShowStateImage();
            base.OnMouseUp(mevent);
        }

        private void ShowStateImage()
        {
            // Precedence: the down image while pressed, then the hover image while over or
            // pressed, then the normal image. For example, pressed with no DownImage shows
            // HoverImage. If NormalImage is null, the fallback is no background at all.
            Image image = normalImage;
            if (mouseDown && downImage != null)
            {
                image = downImage;
            }
            else if ((mouseOver || mouseDown) && hoverImage != null)
            {
                image = hoverImage;
            }
            BackgroundImage = image;
        }
    }
}
