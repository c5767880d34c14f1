/*
 * Builds a lookup from the text of each component's SDM_Ref_Designator parameter to that
 * component, read once from a flattened document. After that, the modifications that add or remove
 * that parameter keep the lookup current.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.AdaptersUtils;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Synchronization.Modifications.System
{
    public class SdmCacheData
    {
        private bool initialized;
        private DocumentFlattenedAdapter og;

        public SdmCacheData(DocumentFlattenedAdapter documentFlattened)
        {
            og = documentFlattened;
            RefDesignatorToComponent = new Dictionary<string, IComponent>();
        }

        public Dictionary<string, IComponent> RefDesignatorToComponent { get; }

        public void InitComponentsData()
        {
            // Later calls return at once, so a rebuild never overwrites entries that executed
            // modifications have added or removed.
            if (initialized)
                return;
            initialized = true;

            foreach (var component in UDMUtils.GetObjects<IComponent>(og.DM_ComponentCount(), og.DM_Components).OfType<ComponentAdapter>())
            {
                var parameter = component.DM_GetParameterByName("SDM_Ref_Designator");
                var refDesignator = parameter?.DM_RawText();
                if (string.IsNullOrEmpty(refDesignator))
                    continue;

                // Components with no such parameter or with empty text are skipped. If two
                // components share a designator, the one enumerated last wins.
                RefDesignatorToComponent[refDesignator] = component;
            }
        }
    }
}
