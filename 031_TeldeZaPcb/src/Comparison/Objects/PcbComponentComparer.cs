/*
 * Compares two PCB components property by property through the inherited group comparer, and adds
 * comparison of the components' parameters. RegisterProperties pairs a getter for each property
 * with optional comparers, converters and metadata formatters, which come from the shared
 * PcbComparer parent. GetContainedObjects gives the base the designator text, the comment text and
 * all group members as children to compare. CompareItems runs the base comparison and then appends
 * parameter differences. When the parent enables it, GetMetadata serializes a JSON summary of one
 * side.
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Contracts.Matching;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace TeldeZa.Pcb.Comparison.Objects;

/// <summary>
/// The constraint to IPCB_Component lets every registered getter call component state methods
/// directly on TObj.
/// </summary>
internal class PcbComponentComparer<TObj> : PcbGroupComparer<TObj> where TObj : RT_PCB.IPCB_Component
{
    public PcbComponentComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetKind(TObj obj) => "Component";

    protected override string GetName(TObj obj)
    {
        return obj.GetState_Name().GetState_Text();
    }

    protected override string? GetMetadata(TObj obj1, TObj obj2)
    {
        // When metadata is disabled, null is returned and no component summary is attached.
        if (!Parent.AddComponentMetadata)
            return null;

        // The second object is preferred. A component that exists only on the first side still
        // gets metadata from obj1, and the result is null only when both sides are null.
        var firstNonNull = (RT_PCB.IPCB_Component)obj2 ?? (RT_PCB.IPCB_Component)obj1;
        if (firstNonNull is null)
            return null;

        // Location is built from absolute X/Y coordinates, rotation is the absolute angle, and
        // LayerId is the numeric ID of the V7 layer.
        var metadata = new PcbComponentMetadata()
        {
            Description = firstNonNull.GetState_SourceDescription(),
            Comment = firstNonNull.GetState_Comment().GetState_Text(),
            FootprintName = firstNonNull.GetState_Pattern(),
            FootprintDescription = firstNonNull.GetState_FootprintDescription(),
            DesignItemId = firstNonNull.GetState_SourceCompDesignItemID(),
            VaultGuid = firstNonNull.GetState_VaultGUID(),
            ItemGuid = firstNonNull.GetState_ItemGUID(),
            ItemRevisionGuid = firstNonNull.GetState_ItemRevisionGUID(),
            Location = DiffHelper.GetLocationStrFromCoord(PcbLocation.GetAbsX(firstNonNull), PcbLocation.GetAbsY(firstNonNull)),
            Rotation = PcbRotation.GetAbsRotation(firstNonNull),
            LayerId = firstNonNull.GetState_V7Layer().ID
        };

        return JsonConvert.SerializeObject(metadata);
    }

    protected override IEnumerable<RT_PCB.IPCB_Primitive> GetContainedObjects(TObj obj)
    {
        if (obj is null)
            yield break;

        // The designator and comment text primitives are yielded before the group objects, so
        // their own properties are compared as children too.
        yield return obj.GetState_Name();
        yield return obj.GetState_Comment();

        // The always-true predicate keeps every object that the helper returns for the group.
        var groupObjects = EdpHelper.GetGroupObjects(obj, p => true, []);
        foreach (var p in groupObjects)
            yield return p;
    }

    protected override CollectionPropertyDifference? CompareItems(TObj obj1, TObj obj2)
    {
        // The base difference may be null. Passing it by ref lets AddCollectionPropertyDifference
        // update or fill it as parameter differences are added under "Items".
        var diff = base.CompareItems(obj1, obj2);

        if (Parent.CompareComponentParameters)
        {
            // Parameters from both components are paired by their GetName value, not by their
            // position in the list.
            var pairs = new ObjectListsMatcher<RT_PCB.IPCB_Parameter>(
                new MatchingMethodsProvider<RT_PCB.IPCB_Parameter>(
                    param => param.GetName()
                )
            ).Match(EdpHelper.GetParameters(obj1), EdpHelper.GetParameters(obj2));

            var paramComparer = new PcbParameterComparer<RT_PCB.IPCB_Parameter>(Parent, Context);
            foreach (var pair in pairs)
            {
                // Compare is called through the IObjectComparer interface. Each pair's result is
                // merged into diff, one pair at a time.
                var paramDiff = ((IObjectComparer)paramComparer).Compare(pair.Obj1, pair.Obj2);
                AddCollectionPropertyDifference(ref diff, paramDiff, "Items");
            }
        }

        return diff;
    }

    private static IEnumerable<RT_PCB.IPCB_ComponentBody> GetComponentBodies(RT_PCB.IPCB_Component obj)
    {
        // Only objects of the component-body type are requested, and OfType then drops anything
        // that does not implement IPCB_ComponentBody.
        return EdpHelper.GetGroupObjects(obj, null, RT_PCB.TObjectId.eComponentBodyObject).OfType<RT_PCB.IPCB_ComponentBody>();
    }

    private double? GetBodyOpacity3D(RT_PCB.IPCB_Component obj)
    {
        // Only the first body is read. A component with no body gives null, so it compares as
        // having no opacity value.
        var body = GetComponentBodies(obj).FirstOrDefault();
        return body?.GetBodyOpacity3D();
    }

    public override void RegisterProperties()
    {
        // Base properties are registered first, and the component-specific ones are added after
        // them.
        base.RegisterProperties();

        RegisterProperty("Designator", obj => obj.GetState_Name().GetState_Text());
        RegisterProperty("Designator.Visibility", obj => obj.GetState_NameOn());
        RegisterProperty(PropertyNames.Comment, obj => obj.GetState_Comment().GetState_Text());
        RegisterProperty($"{PropertyNames.Comment}.Visibility", obj => obj.GetState_CommentOn());
        RegisterProperty("BodyOpacity", obj => GetBodyOpacity3D(obj));
        RegisterProperty(PropertyNames.EnablePinSwapping, obj => obj.GetState_EnablePinSwapping());
        RegisterProperty(PropertyNames.EnablePartSwapping, obj => obj.GetState_EnablePartSwapping());
        // The component kind is compared as the raw enum value. The converter formats it, and the
        // metadata is the enum's name.
        RegisterProperty("ComponentType", obj => obj.GetState_ComponentKind(),
            converter: Parent.ComponentKindConverter, getPropertyMetadataFunc: obj => obj.GetState_ComponentKind().ToString());
        // Height uses the parent's size comparer and converter, and its metadata is a formatted
        // size string built from the raw coordinate.
        RegisterProperty(PropertyNames.Height, obj => obj.GetState_Height(),
            comparer: Parent.SizeComparer, converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Height()));
        RegisterProperty(PropertyNames.ChannelOffset, obj => obj.GetState_ChannelOffset(), converter: Parent.UIntConverter,
            getPropertyMetadataFunc: obj => obj.GetState_ChannelOffset().ToString());
        // The whole primitive is passed as the value, so the parent's location comparer and
        // converter can work from the object itself. The metadata shows the absolute coordinates.
        RegisterProperty("Location", obj => (RT_PCB.IPCB_Primitive)obj, comparer: Parent.PrimLocationComparer,
            converter: Parent.PrimLocationConverter, getPropertyMetadataFunc: obj =>
                DiffHelper.GetLocationStrFromCoord(PcbLocation.GetAbsX(obj), PcbLocation.GetAbsY(obj)));
        // Rotation follows the same pattern as Location, with the absolute rotation formatted in
        // degrees as metadata.
        RegisterProperty(PropertyNames.Rotation, obj => (RT_PCB.IPCB_Primitive)obj, comparer: Parent.PrimRotationComparer,
            converter: Parent.PrimRotationConverter, getPropertyMetadataFunc: obj => DiffHelper.GetAngleStrFromDeg(PcbRotation.GetAbsRotation(obj)));
        RegisterProperty("FootprintName", obj => obj.GetState_Pattern());
        RegisterProperty(PropertyNames.FootprintDescription, obj => obj.GetState_FootprintDescription());
        RegisterProperty(PropertyNames.FootprintConfiguratorName, obj => obj.GetState_FootprintConfiguratorName());
        RegisterProperty(PropertyNames.SourceFootprintLibrary, obj => obj.GetState_SourceFootprintLibrary());
        RegisterProperty("SourceComponentDesignItemId", obj => obj.GetState_SourceCompDesignItemID());
        RegisterProperty(PropertyNames.SourceUniqueId, obj => obj.GetState_SourceUniqueId());
        RegisterProperty(PropertyNames.SourceHierarchicalPath, obj => obj.GetState_SourceHierarchicalPath());
        RegisterProperty(PropertyNames.SourceDesignator, obj => obj.GetState_SourceDesignator());
        RegisterProperty(PropertyNames.SourceComponentLibrary, obj => obj.GetState_SourceComponentLibrary());
        RegisterProperty(PropertyNames.SourceDescription, obj => obj.GetState_SourceDescription());
        RegisterProperty(PropertyNames.VaultGUID, obj => obj.GetState_VaultGUID());
        RegisterProperty(PropertyNames.ItemGUID, obj => obj.GetState_ItemGUID());
        RegisterProperty(PropertyNames.ItemRevisionGUID, obj => obj.GetState_ItemRevisionGUID());
        // The component is cast to IPCB_AreaCalculation to read its area, which is compared and
        // formatted with the parent's area comparer and converter.
        RegisterProperty("Area", obj => (obj as RT_PCB.IPCB_AreaCalculation).GetState_Area(),
            comparer: Parent.AreaComparer, converter: Parent.AreaConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetAreaStrFromCoord((obj as RT_PCB.IPCB_AreaCalculation).GetState_Area()));
        // Both auto-position settings share the parent's text auto-position converter, and use the
        // enum names as metadata.
        RegisterProperty("NameAutoPosition", obj => obj.GetState_NameAutoPos(),
            converter: Parent.TextAutopositionConverter, getPropertyMetadataFunc: obj => obj.GetState_NameAutoPos().ToString());
        RegisterProperty("CommentAutoPosition", obj => obj.GetState_CommentAutoPos(),
            converter: Parent.TextAutopositionConverter, getPropertyMetadataFunc: obj => obj.GetState_CommentAutoPos().ToString());
    }
}
