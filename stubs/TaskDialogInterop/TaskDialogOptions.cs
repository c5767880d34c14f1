// Stand-in for TaskDialogInterop's TaskDialogOptions and VistaTaskDialogIcon (not served): the
// options of one task dialog, as part 004 fills them.
namespace TaskDialogInterop
{
    public enum VistaTaskDialogIcon
    {
        None,
        Warning,
        Error,
        Information,
        Shield
    }

    public class TaskDialogOptions
    {
        public string Title { get; set; }
        public string MainInstruction { get; set; }
        public string Content { get; set; }
        public string[] CommandButtons { get; set; }
        public VistaTaskDialogIcon MainIcon { get; set; }
        public bool AllowDialogCancellation { get; set; }
    }
}
