using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SysAdminViewer.Actions;
using SysAdminViewer.Properties;

namespace SysAdminViewer
{
    /// <summary>
    /// The main form an instance of which represents the main screen of
    /// the application.
    /// </summary>
    internal sealed class MainForm : Form
    {
        #region Instance variables
        private readonly AsyncCallback _callback;
        private readonly UpdateProgressState _updateProgress;
        private readonly SetTextControlState _setTextState;
        private readonly ListItemState _listState;
        private readonly ToolEnableState _toolEnableState;
        private BackgroundWorker _workerGetLog;
        private IAsyncResult _resultCurrent;
        private LogOption _optionDefault;
        private readonly ToolStripControlHost _host;
        private readonly ToolStripControlHost _hostCheck;
        /// <summary>
        /// These flags are static, so they are shared by every MainForm instance rather than held
        /// per form.
        /// </summary>
        private static bool _workerLogDisposed;
        private static bool _resultEnded;
        private static bool _cancelAll;
        private static bool _isDirty;
        private static bool _firstRunGet;
        private static int _maxProgress;
        private static string _selectedValue;
        #endregion

        #region Designer variables
        private IContainer components;
        private RichTextBox richTextMain;
        private Label labelStatCount;
        private ComboBox comboLogOption;
        private ToolStrip toolStripMain;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolButtonSaveLocal;
        private ListView listViewPerEvent;
        private ColumnHeader columnEventId;
        private ColumnHeader columnEntryDate;
        private ColumnHeader columnShortDesc;
        private SplitContainer splitMain;
        private ToolStripButton toolButtonGetLog;
        private ToolStripButton toolButtonCancel;
        private ProgressBar progressMain;
        private Panel panelLeft;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolButtonClear;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolButtonRefresh;
        private ComboBox comboLogOptionType;
        private ContextMenuStrip contextMenuText;
        private ToolStripMenuItem toolContextItemCopy;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolButtonOpenEvent;
        private ToolStripMenuItem toolContextCopySelected;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolMenuItemHelp;
        private ToolStripMenuItem aboutMenuItem;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for the main form, which handles initialization
        /// of related elements such as the async callback for handling
        /// asynchronous actions and the defaults for drop-downs.
        /// </summary>
        internal MainForm()
        {
            InitializeComponent();
            // progressMain starts hidden, so it has no handle yet. Mono would create it on the
            // first thread that calls Invoke, the worker, and queue the call to that same waiting
            // thread; reading it here creates the handle on the UI thread.
            IntPtr progressHandle = progressMain.Handle;
            // True until the first result is painted, which keeps list selection and Reload
            // inactive.
            _firstRunGet = true;

            // Each helper keeps a delegate to itself so that, off the UI thread, it can Invoke the
            // same method on the control's thread.
            if (_updateProgress == null)
            {
                _updateProgress = ProgressUpdate;
            }

            if (_setTextState == null)
            {
                _setTextState = TextControlUpdate;
            }

            if (_listState == null)
            {
                _listState = ListItemUpdate;
            }

            // QueryCustomResult runs as the completion callback on a pool thread. Every UI change
            // it makes therefore goes through the marshalling helpers.
            if (_callback == null)
            {
                _callback = QueryCustomResult;
            }

            if (_toolEnableState == null)
            {
                _toolEnableState = EnableToolState;
            }

            if (_host == null)
            {
                _host = new ToolStripControlHost(comboLogOption);
            }

            if (_hostCheck == null)
            {
                _hostCheck = new ToolStripControlHost(comboLogOptionType);
            }

            _optionDefault = LogOption.Error;
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Loads each custom log provider name into the log selection drop
        /// down on the form when the application starts. If the provider
        /// name combo box cannot be accessed due to some error, a specific
        /// exception will be thrown. In that situation the combo box is
        /// in an unknown state so it gets initialized clean.
        /// </summary>
        /// <param name="e">The regular event arguments for this event.</param>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                try
                {
                    string[] logNames = LogViews.GetAvailableNames();

                    // Only a non-empty name list replaces the drop-down items.
                    if (logNames != null && logNames.Length > 0)
                    {
                        comboLogOption.Items.Clear();
                        comboLogOption.Items.AddRange(logNames);
                    }

                    toolStripMain.SuspendLayout();
                    _host.Dock = DockStyle.Fill;
                    _host.Padding = new Padding(3);
                    _host.Margin = new Padding(3, 0, 3, 0);
                    _hostCheck.Dock = DockStyle.None;
                    _hostCheck.Padding = _host.Padding;
                    _hostCheck.Margin = _host.Margin;
                    comboLogOption.Width = 190;

                    // _hostCheck goes in at position 0 first and _host at position 1, so the strip
                    // starts with the type drop-down and then the log drop-down, ahead of the
                    // buttons. The Contains checks stop a second load from adding them again.
                    if (!toolStripMain.Items.Contains(_hostCheck))
                    {
                        toolStripMain.Items.Insert(0, _hostCheck);
                    }

                    if (!toolStripMain.Items.Contains(_host))
                    {
                        toolStripMain.Items.Insert(1, _host);
                    }

                    toolStripMain.ResumeLayout(false);
                }
                catch (InvalidOperationException)
                {
                    // A failed load leaves the drop-down empty. The finally block then selects
                    // nothing, and no log name is stored.
                    comboLogOption.Items.Clear();
                }
                catch (System.Security.SecurityException)
                {
                    comboLogOption.Items.Clear();
                }
                catch (ArgumentNullException)
                {
                    comboLogOption.Items.Clear();
                }
                catch (ArgumentException)
                {
                    comboLogOption.Items.Clear();
                }
            }
            finally
            {
                if (comboLogOption.Items.Count > 0)
                {
                    // Setting SelectedIndex raises SelectedIndexChanged, which stores the log name
                    // in _selectedValue. Without a stored name, a query returns before starting.
                    comboLogOption.SelectedIndex = 0;
                }

                if (comboLogOptionType.Items.Count > 0)
                {
                    comboLogOptionType.SelectedIndex = 0;
                    // Position 0 of the type drop-down is Errors Only, so the stored option
                    // matches what is shown.
                    _optionDefault = LogOption.Error;
                }

                base.OnLoad(e);
            }
        }

        /// <summary>
        /// Sets the default focus for the form when it is activated.
        /// </summary>
        /// <param name="e">The regular event arguments for this event.</param>
        protected override void OnActivated(EventArgs e)
        {
            try
            {
                try
                {
                    // Runs on every activation, including return from the About or save dialog, so
                    // Cancel is disabled each time the form regains focus.
                    toolButtonCancel.Enabled = false;
                    toolButtonGetLog.Select();
                }
                catch (NullReferenceException)
                {
                    return;
                }
            }
            finally
            {
                base.OnActivated(e);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Used to enable/disable menu items from multiple background threads
        /// without using a background worker thread.
        /// </summary>
        /// <param name="action">A bool value representing enable or disable.</param>
        private void EnableToolState(bool action)
        {
            if (toolStripMain.InvokeRequired)
            {
                toolStripMain.Invoke(_toolEnableState, new object[]
                {
                    action
                });
                return;
            }

            // Get and Cancel are always in opposite states. Refresh and Clear are only switched on
            // here when results exist; ClearLink_Click switches them off.
            toolButtonGetLog.Enabled = action;
            toolButtonCancel.Enabled = !action;

            if (_isDirty)
            {
                toolButtonRefresh.Enabled = true;
                toolButtonClear.Enabled = true;
            }
        }

        /// <summary>
        /// Updates the progress bar based on the updated value, whether
        /// it is visible, and the reported max.
        /// </summary>
        /// <param name="value">An integer value representing the value to
        /// increment to.</param>
        /// <param name="newMax">An integer value representing the new max of
        /// the progress bar.</param>
        /// <param name="show">The new visible value or of the progress bar</param>
        private void ProgressUpdate(int value, int newMax, bool show)
        {
            if (progressMain.InvokeRequired)
            {
                // Clamped only on the marshalling path; the same values arrive back here on the UI
                // thread.
                if (value > newMax)
                {
                    value = newMax;
                }

                progressMain.Invoke(_updateProgress, new object[]
                {
                    value,
                    newMax,
                    show
                });
                return;
            }

            // A zero or negative maximum falls back to 100. The -1, 0, false call that ends a run
            // therefore still gets a valid Maximum before the bar is hidden.
            if (newMax <= 0)
            {
                newMax = 100;
            }

            progressMain.Maximum = newMax;
            progressMain.MarqueeAnimationSpeed = 10000;

            if (progressMain.Visible != show)
            {
                progressMain.Visible = show;
            }

            // With show false the bar is hidden and reset to 0, which is how callers end a run.
            if (value < 0 && newMax == 0 || !show)
            {
                progressMain.Visible = false;
                progressMain.Value = 0;
                return;
            }

            // A step equal to the maximum fills the bar outright.
            if (value == newMax)
            {
                progressMain.Value = progressMain.Maximum;
                progressMain.Visible = true;
                return;
            }

            int localMax = progressMain.Maximum;
            int interimMax = progressMain.Value + value;

            // Wraps instead of passing Maximum, which ProgressBar rejects with
            // ArgumentOutOfRangeException. With Maximum 1000 and Value 990, a step of 20 fails 990
            // <= 980, so Value restarts at 20. Comparing against localMax - value tests the bound
            // before adding.
            if (progressMain.Value > localMax - value || interimMax > localMax)
            {
                progressMain.Value = 0;

                if (show && value > 0)
                {
                    progressMain.Value = value;
                }
            }
            else
            {
                if (interimMax == localMax)
                {
                    progressMain.Value = localMax;
                }
                else
                {
                    progressMain.Value += value;
                }
            }
        }

        /// <summary>
        /// Updates the control specified by refControl based on the result
        /// of the async call.
        /// </summary>
        /// <param name="text">The text value from the async query result.</param>
        /// <param name="refControl">The reference control extracted from async
        /// result's async state.</param>
        private void TextControlUpdate(string text, Control refControl)
        {
            // A null control is ignored.
            if (refControl == null)
            {
                return;
            }

            if (refControl.InvokeRequired)
            {
                refControl.Invoke(_setTextState, new object[] { text, refControl });
                return;
            }

            // The type test is exact, so a subclass of RichTextBox or TextBox gets its Text set
            // directly. This branch always clears richTextMain, whatever refControl is.
            if (string.IsNullOrEmpty(text) && refControl.GetType() == typeof(RichTextBox))
            {
                richTextMain.Clear();
                return;
            }

            if (string.IsNullOrEmpty(text) && refControl.GetType() == typeof(TextBox))
            {
                refControl.Text = string.Empty;
                return;
            }

            refControl.Text = text;
        }

        /// <summary>
        /// Adds, clears or resets the row items for the list view based on
        /// the results of the associated async query result.
        /// </summary>
        /// <param name="item">The ListViewItem instance to add.</param>
        /// <param name="clear">The optional parameter to clear the
        /// existing list view row items.</param>
        private void ListItemUpdate(ListViewItem[] item, bool clear)
        {
            if (listViewPerEvent.InvokeRequired)
            {
                listViewPerEvent.Invoke(_listState, new object[] { item, clear });
                return;
            }

            // A null or empty array always empties the list, whatever clear says; ClearLink_Click
            // relies on this.
            if (item == null)
            {
                listViewPerEvent.Items.Clear();
                return;
            }

            if (item.Length <= 0)
            {
                listViewPerEvent.Items.Clear();
                return;
            }

            if (clear)
            {
                listViewPerEvent.Items.Clear();
            }

            listViewPerEvent.Items.AddRange(item);
        }

        /// <summary>
        /// Performs the final update from the async results and paints them on
        /// the form in the appropriate controls based on the value of the
        /// async result object.
        /// </summary>
        /// <param name="result">The IAsyncResult object returned from the
        /// event invocation of BeginInvoke.</param>
        private void QueryCustomResult(IAsyncResult result)
        {
            if (result == null)
            {
                return;
            }

            if (result.AsyncState == null)
            {
                return;
            }

            // Checked and set under one lock before any work, so that whichever comes first, the
            // completion callback or a Cancel click, paints the results. The other one returns.
            lock (_callback)
            {
                if (_resultEnded)
                {
                    return;
                }

                _resultEnded = true;
            }

            try
            {
                object queryStateResult = null;

                if (result.AsyncState.GetType() == typeof(QueryLogCustomState))
                {
                    var logStateCustom = (QueryLogCustomState)result.AsyncState;
                    // EndInvoke waits for the query to finish and rethrows any exception it
                    // raised. A Cancel click calls this from a pool thread, so the wait does not
                    // block the form.
                    queryStateResult = logStateCustom.EndInvoke(result);
                }
                else
                {
                    queryStateResult = null;
                }

                // A null result and a state object that is not a QueryLogCustomState both lead to
                // the no-entries text.
                if (queryStateResult == null)
                {
                    TextControlUpdate(string.Empty, richTextMain);
                    TextControlUpdate(Resources.NoLogEntries, richTextMain);
                    _firstRunGet = false;
                    _isDirty = false;
                    return;
                }

                ViewDictionary itemDict = null;

                if (queryStateResult.GetType() == typeof(ViewDictionary))
                {
                    itemDict = (ViewDictionary)queryStateResult;
                }

                if (itemDict.Count > 0)
                {
                    _isDirty = true;
                }
                else
                {
                    _isDirty = false;
                }

                TextControlUpdate(itemDict.FullString, richTextMain);

                // LogViews counts the errors whatever the option, so every option shows the error
                // total in the second placeholder of LogResultFormat and the non-errors in the third.
                TextControlUpdate(String.Format(
                    System.Windows.Forms.Application.CurrentCulture,
                    Resources.LogResultFormat,
                    LogViews.TotalEntriesCurrentLog,
                    LogViews.TotalErrorEntries,
                    LogViews.TotalNonError,
                    _selectedValue),
                    labelStatCount);

                // The entry total becomes the bar maximum for the fill loop; a zero or negative
                // total uses 1000.
                _maxProgress = LogViews.TotalEntriesCurrentLog;

                if (_maxProgress <= 0)
                {
                    _maxProgress = 1000;
                }

                List<ListViewItem> items = new List<ListViewItem>();
                ListViewItem item = null;
                // Keeps ViewItem_SelectedIndexChanged and ReloadAllResults inactive while the rows
                // are rebuilt. The finally block clears it again.
                _firstRunGet = true;

                foreach (LogItem logItem in itemDict.Values)
                {
                    if (_cancelAll)
                    {
                        break;
                    }

                    // Two steps of 20 per entry. With 50 entries the maximum is 50, so Value goes
                    // 20, 40, and then restarts at 20 because 40 > 30. The bar cycles rather than
                    // tracking the share done.
                    this.ProgressUpdate(20, _maxProgress, true);
                    item = new ListViewItem(logItem.LineItemFields());

                    if (!items.Contains(item))
                    {
                        items.Add(item);
                    }

                    this.ProgressUpdate(20, _maxProgress, true);
                }

                items.TrimExcess();
                this.ListItemUpdate(items.ToArray(), true);
                items.Clear();
                items = null;
            }
            catch (InvalidOperationException)
            {
                TextControlUpdate(string.Empty, richTextMain);
                TextControlUpdate(Resources.NoLogEntries, richTextMain);
                _isDirty = false;
                _firstRunGet = false;
            }
            catch (SysAdminException)
            {
                TextControlUpdate(string.Empty, richTextMain);
                TextControlUpdate(Resources.NoLogEntries, richTextMain);
                _isDirty = false;
                _firstRunGet = false;
            }
            finally
            {
                // Runs on every path, including the early return for no result, so the tools come
                // back and the bar is hidden.
                _firstRunGet = false;
                EnableToolState(true);
                ProgressUpdate(-1, 0, false);

                // With no results, every control and the LogViews state are reset as a Clear click
                // would do, and the no-entries text is shown again.
                if (!_isDirty)
                {
                    this.ClearLink_Click(this, EventArgs.Empty);
                    TextControlUpdate(Resources.NoLogEntries, richTextMain);
                }

                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Launches an async query for the type of log under query and
        /// enables a callback for the results.
        /// </summary>
        private void QueryLogTypeView()
        {
            if (_callback == null)
            {
                return;
            }

            try
            {
                string logView = _selectedValue;

                if (string.IsNullOrEmpty(logView))
                {
                    // No query and no callback follow, so the tools come back here.
                    EnableToolState(true);
                    return;
                }

                // Only the first query starts from 10000. Later ones start from the total left by
                // the previous fill or by this loop's growth.
                if (_maxProgress <= 0)
                {
                    _maxProgress = 10000;
                }

                TextControlUpdate(string.Empty, richTextMain);
                // QueryLogCustomState wraps LogViews.CustomLog as a delegate. BeginInvoke runs it
                // on a pool thread and passes the delegate itself as the state, so
                // QueryCustomResult can call EndInvoke on it.
                QueryLogCustomState logStateCustom = new QueryLogCustomState(LogViews.CustomLog);
                // Cleared before BeginInvoke so that this query's result is allowed to paint once
                // through QueryCustomResult, even when its callback comes at once.
                _resultEnded = false;
                _resultCurrent = logStateCustom.BeginInvoke(logView,
                    _optionDefault, _callback, logStateCustom);
                System.Windows.Forms.Application.DoEvents();

                // Polls until the asynchronous query completes. Each pass adds 20 to the maximum
                // alongside the 20-step so the bar keeps moving. Starting from 10000, the first
                // pass moves Value to 20 and the maximum to 10020.
                while (!_resultCurrent.IsCompleted)
                {
                    this.ProgressUpdate(20, _maxProgress, true);
                    _maxProgress = _maxProgress + 20;
                    System.Windows.Forms.Application.DoEvents();
                }

                // A last step of the loop can land after the results were painted, as it does
                // after Cancel, so the bar is hidden again once the query has completed.
                this.ProgressUpdate(-1, 0, false);
            }
            catch
            {
                // Any failure is replaced by SysAdminException(Unknown). It is thrown on the
                // worker thread, so BackgroundWorker catches it and hands it to RunWorkerCompleted
                // as Error.
                throw new SysAdminException(ExceptionType.Unknown);
            }
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Gets pertinent information from the event log and packages all
        /// the results into various controls for displaying to the user.
        /// When exceptions are caught they are packaged into a 
        /// SysAdminException and surfaced as a message box when application
        /// execution ends.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void GetLog_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared so that a Cancel from an earlier run does not stop this run's item loop.
                _cancelAll = false;
                EnableToolState(false);
                // Clears the previous results and the LogViews state before the new run starts.
                ClearLink_Click(this, EventArgs.Empty);

                if (!panelLeft.InvokeRequired)
                {
                    panelLeft.Visible = true;
                }

                // A new worker is needed after each completed run because the completion handler
                // disposed the last one.
                if (_workerGetLog == null || _workerLogDisposed)
                {
                    _workerGetLog = new BackgroundWorker();
                    _workerLogDisposed = false;
                    _workerGetLog.Disposed += this.WorkerLog_Disposed;
                    _workerGetLog.DoWork += this.WorkerLog_Work;
                    _workerGetLog.RunWorkerCompleted += this.WorkerGetLog_RunWorkerCompleted;
                    _workerGetLog.WorkerReportsProgress = false;
                    _workerGetLog.WorkerSupportsCancellation = true;
                }

                // Starts only when the worker is idle with no cancellation pending; otherwise the
                // click only clears. When the last results are already painted, no callback is
                // left to give the tools back, so the click does.
                if (!_workerGetLog.IsBusy && !_workerGetLog.CancellationPending)
                {
                    _workerGetLog.RunWorkerAsync();
                }
                else if (_resultEnded)
                {
                    EnableToolState(true);
                }
            }
            catch (InvalidOperationException)
            {
                EnableToolState(true);
                throw new SysAdminException(ExceptionType.Common);
            }
            finally
            {
                comboLogOption.Focus();
            }
        }

        /// <summary>
        /// When the async call fires this method ends the invocation and gets
        /// the results to surface to the user in the form of instance variables
        /// and UI controls.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void WorkerGetLog_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            if (sender != null)
            {
                // Each worker is disposed after one run. Its Disposed event sets
                // _workerLogDisposed, and GetLog_Click then builds a fresh worker.
                if (sender.GetType() == typeof(BackgroundWorker) && !_workerLogDisposed)
                {
                    ((BackgroundWorker)sender).Dispose();
                }
            }

            // A query that failed before its callback paints nothing, so the tools come back here
            // and the error goes to the program's handler.
            if (e != null && e.Error != null)
            {
                EnableToolState(true);
                throw e.Error;
            }
        }

        /// <summary>
        /// The work done by the associated background worker is captured
        /// by the worker reference and then run using the RunWorkerAsync
        /// method on the BackgroundWorker class.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void WorkerLog_Work(object sender, DoWorkEventArgs e)
        {
            if (e != null)
            {
                // A cancel requested before the worker gets here skips the query. Once
                // QueryLogTypeView starts, cancellation is not checked again in this method.
                if (e.Cancel || _workerGetLog.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }

            QueryLogTypeView();
        }

        /// <summary>
        /// Sets a global flag when the instance of background worker has
        /// been disposed.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void WorkerLog_Disposed(object sender, EventArgs e)
        {
            _workerLogDisposed = true;
        }

        /// <summary>
        /// Cancels the associate background worker from a lower iteration of
        /// code and then disables the Cancel menu item when complete.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void CancelWork_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_workerLogDisposed)
                {
                    if (_workerGetLog != null)
                    {
                        if (!_workerGetLog.CancellationPending)
                        {
                            if (_workerGetLog.IsBusy)
                            {
                                _workerGetLog.CancelAsync();

                                if (_resultCurrent != null)
                                {
                                    if (!_resultCurrent.IsCompleted)
                                    {
                                        if (!_resultEnded)
                                        {
                                            // Ends the query on a pool thread, so the form stays
                                            // usable, and paints whatever it returned; the flag set
                                            // below stops its item loop. _resultEnded then makes
                                            // the later callback return without repeating the work.
                                            _callback.BeginInvoke(_resultCurrent, null, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (InvalidOperationException)
            {
                _cancelAll = true;
            }
            finally
            {
                // Always set, even when nothing was running, so the item loop in QueryCustomResult
                // stops at its next entry. GetLog_Click clears it before the next run.
                _cancelAll = true;
            }
        }

        /// <summary>
        /// If a call has been made to fetch and display the results from the
        /// last invoked call to fetch and parse event data, this method
        /// re-renders the data to the screen without making a new call to
        /// fetch the data. This is to minimize unnecessary resource intensive
        /// calls.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void ReloadAllResults(object sender, EventArgs e)
        {
            string result = LogViews.GetFullString();

            // Only repaints once a fill has finished and there is cached text to show.
            if (!_firstRunGet && !string.IsNullOrEmpty(result))
            {
                TextControlUpdate(result, richTextMain);
            }
        }

        /// <summary>
        /// Opens the Windows Event Viewer to allow users to see everything
        /// else in the event logs.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void ButtonOpenEvents_Click(object sender, EventArgs e)
        {
            try
            {
                if (LogViews.OpenViewer())
                {
                    TextControlUpdate(Resources.EVwrStarted, labelStatCount);
                }
                else
                {
                    TextControlUpdate(Resources.EVwrFailed, labelStatCount);
                }

                if (!panelLeft.InvokeRequired)
                {
                    panelLeft.Visible = true;
                }
            }
            catch
            {
                if (!panelLeft.InvokeRequired)
                {
                    panelLeft.Visible = false;
                }

                throw new SysAdminException(ExceptionType.Common);
            }
        }

        /// <summary>
        /// Clears all current results out of various UI controls that may
        /// be populated from earlier event log fetch requests.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void ClearLink_Click(object sender, EventArgs e)
        {
            this.ListItemUpdate(null, true);
            TextControlUpdate(string.Empty, richTextMain);

            TextControlUpdate(String.Format(
                System.Windows.Forms.Application.CurrentCulture,
                Resources.LogResultFormat, 0, 0, 0, string.Empty),
                labelStatCount);

            LogViews.ResetView(true);

            // Direct control writes are skipped when this runs off the UI thread, as it does from
            // the completion callback. The list and text updates above go through helpers that
            // marshal themselves.
            if (!panelLeft.InvokeRequired)
            {
                panelLeft.Visible = false;
            }

            if (!toolStripMain.InvokeRequired)
            {
                toolButtonRefresh.Enabled = false;
                toolButtonClear.Enabled = false;
            }

            // Stops a run still in progress. CancelAsync only sets CancellationPending; a query
            // that has already started keeps going.
            if (!_workerLogDisposed && _workerGetLog != null)
            {
                try
                {
                    if (_workerGetLog.IsBusy)
                    {
                        if (!_workerGetLog.CancellationPending)
                        {
                            _workerGetLog.CancelAsync();
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>
        /// Handles instances of link clicked within the rich text box to open
        /// Internet Explorer with the appropriate URL when called for.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void TextMain_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            try
            {
                // RelativeOrAbsolute accepts link text without a scheme. Every launch failure
                // caught below is reported as SysAdminException(Common).
                Uri url = new Uri(e.LinkText, UriKind.RelativeOrAbsolute);
                System.Diagnostics.Process.Start(
                    "iexplore", "-nohome " + url.OriginalString);
            }
            catch (ObjectDisposedException)
            {
                throw new SysAdminException(ExceptionType.Common);
            }
            catch (InvalidOperationException)
            {
                throw new SysAdminException(ExceptionType.Common);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                throw new SysAdminException(ExceptionType.Common);
            }
            catch (System.IO.FileNotFoundException)
            {
                throw new SysAdminException(ExceptionType.Common);
            }
            catch (UriFormatException)
            {
                throw new SysAdminException(ExceptionType.Common);
            }
            catch (FormatException)
            {
                throw new SysAdminException(ExceptionType.Common);
            }
        }

        /// <summary>
        /// Saves the results of the current log log view to a file on disk
        /// in the location specified by the user using the common dialog
        /// control.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void SaveLocal_Click(object sender, EventArgs e)
        {
            string result = LogViews.GetFullString();

            if (!string.IsNullOrEmpty(result))
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.InitialDirectory =
                        Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    dialog.RestoreDirectory = true;
                    dialog.Title = Resources.DlgSaveTitle;
                    dialog.CheckFileExists = false;
                    dialog.CheckPathExists = true;
                    dialog.Filter = Resources.DlgFilterSave;

                    // The default file name is the selected log name followed by the
                    // SaveDefaultName resource.
                    dialog.FileName = comboLogOption.Text + Resources.SaveDefaultName;

                    DialogResult res = dialog.ShowDialog();

                    if (res == DialogResult.OK)
                    {
                        string path = dialog.FileName;

                        if (!string.IsNullOrEmpty(path))
                        {
                            // File.WriteAllText replaces an existing file of the same name.
                            File.WriteAllText(path, result);

                            TextControlUpdate(
                                Resources.SaveSuccess,
                                labelStatCount);
                        }
                        else
                        {
                            TextControlUpdate(
                                Resources.SaveFail,
                                labelStatCount);
                        }
                    }
                }
            }
            else
            {
                // This notice goes in the detail box, not the status label.
                TextControlUpdate(Resources.NothingToSave, richTextMain);
            }
        }

        /// <summary>
        /// Responds to event when a list view item is selected.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void ViewItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_firstRunGet)
            {
                return;
            }

            if (listViewPerEvent.SelectedIndices.Count <= 0)
            {
                return;
            }

            if (listViewPerEvent.Items.Count > 0)
            {
                int selectedItem = listViewPerEvent.SelectedIndices[0];

                if (selectedItem >= 0)
                {
                    if (listViewPerEvent.Items[selectedItem].SubItems != null)
                    {
                        // Reuses selectedItem. The row position is replaced by the number shown in
                        // the first column, and that number is the key passed to
                        // LogViews.GetLogItem, so the lookup still matches after the list is
                        // re-sorted. Text that is not a whole number gives -1, and nothing is
                        // shown.
                        if (!Int32.TryParse(
                            listViewPerEvent.Items[selectedItem].SubItems[0].Text,
                            out selectedItem))
                        {
                            selectedItem = -1;
                        }
                    }

                    if (selectedItem < 0)
                    {
                        return;
                    }

                    string item = LogViews.GetLogItem(selectedItem)
                        .ToString(true);

                    TextControlUpdate(item, richTextMain);

                    return;
                }
                else
                {
                    richTextMain.Clear();
                }
            }
        }

        /// <summary>
        /// Responds when the log column within the list view that displays the
        /// log entries is clicked to perform a sort action on the list.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void View_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.Column < 0)
            {
                return;
            }

            try
            {
                // Cycles from None to Ascending, then alternates. Without a ListViewItemSorter,
                // the ListView orders rows by each item's text, the first column, whichever header
                // is clicked.
                if (listViewPerEvent.Sorting == SortOrder.Ascending)
                {
                    listViewPerEvent.Sorting = SortOrder.Descending;
                }
                else if (listViewPerEvent.Sorting == SortOrder.Descending)
                {
                    listViewPerEvent.Sorting = SortOrder.Ascending;
                }
                else
                {
                    if (listViewPerEvent.Sorting == SortOrder.None)
                    {
                        listViewPerEvent.Sorting = SortOrder.Ascending;
                    }
                    else
                    {
                        listViewPerEvent.Sorting = SortOrder.Descending;
                    }
                }

                if (listViewPerEvent.Columns[e.Column] != null)
                {
                    if (listViewPerEvent.Columns[e.Column].ListView != null)
                    {
                        listViewPerEvent.Columns[e.Column].ListView.Sorting =
                            listViewPerEvent.Sorting;
                        listViewPerEvent.Columns[e.Column].ListView.Sort();
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (NullReferenceException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// Stores the selected index of the drop down for log view type when
        /// it changes because it is used to determine the default under
        /// fetch type.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void ComboLogOptionType_Changed(object sender, EventArgs e)
        {
            try
            {
                if (!comboLogOptionType.InvokeRequired)
                {
                    int index = comboLogOptionType.SelectedIndex;

                    if (index >= 0)
                    {
                        // Drop-down positions 0, 1 and 2 map to (LogOption)1, 2 and 3, and OnLoad
                        // pairs position 0 with LogOption.Error. Any other value keeps the
                        // previous option.
                        index = index + 1;

                        if (index <= (int)LogOption.All)
                        {
                            _optionDefault = (LogOption)index;
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
                _optionDefault = LogOption.Error;
            }
            catch (ArgumentOutOfRangeException)
            {
                _optionDefault = LogOption.Error;
            }
            finally
            {
                comboLogOption.Focus();
            }
        }

        /// <summary>
        /// Stores the currently selected log type in the corresponding drop
        /// down control that is selected. This allows for faster calls when
        /// there is no log type selected so sanity checks can be performed.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void ComboLogs_IndexChanged(object sender, EventArgs e)
        {
            // An empty selection keeps the previous log name.
            if (!string.IsNullOrEmpty(comboLogOption.Text))
            {
                _selectedValue = comboLogOption.Text;
            }

            comboLogOption.Focus();
        }

        /// <summary>
        /// If the key pressed when the focus is in the combo box for log
        /// selection is the enter/return key, this method launches the
        /// query to fetch the log entries and process the results.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void ComboKeyUp(object sender, KeyEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            // Enter does nothing until a log has been picked.
            if (string.IsNullOrEmpty(_selectedValue))
            {
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                this.GetLog_Click(this, EventArgs.Empty);
                comboLogOption.Focus();
            }
        }

        /// <summary>
        /// Copies the entire string of a log in the rich text box when
        /// called from a context menu item.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void ContextCopy_Click(object sender, EventArgs e)
        {
            if (!richTextMain.InvokeRequired)
            {
                if (richTextMain.TextLength > 0)
                {
                    richTextMain.SelectAll();
                    richTextMain.Copy();
                    richTextMain.Focus();
                }
            }
        }

        /// <summary>
        /// Copies only the selected item of a log in the rich text box when
        /// called from a context menu item.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void ContextCopySelected_Click(object sender, EventArgs e)
        {
            if (!richTextMain.InvokeRequired)
            {
                if (richTextMain.TextLength > 0)
                {
                    if (!string.IsNullOrEmpty(richTextMain.SelectedText))
                    {
                        richTextMain.Copy();
                        richTextMain.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether or not to show the select all or copy only the
        /// selected text based on whether or not a selection has been made.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void ContextText_Opening(object sender, CancelEventArgs e)
        {
            if (!richTextMain.InvokeRequired)
            {
                // Copy All needs any text; Copy Selected needs a selection.
                toolContextItemCopy.Enabled = richTextMain.TextLength > 0;
                toolContextCopySelected.Enabled =
                    !string.IsNullOrEmpty(richTextMain.SelectedText);
            }
        }

        /// <summary>
        /// Presents the About dialog window to the user in a modal display.
        /// </summary>
        /// <param name="sender">The Object representing the sender.</param>
        /// <param name="e">The event arguments to this event.</param>
        private void AboutMenu_Click(object sender, EventArgs e)
        {
            using (About aboutBox = new About())
            {
                aboutBox.StartPosition = FormStartPosition.CenterParent;
                aboutBox.ShowDialog(this);
            }
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Cleans up all managed resources in the form on close.
        /// </summary>
        /// <param name="disposing">A bool representing disposing.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Disposes the worker only if its completion handler has not already done so.
                if (!_workerLogDisposed && _workerGetLog != null)
                {
                    _workerGetLog.Dispose();
                    _workerLogDisposed = true;
                }

                if (_host != null)
                {
                    // The IsDisposed check keeps a host from being disposed twice.
                    if (!_host.IsDisposed)
                    {
                        _host.Dispose();
                    }
                }

                if (_hostCheck != null)
                {
                    if (!_hostCheck.IsDisposed)
                    {
                        _hostCheck.Dispose();
                    }
                }

                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region Designer Methods
        /// <summary>
        /// Creates and lays out all controls hosted on the main form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.richTextMain = new RichTextBox();
            this.contextMenuText = new ContextMenuStrip(this.components);
            this.toolContextItemCopy = new ToolStripMenuItem();
            this.toolContextCopySelected = new ToolStripMenuItem();
            this.labelStatCount = new Label();
            this.comboLogOption = new ComboBox();
            this.toolStripMain = new ToolStrip();
            this.toolButtonGetLog = new ToolStripButton();
            this.toolButtonCancel = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolButtonRefresh = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolButtonClear = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolButtonSaveLocal = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolButtonOpenEvent = new ToolStripButton();
            this.listViewPerEvent = new ListView();
            this.columnEventId = new ColumnHeader();
            this.columnEntryDate = new ColumnHeader();
            this.columnShortDesc = new ColumnHeader();
            this.splitMain = new SplitContainer();
            this.progressMain = new ProgressBar();
            this.panelLeft = new Panel();
            this.comboLogOptionType = new ComboBox();
            this.menuStrip1 = new MenuStrip();
            this.toolMenuItemHelp = new ToolStripMenuItem();
            this.aboutMenuItem = new ToolStripMenuItem();
            this.contextMenuText.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();

            // richTextMain
            this.richTextMain.AutoWordSelection = true;
            this.richTextMain.BackColor = Color.White;
            this.richTextMain.BulletIndent = 3;
            this.richTextMain.ContextMenuStrip = this.contextMenuText;
            this.richTextMain.Dock = DockStyle.Fill;
            this.richTextMain.Location = new Point(1, 1);
            this.richTextMain.Name = "richTextMain";
            this.richTextMain.ReadOnly = true;
            this.richTextMain.Size = new Size(389, 424);
            this.richTextMain.TabIndex = 0;
            this.richTextMain.Text = "";
            this.richTextMain.LinkClicked += this.TextMain_LinkClicked;

            // contextMenuText
            this.contextMenuText.Items.AddRange(new ToolStripItem[]
            {
                this.toolContextItemCopy,
                this.toolContextCopySelected
            });
            this.contextMenuText.Name = "contextMenuText";
            this.contextMenuText.Size = new Size(150, 48);
            this.contextMenuText.Opening += this.ContextText_Opening;

            // toolContextItemCopy
            this.toolContextItemCopy.Name = "toolContextItemCopy";
            this.toolContextItemCopy.Size = new Size(149, 22);
            this.toolContextItemCopy.Text = "Copy &All";
            this.toolContextItemCopy.Click += this.ContextCopy_Click;

            // toolContextCopySelected
            this.toolContextCopySelected.Name = "toolContextCopySelected";
            this.toolContextCopySelected.Size = new Size(149, 22);
            this.toolContextCopySelected.Text = "Copy &Selected";
            this.toolContextCopySelected.Click += this.ContextCopySelected_Click;

            // labelStatCount
            this.labelStatCount.BackColor = Color.WhiteSmoke;
            this.labelStatCount.Dock = DockStyle.Fill;
            this.labelStatCount.Font = new Font("Tahoma", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelStatCount.Location = new Point(0, 0);
            this.labelStatCount.Margin = new Padding(3, 7, 3, 0);
            this.labelStatCount.Name = "labelStatCount";
            this.labelStatCount.Size = new Size(782, 22);
            this.labelStatCount.TabIndex = 0;
            this.labelStatCount.Text = "[Ready]";

            // comboLogOption
            this.comboLogOption.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLogOption.FormattingEnabled = true;
            this.comboLogOption.Location = new Point(0, 0);
            this.comboLogOption.Margin = new Padding(3, 10, 3, 3);
            this.comboLogOption.Name = "comboLogOption";
            this.comboLogOption.Size = new Size(190, 24);
            this.comboLogOption.TabIndex = 2;
            this.comboLogOption.SelectedIndexChanged += this.ComboLogs_IndexChanged;
            this.comboLogOption.KeyUp += this.ComboKeyUp;

            // toolStripMain
            this.toolStripMain.AutoSize = false;
            this.toolStripMain.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripMain.ImageScalingSize = new Size(48, 48);
            this.toolStripMain.Items.AddRange(new ToolStripItem[]
            {
                this.toolButtonGetLog,
                this.toolButtonCancel,
                this.toolStripSeparator1,
                this.toolButtonRefresh,
                this.toolStripSeparator2,
                this.toolButtonClear,
                this.toolStripSeparator3,
                this.toolButtonSaveLocal,
                this.toolStripSeparator4,
                this.toolButtonOpenEvent
            });
            this.toolStripMain.Location = new Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new Size(784, 63);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.TabStop = true;
            this.toolStripMain.Text = "toolStrip1";

            // toolButtonGetLog
            this.toolButtonGetLog.AutoSize = false;
            this.toolButtonGetLog.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolButtonGetLog.Image = Resources.RArrowBlue48x48;
            this.toolButtonGetLog.ImageTransparentColor = Color.White;
            this.toolButtonGetLog.Name = "toolButtonGetLog";
            this.toolButtonGetLog.Size = new Size(47, 47);
            this.toolButtonGetLog.Text = "Get Log";
            this.toolButtonGetLog.ToolTipText = "Get Log";
            this.toolButtonGetLog.Click += this.GetLog_Click;

            // toolButtonCancel
            this.toolButtonCancel.AutoSize = false;
            this.toolButtonCancel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolButtonCancel.Image = Resources.PlusBlue48x48;
            this.toolButtonCancel.ImageTransparentColor = Color.White;
            this.toolButtonCancel.Name = "toolButtonCancel";
            this.toolButtonCancel.Size = new Size(47, 47);
            this.toolButtonCancel.Text = "Cancel";
            this.toolButtonCancel.Click += this.CancelWork_Click;

            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 63);

            // toolButtonRefresh
            this.toolButtonRefresh.AutoSize = false;
            this.toolButtonRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolButtonRefresh.Enabled = false;
            this.toolButtonRefresh.Image = Resources.RefreshArrow_Blue_48x48;
            this.toolButtonRefresh.ImageTransparentColor = Color.Magenta;
            this.toolButtonRefresh.Name = "toolButtonRefresh";
            this.toolButtonRefresh.Size = new Size(47, 47);
            this.toolButtonRefresh.Text = "Reload Last Results";
            this.toolButtonRefresh.Click += this.ReloadAllResults;

            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 63);

            // toolButtonClear
            this.toolButtonClear.AutoSize = false;
            this.toolButtonClear.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolButtonClear.Enabled = false;
            this.toolButtonClear.Image = Resources.delete;
            this.toolButtonClear.ImageTransparentColor = Color.White;
            this.toolButtonClear.Name = "toolButtonClear";
            this.toolButtonClear.Size = new Size(47, 47);
            this.toolButtonClear.Text = "Clear Results";
            this.toolButtonClear.Click += this.ClearLink_Click;

            // toolStripSeparator3
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 63);

            // toolButtonSaveLocal
            this.toolButtonSaveLocal.AutoSize = false;
            this.toolButtonSaveLocal.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolButtonSaveLocal.ForeColor = Color.Black;
            this.toolButtonSaveLocal.Image = Resources.FloppyDisk;
            this.toolButtonSaveLocal.ImageTransparentColor = Color.White;
            this.toolButtonSaveLocal.Name = "toolButtonSaveLocal";
            this.toolButtonSaveLocal.Size = new Size(47, 47);
            this.toolButtonSaveLocal.Text = "Save &Local";
            this.toolButtonSaveLocal.Click += this.SaveLocal_Click;

            // toolStripSeparator4
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 63);

            // toolButtonOpenEvent
            this.toolButtonOpenEvent.AutoSize = false;
            this.toolButtonOpenEvent.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolButtonOpenEvent.Image = Resources.OpenSelectedItemHS;
            this.toolButtonOpenEvent.ImageTransparentColor = Color.White;
            this.toolButtonOpenEvent.Name = "toolButtonOpenEvent";
            this.toolButtonOpenEvent.Size = new Size(47, 47);
            this.toolButtonOpenEvent.Text = "Open Event Viewer";
            this.toolButtonOpenEvent.Click += this.ButtonOpenEvents_Click;

            // listViewPerEvent
            this.listViewPerEvent.Alignment = ListViewAlignment.Default;
            this.listViewPerEvent.BackColor = Color.White;
            this.listViewPerEvent.Columns.AddRange(new ColumnHeader[]
            {
                this.columnEventId,
                this.columnEntryDate,
                this.columnShortDesc
            });
            this.listViewPerEvent.Dock = DockStyle.Fill;
            this.listViewPerEvent.FullRowSelect = true;
            this.listViewPerEvent.LabelWrap = false;
            this.listViewPerEvent.Location = new Point(1, 1);
            this.listViewPerEvent.MultiSelect = false;
            this.listViewPerEvent.Name = "listViewPerEvent";
            this.listViewPerEvent.ShowItemToolTips = true;
            this.listViewPerEvent.Size = new Size(383, 424);
            this.listViewPerEvent.TabIndex = 0;
            this.listViewPerEvent.UseCompatibleStateImageBehavior = false;
            this.listViewPerEvent.View = View.Details;
            this.listViewPerEvent.SelectedIndexChanged += this.ViewItem_SelectedIndexChanged;
            this.listViewPerEvent.ColumnClick += this.View_ColumnClick;

            // columnEventId
            this.columnEventId.Text = "Event ID";
            this.columnEventId.Width = 85;

            // columnEntryDate
            this.columnEntryDate.Text = "Entry Date";
            this.columnEntryDate.Width = 95;

            // columnShortDesc
            this.columnShortDesc.Text = "Description";
            this.columnShortDesc.Width = 175;

            // splitMain
            this.splitMain.BorderStyle = BorderStyle.FixedSingle;
            this.splitMain.Dock = DockStyle.Fill;
            this.splitMain.Location = new Point(0, 111);
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.Controls.Add(this.listViewPerEvent);
            this.splitMain.Panel1.Padding = new Padding(1);
            this.splitMain.Panel2.Controls.Add(this.richTextMain);
            this.splitMain.Panel2.Padding = new Padding(1);
            this.splitMain.Size = new Size(784, 428);
            this.splitMain.SplitterDistance = 387;
            this.splitMain.TabIndex = 2;

            // progressMain
            this.progressMain.Dock = DockStyle.Bottom;
            this.progressMain.Location = new Point(0, 539);
            this.progressMain.Maximum = 1000;
            this.progressMain.MaximumSize = new Size(0, 23);
            this.progressMain.Name = "progressMain";
            this.progressMain.Size = new Size(784, 23);
            this.progressMain.TabIndex = 3;
            this.progressMain.Visible = false;

            // panelLeft
            this.panelLeft.BorderStyle = BorderStyle.FixedSingle;
            this.panelLeft.Controls.Add(this.comboLogOptionType);
            this.panelLeft.Controls.Add(this.labelStatCount);
            this.panelLeft.Controls.Add(this.comboLogOption);
            this.panelLeft.Dock = DockStyle.Top;
            this.panelLeft.Location = new Point(0, 87);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new Size(784, 24);
            this.panelLeft.TabIndex = 1;
            this.panelLeft.Visible = false;

            // comboLogOptionType
            this.comboLogOptionType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLogOptionType.FormattingEnabled = true;
            this.comboLogOptionType.Items.AddRange(new object[]
            {
                "Errors Only",
                "Non Errors",
                "All"
            });
            this.comboLogOptionType.Location = new Point(250, -1);
            this.comboLogOptionType.Name = "comboLogOptionType";
            this.comboLogOptionType.Size = new Size(110, 24);
            this.comboLogOptionType.TabIndex = 1;
            this.comboLogOptionType.SelectedIndexChanged += this.ComboLogOptionType_Changed;

            // menuStrip1
            this.menuStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.toolMenuItemHelp
            });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(784, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";

            // toolMenuItemHelp
            this.toolMenuItemHelp.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.aboutMenuItem
            });
            this.toolMenuItemHelp.Name = "toolMenuItemHelp";
            this.toolMenuItemHelp.Size = new Size(44, 20);
            this.toolMenuItemHelp.Text = "&Help";

            // aboutMenuItem
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new Size(107, 22);
            this.aboutMenuItem.Text = "&About";
            this.aboutMenuItem.Click += this.AboutMenu_Click;

            // MainForm
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(784, 562);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.progressMain);
            this.Font = new Font("Verdana", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new Padding(4);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "A System Admin Log Viewer";
            this.contextMenuText.ResumeLayout(false);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
