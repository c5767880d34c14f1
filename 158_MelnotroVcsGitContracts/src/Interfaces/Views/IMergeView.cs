namespace Melnotro.Vcs.Git.Contracts.Interfaces.Views
{
    /// <summary>
    /// The window that lists the conflicted files of a merge and takes a decision for each.
    /// </summary>
    public interface IMergeView : IWindow
    {
    }
}
