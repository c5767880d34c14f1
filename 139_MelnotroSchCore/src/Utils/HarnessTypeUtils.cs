using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Utils
{
    public static class HarnessTypeUtils
    {
        /// <summary>
        /// Analyzes the passed <c>BasicEntry</c> or <c>Port</c> to check if it has a defined harness type.
        /// </summary>
        /// <param name="pinBase"><c>BasicEntry</c> or <c>Port</c> to be analyzed.</param>
        /// <param name="analyzeIfHarnessEntry">If <c>true</c>, the method will analyze if the <c>BasicEntry</c> is a <c>HarnessEntry</c> and return <c>false</c> if so.</param>
        /// <returns><c>true</c> if the port has a defined harness type, false otherwise.</returns>
        public static bool HasDefinedHarnessType(PinBase pinBase, bool analyzeIfHarnessEntry)
        {
            // Entries decide by their own harness type; anything else decides by its owning Port.
            if (pinBase is BasicEntry basicEntry)
            {
                if (basicEntry.IsHarnessTypeDefined())
                {
                    // When analyzeIfHarnessEntry is false, a harness entry counts only if it is a
                    // HarnessConnectorOutput, even though its type is defined.
                    if (!analyzeIfHarnessEntry)
                    {
                        HarnessEntry entry = basicEntry as HarnessEntry;
                        if (entry != null)
                        {
                            // only HarnessConnectorOutput (and its subclasses) uses the harness type on net naming
                            return entry is HarnessConnectorOutput;
                        }
                    }

                    return true;
                }

                return false;
            }

            return pinBase.OwnerObject is Port port && port.IsHarnessTypeDefined();
        }
    }
}
