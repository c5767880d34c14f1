namespace Melnotro.Comments.UI.Models
{   /// <summary>
    /// Possible kinds of Thread Details Dialog
    /// </summary> 
    public enum ThreadDetailsDialogKind
    {
        /// <summary>
        /// Passed to IDialogFactory.GetThreadDetailsDialog to pick which thread dialog is built.
        /// </summary>
        Details,
        DetailsDetached,
        GeneralTask,
    }
}
