using System;
using System.Reflection;
using System.Windows.Forms;
using SelleTor.CloudCatcher;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.DeviceInterface;
using Selletor.CloudBackup.Host;
using Xunit;

namespace CloudCatcher.Tests
{
    /// <summary>
    /// The program reads back the backup states it stores, from its start: the device of
    /// BackupJobsTests (its AppDomain, layout and start), left as a backup that was cut off.
    /// </summary>
    public class StatusNamesTests : IDisposable
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        readonly BackupJobsTests jobs = new BackupJobsTests();

        public void Dispose()
        {
            jobs.Dispose();
        }

        [Fact]
        public void AServiceCutOffWhileRunningIsReportedAsInterruptedAtTheNextStart()
        {
            // Gmail failed once, then its next backup started and the program ended.
            string drive = Get<string>("drive");
            Call("LayOut", "sample");
            DeviceManager manager = new DeviceManager();
            DeviceSettings device = manager.GetDeviceSettings(drive);
            byte[] key = HostController.Instance.GetAKEK(drive);
            string error = "357;" + BackupScenarios.GmailId;
            device.SetSetting("device.backupStatus", "InProgress");
            device.SetSetting("device.backupInProgress", "true");
            device.SetSetting("device.lastBackupError", error);
            manager.SetDeviceSettings(device, key);
            ServiceSettings gmail = (ServiceSettings)Call("Service", BackupScenarios.GmailId, "Gmail", "sample", new[] { "Messages" });
            gmail.SetSetting("service.backupState", "Started");
            gmail.SetSetting("service.backupError", error);
            manager.SetServiceSettings(gmail, device, null, key);
            Get<ProgramUnderTest>("app").Start();

            StatusNamesProbe probe = (StatusNamesProbe)Get<ProgramUnderTest>("app").Domain.CreateInstanceAndUnwrap(typeof(StatusNamesProbe).Assembly.FullName, typeof(StatusNamesProbe).FullName);
            string details = probe.TopPaneDetails();
            // The top pane shortens a long message with "...".
            Assert.StartsWith(probe.Message("153", BackupScenarios.GmailId).Substring(0, 30), details);
        }

        T Get<T>(string field)
        {
            return (T)typeof(BackupJobsTests).GetField(field, Private).GetValue(jobs);
        }

        object Call(string method, params object[] args)
        {
            return typeof(BackupJobsTests).GetMethod(method, Private).Invoke(jobs, args);
        }
    }

    /// <summary>
    /// Reads the program's window from inside its AppDomain.
    /// </summary>
    public class StatusNamesProbe : MarshalByRefObject
    {
        /// <summary>
        /// The top pane's details once the window has shown the device's services.
        /// </summary>
        public string TopPaneDetails()
        {
            Ui.WaitFor(() => Splasher.Instance().MainForm != null, "the main window");
            JALREMEXMainForm form = (JALREMEXMainForm)Splasher.Instance().MainForm;
            Ui.WaitFor(() => Ui.OnUi(form, () => form.UIReady), "the main window to be ready");
            return Ui.OnUi(form, () => Ui.Field<Label>(Ui.Field<TopPane>(form, "ctrlTopPane"), "lblDetails").Text);
        }

        public string Message(string code, string serviceId)
        {
            return Common.GetErrorMessage(code, new System.Resources.ResourceManager("SelleTor.CloudCatcher.Properties.Resources", typeof(JALREMEXMainForm).Assembly).GetString("PluginName_" + serviceId.Replace("-", "")));
        }
    }
}
