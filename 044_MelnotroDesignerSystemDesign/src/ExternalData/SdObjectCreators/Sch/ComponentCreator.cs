/*
 * Creates logical components from schematic components. The main overload sets the designator and
 * comment, then reads the first-level pins of the current part and display mode and sorts them by
 * designator in alphanumeric order. It stores that list in a static cache under the component's
 * revision GUID, and adds a logical pin for each entry unless CanAddPin rejects it as a duplicate.
 * The Func overload loads the schematic component on demand and returns null when none is found.
 * ClearPinsCache empties the shared cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rt_Schematic;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Basic;
using Melnotro.Designer.SystemDesign.External.Sch;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using LogicalImplementations = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Dxp.Classes;

namespace Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Sch
{
    internal static class ComponentCreator
    {
        /// <summary>
        /// A single shared comparator gives every component the same pin order.
        /// </summary>
        private static readonly AlphaNumericComparator alphaNumericComparator = new AlphaNumericComparator(StringComparison.CurrentCulture, false);
        /// <summary>
        /// Keyed by revision GUID and never evicted, only emptied by ClearPinsCache. Holds the
        /// latest pin list read for each revision.
        /// </summary>
        private static readonly Dictionary<string, List<ISch_Pin>> PinsCache = new Dictionary<string, List<ISch_Pin>>();

        internal static void ClearPinsCache()
        {
            PinsCache?.Clear();
        }

        internal static Component CreateComponent(Func<int, Component> componentFactory, ISch_Component schComponent, Func<int> getId = null,
            Func<int> getComponentId = null)
        {
            if (getId == null)
                getId = () => 0;
            
            // Without its own supplier, the component ID comes from the same supplier as the pin
            // IDs.
            if (getComponentId == null)
                getComponentId = getId;

            var component = componentFactory(getComponentId());
            component.Designator = schComponent.GetState_SchDesignator().GetState_Text();
            component.Comment = schComponent.GetState_SchComment().GetState_SimpleCalculatedString();

            // The set holds only the pin object type, so the iterator yields pins and nothing
            // else.
            var wantObjectSet = (TObjectSet)new SetWrapper<TObjectId>(new[] { TObjectId.ePin });

            List<ISch_Pin> pinslist;
            {
                var iterator = new SchIterator(schComponent, wantObjectSet);
                // Filters are chained, so pins belonging to other parts, other display modes or
                // deeper levels are left out.
                iterator = iterator.OnCurrentPartPrimitives();
                iterator = iterator.OnCurrentDisplayModePrimitives();
                iterator = iterator.OnFirstLevel();
                var sortedPins = iterator.Get().Cast<ISch_Pin>().OrderBy(pin => pin.GetState_Designator(), alphaNumericComparator);
                pinslist = sortedPins.ToList();
                // A later call for the same revision GUID replaces the earlier list.
                PinsCache[schComponent.GetState_RevisionGUID()] = pinslist;
            }
            foreach (ISch_Pin schPin in pinslist)
            {
                Pin pin = PinCreator.CreatePin(schPin, getId);
                if (component.CanAddPin(pin, true))
                    component.AddItem(pin);
            }

            return component;
        }

        internal static Component CreateComponent(Func<int, Component> componentFactory, Func<ISch_Component> getSchComponent, Func<int> getId = null,
            Func<int> getComponentId = null)
        {
            var schComponent = getSchComponent();
            // The loader runs exactly once; a null result skips creation entirely.
            return schComponent == null ? null : CreateComponent(componentFactory, schComponent, getId, getComponentId);
        }
    }
}
