/*
 * Adds the entry's system flag to the generic EntryAdapter so that a module entry can be used as
 * ISdModuleEntry.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;

using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class ModuleEntryAdapter : EntryAdapter<ModuleEntry>, ISdModuleEntry
    {
        internal ModuleEntryAdapter(ModuleEntry adaptedObject)
            : base(adaptedObject)
        {
        }

        public bool GetIsSystem()
        {
            return AdaptedObject.IsSystem;
        }
    }
}
