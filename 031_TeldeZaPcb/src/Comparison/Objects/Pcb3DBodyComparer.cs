/*
 * Compares two PCB 3D component bodies property by property and reports their differences.
 * RegisterProperties declares each compared value as a getter, an optional comparer and converter,
 * a display-string builder and, for some values, predicates on the body model type. Small private
 * helpers read values from the body's model and fall back to zero, default, empty or null when no
 * model, or a model of another kind, is present. CompareItems handles the generic model's mesh
 * parts as a nested collection. It pairs the parts with a list matcher and hands each pair to a
 * mesh-part comparer.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Comparison.ValueProcessors;
using TeldeZa.Pcb.Helpers;
using TeldeZa.Pcb.Types;
using PCBInterfaces;
using RT_PCB;
using RT_PCB3DInterface;
namespace TeldeZa.Pcb.Comparison.Objects;

/// <summary>
/// Comparer for component bodies. It adds 3D-model specifics to the shared primitive comparison and
/// uses the parent comparer's value comparers and converters.
/// </summary>
internal class Pcb3dBodyComparer<TObj> : PcbPrimitiveComparer<TObj>
    where TObj : IPCB_ComponentBody
{
    public Pcb3dBodyComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetKind(TObj obj)
    {
        return "3DBody";
    }

    /// <summary>
    /// Maps cylinder, sphere and extruded models to their own labels. Generic and any other model
    /// type fall through to the plain "3D Body" label.
    /// </summary>
    protected override string GetDisplayKind(TObj obj)
    {
        switch (obj.GetState_ModelType())
        {
            case T3DModelType.e3DModelType_Cylinder:
                return "3D Cylinder";

            case T3DModelType.e3DModelType_Sphere:
                return "3D Sphere";

            case T3DModelType.e3DModelType_Extruded:
                return "3D Extruded";
        }

        return "3D Body";
    }

    /// <summary>
    /// Only generic models get a display name. It is the model file name without its directory, so
    /// "models/part.step" becomes "part.step". Every other model type returns null.
    /// </summary>
    protected override string? GetDisplayName(TObj obj)
    {
        if (obj.GetState_ModelType() == T3DModelType.e3DModelType_Generic)
        {
            return Path.GetFileName(obj.GetModel()?.GetFileName());
        }

        return null;
    }

    /// <summary>
    /// Lazy sequence of the body's mesh parts, each paired with its owning body. It yields nothing
    /// when the body or model is null, or when the model does not expose generic-model properties
    /// with a part iterator.
    /// </summary>
    private IEnumerable<PcbMeshPartDescription> GetMeshParts(IPCB_ComponentBody? pcbComponentBody)
    {
        var pcbModel = pcbComponentBody?.GetModel();
        if (pcbModel == null) yield break;

        var propertiesGeneric = pcbModel as IPCB_ModelProperties_Generic;
        var partIterator = propertiesGeneric?.MeshPartIterator();
        if (partIterator == null) yield break;

        var part = partIterator.FirstPart();
        // The iterator signals its end with a null part, so the loop stops at the first null from
        // FirstPart or NextPart.
        while (part != null)
        {
            var desc = new PcbMeshPartDescription
            {
                ComponentBody = pcbComponentBody,
                MeshPart = part,
            };
            yield return desc;
            part = partIterator.NextPart();
        }
    }

    /// <summary>
    /// Compares the mesh parts of two bodies as an unordered collection. The matcher pairs parts
    /// using the mesh-part comparer's matching methods. Each pair's difference is then folded into
    /// one collection difference under "Items".
    /// </summary>
    protected override CollectionPropertyDifference? CompareItems(TObj obj1, TObj obj2)
    {
        // Stays null if the matcher yields no pairs, so bodies without mesh parts report no item
        // difference.
        CollectionPropertyDifference? propertyDifference = null;

        IObjectComparer meshPartComparer = new PcbMeshPartComparer<PcbMeshPartDescription>(Parent, Context);

        var newMatcher = new ObjectListsMatcher<PcbMeshPartDescription>(meshPartComparer.MatchingMethodsProvider);
        // Both part sequences are produced here and consumed by the matcher. The iterators run
        // against the live models at this point.
        var matches = newMatcher.Match(GetMeshParts(obj1), GetMeshParts(obj2));

        foreach (var matchingPair in matches)
        {
            var difference =
                meshPartComparer.Compare(matchingPair.Obj1, matchingPair.Obj2);

            AddCollectionPropertyDifference(ref propertyDifference, difference, "Items");
        }

        return propertyDifference;
    }

    /// <summary>
    /// Returns the enum's default value when the body has no model, so two model-less bodies
    /// compare as equal.
    /// </summary>
    private TModelSource GetModelSource(IPCB_ComponentBody body)
    {
        var model = body.GetModel();

        return model == null ? default : model.GetModelSource();
    }

    private string? GetModelFileName(IPCB_ComponentBody body)
    {
        var model = body.GetModel();

        return model?.GetFileName();
    }

    /// <summary>
    /// Each rotation getter reads one of the four outputs of the model's GetState and normalises
    /// that angle. The value is 0 when no model is attached.
    /// </summary>
    private double GetRotationX(IPCB_ComponentBody body)
    {
        var model = body.GetModel();

        if (model == null)
        {
            return 0;
        }
        else
        {
            model.GetState(out var rotationX, out _, out _, out _);

            return MathHelper.NormalizeAngleDeg(rotationX);
        }
    }

    private double GetRotationY(IPCB_ComponentBody body)
    {
        var model = body.GetModel();

        if (model == null)
        {
            return 0;
        }
        else
        {
            model.GetState(out _, out var rotationY, out _, out _);
            return MathHelper.NormalizeAngleDeg(rotationY);
        }
    }

    private double GetRotationZ(IPCB_ComponentBody body)
    {
        var model = body.GetModel();

        if (model == null)
        {
            return 0;
        }
        else
        {
            model.GetState(out _, out _, out var rotationZ, out _);

            return MathHelper.NormalizeAngleDeg(rotationZ);
        }
    }

    /// <summary>
    /// Takes the fourth GetState output, which the rotation getters discard. The value is 0 without
    /// a model.
    /// </summary>
    private int GetModelStandoffHeight(IPCB_ComponentBody body)
    {
        var model = body.GetModel();

        if (model == null)
        {
            return 0;
        }
        else
        {
            model.GetState(out _, out _, out _, out var standoffHeight);

            return standoffHeight;
        }
    }

    /// <summary>
    /// The cylinder and sphere getters return 0 when the model is missing or is a different model
    /// type, because the "as" cast then yields null.
    /// </summary>
    private int GetCylinderHeight(IPCB_ComponentBody body)
    {
        var cylinderModel = body.GetModel() as IPCB_ModelProperties_Cylinder;
        return cylinderModel == null ? 0 : cylinderModel.GetState_Height();
    }

    private int GetCylinderRadius(IPCB_ComponentBody body)
    {
        var cylinderModel = body.GetModel() as IPCB_ModelProperties_Cylinder;
        return cylinderModel == null ? 0 : cylinderModel.GetState_Radius();
    }

    private int GetSphereRadius(IPCB_ComponentBody body)
    {
        var sphereModel = body.GetModel() as IPCB_ModelProperties_Sphere;
        return sphereModel == null ? 0 : sphereModel.GetState_Radius();
    }

    /// <summary>
    /// MD5 hash of the model data, used as the compared value for model geometry. It is the empty
    /// string when the model is not an IPCB_Model2.
    /// </summary>
    private string GetHash(IPCB_ComponentBody body)
    {
        var iPcb_Model2 = body.GetModel() as IPCB_Model2;

        return iPcb_Model2 == null ? string.Empty : iPcb_Model2.GetMD5Hash();
    }

    /// <summary>
    /// Builds the display text for snap points. Each point is written as its x, y and z size
    /// strings separated by spaces, and the points are joined with ", ".
    /// </summary>
    private string? GetSnapPointsStr(IPCB_ComponentBody? pcbComponentBody)
    {
        if (pcbComponentBody == null)
        {
            return null;
        }

        var snapPoints = new List<string>();
        for (var i = 1; i < pcbComponentBody.GetState_SnapCount(); i++)
        {
            var snapPointI = pcbComponentBody.GetState_SnapPoint(i);
            snapPoints.Add($"{DiffHelper.GetSizeStrFromCoord(snapPointI.x)} " +
                           $"{DiffHelper.GetSizeStrFromCoord(snapPointI.y)} " +
                           $"{DiffHelper.GetSizeStrFromCoord(snapPointI.z)}");
        }

        return string.Join(", ", snapPoints);
    }

    /// <summary>
    /// The base registrations run first, then the 3D-specific ones. The registered names serve as
    /// property keys in the reported differences.
    /// </summary>
    public override void RegisterProperties()
    {
        base.RegisterProperties();
        // Registered against IPCB_Primitive with the body itself as the value, so the shared
        // location comparer sees the whole primitive. The display text uses the absolute X and Y.
        RegisterProperty<IPCB_Primitive>(
            "Location",
            obj => obj,
            Parent.PrimLocationComparer,
            Parent.PrimLocationConverter,
            obj => DiffHelper.GetLocationStrFromCoord(PcbLocation.GetAbsX(obj), PcbLocation.GetAbsY(obj)));
        RegisterProperty("Identifier", obj => obj.GetState_Identifier());
        // Model type, board side and model source compare their raw enum values. Their display
        // strings are the enum names.
        RegisterProperty(
            "ModelType",
            obj => obj.GetState_ModelType(),
            null,
            Parent.ModelTypeConverter,
            (obj) => obj.GetState_ModelType().ToString());
        RegisterProperty(
            "BoardSide",
            obj => obj.GetBodyProjection(),
            null,
            Parent.BoardSideConverter,
            obj => obj.GetBodyProjection().ToString());
        RegisterProperty("Color", obj => obj.GetBodyColor3D());
        RegisterProperty("OverrideColor", obj => obj.GetOverrideColor());
        RegisterProperty("Opacity", obj => obj.GetBodyOpacity3D());
        // Geometry is compared by hash, while the readable form shown in the difference is a JSON
        // rendering of the geometry.
        RegisterProperty("Geometry",
            obj => GeometryHasher.GetGeometryHash(obj),
            null,
            null,
            obj => PcbHelper.GetGeometryJsonString(obj));
        RegisterProperty("OverallHeight", obj => obj.GetOverallHeight(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetOverallHeight()));

        RegisterProperty("StandoffHeight", obj => obj.GetStandoffHeight(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetStandoffHeight()));

        RegisterProperty("TextureFile", obj => obj.GetTexture());
        // The texture centre and size are packed into System.Drawing.Point so that one
        // coordinate-point comparer can compare x and y together.
        RegisterProperty("TextureCenter", obj => new Point(obj.GetTextureCenter().x, obj.GetTextureCenter().y),
                Parent.CoordPointComparer,
                Parent.CoordPointConverter,
            obj => DiffHelper.GetLocationStrFromCoord(obj.GetTextureCenter().x, obj.GetTextureCenter().y));
        RegisterProperty("TextureSize", obj => new Point(obj.GetTextureSize().x, obj.GetTextureSize().y),
                Parent.CoordPointComparer,
                Parent.CoordPointConverter,
            obj => DiffHelper.GetLocationStrFromCoord(obj.GetTextureSize().x, obj.GetTextureSize().y));
        RegisterProperty("TextureRotation", obj => obj.GetTextureRotation(),
                Parent.AngleComparer,
                Parent.AngleConverter,
            obj => DiffHelper.GetAngleStrFromDeg(obj.GetTextureRotation()));
        RegisterProperty("ModelSource", obj => GetModelSource(obj),
            null,
            Parent.ModelSourceConverter,
            obj => GetModelSource(obj).ToString());
        RegisterProperty("ModelFilename", obj => GetModelFileName(obj));
        // The compared value is the model hash, while the display text is the raw model data
        // string. The two trailing predicates hold when neither body, or a given body, uses a
        // generic model.
        RegisterProperty("ModelGeometry", obj => GetHash(obj),
            null,
            null,
            obj => (obj.GetModel() as IPCB_Model2).GetRawModelData_String(),
            (obj1, obj2) => obj1.GetState_ModelType() != T3DModelType.e3DModelType_Generic &&
                    obj2.GetState_ModelType() != T3DModelType.e3DModelType_Generic,
            obj => obj.GetState_ModelType() != T3DModelType.e3DModelType_Generic);
        // The getters and display builders all go through the same normalising helpers. A shown
        // angle therefore always matches the compared one.
        RegisterProperty("ModelRotationX", obj => GetRotationX(obj),
                Parent.AngleComparer,
                Parent.AngleConverter,
            obj => DiffHelper.GetAngleStrFromDeg(GetRotationX(obj)));
        RegisterProperty("ModelRotationY", obj => GetRotationY(obj),
                Parent.AngleComparer,
                Parent.AngleConverter,
            obj => DiffHelper.GetAngleStrFromDeg(GetRotationY(obj)));
        RegisterProperty("ModelRotationZ", obj => GetRotationZ(obj),
                Parent.AngleComparer,
                Parent.AngleConverter,
            obj => DiffHelper.GetAngleStrFromDeg(GetRotationZ(obj)));

        RegisterProperty("ModelStandoffHeight", obj => GetModelStandoffHeight(obj),
                Parent.SizeComparer,
                Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(GetModelStandoffHeight(obj)));

        // The cylinder predicates hold when neither body, or a given body, is a cylinder. This
        // ties the height and the radius to cylinder models.
        RegisterProperty("CylinderHeight", obj => GetCylinderHeight(obj),
                Parent.SizeComparer,
                Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(GetCylinderHeight(obj)),
            (obj1, obj2) => (obj1.GetState_ModelType() != T3DModelType.e3DModelType_Cylinder) &&
                             (obj2.GetState_ModelType() != T3DModelType.e3DModelType_Cylinder),
            obj => obj.GetState_ModelType() != T3DModelType.e3DModelType_Cylinder);

        RegisterProperty("CylinderRadius", obj => GetCylinderRadius(obj),
                Parent.SizeComparer,
                Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(GetCylinderRadius(obj)),
                (obj1, obj2) => (obj1.GetState_ModelType() != T3DModelType.e3DModelType_Cylinder) &&
                                 (obj2.GetState_ModelType() != T3DModelType.e3DModelType_Cylinder),
                obj => obj.GetState_ModelType() != T3DModelType.e3DModelType_Cylinder);

        // The sphere radius uses the same pattern, keyed on the sphere model type.
        RegisterProperty("SphereRadius", obj => GetSphereRadius(obj),
                Parent.SizeComparer,
                Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(GetSphereRadius(obj)),
                (obj1, obj2) => (obj1.GetState_ModelType() != T3DModelType.e3DModelType_Sphere) &&
                                 (obj2.GetState_ModelType() != T3DModelType.e3DModelType_Sphere),
                obj => obj.GetState_ModelType() != T3DModelType.e3DModelType_Sphere);
        // Snap points are compared by a hash of the points and displayed through GetSnapPointsStr.
        // The pair predicate is null. The single-body predicate holds when the body has at most
        // one snap point.
        RegisterProperty("SnapPoints",
            obj => GeometryHasher.GetSnapPointsHash(obj),
            null,
            null,
            obj => GetSnapPointsStr(obj),
            null,
            obj => obj.GetState_SnapCount() <= 1);
    }
}
