/*
 * Drives the main form through the form driver and checks the start-up drop-downs, the About box,
 * loading under each type filter, row selection, sorting, clearing, cancelling, saving and
 * copying. Loads go through the driver's GetLog or Pick helpers, and results are read from the
 * list rows, the detail text and the status line. A dialog is answered by a handler registered
 * with FormDriver.Answer before the click that opens it, because a modal dialog holds the click
 * until it closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using SysAdminViewer.Actions;
using SysAdminViewer.Properties;

namespace SysAdminViewer.Tests
{
    [TestFixture]
    public class MainFormTests
    {
        private FormDriver _driver;

        [SetUp]
        public void ShowForm()
        {
            _driver = new FormDriver();
        }

        [TearDown]
        public void CloseForm()
        {
            _driver.Dispose();
        }

        private string[] FirstColumn()
        {
            // The Text of a ListViewItem is its first column, which holds the entry's event index.
            return _driver.List.Items.Cast<ListViewItem>().Select(row => row.Text).ToArray();
        }

        [Test]
        public void StartListsTheLogsWithErrorsOnlySelected()
        {
            CollectionAssert.AreEquivalent(new[] { "Application", "System" },
                _driver.Get<ComboBox>("comboLogOption").Items);
            Assert.AreEqual("Errors Only", _driver.Get<ComboBox>("comboLogOptionType").Text);
            Assert.AreEqual("A System Admin Log Viewer", _driver.Form.Text);
        }

        [Test]
        public void AboutShowsTheProgramModallyAndOkClosesIt()
        {
            Form shown = null;
            bool modal = false;
            string text = null;
            // The handler reads the box's state while it is still open, and Single throws unless
            // the box has exactly one button.
            FormDriver.Answer(about =>
            {
                shown = about;
                modal = about.Modal;
                text = string.Join(" ", about.Controls.Cast<Control>().Select(c => c.Text));
                about.Controls.OfType<Button>().Single().PerformClick();
            });
            _driver.Click("aboutMenuItem");

            Assert.IsInstanceOf<About>(shown);
            Assert.IsTrue(modal);
            StringAssert.Contains("SysAdminViewer", text);
            // The box must already be disposed when the menu click returns.
            Assert.IsTrue(shown.IsDisposed);
        }

        [Test]
        public void GetLogKeepsTheEntriesOfEachFilter()
        {
            // Type drop-down position, rows kept, then the two middle counters of the status line.
            int[,] cases = { { 0, 3, 3, 3 }, { 1, 4, 2, 4 }, { 2, 6, 2, 4 } };
            // Each pass loads the six-entry Application log. Position 0 keeps 3 rows with counters
            // 3 and 3. Positions 1 and 2 keep 4 and 6 rows with counters 2 and 4. Each time, the
            // detail is the full text of the kept entries.
            for (int i = 0; i < 3; i++)
            {
                _driver.GetLog("Application", cases[i, 0]);
                Assert.AreEqual(cases[i, 1], _driver.List.Items.Count);
                Assert.AreEqual(LogViews.GetFullString(), _driver.Detail);
                Assert.AreEqual(string.Format(Resources.LogResultFormat, 6, cases[i, 2], cases[i, 3], "Application"),
                    _driver.Status);
            }
            StringAssert.Contains("Login failed", _driver.Detail);
        }

        [Test]
        public void EnterInTheLogDropDownGetsTheLog()
        {
            _driver.Pick("System", 0);
            // Enter is sent as a key-up on the log drop-down. WaitForRun lets the run it starts
            // end before the rows are counted.
            FormDriver.Raise(_driver.Get<ComboBox>("comboLogOption"), "OnKeyUp", new KeyEventArgs(Keys.Return));
            _driver.WaitForRun();

            Assert.AreEqual(1, _driver.List.Items.Count);
            StringAssert.Contains("Backup failed", _driver.Detail);
        }

        [Test]
        public void SelectingARowShowsThatEntryAndReloadShowsAllAgain()
        {
            _driver.GetLog("Application", 2);
            // The row is found by its message column, and its first-column index is passed to
            // GetLogItem below to get the expected text.
            ListViewItem row = _driver.List.Items.Cast<ListViewItem>().Single(r => r.SubItems[2].Text == "Login failed");
            row.Selected = true;
            // Lets the selection change be handled before the detail text is read.
            Application.DoEvents();

            StringAssert.Contains("Login failed", _driver.Detail);
            StringAssert.DoesNotContain("Disk almost full", _driver.Detail);
            Assert.AreEqual(LogViews.GetLogItem(int.Parse(row.Text)).ToString(true), _driver.Detail);

            _driver.Click("toolButtonRefresh");
            Assert.AreEqual(LogViews.GetFullString(), _driver.Detail);
        }

        [Test]
        public void ColumnClickSortsAscendingThenDescending()
        {
            _driver.GetLog("Application", 2);
            ListView list = _driver.List;

            // Two clicks on the same column toggle the order, so rows come back 1 to 6 and then 6
            // to 1.
            FormDriver.Raise(list, "OnColumnClick", new ColumnClickEventArgs(1));
            CollectionAssert.AreEqual(new[] { "1", "2", "3", "4", "5", "6" }, FirstColumn());
            FormDriver.Raise(list, "OnColumnClick", new ColumnClickEventArgs(1));
            CollectionAssert.AreEqual(new[] { "6", "5", "4", "3", "2", "1" }, FirstColumn());
        }

        [Test]
        public void ClearEmptiesTheResultsAndDisablesReloadAndClear()
        {
            _driver.GetLog("Application", 0);
            Assert.IsTrue(_driver.Get<ToolStripItem>("toolButtonClear").Enabled);

            _driver.Click("toolButtonClear");

            Assert.AreEqual(0, _driver.List.Items.Count);
            Assert.AreEqual(string.Empty, _driver.Detail);
            // After clearing, the status shows zero counts and an empty log name. Reload and Clear
            // stay disabled until another load.
            Assert.AreEqual(string.Format(Resources.LogResultFormat, 0, 0, 0, string.Empty), _driver.Status);
            Assert.IsFalse(_driver.Get<ToolStripItem>("toolButtonRefresh").Enabled);
            Assert.IsFalse(_driver.Get<ToolStripItem>("toolButtonClear").Enabled);
        }

        [Test]
        public void CancelDuringARunStopsItAndLeavesTheToolsUsable()
        {
            // A log long enough to be still reading when Cancel is clicked.
            EventLogSetup.UseLogStore("bulk");
            try
            {
                // Every entry is a warning, so the position 2 filter keeps all 200 once a run is
                // left to finish.
                for (int i = 0; i < 200; i++)
                {
                    System.Diagnostics.EventLog.WriteEntry("Bulk", "Entry " + i, System.Diagnostics.EventLogEntryType.Warning);
                }
                _driver.Pick("Application", 2);
                _driver.Click("toolButtonGetLog");
                // Waits until the run has started, because _resultCurrent is null before then.
                FormDriver.PumpUntil(() => _driver.Get<IAsyncResult>("_resultCurrent") != null);
                Assert.IsFalse(_driver.Get<IAsyncResult>("_resultCurrent").IsCompleted);

                _driver.Click("toolButtonCancel");
                // The click returns while the read goes on, and no rows are filled after it.
                Assert.IsFalse(_driver.Get<IAsyncResult>("_resultCurrent").IsCompleted);
                _driver.WaitForRun();

                // The cancelled run leaves the list empty and Cancel disabled, and the next load
                // is not blocked by it.
                Assert.AreEqual(0, _driver.List.Items.Count);
                Assert.IsFalse(_driver.Get<ToolStripItem>("toolButtonCancel").Enabled);
                _driver.GetLog("Application", 2);
                Assert.AreEqual(200, _driver.List.Items.Count);
            }
            finally
            {
                // Restores the standard store for the tests that expect the usual entries.
                EventLogSetup.UseLogStore("eventlog");
            }
        }

        [Test]
        public void SaveWritesTheFullTextOrSaysThereIsNothing()
        {
            string path = Path.Combine(EventLogSetup.Root, "saved.txt");
            _driver.GetLog("Application", 2);
            FormDriver.Answer(dialog =>
            {
                Control[] all = Descendants(dialog).ToArray();
                // The file-name box is the combo box whose text ends with the default save name,
                // and the path replaces that text before Save is clicked.
                all.OfType<ComboBox>().First(c => c.Text.EndsWith(Resources.SaveDefaultName)).Text = path;
                all.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            });
            _driver.Click("toolButtonSaveLocal");

            Assert.AreEqual(LogViews.GetFullString(), File.ReadAllText(path));
            Assert.AreEqual(Resources.SaveSuccess, _driver.Status);

            _driver.Click("toolButtonClear");
            _driver.Click("toolButtonSaveLocal");
            Assert.AreEqual(Resources.NothingToSave, _driver.Detail);
        }

        /// <summary>
        /// Yields every control under parent depth first, each control before its own children, so
        /// controls nested inside panels of a dialog are reached.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in Descendants(child))
                {
                    yield return inner;
                }
            }
        }

        [Test]
        public void CopyAllAndCopySelectedFillTheClipboard()
        {
            _driver.GetLog("System", 0);
            RichTextBox text = _driver.Get<RichTextBox>("richTextMain");

            _driver.Click("toolContextItemCopy");
            Assert.AreEqual(text.Text, Clipboard.GetText());

            // Selects five characters starting at offset 7. Copy Selected must put just those on
            // the clipboard, while Copy took the whole text.
            text.Select(7, 5);
            _driver.Click("toolContextCopySelected");
            Assert.AreEqual(text.Text.Substring(7, 5), Clipboard.GetText());
        }
    }
}
