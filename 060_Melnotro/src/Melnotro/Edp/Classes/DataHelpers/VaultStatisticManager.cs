/*
 * Sends usage statistics for item revisions to a vault found by GUID through a new
 * VaultHelperService on each call; nothing is sent when the vault is missing or does not implement
 * the statistic interface.
 */
using System.Collections.Generic;
using Rt_EDMS;

namespace Melnotro.Edp.Classes.DataHelpers;

public class VaultStatisticManager
{
    public static void SendStatistic(string vaultGuid, string itemRevisionGuid, string type)
    {
        IEDMS_VaultStatistic? vaultStatistic = GetVaultStatistic(vaultGuid);
        vaultStatistic?.SendTypedStatisticUseItemRevision(itemRevisionGuid, type);
    }

    public static void SendStatistic(string vaultGuid, IEnumerable<string> itemRevisionGuids, string type)
    {
        IEDMS_VaultStatistic? vaultStatistic = GetVaultStatistic(vaultGuid);

        if (vaultStatistic == null)
            return;

        // Each GUID is sent separately, duplicates included.
        foreach (var itemRevisionGuid in itemRevisionGuids)
            vaultStatistic.SendTypedStatisticUseItemRevision(itemRevisionGuid, type);
    }

    private static IEDMS_VaultStatistic? GetVaultStatistic(string vaultGuid)
    {
        var service = new VaultHelperService();
        return service.GetVaultByGUID(vaultGuid) as IEDMS_VaultStatistic;
    }
}
