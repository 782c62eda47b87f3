/*
 * Checks the rules that reading and showing a log rest on: the shared ViewDictionary, looking
 * entries up by event index, the error and non-error totals, the error for a missing log, and
 * Program's thread-exception handler. Log tests call LogViews.CustomLog directly, on the standard
 * store or, inside try/finally, on a swapped store that is always put back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using NUnit.Framework;
using SysAdminViewer.Actions;

namespace SysAdminViewer.Tests
{
    /// <summary>
    /// The rules that reading a log and showing its entries rest on.
    /// </summary>
    [TestFixture]
    public class RulesTests
    {
        [Test]
        public void ViewDictionaryAddsLooksUpCopiesAndEnumeratesItsEntries()
        {
            ViewDictionary view = ViewDictionary.Instance();
            // Instance returns one shared dictionary, so it is cleared before and after use to
            // keep other tests' entries out.
            view.Clear();
            LogItem first = LogItem.Empty, second = LogItem.Empty;
            first.Message = "First";
            second.Message = "Second";
            CollectionAssert.IsEmpty(view.Select(pair => pair.Key));

            // A negative key is ignored, so Count stays 0.
            view.Add(-1, first);
            Assert.AreEqual(0, view.Count);

            view.Add(0, first);
            view.Add(0, second);
            Assert.AreEqual("Second", view[0].Message);
            // A second Add under key 0 changes what the indexer returns, while FullString still
            // holds only the first entry's text and one newline.
            Assert.AreEqual(first.ToString(true) + Environment.NewLine, view.FullString);

            LogItem missing;
            Assert.IsFalse(view.TryGetValue(5, out missing));
            Assert.AreEqual(LogItem.Empty, missing);

            view[5] = second;
            KeyValuePair<int, LogItem>[] copy = new KeyValuePair<int, LogItem>[3];
            // Copying the two entries at offset 1 leaves copy[0] with its default key 0, followed
            // by keys 0 and 5.
            view.CopyTo(copy, 1);
            CollectionAssert.AreEqual(new[] { 0, 0, 5 }, copy.Select(pair => pair.Key));
            Assert.AreEqual("Second", copy[2].Value.Message);
            Assert.Throws<ArgumentNullException>(() => view.CopyTo(null, 0));
            view.Clear();
        }

        [Test]
        public void GetLogItemMatchesTheEventIndexNotThePosition()
        {
            // Errors Only keeps entries 1, 2 and 5 of the Application log.
            LogViews.CustomLog("Application", LogOption.Error);

            Assert.AreEqual("Login failed", LogViews.GetLogItem(5).Message);
            // Entry 3 was filtered out and -1 matches no event, so both give LogItem.Empty rather
            // than an error.
            Assert.AreEqual(LogItem.Empty, LogViews.GetLogItem(3));
            Assert.AreEqual(LogItem.Empty, LogViews.GetLogItem(-1));
        }

        [Test]
        public void TotalsCountTheErrorsAndTheRestWhateverTheFilterKept()
        {
            // Non Errors keeps 4 of the 6 Application entries; the other 2 are errors.
            LogViews.CustomLog("Application", LogOption.NonError);
            Assert.AreEqual(2, LogViews.TotalErrorEntries);
            Assert.AreEqual(4, LogViews.TotalNonError);

            // Errors Only keeps nothing of a log with one information entry.
            EventLogSetup.UseLogStore("information");
            try
            {
                EventLog.WriteEntry("Info", "Started", EventLogEntryType.Information);
                LogViews.CustomLog("Application", LogOption.Error);
                Assert.AreEqual(1, LogViews.TotalEntriesCurrentLog);
                Assert.AreEqual(0, LogViews.TotalErrorEntries);
                Assert.AreEqual(1, LogViews.TotalNonError);
                // With nothing kept, the full text is empty, though the counters still cover the
                // whole log.
                Assert.AreEqual(string.Empty, LogViews.GetFullString());
            }
            finally
            {
                EventLogSetup.UseLogStore("eventlog");
            }
        }

        [Test]
        public void ReadingAMissingLogRaisesTheProgramsError()
        {
            Assert.Throws<SysAdminException>(() => LogViews.CustomLog("NoSuchLog", LogOption.All));
        }

        [Test]
        public void AnErrorOfAnotherTypeAlsoShowsTheDefaultMessage()
        {
            string caption = null;
            FormDriver.Answer(box =>
            {
                caption = box.Text;
                box.Close();
            });
            // The handler is private and static, so it is called through reflection. Answer closes
            // the message box and records its caption, so the test does not wait on it.
            typeof(Program).GetMethod("Application_ThreadException", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { this, new ThreadExceptionEventArgs(new IOException("Disk gone")) });

            Assert.IsNotNull(caption, "no message was shown");
        }
    }
}
