using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using NUnit.Framework;

namespace SysAdminViewer.Tests
{
    /// <summary>
    /// Gives every test a local event log: Application with one entry of each type (and a link),
    /// System with one error.
    /// </summary>
    [SetUpFixture]
    public class EventLogSetup
    {
        /// <summary>
        /// The tests' own folder; the event log is its folder "eventlog".
        /// </summary>
        internal static string Root;

        [SetUp]
        public void WriteEntries()
        {
            Root = Path.Combine(Path.GetTempPath(), "sav-tests-" + Guid.NewGuid().ToString("N"));
            UseLogStore("eventlog");
            EventLog.CreateEventSource("Backup", "System");
            EventLog.WriteEntry("Backup", "Backup failed", EventLogEntryType.Error);
            EventLog.WriteEntry("MyApp", "Disk almost full", EventLogEntryType.Error);
            EventLog.WriteEntry("MyApp", "Low memory", EventLogEntryType.Warning);
            EventLog.WriteEntry("MyApp", "Service started, see http://example.com/help", EventLogEntryType.Information);
            EventLog.WriteEntry("MyApp", "Login ok", EventLogEntryType.SuccessAudit);
            EventLog.WriteEntry("MyApp", "Login failed", EventLogEntryType.FailureAudit);
            EventLog.WriteEntry("MyApp", "Cache rebuilt", EventLogEntryType.Information);
        }

        [TearDown]
        public void DeleteEntries()
        {
            Directory.Delete(Root, true);
        }

        internal static void UseLogStore(string folder)
        {
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Root, folder));
        }
    }

    /// <summary>
    /// Shows a MainForm and works its controls the way a user does.
    /// </summary>
    internal sealed class FormDriver : IDisposable
    {
        internal readonly MainForm Form;

        internal FormDriver()
        {
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
        }

        internal T Get<T>(string field)
        {
            return (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        internal void Click(string item)
        {
            Get<ToolStripItem>(item).PerformClick();
        }

        internal string Detail
        {
            get { return Get<RichTextBox>("richTextMain").Text; }
        }

        internal string Status
        {
            get { return Get<Label>("labelStatCount").Text; }
        }

        internal ListView List
        {
            get { return Get<ListView>("listViewPerEvent"); }
        }

        /// <summary>
        /// Picks the log and the type (0 Errors Only, 1 Non Errors, 2 All) in the drop-downs.
        /// </summary>
        internal void Pick(string log, int type)
        {
            Get<ComboBox>("comboLogOption").SelectedItem = log;
            Get<ComboBox>("comboLogOptionType").SelectedIndex = type;
        }

        internal void GetLog(string log, int type)
        {
            Pick(log, type);
            Click("toolButtonGetLog");
            WaitForRun();
        }

        internal void WaitForRun()
        {
            PumpUntil(() => Get<ToolStripItem>("toolButtonGetLog").Enabled && !Get<ProgressBar>("progressMain").Visible
                && !Get<BackgroundWorker>("_workerGetLog").IsBusy);
        }

        internal static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.That(DateTime.Now, Is.LessThan(end), "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Calls a control's protected On... method, as a user's action would, and rethrows what
        /// the handler threw.
        /// </summary>
        internal static void Raise(Control control, string method, EventArgs e)
        {
            try
            {
                control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(control, new object[] { e });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Runs <paramref name="answer" /> on the first other form that opens, from a timer tick
        /// that fires inside its modal loop.
        /// </summary>
        internal static void Answer(Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (!(open is MainForm) && open.Visible)
                    {
                        timer.Dispose();
                        answer(open);
                        return;
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
