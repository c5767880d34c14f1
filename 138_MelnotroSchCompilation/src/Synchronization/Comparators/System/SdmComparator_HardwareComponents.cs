/*
 * Compares hardware components of two system documents by designator and produces add or remove
 * modifications for those left unmatched. Every matched pair, and every unmatched source
 * component, also gets a pin-function comparator whose modifications are yielded after the
 * component additions. Matched pairs register their pin comparators in AfterMatchingObjects,
 * before enumeration; unmatched source components register theirs while the source sequence is
 * being enumerated, which is why the pin comparators are drained only after that loop finishes.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.System;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Synchronization.Modifications.System;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Synchronization.Comparators.System
{
    public class SdmComparator_HardwareComponents : SdmComparator
    {
        /// <summary>
        /// Filled from AfterMatchingObjects for matched pairs and from the unmatched-source loop;
        /// read only at the end of CreateModificationsForUnmatchedSrcObjects.
        /// </summary>
        private readonly List<SdmComparator_PinsFunctions> pinsFunctionsComparators = new List<SdmComparator_PinsFunctions>();

        public SdmComparator_HardwareComponents(IDocument srcDocument, IDocument dstDocument, IReadOnlyList<ComparisonObject> srcObjects, IReadOnlyList<ComparisonObject> dstObjects)
            : base(srcDocument, dstDocument, srcObjects, dstObjects)
        {
        }

        protected override bool DoesObjectsMatch(ComparisonObject srcObject, ComparisonObject dstObject)
        {
            if (srcObject.BaseObject is ISystemHardwareComponent srcSystemHardwareComponent &&
                dstObject.BaseObject is ISystemHardwareComponent dstSystemHardwareComponent)
            {
                // Designators are compared ignoring case; a pair where either side is not a
                // hardware component never matches.
                return srcSystemHardwareComponent.DM_Designator().EqualsIgnoreCase(dstSystemHardwareComponent.DM_Designator());
            }

            return false;
        }

        protected override IEnumerable<SdmModification> CreateModificationsForUnmatchedSrcObjects()
        {
            foreach (var unmatchedSrcObj in UnmatchedSrcObjects)
            {
                if (unmatchedSrcObj.BaseObject is ISystemHardwareComponent unmatchedSrcSystemHardwareComponent)
                {
                    // The destination component list is rebuilt for each unmatched source. A
                    // candidate is chosen by the source's manufacturer part number: first a
                    // case-insensitive equal part type, then a case-insensitive containment test,
                    // else null.
                    var dstComponents = DstDocument.DM_ComponentCount().GetObjects(DstDocument.DM_Components).ToList();
                    var unmatchedSrcHardwareComponentMpn = unmatchedSrcSystemHardwareComponent.DM_ManufacturerPartNumber();
                    var dstComponent = dstComponents.FirstOrDefault(dstComp => dstComp.DM_PartType().EqualsIgnoreCase(unmatchedSrcHardwareComponentMpn)) ??
                                       dstComponents.FirstOrDefault(dstComp => dstComp.DM_PartType().ContainsIgnoreCase(unmatchedSrcHardwareComponentMpn));

                    // A null destination makes the pin comparator compare the source pins against
                    // fresh copies of themselves.
                    AddPinsFunctionsComparator(unmatchedSrcSystemHardwareComponent, null);
                    // The lambda returns the same list used for the lookup, offered as the
                    // components allowed for association.
                    yield return new SdmModification_AddHardwareComponent(unmatchedSrcSystemHardwareComponent, dstComponent, () => dstComponents);                        
                }
            }

            foreach (var pinsFunctionsComparator in pinsFunctionsComparators)
            {
                foreach (var modification in pinsFunctionsComparator.CompareAndCreateModifications())
                {
                    yield return modification;
                }
            }
        }

        protected override IEnumerable<SdmModification> CreateModificationsForUnmatchedDstObjects()
        {
            foreach (var unmatchedDstObj in UnmatchedDstObjects)
            {
                if (unmatchedDstObj.BaseObject is ISystemHardwareComponent unmatchedDstSystemHardwareComponent)
                {
                    // The removal carries the component that implements the unmatched destination
                    // hardware component.
                    yield return new SdmModification_RemoveHardwareComponent(unmatchedDstSystemHardwareComponent, unmatchedDstSystemHardwareComponent.DM_ImplementingComponent()); 
                }
            }
        }

        protected override void AfterMatchingObjects()
        {
            // One pin comparator per matched pair, comparing the source component's pins with the
            // destination component's pins.
            foreach (var matchedObjectsPair in MatchedObjectsPairs)
            {
                AddPinsFunctionsComparator(matchedObjectsPair.SrcObject.BaseObject, matchedObjectsPair.DstObject.BaseObject);
            }
        }

        private void AddPinsFunctionsComparator(IDMObject srcObject, IDMObject dstObject)
        {
            // The as cast gives null for anything that is not a SystemHardwareComponentAdapter,
            // which yields an empty pin list.
            var srcPinsComparisonObjects = GetHardwareComponentPinsComparisonObjects(srcObject as SystemHardwareComponentAdapter);
            IReadOnlyList<ComparisonObject> dstPinsComparisonObjects;
            if (dstObject is SystemHardwareComponentAdapter dstHardwareComponent)
            {
                dstPinsComparisonObjects = GetHardwareComponentPinsComparisonObjects(dstHardwareComponent);
            }
            else
            {
                // With no destination component, the destination side is built from the source
                // pins, keeping designator, name and owner fields but not id, value or function.
                dstPinsComparisonObjects = CreateSrcPinsCopies(srcPinsComparisonObjects).ToList();
            }

            pinsFunctionsComparators.Add(new SdmComparator_PinsFunctions(SrcDocument, DstDocument, srcPinsComparisonObjects, dstPinsComparisonObjects));
        }

        internal static IReadOnlyList<ComparisonObject> GetHardwareComponentPinsComparisonObjects(SystemHardwareComponentAdapter hardwareComponent)
        {
            if (hardwareComponent != null)
            {
                // Creates new, unflagged comparison objects on every call, so each pin comparator
                // starts with clean match state.
                return hardwareComponent.PinsAdapters.Select(pinAdapter => new ComparisonObject(pinAdapter)).ToList();    
            }

            return new List<ComparisonObject>();
        }

        internal static IEnumerable<ComparisonObject> CreateSrcPinsCopies(IEnumerable<ComparisonObject> comparisonObjects)
        {
            foreach (var comparisonObject in comparisonObjects)
            {
                // Base objects that are not SystemPinAdapter instances are dropped from the
                // copies.
                if (comparisonObject.BaseObject is SystemPinAdapter srcPinAdapter)
                {
                    yield return new ComparisonObject(new SystemPinAdapter(srcPinAdapter.Designator, srcPinAdapter.Name, srcPinAdapter.OwnerRefDesignator, srcPinAdapter.OwnerName));
                }
            }
        }
    }
}
