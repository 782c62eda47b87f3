using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security;
using System.Security.Permissions;
using System.Runtime;
using System.Windows.Forms;
using SysAdminViewer.Properties;

namespace SysAdminViewer.Actions
{
    /// <summary>
    ///     This static class holds a dictionary of error and warning log entries.  Provides helper methods to view
    ///     and manipulate the resulting error or warning logs.
    /// </summary>
    internal static class LogViews
    {
        /// <summary>
        /// Created only on the first read of a non-empty log and reused afterwards. Until then,
        /// GetFullString returns an empty string and GetLogItem returns LogItem.Empty.
        /// </summary>
        private static ViewDictionary _dictionary;

        private static int _totalEntriesCurrent;
        private static int _totalErrType;
        private static int _totalNonErr;

        /// <summary>
        ///     Return a string containing the entries information of a selected log from the dictionary, if
        ///     any are present.  Otherwise, it returns an empty string.
        /// </summary>
        /// <returns></returns>
        internal static string GetFullString()
        {
            if (_dictionary != null)
            {
                // FullString is read only when entries are present, so an emptied dictionary also
                // yields an empty string.
                return _dictionary.Count > 0
                           ? _dictionary.FullString
                           : string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        ///     Clears the local referenced <see cref="ViewDictionary" /> if it is instantiated and the
        ///     <paramref name="reset" /> parameter is set to true;
        /// </summary>
        /// <param name="reset">
        ///     A value indicating to reset the <see cref="ViewDictionary" /> or not.
        /// </param>
        internal static void ResetView(bool reset)
        {
            if (reset && _dictionary != null)
            {
                _dictionary.Clear();
            }
        }

        /// <summary>
        ///     Gets the total entries count of the current log selection.
        /// </summary>
        /// <returns>
        ///     Gets the <see cref="int" /> data type.
        /// </returns>
        public static int TotalEntriesCurrentLog
        {
            get
            {
                if (_totalEntriesCurrent < 0)
                {
                    //this is not promoteable...ever.... just incase to be safe
                    _totalEntriesCurrent = 0;
                }

                return _totalEntriesCurrent;
            }
        }

        /// <summary>
        ///     Gets the total entries count of the current log selection that are considered errors.
        /// </summary>
        public static int TotalErrorEntries
        {
            get
            {
                if (_totalErrType < 0)
                {
                    //this is not promoteable...ever.... just incase to be safe
                    _totalErrType = 0;
                }
                return _totalErrType;
            }
        }

        /// <summary>
        ///     Gets the total entries count of the current log selection not errors (information or warnings).
        /// </summary>
        public static int TotalNonError
        {
            get
            {
                try
                {
                    // Every entry that is not counted as an error is a non-error, also when the
                    // option kept none of them. For example, 120 entries with 45 errors gives 75.
                    if (_totalEntriesCurrent > 0
                        && _totalErrType >= 0)
                    {
                        // FormatEntry counts in _totalErrType the error entries, whatever the
                        // option stored.
                        _totalNonErr = checked(_totalEntriesCurrent - _totalErrType);
                        _totalNonErr = Math.Abs(_totalNonErr);
                    }
                    else

                    {
                        _totalNonErr = 0;
                    }
                }
                catch (OverflowException)
                {
                    // -1 tells callers that the difference could not be computed.
                    _totalNonErr = -1;
                }
                return _totalNonErr;
            }
        }

        /// <summary>
        ///     Gets the <see cref="LogItem" /> associated with the given <see cref="EventLogEntry.Index" /> or
        ///     <see cref="LogItem.Empty" /> if either the dictionary does not exist or was empty.
        /// </summary>
        /// <param name="index">
        ///     The selected entries <see cref="EventLogEntry.Index" /> value to look for.
        /// </param>
        /// <returns>
        ///     A <see cref="LogItem" /> data structure.
        /// </returns>
        internal static LogItem GetLogItem(int index)
        {
            // Negative indexes return LogItem.Empty without searching.
            if (index < 0)
            {
                return LogItem.Empty;
            }

            LogItem item;

            try
            {
                if (_dictionary != null)
                {
                    item = LogItem.Empty;

                    if (_dictionary.Values != null)
                    {
                        foreach (var logItem in _dictionary.Values)
                        {
                            // Matches on the entry's EventIndex, not the dictionary key. Keys are
                            // insertion positions 0, 1, 2 and so on. The first match wins.
                            if (logItem.EventIndex.CompareTo(index) == 0)
                            {
                                //found it
                                item = logItem;
                                break;
                            }
                        }
                        return item;
                    }
                    return LogItem.Empty;
                }
                return LogItem.Empty;
            }
            catch
            {
                // Any failure during the search is replaced by an Unknown SysAdminException, and
                // the original exception is not kept.
                throw new SysAdminException(ExceptionType.Unknown);
            }
        }

        /// <summary>
        ///     This local method reads an event log given the text of the log name <paramref name="useLog" />
        ///     and finds instances of the type instantiated <paramref name="option" />.
        /// </summary>
        /// <param name="useLog">
        ///     The log to use as a string
        /// </param>
        /// <param name="option">
        ///     Instance of type <see cref="LogOption" />
        /// </param>
        /// <returns>
        ///     Returns an instance of <see cref="ViewDictionary" />
        /// </returns>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode),
         PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
        internal static object CustomLog(string useLog, LogOption option)
        {
            // A null or empty log name returns null before any EventLog is opened.
            if (string.IsNullOrEmpty(useLog))
            {
                return null;
            }
            EventLog eventLog = null;

            try
            {
                eventLog = new EventLog {Log = useLog, MachineName = Environment.MachineName};

                // Replaces the shared dictionary contents and all counters with the results for
                // this log.
                FormatEntry(eventLog.Entries, option);

                // Returns the shared static dictionary itself. The next CustomLog, ResetView or
                // empty read clears what the caller holds.
                return _dictionary != null ? _dictionary : null;
            }
            catch
            {
                // Any failure, including a missing log name, surfaces only as an Unknown
                // SysAdminException.
                throw new SysAdminException(ExceptionType.Unknown);
            }

            finally
            {
                if (eventLog != null)
                {
                    // Runs on both success and failure so the log handle is always closed.
                    eventLog.Close();
                }
            }
        }

        /// <summary>
        ///     This local method finds instances of the type instantiated <paramref name="option" />.
        /// </summary>
        /// <param name="entries">
        ///     Instance of type <see cref="EventLogEntryCollection" /> for searching.
        /// </param>
        /// <param name="option">
        ///     Instance of type <see cref="LogOption" />
        /// </param>
        private static void FormatEntry(EventLogEntryCollection entries, LogOption option)
        {
            // A null or empty collection still clears earlier results and counters, so stale
            // entries from a previous log are not shown.
            if (entries == null)
            {
                ResetAll();
                return;
            }

            if (entries.Count <= 0)
            {
                ResetAll();
                return;
            }


            if (_dictionary == null) _dictionary = ViewDictionary.Instance();

            try
            {
                // Keys restart at 0 for each read, so the previous contents must be removed before
                // adding.
                ResetAll();

                _totalNonErr = _totalEntriesCurrent = _totalErrType = 0;

                // This counts every entry in the log, not only those that pass the option filter.
                _totalEntriesCurrent = entries.Count;

                LogItem logItem;
                foreach (EventLogEntry entry in entries)
                {
                    if (entry != null)
                    {
                        // Error keeps FailureAudit, Warning and Error entries. Warning is kept
                        // under both Error and NonError.
                        if (option == LogOption.Error)
                        {
                            if (entry.EntryType != EventLogEntryType.FailureAudit
                                && entry.EntryType != EventLogEntryType.Warning
                                && entry.EntryType != EventLogEntryType.Error)
                            {
                                continue;
                            }

                            logItem = new LogItem();
                            logItem.Clear();

                            logItem.EventEntryType = entry.EntryType.ToString();
                            logItem.EventId = entry.InstanceId;
                            logItem.Category = entry.Category;
                            // The category number is formatted with the application's current
                            // culture.
                            logItem.CategoryNumber = entry.CategoryNumber.ToString(Application.CurrentCulture);
                            logItem.Source = entry.Source;
                            logItem.Message = entry.Message;
                            logItem.TimeGenerated = entry.TimeGenerated;
                            logItem.EventIndex = entry.Index;

                            // The key is the running count of stored items, starting at 0; here
                            // every stored item is counted as an error.
                            _dictionary.Add(_dictionary.Count, logItem);
                            _totalErrType = checked(_totalErrType + 1);
                            continue;
                        }

                        // NonError keeps SuccessAudit, Information and Warning entries.
                        if (option == LogOption.NonError)
                        {
                            if (entry.EntryType != EventLogEntryType.SuccessAudit
                                && entry.EntryType != EventLogEntryType.Information
                                && entry.EntryType != EventLogEntryType.Warning)
                            {
                                // The entries left out here are the errors.
                                _totalErrType = checked(_totalErrType + 1);
                                continue;
                            }

                            logItem = new LogItem();
                            logItem.Clear();
                            logItem.EventEntryType = entry.EntryType.ToString();
                            logItem.EventId = entry.InstanceId;
                            logItem.Category = entry.Category;
                            logItem.CategoryNumber = entry.CategoryNumber.ToString(Application.CurrentCulture);
                            logItem.Source = entry.Source;
                            logItem.Message = entry.Message;
                            logItem.TimeGenerated = entry.TimeGenerated;
                            logItem.EventIndex = entry.Index;

                            _dictionary.Add(_dictionary.Count, logItem);
                            continue;
                        }

                        // Any other option, None or All, stores every non-null entry and counts
                        // the Error and FailureAudit entries as errors, as NonError does.
                        logItem = new LogItem();

                        logItem.Clear();

                        logItem.EventEntryType = entry.EntryType.ToString();
                        logItem.EventId = entry.InstanceId;
                        logItem.Category = entry.Category;
                        logItem.CategoryNumber = entry.CategoryNumber.ToString(Application.CurrentCulture);
                        logItem.Source = entry.Source;
                        logItem.Message = entry.Message;
                        logItem.TimeGenerated = entry.TimeGenerated;
                        logItem.EventIndex = entry.Index;

                        _dictionary.Add(_dictionary.Count, logItem);
                        if (entry.EntryType == EventLogEntryType.Error
                            || entry.EntryType == EventLogEntryType.FailureAudit)
                        {
                            _totalErrType = checked(_totalErrType + 1);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        ///     Clears or resets tracked counters locally.
        /// </summary>
        private static void ResetAll()
        {
            _totalEntriesCurrent = 0;
            _totalErrType = 0;
            _totalNonErr = 0;
            if (_dictionary != null)
            {
                _dictionary.Clear();
            }
        }

        /// <summary>
        ///     This local method gets the available log names from the local computer.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode),
         PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
        internal static string[] GetAvailableNames()
        {
            List<string> list = null;

            try
            {
                // Only the logs of the local computer are listed.
                EventLog[] logs = EventLog.GetEventLogs(Environment.MachineName);

                if (logs != null)
                {
                    list = new List<string>(logs.Length);
                    for (int index = 0; index < logs.Length; index = checked(index + 1))
                    {
                        if (logs[index] != null)
                        {
                            try
                            {
                                string displayName = logs[index].LogDisplayName;

                                // Empty display names are skipped, and duplicate display names are
                                // kept once.
                                if (!string.IsNullOrEmpty(displayName) && !list.Contains(displayName))
                                {
                                    list.Add(displayName);
                                }
                            }
                            catch (IndexOutOfRangeException)
                            {
                                // These failures stop the loop but keep the names already
                                // gathered. A SecurityException skips only that one log.
                                break;
                            }
                            catch (SecurityException)
                            {
                                continue;
                            }
                            catch (InvalidOperationException)
                            {
                                break;
                            }
                            catch (NullReferenceException)
                            {
                                break;
                            }

                            finally
                            {
                                // Runs even on break or continue, so every log visited is disposed
                                // whether or not its name was read.
                                logs[index].Dispose();
                            }
                        }
                    }
                    logs = null;
                }

                // The result is null, not an empty array, when GetEventLogs returns null or one of
                // the caught exceptions occurs. Callers must handle null.
                if (list != null)
                {
                    list.TrimExcess();
                    return list.ToArray();
                }
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }

            finally
            {
                // ToArray has already copied the names, so clearing the list does not affect the
                // returned array.
                if (list != null) list.Clear();

                list = null;
            }
        }

        /// <summary>
        ///     This local method starts event viewer.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode),
         PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
        internal static bool OpenViewer()
        {
            bool procOpened = false;
            Process useProc = null;

            try
            {
                // Set before starting, so true is returned whenever Process.Start does not throw,
                // including when it returns null because no new process was started.
                procOpened = true;

                useProc = Process.Start(Resources.EVwr);

                return procOpened;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return false;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            finally
            {
                // Dispose releases only this process handle. The started viewer keeps running.
                if (useProc != null) useProc.Dispose();

                useProc = null;
            }
        }
    }
}
