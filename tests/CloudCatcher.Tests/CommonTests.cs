/*
 * Checks three pieces of the shared library in the test's own process. Settings written as XML by
 * ApplicationSettings must come back with their types through XMLParser. A service's password must
 * be written encrypted with a device key and decrypt back. An exception logged through
 * ExceptionManager must land in a FileLogTraceListener's file. The logging check runs in a fresh
 * AppDomain built from the current setup and hands its result back through the domain's data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.VisualBasic.Logging;
using System.Xml;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Host.Common;
using Xunit;

namespace CloudCatcher.Tests
{
    public class CommonTests
    {
        [Fact]
        public void ApplicationSettingsXmlIsReadBackByXmlParser()
        {
            ApplicationSettings appSettings = new ApplicationSettings();
            appSettings.SetSetting("app.Version", "1.0.0.0");
            appSettings.SetSetting("backup.maidenBackupTaken", true);
            appSettings.SetSetting("app.releasedate", new DateTime(2010, 3, 15));
            appSettings.SetSetting("device.lastStatusUpdateDateTime", new DateTime(2010, 3, 15, 21, 5, 7));
            appSettings.SetSetting("ServiceList", new List<string> { "id-1", "id-2" });

            // No key is given, so nothing is encrypted and each value reads back as written.
            Dictionary<string, object> read = new XMLParser().Parse(appSettings.GetSettingsXml(null, null));

            Assert.Equal("1.0.0.0", read["app.Version"]);
            // The parser returns typed values, not their text: a bool, DateTimes with and without
            // a time of day, and a list of strings.
            Assert.Equal(true, read["backup.maidenBackupTaken"]);
            Assert.Equal(new DateTime(2010, 3, 15), read["app.releasedate"]);
            Assert.Equal(new DateTime(2010, 3, 15, 21, 5, 7), read["device.lastStatusUpdateDateTime"]);
            Assert.Equal(new List<string> { "id-1", "id-2" }, read["ServiceList"]);
        }

        [Fact]
        public void ServiceCredentialsAreStoredEncryptedWithTheDeviceKey()
        {
            Security security = new Security();
            // A 256-bit AES key derived from a password and salt, used here as the device's key.
            byte[] akek = security.GenerateKey("device password", "device salt", EncryptionALGOKeySizes.AES_CBC_256);
            ServiceSettings service = new ServiceSettings();
            service.SetSetting("service.name", "Gmail");
            service.SetSetting("service.autheticationId", "user@example.com");
            service.SetSetting("service.authenticationPwd", "secret");

            XmlDocument xml = new XmlDocument();
            // Passing the key as the second argument encrypts the credential. The XPath then reads
            // the stored value of that one setting.
            xml.LoadXml(service.GetSettingsXml(null, akek));
            string stored = xml.SelectSingleNode("//setting[@name='service.authenticationPwd']/value").InnerText;

            Assert.NotEqual("secret", stored);
            // Decrypting with the same key recovers the password.
            Assert.Equal("secret", security.DecryptString(stored, akek));
        }

        [Fact]
        public void LoggedExceptionReachesTheRollingLogFile()
        {
            // A domain of its own gets a new listener from App.config, before anything else logs.
            AppDomain domain = AppDomain.CreateDomain("log", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // DoCallBack runs the static method in the new domain, and its result crosses back
                // only through SetData and GetData.
                domain.DoCallBack(LogAndReadBack);
                // A domain that never stored found returns null here, which also fails the check.
                Assert.Equal(true, domain.GetData("found"));
            }
            finally
            {
                // Unloaded in finally, so a failing assertion still removes the domain.
                AppDomain.Unload(domain);
            }
        }

        static void LogAndReadBack()
        {
            // A fresh Guid in the text, so lines from earlier runs in the same log cannot satisfy
            // the search.
            string marker = "logged-" + Guid.NewGuid();
            // Mono ignores the listener's location attributes in App.config: place it as configured.
            string logs = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs")).FullName;
            // Every file listener is redirected before the log call, so the files searched below
            // are the ones written.
            foreach (TraceListener listener in Trace.Listeners)
            {
                FileLogTraceListener fileListener = listener as FileLogTraceListener;
                if (fileListener != null)
                {
                    fileListener.Location = LogFileLocation.Custom;
                    fileListener.CustomLocation = logs;
                }
            }
            new ExceptionManager().LogException(new JALREMEXException(marker, new InvalidOperationException("inner")));

            bool found = false;
            foreach (TraceListener listener in Trace.Listeners)
            {
                FileLogTraceListener fileListener = listener as FileLogTraceListener;
                if (fileListener != null)
                {
                    // Opened with FileShare.ReadWrite because the listener can still hold its file
                    // open for writing.
                    using (StreamReader reader = new StreamReader(new FileStream(fileListener.FullLogFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    {
                        // The |= keeps a match found in any one listener's file.
                        found |= reader.ReadToEnd().Contains(marker);
                    }
                }
            }
            AppDomain.CurrentDomain.SetData("found", found);
        }
    }
}
