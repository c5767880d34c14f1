/*
 * Exposes a harness entry definition through ISdEntryDefinition, returning its id, designator,
 * display designator and the integer values of its termination and entry type enums. The two
 * matching ids let an entry be paired across sources: the SD side uses the entry's own id as text,
 * and the harness side uses the matched harness id stored on the definition.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;

using Rt_SystemDesign;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class EntryDefinitionAdapter : BaseAdapter<EntryDefinition>, ISdEntryDefinition
    {
        internal EntryDefinitionAdapter(EntryDefinition adaptedObject)
            : base(adaptedObject)
        {
        }

        public int GetSdId()
        {
            return AdaptedObject.Id;
        }

        public string GetHarnessNames()
        {
            return HarnessDefinitionHelper.GetHarnessDesignators((HarnessDefinition)AdaptedObject.Owner);
        }

        public string GetDesignator()
        {
            return AdaptedObject.Designator;
        }

        public int GetTerminationType()
        {
            return (int)AdaptedObject.TerminationType;
        }

        public int GetEntryType()
        {
            return (int)AdaptedObject.EntryType;
        }

        public string GetMatchingIdSd()
        {
            // Built from GetSdId, in the same decimal form that ComponentDefinitionAdapter builds
            // from its EntryDefinitionId; for example, an id of 7 gives "7".
            return GetSdId().ToString();
        }

        public string GetMatchingIdHar()
        {
            return AdaptedObject.MatchedHarnessId;
        }

        public string GetDisplayName()
        {
            return AdaptedObject.DisplayDesignator;
        }
    }
}
