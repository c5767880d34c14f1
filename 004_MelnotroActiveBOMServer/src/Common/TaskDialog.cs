/*
 * Wraps a task dialog call. Show turns Options into button captions, runs the dialog through
 * Utils.RunTaskDialog and maps the pressed command button back to the SelectionOption it came
 * from. Any other result, such as a cancellation, gives null.
 */
using System;
using System.Linq;
using DXP;
using TaskDialogInterop;

namespace Melnotro.ActiveBOM.Server.Common;

public static class TaskDialog
{
    public static SelectionOption Show(Options options)
    {
        // CommandButtons must be non-null, and each caption is the title and details joined by a
        // newline. ToVistaIcon throws for an Icon value outside the enum.
        var taskDialogOptions = new TaskDialogOptions
        {
            Title = options.Title,
            MainInstruction = options.MainInstruction,
            Content = options.Content,
            CommandButtons = options.CommandButtons.Select(o => o.Title + "\n" + o.Details).ToArray(),
            MainIcon = ToVistaIcon(options.MainIcon),
            AllowDialogCancellation = options.AllowDialogCancellation
        };
        
        // The dialog icon is parsed by enum name, ignoring case. A name with no match leaves the
        // default TaskDialogIcon value.
        Enum.TryParse<TaskDialogIcon>(options.MainIcon.ToString(), true, out var icon);
        var result = Utils.RunTaskDialog(taskDialogOptions.Title, taskDialogOptions.MainInstruction, taskDialogOptions.Content,
            taskDialogOptions.CommandButtons.ToList(), icon);
        
        if (result >= TaskDialogResult.CommandButton1 && result <= TaskDialogResult.CommandButton10)
        {
            // The code treats CommandButton1 as value 2, so it maps to CommandButtons[0] and each
            // later button maps to the next index.
            return options.CommandButtons[((int) result) - 2];
        }

        return null;
    }
    
    /// <summary>
    /// Both tiBlank and tiNotUsed map to None, and tiQuestion shares Information with
    /// tiInformation.
    /// </summary>
    private static VistaTaskDialogIcon ToVistaIcon(Icon icon) => icon switch
    {
        Icon.tiBlank => VistaTaskDialogIcon.None,
        Icon.tiWarning => VistaTaskDialogIcon.Warning,
        Icon.tiQuestion => VistaTaskDialogIcon.Information,   // ?
        Icon.tiError => VistaTaskDialogIcon.Error,            // x
        Icon.tiInformation => VistaTaskDialogIcon.Information,// i
        Icon.tiNotUsed => VistaTaskDialogIcon.None,
        Icon.tiShield => VistaTaskDialogIcon.Shield,          // shield
        _ => throw new ArgumentOutOfRangeException(nameof(icon), icon, null)
    };

    /// <summary>
    /// Removes every ampersand from the title, giving the text without access-key markers.
    /// </summary>
    public static string VisibleTitle(this SelectionOption button) => button.Title.Replace("&", "");

    public enum Icon
    {
        /// <summary>
        /// no icon
        /// </summary>
        tiBlank,

        /// <summary>
        /// warning
        /// </summary>
        tiWarning,

        /// <summary>
        /// ?
        /// </summary>
        tiQuestion,

        /// <summary>
        /// x
        /// </summary>
        tiError,

        /// <summary>
        /// i
        /// </summary>
        tiInformation,
            
        /// <summary>
        /// don't use
        /// </summary>
        tiNotUsed,

        /// <summary>
        /// shield (requires elevation of privilege)
        /// </summary>
        tiShield
    }

    public class SelectionOption
    {
        /// <param name="tag">Used to identify selected option in extensions without parsing </param>
        public SelectionOption( string title,string details, object tag = null)
        {
            Details = details;
            Tag = tag;
            Title = title;
        }

        public string Title { get;  }

        public string Details { get; }

        public object Tag { get; }
    }

    public class Options
    {
        public string Title { get; set; }

        public string MainInstruction { get; set; }

        public string Content { get; set; }

        public SelectionOption[] CommandButtons { get; set; }

        public Icon MainIcon { get; set; }

        /// <summary>
        /// Cancellation is allowed unless a caller sets this to false.
        /// </summary>
        public bool AllowDialogCancellation { get; set; } = true;
    }
}
