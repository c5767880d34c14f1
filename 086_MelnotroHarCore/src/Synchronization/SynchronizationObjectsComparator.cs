/*
 * Decides whether an object from the wiring diagram and its counterpart in the layout drawing
 * still agree, so synchronization can tell which layout objects are out of date. CompareObjects
 * picks a comparison by the wiring object's runtime interface, and each comparison returns false
 * at the first differing field, list or link. Layout-side ids are mapped back to wiring ids
 * through the WiringDiagramOriginId of the objects the harness project resolves them to. On the
 * wiring side, partial wire ids can be replaced by their compound wire id. The only state is the
 * project given to the constructor, which every lookup reads; nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Core.Design;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.LayoutDrawing.Design.Interfaces;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;

namespace Melnotro.Har.Core.Synchronization
{
    internal class SynchronizationObjectsComparator
    {
        /// <summary>
        /// Resolves ids to canvas and non-canvas objects, and supplies the partial-wire and
        /// multipart-component collectors used while mapping ids.
        /// </summary>
        private readonly HarnessProject harnessProject;

        public SynchronizationObjectsComparator(HarnessProject harnessProject)
        {
            this.harnessProject = harnessProject;
        }

        #region Class members

        /// <summary>
        /// Cases are tested top to bottom, so IHarnessShieldWithConnection must stay above
        /// IHarnessShield: a shield with connection is also passed as an IHarnessShield, and in the
        /// reverse order it would lose its pin-wire check. The layout object is cast with as, so a
        /// layout object of another kind arrives as null; CompareHarnessShieldWithConnection
        /// returns false for that.
        /// </summary>
        public bool CompareObjects(PlaceableObject wiringObject, IHasWiringDiagramOrigin layoutObject)
        {
            switch (wiringObject)
            {
                case IHarnessComponent wiringComponent:
                {
                    return CompareHarnessComponent(wiringComponent, layoutObject as IHarnessComponent);
                }
                case IHarnessWire wiringWire:
                {
                    return CompareHarnessWire(wiringWire, layoutObject as IHarnessWire);
                }
                case IHarnessSplice wiringSplice:
                {
                    return CompareHarnessSplice(wiringSplice, layoutObject as IHarnessSplice);
                }
                case IHarnessNoConnect wiringNoConnect:
                {
                    return CompareHarnessNoConnect(wiringNoConnect, layoutObject as IHarnessNoConnect);
                }
                case IHarnessShieldWithConnection wiringShieldWithConnection:
                {
                    return CompareHarnessShieldWithConnection(wiringShieldWithConnection, layoutObject as IHarnessShieldWithConnection);
                }
                case IHarnessShield wiringShield:
                {
                    return CompareHarnessShield(wiringShield, layoutObject as IHarnessShield);
                }
                case IHarnessTwist wiringTwist:
                {
                    return CompareHarnessTwist(wiringTwist, layoutObject as IHarnessTwist);
                }
                case IHarnessCable wiringCable:
                {
                    return CompareHarnessCable(wiringCable, layoutObject as IHarnessCable);
                }
                default:
                    // A kind with no comparison throws instead of reporting a mismatch, so every
                    // kind passed in must have a case above.
                    throw new ArgumentException($"SynchronizationObjectsComparator: Unknown object {wiringObject.GetType()}");
            }
        }

        /// <summary>
        /// The designator is compared ordinally and case-sensitively, then the pin counts, then the
        /// pins pairwise. Parameters, associated parts and revision info are checked last.
        /// </summary>
        private bool CompareHarnessComponent(IHarnessComponent wiringComponent, IHarnessComponent layoutComponent)
        {
            if (!string.Equals(wiringComponent.Designator, layoutComponent.Designator))
            {
                return false;
            }

            var wiringPinsCount = wiringComponent.HarnessPins.Count;
            var layoutPinsCount = layoutComponent.HarnessPins.Count;

            if (wiringPinsCount != layoutPinsCount)
            {
                return false;
            }

            // Image parameters are dropped only from the layout list. For example, a layout list
            // [Value, Image] becomes [Value] and then matches a wiring list [Value]. When there is
            // nothing to drop, the original list is returned and no copy is made.
            IReadOnlyList<IHarnessParameter> GetRelevantParameters(IReadOnlyList<IHarnessParameter> harnessParameters)
            {
                if (harnessParameters.All(p => !p.IsImageParameter))
                {
                    return harnessParameters;
                }

                return harnessParameters.Where(p => !p.IsImageParameter).ToList();
            }

            // Pins are paired by index, so the same pins in a different order count as a mismatch.
            for (var i = 0; i < wiringPinsCount; i++)
            {
                var wiringPin = wiringComponent.HarnessPins[i];
                var layoutPin = layoutComponent.HarnessPins[i];

                if (!CompareHarnessPin(wiringPin, layoutPin))
                {
                    return false;
                }

                // This id check runs only when the wiring pin is an IdentifiableObject and the
                // layout pin carries an origin. In any other case the pins are judged only by
                // CompareHarnessPin.
                if (wiringPin is IdentifiableObject wiringIdentifiableObject &&
                    layoutPin is IHasWiringDiagramOrigin layoutPinWithOrigin && wiringIdentifiableObject.Id != layoutPinWithOrigin.WiringDiagramOriginId)
                {
                    return false;
                }
            }

            // The && chain short-circuits left to right. CompareAssociatedParts calls back into
            // this method for each part's component, so a mismatch deep in the nested parts also
            // fails the outer component.
            return CompareParameters(wiringComponent.HarnessParameters, GetRelevantParameters(layoutComponent.HarnessParameters)) &&
                   CompareAssociatedParts(wiringComponent.HarnessAssociatedParts, layoutComponent.HarnessAssociatedParts) &&
                   CompareRevisionInfo(wiringComponent as IHarnessVaultItem, layoutComponent as IHarnessVaultItem);
        }

        /// <summary>
        /// All five identifiers are compared ordinally, ignoring case, so "ABC" and "abc" count as
        /// equal. ComponentKind must be equal as well.
        /// </summary>
        private bool CompareRevisionInfo(IHarnessVaultItem wiringItem, IHarnessVaultItem layoutItem)
        {
            return string.Equals(wiringItem.ItemGUID, layoutItem.ItemGUID, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(wiringItem.VaultGUID, layoutItem.VaultGUID, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(wiringItem.RevisionGUID, layoutItem.RevisionGUID, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(wiringItem.DesignItemId, layoutItem.DesignItemId, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(wiringItem.SourceLibraryName, layoutItem.SourceLibraryName, StringComparison.OrdinalIgnoreCase) &&
                   wiringItem.ComponentKind == layoutItem.ComponentKind;
        }

        private bool CompareHarnessPin(IHarnessPin wiringPin, IHarnessPin layoutPin)
        {
            // Connected wires are mapped with true, so partial wires on the wiring side are
            // compared by their compound wire id. Cavities and pin parameters follow.
            return CompareConnectedObjects(wiringPin.ConnectedWiresIds, layoutPin.ConnectedWiresIds, true) && CompareCavities(wiringPin.HarnessCavities, layoutPin.HarnessCavities) && CompareParameters(wiringPin.Parameters, layoutPin.Parameters);
        }

        private bool CompareHarnessWire(IHarnessWire wiringWire, IHarnessWire layoutWire)
        {
            // Name, Comment and Description are compared ordinally and case-sensitively; Color
            // uses the type's equality operator.
            if (!string.Equals(wiringWire.Name, layoutWire.Name) || !string.Equals(wiringWire.Comment, layoutWire.Comment) ||
                !string.Equals(wiringWire.Description, layoutWire.Description) || wiringWire.Color != layoutWire.Color)
            {
                return false;
            }

            if (!CompareRevisionInfo(wiringWire, layoutWire))
            {
                return false;
            }

            var wiringEndJunction1ConnectedObjectId = wiringWire.EndJunction1ConnectedObjectId;
            var layoutEndJunction1ConnectedObjectId = layoutWire.EndJunction1ConnectedObjectId;

            // For each end, the multipart owner check runs first. After it, the resolved layout
            // end object's origin must still equal the wiring end id itself.
            if (!CompareMultipartComponentOwner(wiringEndJunction1ConnectedObjectId, layoutEndJunction1ConnectedObjectId))
            {
                return false;
            }

            // The result is null when the layout end id resolves to neither a canvas nor a
            // non-canvas object with an origin; that counts as a mismatch.
            IHasWiringDiagramOrigin endJunction1Object = GetLayoutConnectedObject(layoutEndJunction1ConnectedObjectId);

            if (endJunction1Object == null || wiringEndJunction1ConnectedObjectId != endJunction1Object.WiringDiagramOriginId)
            {
                return false;
            }

            var wiringEndJunction2ConnectedObjectId = wiringWire.EndJunction2ConnectedObjectId;
            var layoutEndJunction2ConnectedObjectId = layoutWire.EndJunction2ConnectedObjectId;

            if (!CompareMultipartComponentOwner(wiringEndJunction2ConnectedObjectId, layoutEndJunction2ConnectedObjectId))
            {
                return false;
            }

            IHasWiringDiagramOrigin endJunction2Object = GetLayoutConnectedObject(layoutEndJunction2ConnectedObjectId);
            
            if (endJunction2Object == null || wiringEndJunction2ConnectedObjectId != endJunction2Object.WiringDiagramOriginId)
            {
                return false;
            }
            
            // These lists are passed with false, so wiring ids are used as they are, while the
            // layout ids are still mapped to their origins.
            if (!CompareConnectedObjects(wiringWire.ConnectedShieldsIds, layoutWire.ConnectedShieldsIds, false) ||
                !CompareConnectedObjects(wiringWire.ConnectedTwistsIds, layoutWire.ConnectedTwistsIds, false) ||
                !CompareConnectedObjects(wiringWire.ConnectedCablesIds, layoutWire.ConnectedCablesIds, false) ||
                !CompareConnectedObjects(wiringWire.ConnectedInlineSplicesIds, layoutWire.ConnectedInlineSplicesIds, false) ||
                !CompareParameters(wiringWire.HarnessParameters, layoutWire.HarnessParameters))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Designator, style, associated parts and connected wires must match before the inline
        /// case is looked at.
        /// </summary>
        private bool CompareHarnessSplice(IHarnessSplice wiringSplice, IHarnessSplice layoutSplice)
        {
            if (!string.Equals(wiringSplice.Designator, layoutSplice.Designator) ||
                wiringSplice.Style != layoutSplice.Style ||
                !CompareAssociatedParts(wiringSplice.HarnessAssociatedParts, layoutSplice.HarnessAssociatedParts) ||
                !CompareConnectedObjects(wiringSplice.ConnectedWiresIds, layoutSplice.ConnectedWiresIds, true))
            {
                return false;
            }

            // When both splices are inline, the layout splice's inline wire must resolve to an
            // object whose origin is the wiring splice's inline wire id. When exactly one is
            // inline, the result is false. When neither is inline, the checks above decide.
            if (wiringSplice is IHarnessInlineSplice wiringInlineSplice && layoutSplice is IHarnessInlineSplice layoutInlineSplice)
            {
                Layer2Id wiringConnectedInlineWireId = wiringInlineSplice.ConnectedInlineWireId;
                IHasWiringDiagramOrigin layoutObject = GetLayoutConnectedObject(layoutInlineSplice.ConnectedInlineWireId);

                if (layoutObject == null || wiringConnectedInlineWireId != layoutObject.WiringDiagramOriginId)
                {
                    return false;
                }
            }
            else if (wiringSplice is IHarnessInlineSplice || layoutSplice is IHarnessInlineSplice)
            {
                // Is one splice inline and the other not?
                return false;
            }

            return true;
        }

        /// <summary>
        /// A no-connect is matched by designator, connected wires (mapped to compound wires) and
        /// parameters only.
        /// </summary>
        private bool CompareHarnessNoConnect(IHarnessNoConnect wiringNoConnect, IHarnessNoConnect layoutNoConnect)
        {
            if (!string.Equals(wiringNoConnect.Designator, layoutNoConnect.Designator))
            {
                return false;
            }

            return CompareConnectedObjects(wiringNoConnect.ConnectedWiresIds, layoutNoConnect.ConnectedWiresIds, true) &&
                   CompareParameters(wiringNoConnect.HarnessParameters, layoutNoConnect.HarnessParameters);
        }

        /// <summary>
        /// Designator, comment and revision info are checked before the connected-wire and
        /// parameter lists.
        /// </summary>
        private bool CompareHarnessShield(IHarnessShield wiringShield, IHarnessShield layoutShield)
        {
            if (!string.Equals(wiringShield.Designator, layoutShield.Designator) || !string.Equals(wiringShield.Comment, layoutShield.Comment) || !CompareRevisionInfo(wiringShield, layoutShield))
            {
                return false;
            }

            return CompareConnectedObjects(wiringShield.ConnectedWiresIds, layoutShield.ConnectedWiresIds, true) &&
                   CompareParameters(wiringShield.HarnessParameters, layoutShield.HarnessParameters);
        }

        private bool CompareHarnessShieldWithConnection(IHarnessShieldWithConnection wiringShield, IHarnessShieldWithConnection layoutShield)
        {
            // The null test catches a layout object of another kind coming from CompareObjects,
            // before any member is read.
            if (layoutShield == null || !CompareHarnessShield(wiringShield, layoutShield))
            {
                return false;
            }

            // The pin wires are checked after the plain shield checks and are mapped to compound
            // wires like the other wire lists.
            return CompareConnectedObjects(wiringShield.ConnectedPinWiresIds, layoutShield.ConnectedPinWiresIds, true);
        }

        private bool CompareHarnessTwist(IHarnessTwist wiringTwist, IHarnessTwist layoutTwist)
        {
            if (!string.Equals(wiringTwist.Designator, layoutTwist.Designator))
            {
                return false;
            }

            return CompareConnectedObjects(wiringTwist.ConnectedWiresIds, layoutTwist.ConnectedWiresIds, true) &&
                   CompareParameters(wiringTwist.HarnessParameters, layoutTwist.HarnessParameters);
        }

        private bool CompareHarnessCable(IHarnessCable wiringCable, IHarnessCable layoutCable)
        {
            // Description takes part here as it does for wires, but not for shields.
            if (!string.Equals(wiringCable.Designator, layoutCable.Designator) || !string.Equals(wiringCable.Comment, layoutCable.Comment) || !string.Equals(wiringCable.Description, layoutCable.Description) || !CompareRevisionInfo(wiringCable, layoutCable))
            {
                return false;
            }
            
            return CompareConnectedObjects(wiringCable.ConnectedWiresIds, layoutCable.ConnectedWiresIds, true) &&
                   CompareParameters(wiringCable.HarnessParameters, layoutCable.HarnessParameters);
        }

        /// <summary>
        /// Prepare two object lists (<paramref name="wiringParameters"/> and <paramref name="layoutParameters"/>)
        /// then compare them by <see cref="ParametersComparer"/>.
        /// </summary>
        private bool CompareParameters(IReadOnlyList<IHarnessParameter> wiringParameters, IReadOnlyList<IHarnessParameter> layoutParameters)
        {
            return wiringParameters.SequenceEqualIgnoreOrder(layoutParameters, new ParametersComparer());
        }

        /// <summary>
        /// Parts are paired by index and must match in DesignatorText (ignoring case), in their
        /// components (compared recursively), and, when both sides carry ids, in id against origin.
        /// </summary>
        private bool CompareAssociatedParts(IReadOnlyList<IHarnessAssociatedPart> wiringAssociatedParts, IReadOnlyList<IHarnessAssociatedPart> layoutAssociatedParts)
        {
            var wiringAssociatedPartsCount = wiringAssociatedParts.Count;

            if (wiringAssociatedPartsCount != layoutAssociatedParts.Count)
            {
                return false;
            }

            for (var i = 0; i < wiringAssociatedPartsCount; i++)
            {
                var wiringAssociatedPart = wiringAssociatedParts[i];
                var layoutAssociatedPart = layoutAssociatedParts[i];

                if (!string.Equals(wiringAssociatedPart.DesignatorText, layoutAssociatedPart.DesignatorText, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }

                if (!CompareHarnessComponent(wiringAssociatedPart.GetComponent(), layoutAssociatedPart.GetComponent()))
                {
                    return false;
                }

                // This check is skipped unless the layout part has an origin and the wiring part
                // is an IdentifiableObject.
                if (layoutAssociatedPart is IHasWiringDiagramOrigin layoutPartWithOrigin &&
                    wiringAssociatedPart is IdentifiableObject wiringIdentifiablePart &&
                    wiringIdentifiablePart.Id != layoutPartWithOrigin.WiringDiagramOriginId)
                {
                    return false;
                }
            }

            return true;
        }

        private bool CompareCavities(IReadOnlyDictionary<THarnessCavityPartType, IReadOnlyList<IHarnessAssociatedPart>> wiringCavities, IReadOnlyDictionary<THarnessCavityPartType, IReadOnlyList<IHarnessAssociatedPart>> layoutCavities)
        {
            // Get the keys (the THarnessCavityPartType enumeration values) and sort them, so the order of anchors will be the same for both dictionaries.
            THarnessCavityPartType[] wiringKeys = wiringCavities.Keys.OrderBy(i => i).ToArray();
            // The key sets must be equal. For example, wiring keys {B, A} and layout keys {A, B}
            // both sort to [A, B] and pass.
            if (!wiringKeys.SequenceEqual(layoutCavities.Keys.OrderBy(i => i)))
            {
                return false;
            }

            // After the key check, every wiring key is also a layout key, so the layout dictionary
            // lookup finds each one.
            foreach (var key in wiringKeys)
            {
                if (!CompareAssociatedParts(wiringCavities[key], layoutCavities[key]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The counts must be equal, and every mapped wiring id must appear among the mapped layout
        /// ids; order does not matter. For example, wiring [W1, W2], where W1 is a partial wire of
        /// compound C, maps to [C, W2]. Layout ids whose objects have origins [W2, C] give an empty
        /// Except, so the result is true.
        /// </summary>
        private bool CompareConnectedObjects(IReadOnlyList<Layer2Id> wiringConnectedObjectsIds, IReadOnlyList<Layer2Id> layoutConnectedObjectsIds,
            bool isComparisonOfWires)
        {
            int wiringConnectedObjectsCount = wiringConnectedObjectsIds.Count;
            int layoutConnectedObjectsCount = layoutConnectedObjectsIds.Count;

            if (wiringConnectedObjectsCount != layoutConnectedObjectsCount)
            {
                return false;
            }

            // Select is lazy, so the collector and project lookups run only when Except enumerates
            // the sequences.
            IEnumerable<Layer2Id> wiringOrigins = isComparisonOfWires
                ? wiringConnectedObjectsIds.Select(getWiringOriginFromWiringWire)
                : wiringConnectedObjectsIds;
            IEnumerable<Layer2Id> layoutOrigins = layoutConnectedObjectsIds.Select(getWiringOriginFromLayoutObject);

            // Except works on distinct values, so the test only asks whether any wiring origin is
            // missing from the layout origins.
            bool allWiringWireOriginsMatch = wiringOrigins.Except(layoutOrigins).Any() == false;

            return allWiringWireOriginsMatch;
        }

        /// <summary>
        /// Returns false only when the wiring id is a HarnessPin, the layout id is a
        /// HarnessLayoutPin, and the pin's owner belongs to a multipart component whose id differs
        /// from the layout owner's origin. Every other case returns true and leaves the decision to
        /// the caller.
        /// </summary>
        private bool CompareMultipartComponentOwner(Layer2Id wiringConnectedObject1Id, Layer2Id layoutConnectedObject1Id)
        {
            if (harnessProject.GetCoreCanvasObject(wiringConnectedObject1Id) is HarnessPin wiringConnectedObject1)
            {
                if (harnessProject.GetCoreCanvasObject(layoutConnectedObject1Id) is HarnessLayoutPin layoutConnectedObject1)
                {
                    // Multipart component: we need to compare multipart owner id, not a direct owner id. '_1' pins can be "assigned" to multiple text placeholders - '?parameter[4]', '?parameter[4]_1', '?parameter[4]_2'
                    if (harnessProject.MultipartComponentCollector.GetMultipartComponentId(wiringConnectedObject1.OwnerObject.Id,
                        out Layer2Id wiringConnectedObject1MultipartId))
                    {
                        if (wiringConnectedObject1MultipartId != layoutConnectedObject1.OwnerObject.WiringDiagramOriginId)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Canvas objects are searched before non-canvas objects. An id found in neither, or found
        /// without an origin, gives null.
        /// </summary>
        private IHasWiringDiagramOrigin GetLayoutConnectedObject(Layer2Id id)
        {
            if (harnessProject.GetCoreCanvasObject(id) is IHasWiringDiagramOrigin layoutObject)
            {
                return layoutObject;
            }

            if (harnessProject.GetCoreNonCanvasObject(id) is IHasWiringDiagramOrigin layoutObject1)
            {
                return layoutObject1;
            }

            return null;
        }
        #endregion

        #region Helper functions for LINQ

        private Layer2Id getWiringOriginFromWiringWire(Layer2Id wiringConnectedWireId)
        {
            // A wiring wire that is part of a compound wire is replaced by the compound wire's id;
            // any other id is returned unchanged.
            return harnessProject.PartialWiresCollector.TryGetIdOfAssociatedCompoundWire(wiringConnectedWireId, out var associatedCompoundWireId)
                ? associatedCompoundWireId
                : wiringConnectedWireId;
        }

        private Layer2Id getWiringOriginFromLayoutObject(Layer2Id layoutConnectedObjectId)
        {
            // Only non-canvas objects are searched here, unlike GetLayoutConnectedObject. An id
            // that does not resolve to an object with an origin is returned as it is and compared
            // raw.
            var layoutObject = harnessProject.GetCoreNonCanvasObject(layoutConnectedObjectId) as IHasWiringDiagramOrigin;
            return layoutObject is null ? layoutConnectedObjectId : layoutObject.WiringDiagramOriginId;
        }
        #endregion
    }
}
