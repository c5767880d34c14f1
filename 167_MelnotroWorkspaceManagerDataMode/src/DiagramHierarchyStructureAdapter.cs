/*
 * Extends SheetStructureAdapter for a DiagramHierarchyStructure, adding only GetFullSource, which
 * forwards to the wrapped structure. Everything else is inherited.
 */
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DiagramHierarchyStructureAdapter : SheetStructureAdapter, IWSM_DiagramHierarchyStructure
    {
        public DiagramHierarchyStructureAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }

        private DiagramHierarchyStructure AdaptedObject => GetAdaptedObject<DiagramHierarchyStructure>();

        public string GetFullSource() => AdaptedObject.GetFullSource();
    }
}
