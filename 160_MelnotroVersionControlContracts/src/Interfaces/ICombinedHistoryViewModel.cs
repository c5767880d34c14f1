namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>The time line of one file: its local and server versions together.</summary>
    public interface ICombinedHistoryViewModel : ICombinedCommandProxyHandler
    {
        string CurrentFileName { get; }
        void Refresh(string fileName);
    }
}
