namespace Melnotro.Vcs.Git.Contracts.Interfaces.Views
{
    /// <summary>
    /// The window that asks for a Git vault's address, name, working copy and authentication.
    /// </summary>
    public interface IConnectToView : IWindow
    {
    }
}
