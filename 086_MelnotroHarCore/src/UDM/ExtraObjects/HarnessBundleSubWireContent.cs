/*
 * Adapts one harness wire's data to the bundle sub-line content contract by forwarding identity,
 * route, description and length members to WireData. The wire counts as exactly one sub-line,
 * reachable only at index 0. Length handling depends on WireData.LengthType, and each setter takes
 * effect only in its matching mode.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Core.Utils;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.Interfaces.Base;
using Melnotro.Sch.Layer2Base.Design;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;
using System;

namespace Melnotro.Har.Core.UDM.ExtraObjects
{
    public class HarnessBundleSubWireContent : HarnessBundleSubLineContent
    {
        public HarnessWireData WireData { get; }
        public bool IsInCable { get; }


        public override Layer2Id Id => WireData.Id;
        public override string Designator => WireData.Name;
        public override string VaultGUID => WireData.VaultGUID;
        public override string ItemGUID => WireData.ItemGUID;
        public override string RevisionGUID => WireData.RevisionGUID;
        public override TComponentKind ComponentKind => WireData.ComponentKind;

        public override IEnumerable<Layer2Id> BundlesToGoThroughIds => WireData.BundlesToGoThroughIds;

        public HarnessBundleSubWireContent(HarnessWireData subWireData, bool isInCable = false)
        {
            WireData = subWireData;
            IsInCable = isInCable;
        }

        /// <summary>
        /// A stored length of 0 is reported as no explicit length, with false returned and 0 still
        /// written to the out value.
        /// </summary>
        protected override bool TryGetExplicitLength(out long explicitLength)
        {
            explicitLength = WireData.Length;
            return explicitLength != 0;
        }

        /// <summary>
        /// The hard cast throws InvalidCastException if the data object does not implement
        /// IParameterizedLengthItem.
        /// </summary>
        protected override long GetTotalLength(long calculatedLength) => ((Melnotro.Sch.Interfaces.Base.IParameterizedLengthItem)WireData.DataObject).GetTotalLength(calculatedLength, true);

        public override string GetName() => Designator;

        /// <summary>
        /// Yields the data object's owner only when it is an ISchHarnessWireData. Otherwise the
        /// sequence is empty, even though GetSubLinesDataCount still returns 1.
        /// </summary>
        public override IEnumerable<ISchHarnessBundleSubLineData> GetSubLineData()
        {
            if (WireData.DataObject.GetOwner() is ISchHarnessWireData wireData)
            {
                yield return wireData;
            }
        }

        /// <summary>
        /// Only index 0 maps to the wire. Any other index, or an owner that is not wire data, gives
        /// null.
        /// </summary>
        public override ISchHarnessBundleSubLineData GetSubLineData(int index) => index == 0 ? WireData.DataObject.GetOwner() as ISchHarnessWireData : null;

        public override int GetSubLinesDataCount() => 1;

        public override ISchHarnessWireData GetSubWireData(int index) => GetSubLineData(index) as ISchHarnessWireData;

        public override int GetSubWiresDataCount() => GetSubLinesDataCount();

        /// <summary>
        /// The string is wrapped in a Layer2Id, so the match relies on Layer2Id equality rather
        /// than string comparison.
        /// </summary>
        public override bool ContainsBundleToGoThroughUniqueId(string bundleUniqueId) => WireData.BundlesToGoThroughIds.Contains(new Layer2Id(bundleUniqueId));

        /// <summary>
        /// The null-conditional returns null when the data object has no owner. The as-cast also
        /// gives null when the owner document is not a harness layout drawing.
        /// </summary>
        protected override ISchHarnessLayoutDrawing GetOwnerLayoutDrawing() => WireData.DataObject.GetOwner()?.GetState_OwnerSchDocument() as ISchHarnessLayoutDrawing;

        /// <summary>
        /// A single tuple is yielded, holding the wire id and the ids of the objects at its two end
        /// junctions.
        /// </summary>
        public override IEnumerable<(Layer2Id subLineId, Layer2Id endJunction1Id, Layer2Id endJunction2Id)> GetWiresDataConnections()
        {
            yield return (WireData.Id, WireData.EndJunction1ConnectedObjectId, WireData.EndJunction2ConnectedObjectId);
        }

        public override string GetFromComponentDescription() => WireData.GetFromComponentDescription(false);

        public override string GetFromPinDescription() => WireData.GetFromPinDescription(false);

        public override string GetToComponentDescription() => WireData.GetToComponentDescription(false);

        public override string GetToPinDescription() => WireData.GetToPinDescription(false);

        public override THarnessWireLengthType GetLengthType() => WireData.LengthType;

        public override void SetLengthType(THarnessWireLengthType lengthType) => WireData.LengthType = lengthType;

        /// <summary>
        /// For example, eUserDefined returns UserLength and eMCADCoDesigner returns Length.
        /// eCalculated, like any other value, returns the routed bundle length, or 0 when
        /// BundlesRoute is null.
        /// </summary>
        public override long GetLength() => WireData.LengthType switch
        {
            THarnessWireLengthType.eUserDefined => WireData.UserLength,
            THarnessWireLengthType.eMCADCoDesigner => WireData.Length,
            THarnessWireLengthType.eCalculated or _ => BundlesRoute?.Length ?? 0L
        };

        /// <summary>
        /// The call is ignored unless the length type is eUserDefined, so a calculated or
        /// co-designer length cannot be overwritten here.
        /// </summary>
        public override void SetLength(long length)
        {
            if (WireData.LengthType == THarnessWireLengthType.eUserDefined)
            {
                WireData.UserLength = length;
            }
        }

        /// <summary>
        /// The offset only applies to calculated lengths, and 0 is reported in every other mode.
        /// </summary>
        public override long GetLengthOffset() => WireData.LengthType == THarnessWireLengthType.eCalculated ? WireData.LengthOffset : 0;

        /// <summary>
        /// The call is ignored outside eCalculated mode, mirroring GetLengthOffset.
        /// </summary>
        public override void SetLengthOffset(long offset)
        {
            if (WireData.LengthType == THarnessWireLengthType.eCalculated)
            {
                WireData.LengthOffset = offset;
            }
        }
    }
}
