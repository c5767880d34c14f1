/*
 * Walks the board's component objects with a board iterator and turns each one into full
 * components through AddFullComponentFromComponent. In single-variant mode, components the variant
 * doesn't fit are skipped, and the rest are switched to that variant first. In all-variants mode,
 * each component contributes one entry per variant state it can switch through.
 */
using System.Collections.Generic;
using RT_PCB;

namespace Melnotro.PCB.FullComponents
{
    public partial class FullComponentListGenerator
    {
        /// <summary>
        /// The board's components as full components: in one variant those the variant fits, each
        /// switched to that variant; in all variants each placed variant of each component.
        /// </summary>
        private IPCB_FullComponentList GetComponentsFromBoard(SelectorMode mode, string variantId)
        {
            var result = new List<IPCB_FullComponent>();
            // With no board the result is an empty list, never null.
            if (_board == null)
                return new FullComponentList(result);

            var project = Helper.GetProject(_board);
            // The project variant is looked up once, and only in single-variant mode.
            var projectVariant = mode == SelectorMode.SingleVariant ? FindProjectVariant(project, variantId) : null;
            var iterator = _board.BoardIterator_Create();
            // The finally block destroys the iterator even when building a component throws.
            try
            {
                iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eComponentObject));
                iterator.AddFilter_AllLayers();
                for (var primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                {
                    // Filtered objects that aren't components are skipped.
                    if (!(primitive is IPCB_Component component))
                        continue;
                    var compInfo = (Variants.TPCBComponentInfo)Variants.CreatePCBComponentInfo(component, false);
                    if (mode == SelectorMode.SingleVariant)
                    {
                        if (!IsComponentInVariant(project, projectVariant, component.GetState_SourceUniqueId(), component.GetState_Pattern()))
                            continue;
                        compInfo.SwitchToVariantByID(variantId);
                        AddFullComponentFromComponent(result, component, compInfo);
                    }
                    else
                    {
                        // The do-while always adds the component's current state first, then one
                        // more entry for each successful switch. A component with no further state
                        // gives exactly one entry.
                        do
                        {
                            AddFullComponentFromComponent(result, component, compInfo);
                        }
                        while (compInfo.TrySwitchToNextComponent());
                    }
                }
            }
            finally
            {
                _board.BoardIterator_Destroy(ref iterator);
            }
            return new FullComponentList(result);
        }
    }
}
