using System;
using System.Windows.Forms;

namespace SelleTor.CloudCatcher.Code
{
    /// <summary>
    /// Picture box that never takes a mouse hit, so clicks and drags over it reach the parent
    /// control.
    /// </summary>
    public class HitTestCapablePictureBox : PictureBox
    {
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == 132/*NCHITTEST - hit test */)
            {
                m.Result = (System.IntPtr)(-1);  // HTTRANSPARENT - let the mouse events fall through to the parent 
            }
            else
            {//The rest of the messages..just do the same
                base.WndProc(ref m);
            }
        }
    }
}
