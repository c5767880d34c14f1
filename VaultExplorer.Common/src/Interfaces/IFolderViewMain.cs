namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// The folder view: a folder's details and, beside them, the selected revision's details, which can be
    /// shown and hidden.
    /// </summary>
    public interface IFolderViewMain : IView
    {
        IFolderDetailsView FolderDetailsView { get; }

        IRevisionDetailsView RevisionDetailsView { get; }

        void HideRevisionDetails();

        void ShowHideRevisionDetails();

        void ShowRevisionDetails();
    }
}
