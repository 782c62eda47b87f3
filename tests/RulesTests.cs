using System;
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
        public void ViewDictionaryIgnoresNegativeKeysKeepsTheFirstTextOfAKeyAndMissesEmpty()
        {
            ViewDictionary view = ViewDictionary.Instance();
            view.Clear();
            LogItem first = LogItem.Empty, second = LogItem.Empty;
            first.Message = "First";
            second.Message = "Second";

            view.Add(-1, first);
            Assert.AreEqual(0, view.Count);

            view.Add(0, first);
            view.Add(0, second);
            Assert.AreEqual("Second", view[0].Message);
            Assert.AreEqual(first.ToString(true) + Environment.NewLine, view.FullString);

            LogItem missing;
            Assert.IsFalse(view.TryGetValue(5, out missing));
            Assert.AreEqual(LogItem.Empty, missing);
            view.Clear();
        }

        [Test]
        public void GetLogItemMatchesTheEventIndexNotThePosition()
        {
            // Errors Only keeps entries 1, 2 and 5 of the Application log.
            LogViews.CustomLog("Application", LogOption.Error);

            Assert.AreEqual("Login failed", LogViews.GetLogItem(5).Message);
            Assert.AreEqual(LogItem.Empty, LogViews.GetLogItem(3));
            Assert.AreEqual(LogItem.Empty, LogViews.GetLogItem(-1));
        }

        [Test]
        public void TotalNonErrorIsZeroWhenTheFilterKeptNothing()
        {
            LogViews.CustomLog("System", LogOption.NonError);

            Assert.AreEqual(1, LogViews.TotalEntriesCurrentLog);
            Assert.AreEqual(0, LogViews.TotalNonError);
            Assert.AreEqual(string.Empty, LogViews.GetFullString());
        }

        [Test]
        public void ReadingAMissingLogRaisesTheProgramsError()
        {
            Assert.Throws<SysAdminException>(() => LogViews.CustomLog("NoSuchLog", LogOption.All));
        }
    }
}
