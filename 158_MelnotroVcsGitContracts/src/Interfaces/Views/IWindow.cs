/*
 * Minimal window: ShowDialog returns a nullable bool, plus Close and DataContext.
 */
namespace Melnotro.Vcs.Git.Contracts.Interfaces.Views
{
    public interface IWindow
    {
        bool? ShowDialog();
        void Close();
        object DataContext { get; set; }
    }
}
