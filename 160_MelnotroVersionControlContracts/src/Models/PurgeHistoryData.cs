namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// What the purge-history confirmation collected.
    /// </summary>
    public class PurgeHistoryData
    {
        public PurgeType PurgeType { get; set; }
    }
}
