namespace Melnotro.Vcs.Git.Contracts.Interfaces.Views
{
    /// <summary>
    /// The window that asks for the name and folder of a new repository.
    /// </summary>
    public interface ICreateRepositoryView : IWindow
    {
    }
}
