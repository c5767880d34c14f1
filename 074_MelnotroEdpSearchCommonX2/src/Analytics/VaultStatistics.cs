/*
 * Passes vault item statistics straight to the static VaultStatisticManager, for either one item
 * revision or a sequence of them, adding no checks or state of its own.
 */
using System.Collections.Generic;
using Melnotro.Edp.Classes.DataHelpers;
using Melnotro.Edp.Search.Common.Interfaces.Analytics;

namespace Melnotro.Edp.Search.Common.X2.Analytics;

public sealed class VaultStatistics : IVaultStatictics
{
    public void SendStatistic(string vaultGuid, string itemRevisionGuid, string type)
    {
        VaultStatisticManager.SendStatistic(vaultGuid, itemRevisionGuid, type);
    }

    public void SendStatistic(string vaultGuid, IEnumerable<string> itemRevisionGuids, string type)
    {
        VaultStatisticManager.SendStatistic(vaultGuid, itemRevisionGuids, type);
    }
}
