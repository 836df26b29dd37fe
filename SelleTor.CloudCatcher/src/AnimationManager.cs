/*
 * Cycles frame sequences on a tray NotifyIcon or a PictureBox using a WinForms timer.
 * StartAnimation records the type, loads frames through SetAnimationClips, reads the interval from
 * app settings and starts the timer. Each tick advances a shared frame index and assigns the next
 * frame to the control. StopAnimation halts the timer, disposes tray icons and drops the frame
 * lists, and IsAnimationStarted reports whether a running timer belongs to a given type. The
 * fields hold the state of one animation at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Configuration;
using Selletor.CloudBackup.ExceptionBlock;
using System.Runtime.InteropServices;

namespace SelleTor.CloudCatcher
{
    public class AnimationManager
    {
        /// <summary>
        /// Null whenever no animation is running; StopAnimation and IsAnimationStarted use that as
        /// their running test.
        /// </summary>
        Timer animationTimer;
        /// <summary>
        /// Never reset between animations, so a new run continues from the last position; the tick
        /// wraps it to 0 whenever it is at or past the last frame.
        /// </summary>
        int imgArrCurrIndex;
        List<Image> animationImages;
        List<Icon> trayAniIcons;
        object controlToAnimate;
        Bitmap defImage;
        ANIMATION_TYPE aniType = ANIMATION_TYPE.NO_ANIMATION;
        /// <summary>
        /// Frees the unmanaged icon handle that Bitmap.GetHicon creates, which the garbage
        /// collector does not release.
        /// </summary>
        [DllImport("User32.dll")]
        extern static bool DestroyIcon(IntPtr hIcon);
        public enum ANIMATION_TYPE
        {
            TRAY = 1,
            START_BACKUP = 2,
            ONGOING_BACKUP = 3,
            TOPPANEL_ONGOING_SMALL = 4,
            SERVICEPANE_ONGOING_SMALL = 5,
            NO_ANIMATION = 0
        }

        public enum ANIMATION_SPEED
        {
            SLOW = 1,
            MEDIUM,
            FAST
        }
        private Icon ImageToIcon(Image image)
        {
            IntPtr pointer = ((Bitmap)image).GetHicon();

            // The Icon from FromHandle does not own the handle, so a clone is kept and the
            // original handle can be freed by DestroyIcon straight away.
            Icon icon = (Icon)Icon.FromHandle(pointer).Clone();

            DestroyIcon(pointer);

            return icon;
        }
        public void SetAnimationClips(ANIMATION_TYPE type)
        {
            try
            {
                switch (type)
                {
                    case ANIMATION_TYPE.TRAY:
                        // Only TRAY loads frames: four resource bitmaps converted to icons. The
                        // other types leave both frame lists as they are.
                        trayAniIcons = new List<Icon>(4);
                        trayAniIcons.Add(ImageToIcon(Properties.Resources.tray_download_animation_1 ));
                        trayAniIcons.Add(ImageToIcon(Properties.Resources.tray_download_animation_2));
                        trayAniIcons.Add(ImageToIcon(Properties.Resources.tray_download_animation_3));
                        trayAniIcons.Add(ImageToIcon(Properties.Resources.tray_download_animation_4));
                        break;
                    case ANIMATION_TYPE.START_BACKUP:                        
                    case ANIMATION_TYPE.ONGOING_BACKUP:
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionManager eManager = new ExceptionManager();
                JALREMEXException myException = new JALREMEXException("Exception while setting animation image list", ex);
                eManager.LogException(myException);
                // Nulling the list for the failed type makes StartAnimation's empty check return
                // before any timer is created.
                if (type == ANIMATION_TYPE.TRAY)
                {
                    trayAniIcons = null;
                }
                else
                {
                    animationImages = null;
                }
            }
        }
        

        public void StartAnimation(object ctrlToAnimate, ANIMATION_TYPE animationType, ANIMATION_SPEED animationSpeed, Bitmap defaultImage)
        {
            aniType = animationType;
            SetAnimationClips(animationType);
            int start = 0;
            if (ctrlToAnimate != null)
            {
                // A NotifyIcon needs the tray icon list; any other control needs animationImages,
                // otherwise nothing starts.
                if (ctrlToAnimate is NotifyIcon)
                {
                    if (trayAniIcons == null || trayAniIcons.Count <= 0)
                    {
                        return;
                    }
                }
                else if (animationImages == null || animationImages.Count <= 0)
                {
                    return;
                }
                controlToAnimate = ctrlToAnimate;
                defImage = defaultImage;
                // Each speed reads its interval, in milliseconds for Timer.Interval, from the
                // matching appSettings key.
                switch (animationSpeed)
                {
                    case ANIMATION_SPEED.SLOW:
                        start = Convert.ToInt16(ConfigurationSettings.AppSettings["AnimationIntervalSlow"]);
                        break;
                    case ANIMATION_SPEED.MEDIUM:
                        start = Convert.ToInt16(ConfigurationSettings.AppSettings["AnimationIntervalMedium"]);
                        break;
                    case ANIMATION_SPEED.FAST:
                        start = Convert.ToInt16(ConfigurationSettings.AppSettings["AnimationIntervalFast"]);
                        break;
                }
                animationTimer = new Timer();
                animationTimer.Interval = start;
                animationTimer.Enabled = true;
                animationTimer.Tick += new EventHandler(animationTimer_Tick);
                animationTimer.Start();
            }
        }

        void animationTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (controlToAnimate is NotifyIcon)
                {
                    // The index advances before drawing: with four icons it goes 0→1→2→3→0, so the
                    // first tick after a fresh start shows the second frame.
                    if (imgArrCurrIndex < trayAniIcons.Count - 1)
                    {
                        imgArrCurrIndex += 1;
                    }
                    else
                    {
                        imgArrCurrIndex = 0;
                    }
                    ((NotifyIcon)controlToAnimate).Icon = trayAniIcons[imgArrCurrIndex];
                }
                else if (controlToAnimate is PictureBox)
                {
                    // Same wrap as the tray branch; controls that are neither NotifyIcon nor
                    // PictureBox get no frame change.
                    if (imgArrCurrIndex < animationImages.Count - 1)
                    {
                        imgArrCurrIndex += 1;
                    }
                    else
                    {
                        imgArrCurrIndex = 0;
                    }
                    ((PictureBox)controlToAnimate).Image = animationImages[imgArrCurrIndex];
                }
            }
            catch (Exception ex)
            {
                ExceptionManager eManager = new ExceptionManager();
                JALREMEXException myException = new JALREMEXException("Error in timer tick for cnt = " + imgArrCurrIndex, ex);
                eManager.LogException(myException);
                // Stopping here keeps a failing frame list from being logged again on every later
                // tick.
                StopAnimation();
            }
        }
        private void StopAnimation(Timer sender)
        {
            if (sender != null)
            {
                sender.Stop();
                sender.Enabled = false;
                // This clears only the parameter; the public overload nulls animationTimer itself.
                sender = null;
            }
        }
        public void StopAnimation()
        {
            if (animationTimer != null)
            {
                StopAnimation(animationTimer);
                animationTimer = null;
                if (aniType == ANIMATION_TYPE.TRAY)
                {
                    // Disposes the cloned tray icons, except the one the tray still shows, before
                    // the list is dropped.
                    foreach (Icon currIcon in trayAniIcons)
                        if (!(controlToAnimate is NotifyIcon) || ((NotifyIcon)controlToAnimate).Icon != currIcon)
                            currIcon.Dispose();
                    if (trayAniIcons != null)
                    {
                        trayAniIcons.Clear();
                        trayAniIcons = null;
                    }
                }
                else
                {
                    if (animationImages != null)
                    {
                        animationImages.Clear();
                        animationImages = null;
                    }
                }
                aniType = ANIMATION_TYPE.NO_ANIMATION;
            }
        }

        internal bool IsAnimationStarted(ANIMATION_TYPE animationType)
        {
            if (animationTimer != null)
            {
                // True only when a timer exists, is enabled and was started for the requested
                // type.
                if (animationTimer.Enabled && aniType==animationType)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
    }
}
