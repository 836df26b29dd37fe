/*
 * Declares four private delegate types nested in the main form. Each one fixes a parameter list,
 * so any form method with the same signature can be wrapped in it.
 */
using System;
using System.Media;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Resources;

using SelleTor.CloudCatcher.Code;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.BootStrapper;


namespace SelleTor.CloudCatcher
{
    public partial class JALREMEXMainForm : Form, ISCBUPluginVisible
    {
        /// <summary>
        /// Carries the backup status with its device, plus two flags: one for showing a tray
        /// balloon and one for a state-only update.
        /// </summary>
        private delegate void SetBackupStatusCallback(BackupStatus status, DeviceSettings device, Boolean showTrayNotificationBalloon, Boolean forBackupStateUpdateOnly);
        private delegate void SetBackupStatusServicePaneCallback(BackupEventArgs arg);
        private delegate void StartScheduledBackupCallback(bool all);
        private delegate void SetLandingScenariosCallback(string driveLetter, Boolean isLanding);
    }
}
