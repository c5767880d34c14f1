namespace Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs
{
    /// <summary>
    /// Asks for a new repository; true when the user confirmed.
    /// </summary>
    public interface ICreateRepositoryDialog
    {
        bool ShowDialog();
    }
}
