namespace Melnotro.Edp.Search.Common.Interfaces.Analytics;

/// <summary>
/// Tells a vault which of its item revisions were used (placed, viewed ...), one or several at once.
/// </summary>
public interface IVaultStatictics
{
    void SendStatistic(string vaultGuid, string itemRevisionGuid, string type);

    void SendStatistic(string vaultGuid, IEnumerable<string> itemRevisionGuids, string type);
}
