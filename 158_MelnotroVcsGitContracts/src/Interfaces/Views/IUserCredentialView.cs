namespace Melnotro.Vcs.Git.Contracts.Interfaces.Views
{
    /// <summary>
    /// The window that asks for the credentials of a remote.
    /// </summary>
    public interface IUserCredentialView : IWindow
    {
    }
}
