/*
 * Checks the toolbar button that starts the event viewer, a link click in the main text box, and
 * the installer's commit step. Each test switches PATH between a folder of stub programs placed
 * ahead of the saved PATH and the bare test root, so each action is seen once succeeding and once
 * failing. Teardown restores the saved PATH before disposing the form driver.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;
using SysAdminViewer.Actions;
using SysAdminViewer.Properties;

namespace SysAdminViewer.Tests
{
    /// <summary>
    /// The jobs that start host programs (found on PATH) or run under the installer's host.
    /// </summary>
    [TestFixture]
    public class HostProgramTests
    {
        private const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\{D1F90B49-0660-4F8B-9671-113FFF304C00}";
        private string _path;
        private FormDriver _driver;

        [SetUp]
        public void ShowForm()
        {
            // Saved before any test changes it, so teardown can restore the process PATH and later
            // tests keep the real search order.
            _path = Environment.GetEnvironmentVariable("PATH");
            _driver = new FormDriver();
        }

        [TearDown]
        public void CloseForm()
        {
            Environment.SetEnvironmentVariable("PATH", _path);
            _driver.Dispose();
        }

        private void UseStubs(bool onPath)
        {
            // The stubs folder sits three levels above the test binaries' base directory.
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs"));
            // With onPath false, PATH holds only the test root, so neither the stubs nor the usual
            // system folders are searched.
            Environment.SetEnvironmentVariable("PATH", onPath ? stubs + Path.PathSeparator + _path : EventLogSetup.Root);
        }

        [Test]
        public void OpenEventViewerSaysWhetherItStarted()
        {
            UseStubs(true);
            _driver.Click("toolButtonOpenEvent");
            Assert.AreEqual(Resources.EVwrStarted, _driver.Status);

            UseStubs(false);
            _driver.Click("toolButtonOpenEvent");
            Assert.AreEqual(Resources.EVwrFailed, _driver.Status);
        }

        [Test]
        public void ClickingALinkStartsTheBrowserOrRaisesTheProgramsError()
        {
            RichTextBox text = _driver.Get<RichTextBox>("richTextMain");
            LinkClickedEventArgs link = new LinkClickedEventArgs("http://example.com/help");

            UseStubs(true);
            FormDriver.Raise(text, "OnLinkClicked", link);

            UseStubs(false);
            // With the stubs gone, starting the browser fails, and the link handler is expected to
            // raise SysAdminException.
            Assert.Throws<SysAdminException>(() => FormDriver.Raise(text, "OnLinkClicked", link));
        }

        [Test]
        public void CommitRecordsTheInstallFolderOnlyUnderAnExistingKey()
        {
            // On Mono, this keeps the registry store in a folder under the test root, so the keys
            // created here stay in the test area.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(EventLogSetup.Root, "registry"));
            AInstall installer = new AInstall();
            installer.Context = new InstallContext();
            installer.Context.Parameters["assemblypath"] = @"C:\Apps\SelsaNex.exe";

            // The first commit runs before the uninstall key exists and must not create it.
            installer.Commit(new Hashtable());
            Assert.IsNull(Registry.LocalMachine.OpenSubKey(UninstallKey));

            Registry.LocalMachine.CreateSubKey(UninstallKey).Close();
            installer.Commit(new Hashtable());
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UninstallKey))
            {
                // The folder of assemblypath is stored lowercased with its trailing separator, so
                // C:\Apps\SelsaNex.exe gives c:\apps\.
                Assert.AreEqual(@"c:\apps\", key.GetValue("InstallLocation"));
            }
        }
    }
}
