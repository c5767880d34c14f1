/*
 * Presents one or more cables, with the wires they carry, as a single sub-line of a bundle.
 * Identity values come from the first cable. The bundles to go through are the union of every
 * cable's list. Wire-facing values are merged across all wires: descriptions and length type give
 * one shared value or a fallback, and lengths and offsets take the maximum. The setters for
 * length, offset and length type do nothing, so those values always follow the wires. The name is
 * built on first request and then cached.
 */
using Melnotro.Har.Core.Utils;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HarnessHighlighter;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;
using RT_Workspace;
using Rt_Schematic;
using RT_SchDataModel;
using RT_SchDataObjects;
using SCHInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.Core.UDM.ExtraObjects;

public class HarnessBundleSubCableContent : HarnessBundleSubLineContent
{
    /// <summary>
    /// First() throws when the cable list is empty, so every identity property needs at least one
    /// cable.
    /// </summary>
    public override Layer2Id Id => CablesData.First().Id;
    public override string VaultGUID => CablesData.First().VaultGUID;
    public override string ItemGUID => CablesData.First().ItemGUID;
    public override string RevisionGUID => CablesData.First().RevisionGUID;
    public override string Designator => CablesData.First().Designator;
    public override TComponentKind ComponentKind => CablesData.First().ComponentKind;
    public override IEnumerable<Layer2Id> BundlesToGoThroughIds { get; }
    public IReadOnlyList<HarnessCableData> CablesData { get; }
    public IReadOnlyList<HarnessCableSubWireContent> SubWiresContent { get; }
    /// <summary>
    /// This is set from outside and is what EnableBundlesRouteHighlight shows. It is separate from
    /// BundlesToGoThroughIds.
    /// </summary>
    public IEnumerable<Layer2Id> BundlesIds { get; set; }
    private string Name { get; set; }

    public HarnessBundleSubCableContent(IReadOnlyList<HarnessCableData> cablesData, IEnumerable<HarnessWireData> subWiresData)
    {
        CablesData = cablesData;
        SubWiresContent = subWiresData.Select(
            (HarnessWireData subWireData) => new HarnessCableSubWireContent(subWireData)).ToList();
        // The list is created only when some cable lists a bundle; otherwise the shared
        // EmptyIdsList is used. The order of first appearance is kept and duplicates are dropped.
        // For example, cables with [A, B] and [B, C] give [A, B, C].
        List<Layer2Id> bundlesToGoThroughIds = null;
        foreach (var cableData in CablesData)
        {
            foreach (var bundleId in cableData.BundlesToGoThroughIds)
            {
                if (bundlesToGoThroughIds == null)
                {
                    bundlesToGoThroughIds = [];
                }
                if (!bundlesToGoThroughIds.Contains(bundleId))
                {
                    bundlesToGoThroughIds.Add(bundleId);
                }
            }
        }
        BundlesToGoThroughIds = bundlesToGoThroughIds ?? Layer2Utils.EmptyIdsList;
    }

    protected override bool TryGetExplicitLength(out long explicitLength)
    {
        // A length of zero means "not set". The first nonzero cable length wins, and if every
        // cable has zero the method returns false.
        explicitLength = CablesData.FirstOrDefault(cableData => cableData.Length != 0L)?.Length ?? 0L;
        return explicitLength != 0L;
    }

    public override string GetName()
    {
        // The name is computed once. Later changes to the designator or to wire names do not show
        // here.
        return Name ?? (Name = DefineName());
    }

    private string DefineName()
    {
        // For example, designator W1 with wires a and b gives "W1 (a, b)".
        return Designator + " (" + string.Join(", ", SubWiresContent.Select(subWireContent => subWireContent.WireData.Name)) + ")";
    }

    public override IEnumerable<ISchHarnessBundleSubLineData> GetSubLineData()
    {
        // OfType drops owners that are null or are not cable data, so this can yield fewer items
        // than GetSubLinesDataCount reports.
        return CablesData.Select(cableData => cableData.DataObject.GetOwner()).OfType<ISchHarnessCableData>();
    }

    public override ISchHarnessBundleSubLineData GetSubLineData(int index)
    {
        return CablesData[index].DataObject.GetOwner() as ISchHarnessCableData;
    }

    public override int GetSubLinesDataCount()
    {
        return CablesData.Count;
    }

    public override ISchHarnessWireData GetSubWireData(int index)
    {
        return SubWiresContent[index].WireData.DataObject.GetOwner() as ISchHarnessWireData;
    }

    public override int GetSubWiresDataCount()
    {
        return SubWiresContent.Count;
    }

    public override bool ContainsBundleToGoThroughUniqueId(string bundleUniqueId)
    {
        // Wraps the string in a Layer2Id and checks it against the merged bundle list.
        return BundlesToGoThroughIds.Contains(new Layer2Id(bundleUniqueId));
    }

    protected override ISchHarnessLayoutDrawing GetOwnerLayoutDrawing()
    {
        return CablesData.First().DataObject.GetOwner()?.GetState_OwnerSchDocument() as ISchHarnessLayoutDrawing;
    }

    public override IEnumerable<(Layer2Id subLineId, Layer2Id endJunction1Id, Layer2Id endJunction2Id)> GetWiresDataConnections()
    {
        foreach (var subWireContent in SubWiresContent)
        {
            var wireData = subWireContent.WireData;
            // When SwapEndJunctions is set, the two junction ids come back in reverse order.
            yield return !subWireContent.SwapEndJunctions ?
                (wireData.Id, wireData.EndJunction1ConnectedObjectId, wireData.EndJunction2ConnectedObjectId) :
                (wireData.Id, wireData.EndJunction2ConnectedObjectId, wireData.EndJunction1ConnectedObjectId);
        }
    }

    public override void EnableBundlesRouteHighlight()
    {
        // Highlights BundlesIds, not BundlesToGoThroughIds.
        HarnessHighlighter.Refresh(GetOwnerLayoutDrawing(), Layer2Utils.ConvertToConnectedObjectsUniqueIds(BundlesIds));
    }
    public override string GetFromComponentDescription()
    {
        return GetCommonWireDataAttributeString((HarnessWireData wireData, bool swapEndJunction) => wireData.GetFromComponentDescription(swapEndJunction));
    }

    public override string GetFromPinDescription()
    {
        return GetCommonWireDataAttributeString((HarnessWireData wireData, bool swapEndJunction) => wireData.GetFromPinDescription(swapEndJunction));
    }

    public override string GetToComponentDescription()
    {
        return GetCommonWireDataAttributeString((HarnessWireData wireData, bool swapEndJunction) => wireData.GetToComponentDescription(swapEndJunction));
    }

    public override string GetToPinDescription()
    {
        return GetCommonWireDataAttributeString((HarnessWireData wireData, bool swapEndJunction) => wireData.GetToPinDescription(swapEndJunction));
    }

    public override long GetLength()
    {
        // The cable's length is that of its longest wire, without offsets.
        return GetMaxWireLength(addOffset: false);
    }

    public override void SetLength(long length) { }

    public override long GetLengthOffset()
    {
        // Max throws when there are no wires.
        return SubWiresContent.Max(x => x.WireData.LengthOffset);
    }

    public override void SetLengthOffset(long offset) { }

    public override THarnessWireLengthType GetLengthType()
    {
        var uniqueLengthTypes = EnumerateWireLengthTypes().ToHashSet();
        // If all wires share one type, that type is returned. A mix of types, or no wires at all,
        // gives eUserDefined.
        return uniqueLengthTypes.Count != 1 ? THarnessWireLengthType.eUserDefined : uniqueLengthTypes.First();
    }

    public override void SetLengthType(THarnessWireLengthType lengthType) { }

    private IEnumerable<THarnessWireLengthType> EnumerateWireLengthTypes()
    {
        return SubWiresContent.Select(c => c.WireData.LengthType);
    }

    protected override long GetTotalLength(long calculatedLength)
    {
        // The calculated length passed in is ignored. The total is the longest wire's total, with
        // offset.
        return GetMaxWireLength(addOffset: true);
    }

    private long GetMaxWireLength(bool addOffset)
    {
        var maxWireLength = 0L;
        foreach (var subWireContent in SubWiresContent)
        {
            // Wires whose owner is not ISch_HarnessBundleSubLineData are skipped. If every wire is
            // skipped, the result is 0.
            if (subWireContent.WireData.DataObject.GetOwner() is ISch_HarnessBundleSubLineData subLineData)
            {
                var autogeneratedLength = subLineData.GetState_AutogeneratedLength();
                maxWireLength = System.Math.Max(maxWireLength, ((Melnotro.Sch.Interfaces.Base.IParameterizedLengthItem)subWireContent.WireData.DataObject).GetTotalLength(autogeneratedLength, addOffset));
            }
        }
        return maxWireLength;
    }

    private string GetCommonWireDataAttributeString(System.Func<HarnessWireData, bool, string> func)
    {
        string commonWireDataAttributeString = string.Empty;
        for (int index = 0; index < SubWiresContent.Count; index++)
        {
            HarnessCableSubWireContent subWireContent = SubWiresContent[index];
            string wireDataAttributeString = func(subWireContent.WireData, subWireContent.SwapEndJunctions);
            // The first wire sets the candidate value, and any later mismatch returns an empty
            // string. For example, "J1" and "J1" give "J1", while "J1" and "J2" give "". With no
            // wires the result is also empty.
            if (index == 0)
            {
                commonWireDataAttributeString = wireDataAttributeString;
            }
            else if (!string.Equals(wireDataAttributeString, commonWireDataAttributeString))
            {
                return string.Empty;
            }
        }
        return commonWireDataAttributeString;
    }
}
