/*
 * Compares two via-stitching objects by matching the vias each one contains and diffing them pair
 * by pair, and by registering named properties read from the object, its options and the options'
 * template via. The base comparer uses the kind strings to label results, calls CompareItems for
 * the contained vias, and compares the properties registered in RegisterProperties. The base flag
 * CompareNetAndLayer is turned off, while this class registers Layer and the options net itself.
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;
using System.Linq;
using Basic;
using TeldeZa.Pcb.Options;
namespace TeldeZa.Pcb.Comparison.Objects;

/// <summary>
/// Works for any TObj that implements IPCB_ViaStitchingSU, so every accessor below goes through
/// that interface.
/// </summary>
internal class PcbViaStitchingComparer<TObj> : PcbPrimitiveComparer<TObj> where TObj : RT_PCB.IPCB_ViaStitchingSU
{
    public PcbViaStitchingComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

    protected override string GetDisplayKind(TObj obj) => "Via Stitching";

    protected override string GetKind(TObj obj) => "ViaStitching";

    protected override bool CompareNetAndLayer => false;

    /// <summary>
    /// Reads the manual thermal relief count from each template via, viewed as
    /// IPCB_PolygonThermalRelief, and returns true only when both counts are zero: counts 0 and 0
    /// give true, counts 0 and 2 give false.
    /// </summary>
    private bool IgnoreThermalReliefCompare(TObj obj1, TObj obj2)
    {
        int countAnnular1 = (obj1.GetState_Options().GetState_TemplateVia() as RT_PCB.IPCB_PolygonThermalRelief)!.GetProperty_ManualThermalReliefsCount();
        int countAnnular2 = (obj2.GetState_Options().GetState_TemplateVia() as RT_PCB.IPCB_PolygonThermalRelief)!.GetProperty_ManualThermalReliefsCount();
        return countAnnular1 == 0 && countAnnular2 == 0;
    }

    /// <summary>
    /// Single-object form of the check above: true when this object's template via has no manual
    /// thermal reliefs.
    /// </summary>
    private bool IgnoreThermalReliefAdd(TObj obj) => (obj.GetState_Options().GetState_TemplateVia() as RT_PCB.IPCB_PolygonThermalRelief)!.GetProperty_ManualThermalReliefsCount() == 0;

    /// <summary>
    /// Pairs up the vias inside the two stitchings and merges each pair's difference into one
    /// collection difference under "Items".
    /// </summary>
    protected override CollectionPropertyDifference? CompareItems(TObj obj1, TObj obj2)
    {
        CollectionPropertyDifference? collectionDiff = null;

        // A fresh via comparer is built on each call with the same parent and context; its
        // MatchingMethodsProvider decides which vias count as the same via.
        var viaComparer = new PcbViaComparer<RT_PCB.IPCB_Via>(this.Parent, this.Context);
        // Only primitives of type IPCB_Via are taken from each side before matching.
        foreach (var objPair in new ObjectListsMatcher<RT_PCB.IPCB_Via>(viaComparer.MatchingMethodsProvider).Match(EdpHelper.GetPrimitives(obj1).OfType<RT_PCB.IPCB_Via>(), EdpHelper.GetPrimitives(obj2).OfType<RT_PCB.IPCB_Via>())!)
        {
            // The call goes through the IObjectComparer interface rather than a member of the via
            // comparer itself.
            var diff = ((IObjectComparer)viaComparer).Compare(objPair.Obj1, objPair.Obj2);
            // collectionDiff starts as null and is passed by ref so the helper can create it; if
            // it is never created, null is returned.
            AddCollectionPropertyDifference(ref collectionDiff!, diff, "Items");
        }
        // Sorting by Handle gives a stable order that does not depend on the order the matcher
        // returned the pairs in.
        collectionDiff?.Items.Sort((d1, d2) => d1.Handle.CompareTo(d2.Handle));

        return collectionDiff;
    }

    /// <summary>
    /// Base properties are registered first, then the via-stitching ones; each entry names the
    /// property and gives a getter, an optional comparer and converter, and a function that builds
    /// metadata text.
    /// </summary>
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // The layer is compared with the shared layer comparer, and its metadata is the layer ID
        // as a string.
        RegisterProperty<TV7_Layer>("Layer", (obj) => obj.GetState_V7Layer(), Parent.LayerV7Comparer, Parent.LayerV7Converter, (obj) => { var v7Layer = obj.GetState_V7Layer(); return v7Layer.ID.ToString(); });
        RegisterProperty<bool>("IsConstraintArea", (obj) => obj.GetState_IsConstrainArea());
        // Geometry is compared as a SHA-256 hash of the serialized area shape, so two identical
        // shapes give equal strings; the metadata keeps the full serialization.
        RegisterProperty<string>("Geometry", (obj) => GeometryHasher.GetSHA256Hash(obj.SerializeAreaShape()), null, null, (obj) => obj.SerializeAreaShape());

        // Offsets are coordinates, compared with the size comparer and shown through
        // GetSizeStrFromCoord.
        RegisterProperty<int>("Offset.X", (obj) => obj.GetState_Options().GetState_OffsetX(), Parent.SizeComparer, Parent.SizeConverter, (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_OffsetX()));
        RegisterProperty<int>("Offset.Y", (obj) => obj.GetState_Options().GetState_OffsetY(), Parent.SizeComparer, Parent.SizeConverter, (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_OffsetY()));

        // GridStep reads the options' Step, and MinBoundary below reads Pullback.
        RegisterProperty<int>("GridStep", (obj) => obj.GetState_Options().GetState_Step(), Parent.SizeComparer, Parent.SizeConverter, (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_Step()));
        RegisterProperty<int>("MinBoundary", (obj) => obj.GetState_Options().GetState_Pullback(), Parent.SizeComparer, Parent.SizeConverter, (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_Pullback()));
        RegisterProperty<bool>("StaggerAlternateRows", (obj) => obj.GetState_Options().GetState_Stagger());

        RegisterProperty<int>("DefaultViaPadClearance", (obj) => obj.GetState_Options().GetState_ViaPadClearance(), Parent.SizeComparer, Parent.SizeConverter, (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_ViaPadClearance()));
        // The net may be null, in which case the metadata is null; otherwise it is the net's
        // handle.
        RegisterProperty<RT_PCB.IPCB_Net>("AppliableNet", (obj) => obj.GetState_Options().GetState_Net(), Parent.NetNameComparer, Parent.NetNameConverter, (obj) => { var net = obj.GetState_Options().GetState_Net(); return net is null ? null : PcbHandles.GetHandle(net, false); });
        // No comparer is given here; the metadata is the pad mode enum's name.
        RegisterProperty<RT_PCB.TPadMode>("PadStack", (obj) => obj.GetState_Options().GetState_TemplateVia().GetState_Mode(), null, Parent.PadStackModeConverter, (obj) => obj.GetState_Options().GetState_TemplateVia().GetState_Mode().ToString());

        // The whole template via is the value, and the shape-size comparer and converter decide
        // what is compared and shown.
        RegisterProperty<RT_PCB.IPCB_Primitive>("Shape.Size", (obj) => obj.GetState_Options().GetState_TemplateVia(), Parent.ViaShapeSizeComparer, Parent.ViaShapeSizeConverter, (obj) => Parent.ViaShapeSizeConverter.ToMetadata(obj.GetState_Options().GetState_TemplateVia())!);
        RegisterProperty<int>("Hole.Size", (obj) => obj.GetState_Options().GetState_TemplateVia().GetState_HoleSize(), Parent.SizeComparer, Parent.SizeConverter, (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_TemplateVia().GetState_HoleSize()));
        // StartLayer is the template via's low layer and EndLayer below is its high layer.
        RegisterProperty<TV7_Layer>("StartLayer", (obj) => obj.GetState_Options().GetState_TemplateVia().GetState_LowLayer(), Parent.LayerV7Comparer, Parent.LayerV7Converter, (obj) => { var v7Layer = obj.GetState_Options().GetState_TemplateVia().GetState_LowLayer(); return v7Layer.ID.ToString(); });
        RegisterProperty<TV7_Layer>("EndLayer", (obj) => obj.GetState_Options().GetState_TemplateVia().GetState_HighLayer(), Parent.LayerV7Comparer, Parent.LayerV7Converter, (obj) => { var v7Layer = obj.GetState_Options().GetState_TemplateVia().GetState_HighLayer(); return v7Layer.ID.ToString(); });
        // The hole tolerances pass no comparer and are formatted with GetToleranceStrFromCoord
        // instead of the size formatter.
        RegisterProperty<int>("Hole.PositiveTolerance", (obj) => obj.GetState_Options().GetState_TemplateVia().GetState_HolePositiveTolerance(), null, Parent.ToleranceConverter, (obj) => DiffHelper.GetToleranceStrFromCoord(obj.GetState_Options().GetState_TemplateVia().GetState_HolePositiveTolerance()));
        RegisterProperty<int>("Hole.NegativeTolerance", (obj) => obj.GetState_Options().GetState_TemplateVia().GetState_HoleNegativeTolerance(), null, Parent.ToleranceConverter, (obj) => DiffHelper.GetToleranceStrFromCoord(obj.GetState_Options().GetState_TemplateVia().GetState_HoleNegativeTolerance()));

        // The two extra delegates let the thermal relief be skipped when neither template via, or
        // the single via, has manual thermal reliefs.
        RegisterProperty<RT_PCB.IPCB_Primitive>("ThermalRelief", (obj) => obj.GetState_Options().GetState_TemplateVia(), Parent.ThermalReliefComparer, Parent.ThermalReliefConverter, (obj) => Parent.ThermalReliefConverter.ToMetadata(obj.GetState_Options().GetState_TemplateVia())!,
            (obj1, obj2) => IgnoreThermalReliefCompare(obj1, obj2), (obj) => IgnoreThermalReliefAdd(obj));
        // The mask expansion mode is read through IPCB_Primitive2, so the template via is cast to
        // that interface.
        RegisterProperty<RT_PCB.TMaskExpansionMode>("Expansion.SolderMask.Mode", (obj) => (obj.GetState_Options().GetState_TemplateVia() as RT_PCB.IPCB_Primitive2)!.GetState_SolderMaskExpansionMode(), null, Parent.MaskExpansionModeConverter, (obj) => (obj.GetState_Options().GetState_TemplateVia() as RT_PCB.IPCB_Primitive2)!.GetState_SolderMaskExpansionMode().ToString());
        // UseSeparateExpansions and the bottom mask expansion come from the template via's cache.
        RegisterProperty<bool>("UseSeparateExpansions", (obj) => obj.GetState_Options().GetState_TemplateVia().GetState_Cache().UseSeparateExpansions);
        RegisterProperty<int>("Expansion.SolderMask", (obj) => obj.GetState_Options().GetState_TemplateVia().GetState_SolderMaskExpansion(), Parent.SizeComparer, Parent.SizeConverter, (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_TemplateVia().GetState_SolderMaskExpansion()));
        RegisterProperty<int>("ExpansionSolderMask.Bottom", (obj) => obj.GetState_Options().GetState_TemplateVia().GetState_Cache().SolderMaskBottomExpansion, Parent.SizeComparer, Parent.SizeConverter, (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_TemplateVia().GetState_Cache().SolderMaskBottomExpansion));
        RegisterProperty<bool>("Expansion.SolderMaskFromHoleEdge", (obj) => obj.GetState_Options().GetState_TemplateVia().GetState_SolderMaskExpansionFromHoleEdge());
        // Top and bottom tenting are separate flags on the template via.
        RegisterProperty<bool>("Tented.Top", (obj) => obj.GetState_Options().GetState_TemplateVia().GetState_IsTenting_Top());
        RegisterProperty<bool>("Tented.Bottom", (obj) => obj.GetState_Options().GetState_TemplateVia().GetState_IsTenting_Bottom());
    }
}
