/*
 * Describes PCB regions for comparison. Every region reports the identity kind "Region", while the
 * display kind is chosen from the region kind. Metadata is built from one side of the pair and
 * serialized with Newtonsoft.Json. The mask-expansion and keepout flags are overridden to true.
 * Region properties are registered after the base primitive properties.
 */
namespace TeldeZa.Pcb.Comparison.Objects;

using System.Drawing;

using TeldeZa.Contracts;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;

using Newtonsoft.Json;

using RT_PCB;

internal class PcbRegionComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbPrimitiveComparer<TObj>(parent, context)
    where TObj : IPCB_Region
{
    #region Abstract implementation

    protected override string GetKind(TObj obj)
    {
        // The kind is "Region" for cutouts, board cutouts and cavities as well, so only
        // GetDisplayKind tells these apart.
        return "Region";
    }

    protected override string GetDisplayKind(TObj obj)
    {
        // Any kind not listed here, including an ordinary region, falls back to the label
        // "Region".
        return obj.GetState_Kind() switch
        {
            TRegionKind.eRegionKind_Cutout => "Polygon Pour Cutout",
            TRegionKind.eRegionKind_BoardCutout => "Board Cutout",
            TRegionKind.eRegionKind_Cavity => "Cavity",
            _ => "Region"
        };
    }

    /// <summary>
    /// These three overrides set to true the flags that the base primitive comparer exposes for
    /// solder mask expansion, paste mask expansion and keepout.
    /// </summary>
    protected override bool CompareSolderMaskExpansion => true;
    protected override bool ComparePasteMaskExpansion => true;
    protected override bool CompareIsKeepOut => true;

    protected override string GetMetadata(TObj obj1, TObj obj2)
    {
        // The second object is preferred, and the first is used when the second is null, such as
        // when only one side has the region. Casting null to the interface keeps it null, so the
        // ?? check still works.
        var item = (IPCB_Region)obj2 ?? (IPCB_Region)obj1;
        // With no object on either side, there is no metadata.
        if (item is null)
        {
            return null;
        }

        return JsonConvert.SerializeObject(new PcbRegionMetadata
        {
            IsKeepOut = item.GetState_IsKeepout(),
            UnionIndex = EdpHelper.GetSimpleUnionIndex(item),
            RegionKind = item.GetState_Kind()
        });
    }

    public override void RegisterProperties()
    {
        // The base call comes first, so the shared primitive properties are registered before the
        // region properties.
        base.RegisterProperties();

        RegisterProperty("Name", obj => obj.GetState_Name());

        // Location is compared on the object as an IPCB_Primitive. Its metadata is the absolute X
        // and Y formatted as one location string.
        RegisterProperty(
            "Location",
            obj => (IPCB_Primitive)obj,
            Parent.PrimLocationComparer,
            Parent.PrimLocationConverter,
            obj => DiffHelper.GetLocationStrFromCoord(PcbLocation.GetAbsX(obj), PcbLocation.GetAbsY(obj)));

        RegisterProperty(
            "Kind",
            obj => obj.GetState_Kind(),
            converter: Parent.RegionKindConverter,
            getPropertyMetadataFunc: obj => obj.GetState_Kind().ToString());

        // The arc approximation is read through the IPCB_Region2 interface and is compared and
        // formatted as a size.
        RegisterProperty(
            "ArcApproximation",
            obj => (obj as IPCB_Region2).GetState_ArcApproximation(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord((obj as IPCB_Region2).GetState_ArcApproximation()));

        // The outline is compared through a single geometry hash, so any change shows as one
        // Geometry difference. The full geometry JSON is kept only as metadata.
        RegisterProperty(
            "Geometry",
            obj => GeometryHasher.GetGeometryHash(obj),
            getPropertyMetadataFunc: obj => PcbHelper.GetGeometryJsonString(obj));
    }
    #endregion
}
