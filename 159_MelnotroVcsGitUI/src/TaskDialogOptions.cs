/*
 * Plain settings bag for a task dialog; UIFactory fills one per prompt and TaskDialog_Show turns
 * it into a DXP.Utils.RunTaskDialog call, expecting MainIcon to hold a boxed TaskDialogIcon.
 */
namespace Melnotro.Vcs.Git.UI
{
    public class TaskDialogOptions
    {
        public string Title { get; set; }
        public string MainInstruction { get; set; }
        public object MainIcon { get; set; }
        public string Content { get; set; }
        public bool VerificationByDefault { get; set; }
        public string[] CommandButtons { get; set; }
        public int DefaultButtonIndex { get; set; }
        public bool AllowDialogCancellation { get; set; }
        public bool ExpandToFooter { get; set; }
        public string ExpandedInfo { get; set; }
        public string FooterText { get; set; }
    }
}
