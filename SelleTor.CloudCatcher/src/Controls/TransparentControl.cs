/*
 * Draws one image centred on the control, with no background painting, and can step through
 * GifImage frames on a 100 ms timer. Every change recreates the window handle instead of
 * invalidating, so the window is rebuilt with the CreateParams style and repainted: setting Image,
 * a timer tick, a move, Redraw, start and stop. StartImageAnimation and StopAnimation share
 * animationIsInProgress, so repeated starts create no second GifImage or extra timer start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelleTor.CloudCatcher.Code;

namespace SelleTor.CloudCatcher.Controls 
{
    public class TransparentControl : Control 
    {
        private readonly Timer refresher;
        private Image _image;
        private bool animationIsInProgress = false;
        private GifImage gImage;
        private IContainer components;

        public TransparentControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            refresher = new Timer();
            refresher.Tick += TimerOnTick;                      
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds 0x20 to the extended window style; because this runs on each handle
                // creation, every RecreateHandle call applies it again.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        /// <summary>
        /// base.OnMove is not called, so subscribers to Move are not notified.
        /// </summary>
        protected override void OnMove(EventArgs e) 
        {
            RecreateHandle();
        }

        public void StartImageAnimation()
        {
            // Ignored while an animation is running.
            if (!animationIsInProgress)
            {
                this.gImage = new GifImage("");
                refresher.Interval = 100;                              
                refresher.Enabled = true;
                animationIsInProgress = true;
                if (gImage != null)
                {
                    // Shows the first frame immediately instead of waiting for the first tick.
                    _image = gImage.GetNextFrame();
                }

                RecreateHandle();
                refresher.Start();
            }
        }

        public void StopAnimation()
        {           
            // Clearing both image fields means the next paint draws nothing and later ticks, if
            // any, fetch no frames.
            animationIsInProgress = false;            
            gImage = null;
            _image = null;
            refresher.Enabled = false;
            refresher.Stop();
            RecreateHandle();
        }
     
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_image != null)
            {
                e.Graphics.DrawImage(_image,
                    Width / 2 - _image.Width / 2,
                    Height / 2 - _image.Height / 2
                );
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e) 
        {
            // Ignore since we are painting everything in OnPaint
        }

        public void Redraw() 
        {
            RecreateHandle();
        }

        /// <summary>
        /// Each tick advances one frame and rebuilds the handle so that frame gets painted.
        /// </summary>
        private void TimerOnTick(object source, EventArgs e) 
        {
            if (gImage != null)
            {
                _image = gImage.GetNextFrame();
            }
            RecreateHandle();            
        }

        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                RecreateHandle();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The timer is stopped, unhooked and disposed so no tick reaches a disposed control.
            if (disposing)
            {
                refresher.Stop();
                refresher.Tick -= TimerOnTick;
                refresher.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TransparentControl
            // 
            this.ResumeLayout(false);

        }
    }
}
