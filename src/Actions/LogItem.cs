using System;
using System.Globalization;
using System.Text;

namespace SysAdminViewer.Actions
{
    /// <summary>
    ///     The data structure of one event log entry as it is shown in the list and the detail pane.
    /// </summary>
    public struct LogItem
    {
        public string EventEntryType;
        public long EventId;
        public string Category;
        public string CategoryNumber;
        public string Source;
        public string Message;
        public DateTime TimeGenerated;
        public int EventIndex;

        /// <summary>
        ///     Gets an item with every field cleared; lookups that find nothing return it.
        /// </summary>
        public static LogItem Empty
        {
            get
            {
                LogItem item = new LogItem();
                item.Clear();
                return item;
            }
        }

        /// <summary>
        ///     Clears every field: strings become empty, numbers zero.
        /// </summary>
        public void Clear()
        {
            EventEntryType = Category = CategoryNumber = Source = Message = string.Empty;
            EventId = 0;
            EventIndex = 0;
            TimeGenerated = DateTime.MinValue;
        }

        /// <summary>
        ///     Returns the readable text of the entry, or an empty string for <see cref="Empty" />.
        /// </summary>
        /// <param name="detailed">
        ///     True for one line per field, false for the entry on a single line.
        /// </param>
        public string ToString(bool detailed)
        {
            if (this == Empty)
            {
                return string.Empty;
            }

            if (!detailed)
            {
                return string.Format(CultureInfo.CurrentCulture, "{0} {1} {2} {3}: {4}",
                    EventIndex, TimeGenerated, EventEntryType, Source, Message);
            }

            StringBuilder text = new StringBuilder();
            text.AppendLine("Index: " + EventIndex.ToString(CultureInfo.CurrentCulture));
            text.AppendLine("Type: " + EventEntryType);
            text.AppendLine("Event ID: " + EventId.ToString(CultureInfo.CurrentCulture));
            text.AppendLine("Date: " + TimeGenerated.ToString(CultureInfo.CurrentCulture));
            text.AppendLine("Source: " + Source);
            text.AppendLine("Category: " + Category + " (" + CategoryNumber + ")");
            text.AppendLine("Message: " + Message);
            return text.ToString();
        }

        /// <summary>
        ///     Returns the list columns: Event ID (the entry's index), Entry Date and Description.
        /// </summary>
        public string[] LineItemFields()
        {
            return new string[]
            {
                EventIndex.ToString(CultureInfo.CurrentCulture),
                TimeGenerated.ToString(CultureInfo.CurrentCulture),
                Message
            };
        }

        public static bool operator ==(LogItem left, LogItem right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(LogItem left, LogItem right)
        {
            return !left.Equals(right);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
