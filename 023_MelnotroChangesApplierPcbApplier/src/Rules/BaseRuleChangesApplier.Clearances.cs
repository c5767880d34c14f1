using System;
using TeldeZa.Helpers;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
    internal partial class BaseRuleChangesApplier
    {
        /// <summary>
        /// Reads one "kind1-kind2=value" item of a rule's clearances, the value in mils, as the
        /// comparison writes it (e.g. "eObjectClearanceID_Arc-eObjectClearanceID_Via=10").
        /// </summary>
        protected bool ParseClearanceValue(string item, out TObjectClearanceId objId1, out TObjectClearanceId objId2, out double value)
        {
            objId1 = default;
            objId2 = default;
            value = 0;

            var parts = item.Split('=');
            if (parts.Length != 2)
                return false;

            var ids = parts[0].Split('-');
            return ids.Length == 2 &&
                Enum.TryParse(ids[0].Trim(), out objId1) &&
                Enum.TryParse(ids[1].Trim(), out objId2) &&
                MathHelper.TryConvertToDouble(parts[1].Trim(), out value);
        }
    }
}
