namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// The local history dialog; Show returns once it is closed.
    /// </summary>
    public interface ILocalHistoryDialog
    {
        void Show();
    }
}
