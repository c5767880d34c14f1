namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>The local history of one file: its saved versions and auto-backups.</summary>
    public interface ILocalHistoryViewModel : ICombinedCommandProxyHandler
    {
        string CurrentFileName { get; }
        /// <summary>Shown in the local history dialog rather than in the storage manager.</summary>
        bool AsDialog { get; set; }
        void Refresh(string fileName);
    }
}
