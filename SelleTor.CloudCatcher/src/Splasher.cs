/*
 * Singleton that hands control from the splash screen to the main form. Main registers both forms,
 * and setting MainForm snapshots the main form's menu item states. CloseSplash, run by the startup
 * timer, disposes the splash, marks the main form ready and restores those menu states. It then
 * raises OnSplashClosing and shows or hides the main form according to JalremexApp.HideMainWindow.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace SelleTor.CloudCatcher
{
    public class Splasher
    {
        private Splasher()
        {

        }
        private static readonly Splasher onlyInstance = new Splasher();
        public static Splasher Instance()
        {
            return onlyInstance;
        }

        public event SplashClose OnSplashClosing;


        private Form mainForm;
        public Form MainForm 
        {
            get { return mainForm; }
            set { 
                mainForm = value;
                // For any other form type the previous snapshot, initially empty, is kept.
                if(mainForm is JALREMEXMainForm)
                {
                    menuStatus = ((JALREMEXMainForm)mainForm).StoreMenuItemState();
                }
            }
        }
        private Form splashForm;
        public Form SplashForm 
        {
            get { return splashForm; } 
            set { 
                splashForm = value;                        
            } 
        }

       

        private Dictionary<int, bool> menuStatus = new Dictionary<int, bool>();

        public void CloseSplash()
        {
            // Clearing the field makes a repeated call skip closing the splash again.
            if (splashForm != null)
            {
                splashForm.Close();
                splashForm.Dispose();
                splashForm = null;
            }
            // The casts below require MainForm to be an JALREMEXMainForm whenever it is not null.
            if (MainForm != null)
            {
                mainForm.Opacity = 100;

                ((JALREMEXMainForm)mainForm).UIReady = true;

                ((JALREMEXMainForm)mainForm).RestoreMenuItemState(menuStatus);

                // Subscribers run after the form is ready and its menus are restored, but before
                // its visibility changes.
                if (OnSplashClosing != null)
                    OnSplashClosing();

                if (!JalremexApp.HideMainWindow)
                {
                    mainForm.WindowState = FormWindowState.Normal;
                    mainForm.BringToFront();
                    // The bubbles it owns stay above it, with no window manager (Mono on X) too.
                    foreach (Form owned in mainForm.OwnedForms)
                    {
                        owned.BringToFront();
                    }
                }
                else
                {
                    mainForm.Visible = false;
                }

                ((JALREMEXMainForm)mainForm).HideForm = false;
                ((JALREMEXMainForm)mainForm).HideBubbleForm = false;
                

            }
        }

        /// <summary>
        /// Stores the lock-mode password result on the main form, if one is set, then closes the
        /// password form.
        /// </summary>
        private void LockModePasswordfrm_OnDone(bool status, LockModePasswordForm frm, string driveLetter, bool showMainForm)
        {
            if (MainForm != null)
            {

                ((JALREMEXMainForm)mainForm).PasswordValidIfLockMode = status;

            }
            frm.Close();
        }
    }
}
