namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// A dialog of the extension that the host shows: modally, answering true (OK), false or null
    /// (cancelled), or modeless.
    /// </summary>
    public interface IWpfServerDialog
    {
        bool? ShowUserDialog();

        void Show();
    }
}
