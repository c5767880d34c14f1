/*
 * Matches pins by designator and turns differences in pin function into add or remove
 * modifications. The source-side method covers matched pairs whose functions differ as well as
 * unmatched source pins that have a function; the destination-side method does the same for
 * removals. A matched pair with differing functions and a non-empty destination function yields
 * both an add and a remove.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.System;
using Melnotro.Sch.Compilation.Synchronization.Modifications.System;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Synchronization.Comparators.System
{
    public class SdmComparator_PinsFunctions : SdmComparator
    {
        public SdmComparator_PinsFunctions(IDocument srcDocument, IDocument dstDocument, IReadOnlyList<ComparisonObject> srcObjects, IReadOnlyList<ComparisonObject> dstObjects) : 
            base(srcDocument, dstDocument, srcObjects, dstObjects)
        {
        }

        protected override bool DoesObjectsMatch(ComparisonObject srcObject, ComparisonObject dstObject)
        {
            if (srcObject.BaseObject is ISystemPin srcSystemPin && 
                dstObject.BaseObject is ISystemPin dstSystemPin)
            {
                // Designators are compared ignoring case, so a source pin "a1" and a destination
                // pin "A1" pair up.
                return dstSystemPin.DM_Designator().EqualsIgnoreCase(srcSystemPin.DM_Designator());
            }
            return false;
        }

        protected override IEnumerable<SdmModification> CreateModificationsForUnmatchedSrcObjects()
        {
            // Matched pairs whose functions differ ignoring case get an add: source "GPIO" against
            // destination "gpio" gives nothing, while "GPIO" against "UART" or against an empty
            // function gives an add.
            foreach (var matchedObjectsPair in MatchedObjectsPairs)
            {
                if (matchedObjectsPair.SrcObject.BaseObject is ISystemPin srcSystemPin &&
                    matchedObjectsPair.DstObject.BaseObject is ISystemPin dstSystemPin &&
                    !srcSystemPin.DM_Function().EqualsIgnoreCase(dstSystemPin.DM_Function()))
                {
                    yield return new SdmModification_AddPinFunction(srcSystemPin, dstSystemPin); 
                }
            }

            foreach (var unmatchedSrcObject in UnmatchedSrcObjects)
            {
                // An unmatched source pin gets an add only if it has a function, targeting a new
                // adapter built from its designator, name and owner fields.
                if (unmatchedSrcObject.BaseObject is SystemPinAdapter unmatchedSrcPin
                    && !string.IsNullOrEmpty(unmatchedSrcPin.DM_Function()))
                {
                    yield return new SdmModification_AddPinFunction(unmatchedSrcPin, new SystemPinAdapter(unmatchedSrcPin.Designator, unmatchedSrcPin.Name, unmatchedSrcPin.OwnerRefDesignator, unmatchedSrcPin.OwnerName)); 
                }
            }
        }

        protected override IEnumerable<SdmModification> CreateModificationsForUnmatchedDstObjects()
        {
            foreach (var matchedObjectsPair in MatchedObjectsPairs)
            {
                // A removal needs a non-empty destination function that differs from the source;
                // source "" with destination "UART" yields a removal here and also an add from the
                // source-side method.
                if (matchedObjectsPair.SrcObject.BaseObject is ISystemPin srcSystemPin &&
                    matchedObjectsPair.DstObject.BaseObject is ISystemPin dstSystemPin &&
                    !string.IsNullOrEmpty(dstSystemPin.DM_Function()) &&
                    !srcSystemPin.DM_Function().EqualsIgnoreCase(dstSystemPin.DM_Function()))
                {
                    yield return new SdmModification_RemovePinFunction(dstSystemPin, srcSystemPin);
                }
            }

            foreach (var unmatchedDstObject in UnmatchedDstObjects)
            {
                if (unmatchedDstObject.BaseObject is SystemPinAdapter unmatchedDstPin
                    && !string.IsNullOrEmpty(unmatchedDstPin.DM_Function()))
                {
                    // The associated object copies the destination pin, including its id, value
                    // and function.
                    yield return new SdmModification_RemovePinFunction(unmatchedDstPin, new SystemPinAdapter(unmatchedDstPin.Id, unmatchedDstPin.Designator, unmatchedDstPin.Name, unmatchedDstPin.Value, unmatchedDstPin.Function, unmatchedDstPin.OwnerRefDesignator, unmatchedDstPin.OwnerName)); 
                }
            }
        }
    }
}
