using System;
using System.Windows.Forms;
using SysAdminViewer.Actions;

namespace SysAdminViewer.Actions
{
    /// <summary>
    /// FormatEntry filters on Error and NonError only. None and All both store every entry.
    /// </summary>
    public enum LogOption
    {
        None = 0,
        Error = 1,
        NonError = 2,
        All = 3
    }

    public enum ExceptionType
    {
        None = 0,
        /// <summary>
        /// Values are explicit and Unknown sits out of sequence at 9, so numeric values must be
        /// kept if members are reordered. LogViews throws only Unknown.
        /// </summary>
        Unknown = 9,
        Security = 1,
        Common = 2,
        SmtpNoLocal = 3,
        SmtpFailRecipient = 4
    }
}

namespace SysAdminViewer
{
    /// <summary>
    ///     Common action on list item.
    /// </summary>
    /// <param name="item">
    ///     Instance of type <see cref="ListViewItem" />
    /// </param>
    /// <param name="clear">A value indicating whether to remove the selected entries.</param>
    internal delegate void ListItemState(ListViewItem[] item, bool clear);

    /// <summary>
    ///     This delegate is used to query query a log based on the the log name provided at runtime
    /// </summary>
    /// <param name="log">
    ///     instance of <see cref="string" />.
    /// </param>
    /// <param name="option">
    ///     Instance of <see cref="LogOption" />
    /// </param>
    /// <returns>
    ///     An instance of type <see cref="Object"/>
    /// </returns>
    internal delegate object QueryLogCustomState(string log, LogOption option);

    /// <summary>
    ///     This delegate is used to set text controls in a thread safe manner so that
    ///     no cross thread access errors occur at runtime.
    /// </summary>
    /// <param name="text">
    ///     instance of <see cref="string" />.
    /// </param>
    /// <param name="refControl">
    ///     Instance of <see cref="Control" />
    /// </param>
    internal delegate void SetTextControlState(string text, Control refControl);

    /// <summary>
    /// This delegate is used to enable or disable the tooltip control
    /// </summary>
    /// <param name="action"/>
    internal delegate void ToolEnableState(bool action);

    /// <summary>
    ///     Updates the progress bar.
    /// </summary>
    /// <param name="value">
    ///     The <see cref="ProgressBar.Value" />.
    /// </param>
    /// <param name="newMax">
    ///     The new <see cref="ProgressBar.Maximum" />.
    /// </param>
    /// <param name="show">
    ///     A boolean indicating the progress bar is visible or not.
    /// </param>
    internal delegate void UpdateProgressState(int value, int newMax, bool show);
}
