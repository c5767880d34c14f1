/*
 * Reads schematic component data for the variant dialog: the PCB footprint name of a component's
 * current implementation, and whether two components place their pins identically. The pin check
 * first copies the standard component's part, display mode, hidden-pin setting, orientation,
 * mirroring and location onto the changed component. It then compares the two pin sets and resets
 * the changed component to part 1 at the origin. If the pins differ, the user decides whether to
 * continue. Both reads walk first-level child objects with a schematic iterator that is destroyed
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rt_Schematic;

namespace Melnotro.WorkspaceManager.UI.Utils
{
    internal static class SchematicHelper
    {
        #region Public Methods
        /// <summary>
        /// Returns the model name of the first current implementation whose model type is PCBLIB or
        /// PCADLIB, compared ignoring case. A null component, no such implementation, or only
        /// non-current ones all yield an empty string.
        /// </summary>
        public static string GetFootprint(ISch_Component schComponent)
        {
            if (schComponent == null)
            {
                return string.Empty;
            }

            var iterator = schComponent.SchIterator_Create();
            try
            {
                // Restricts the iterator to implementation objects directly under the component,
                // so nested objects are not visited.
                var objectSet = new TObjectSet(TObjectId.eImplementation);
                iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                iterator.AddFilter_ObjectSet(ref objectSet);

                var impl = iterator.FirstSchObject() as ISch_Implementation;
                while (impl != null)
                {
                    if (impl.GetState_IsCurrent() && 
                        (string.Equals(impl.GetState_ModelType(), "PCBLIB", StringComparison.CurrentCultureIgnoreCase) || 
                         string.Equals(impl.GetState_ModelType(), "PCADLIB", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        // Returning from inside try still runs the finally block, so the iterator
                        // is destroyed on this path too.
                        return impl.GetState_ModelName();
                    }
                    impl = iterator.NextSchObject() as ISch_Implementation;
                }
            }
            finally
            {
                schComponent.SchIterator_Destroy(ref iterator);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns false for a null argument, true when the pins match, and otherwise the user's
        /// answer to a no/yes prompt. The changed component is modified as a side effect: it is
        /// moved into the standard's frame and then normalized.
        /// </summary>
        public static bool SchComponentsArePinCompatible(ISch_Component schComponentStandard, ISch_Component schComponentChange)
        {
            if (schComponentStandard == null || schComponentChange == null)
            {
                return false;
            }
            // Unify both SCH components
            UnifySchComponents(schComponentStandard, schComponentChange);

            // Compare their coordinates, orientation and electrical state
            var isCompatible = ComparePinLocations(schComponentStandard, schComponentChange);

            // Normalize component's variation
            NormalizeSchComponent(schComponentChange);
            // Normalization has already run by this point, so the changed component is reset
            // whether or not the pins match.
            if (isCompatible)
            {
                return true;
            }

            // Ask the user if he would like to continue with the variation selection?
            var isConfirmed = DXP.Utils.ConfirmNoYes($"Components {schComponentStandard.GetState_DesignItemId()} and {schComponentChange.GetState_DesignItemId()} are not pin-compatible." +
                                                     $"{Environment.NewLine}Apply variation anyway?");
            return isConfirmed;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Puts the changed component into the standard one's part, display mode, hidden-pin
        /// visibility, orientation, mirroring and position, so the pin coordinates of both are
        /// measured in one frame. Mirroring is applied before the move, about the standard's
        /// location.
        /// </summary>
        private static void UnifySchComponents(ISch_Component schComponentStandard, ISch_Component schComponentChange)
        {
            schComponentChange.SetState_CurrentPartID(schComponentStandard.GetState_CurrentPartID());
            schComponentChange.SetState_DisplayMode(schComponentStandard.GetState_DisplayMode());
            schComponentChange.SetState_ShowHiddenPins(schComponentStandard.GetState_ShowHiddenPins());
            schComponentChange.SetState_Orientation(schComponentStandard.GetState_Orientation());
            if (schComponentStandard.GetState_IsMirrored())
            {
                schComponentChange.Mirror(schComponentStandard.GetState_Location());
            }
            schComponentChange.MoveToXY(schComponentStandard.GetState_Location().X, schComponentStandard.GetState_Location().Y);
        }

        /// <summary>
        /// Two pins match only when X, Y, orientation and electrical type are all exactly equal;
        /// coordinates have no tolerance.
        /// </summary>
        internal static bool PinsMatch(ISch_Pin pin1, ISch_Pin pin2)
        {
            return pin1.GetState_Location().X == pin2.GetState_Location().X &&
                   pin1.GetState_Location().Y == pin2.GetState_Location().Y &&
                   pin1.GetState_Orientation() == pin2.GetState_Orientation() &&
                   pin1.GetState_Electrical() == pin2.GetState_Electrical();
        }

        /// <summary>
        /// Pins are paired one to one: each pin of the first component takes the first unused
        /// matching pin of the second, which is then removed so it cannot be reused. Example: if
        /// the first component has two pins at (10,0) and the second has one pin there and one at
        /// (20,0), the first search consumes the (10,0) pin, the second finds nothing, and the
        /// result is false.
        /// </summary>
        private static bool ComparePinLocations(ISch_Component schComponent1, ISch_Component schComponent2)
        {
            var pins = schComponent1.Pins().ToList();
            var pinChanges = schComponent2.Pins().ToList();

            // Different pin counts fail at once. With equal counts, a match for every pin means
            // both lists are used up together.
            if (pins.Count != pinChanges.Count)
            {
                return false;
            }

            foreach (var pin1 in pins)
            {
                var pin2 = pinChanges.FirstOrDefault(p => PinsMatch(p, pin1));
                if (pin2 == null)
                {
                    return false;
                }

                pinChanges.Remove(pin2);
            }
            return true;
        }

        /// <summary>
        /// Lazily yields the component's first-level pins. The iterator is destroyed only when
        /// enumeration ends or the enumerator is disposed, which is why callers enumerate it fully
        /// with ToList before comparing.
        /// </summary>
        private static IEnumerable<ISch_Pin> Pins(this ISch_Component component)
        {
            ISch_Iterator iterator = component.SchIterator_Create();
            try
            {
                TObjectSet set = new TObjectSet (TObjectId.ePin);

                iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                iterator.AddFilter_ObjectSet(ref set);
                
                var obj = iterator.FirstSchObject() as ISch_Pin;
                while (obj != null)
                {
                    yield return obj;
                    obj = iterator.NextSchObject() as ISch_Pin;
                }
            }
            finally
            {
                component.SchIterator_Destroy(ref iterator);
            }
        }

        /// <summary>
        /// Resets the component to part 1, display mode 0, hidden pins off, no rotation, unmirrored
        /// and at the origin. Only the changed component passes through here; the standard one
        /// keeps its state.
        /// </summary>
        private static void NormalizeSchComponent(ISch_Component schComponent)
        {
            schComponent.SetState_CurrentPartID(1);
            schComponent.SetState_DisplayMode(0);
            schComponent.SetState_ShowHiddenPins(false);
            schComponent.SetState_Orientation(TRotationBy90.eRotate0);
            if (schComponent.GetState_IsMirrored())
            {
                schComponent.Mirror(schComponent.GetState_Location());
            }
            schComponent.MoveToXY(0, 0);
        }

        
        #endregion
    }
}
