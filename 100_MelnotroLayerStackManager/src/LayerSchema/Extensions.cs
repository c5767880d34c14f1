/*
 * Answers layer-classification questions for type metadata, layers, layer data and bare type ids.
 * Type and layer predicates look up a schema extension linked under "LayerTypeSchemaExtension",
 * climbing the base-type chain to the first type that carries one, and then test whether exact
 * slash-separated group names appear in its Groups; a layer simply delegates to its Type. The
 * LayerData and Guid predicates work differently: they compare one type id against the constants
 * in BaseLayerSchemaTypes, StandardLayerSchemaTypes and PELayerSchemaTypes, so they ignore groups
 * and inheritance entirely. Property metadata gets its extension from the property alone, with no
 * inheritance walk.
 */
using System.Diagnostics.CodeAnalysis;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.LayerStackManager.LayerSchema;

public static class Extensions
{
    /// <summary>
    /// Returns the nearest extension on the chain. For example, if type D links none and its base B
    /// links one, B's is returned, even if B's own base also links one. A linked object that is not
    /// an ILayerTypeSchemaExtension is skipped by the pattern test and the climb continues. Null
    /// comes back when the chain ends without a match, including when the starting type is itself
    /// null.
    /// </summary>
    [return: MaybeNull]
    public static ILayerTypeSchemaExtension GetSchemaExtension(this ITypeMetadata type)
    {
        while (type != null)
        {
            if (type.LinkedObjects.GetOrDefault("LayerTypeSchemaExtension") is ILayerTypeSchemaExtension extension)
            {
                return extension;
            }
            type = type.BaseType;
        }
        return null;
    }

    /// <summary>
    /// Looks only at the property itself, never at a base. The as cast yields null when the linked
    /// object is not an ILayerPropertySchemaExtension. The property must not be null, because
    /// LinkedObjects is read from it directly.
    /// </summary>
    [return: MaybeNull]
    public static ILayerPropertySchemaExtension GetSchemaExtension(this IPropertyMetadata property)
    {
        return property.LinkedObjects.GetOrDefault("LayerPropertySchemaExtension") as ILayerPropertySchemaExtension;
    }

    /// <summary>
    /// Yields an empty sequence both when no extension exists on the chain and when the extension's
    /// Groups is null, so callers can enumerate without null checks.
    /// </summary>
    public static IEnumerable<string> GetGroups(this ITypeMetadata type)
    {
        return type.GetSchemaExtension()?.Groups ?? Array.Empty<string>();
    }

    /// <summary>
    /// Prefix match in Groups order using the culture-sensitive StartsWith. For example, with
    /// groups ["Usage/Electric", "Usage/Electric/Plane"] and prefix "Usage/Elec", the result is
    /// "Usage/Electric". The prefix need not end at a slash. Null is returned when nothing matches.
    /// </summary>
    public static string GetFirstGroupStartsWith(this ITypeMetadata type, string group)
    {
        return type.GetGroups().Where(g => g.StartsWith(group)).FirstOrDefault();
    }

    /// <summary>
    /// Exact membership only; the group hierarchy is not implied. A type whose groups hold just
    /// "Usage/Electric/Plane" does not belong to "Usage/Electric". A null type, or one with no
    /// extension on its chain, gives false.
    /// </summary>
    public static bool BelongsToGroup(this ITypeMetadata type, string group)
    {
        var extension = type.GetSchemaExtension();
        if (extension is null)
        {
            return false;
        }
        return extension.Groups.Contains(group);
    }

    /// <summary>
    /// Every listed group must be present. An empty groups array yields true through All, but only
    /// when an extension exists; without one the result is false even for an empty list.
    /// </summary>
    public static bool BelongsToGroups(this ITypeMetadata type, params string[] groups)
    {
        var extension = type.GetSchemaExtension();
        if (extension is null)
        {
            return false;
        }
        return groups.All(g => extension.Groups.Contains(g));
    }

    /// <summary>
    /// The layer must not be null, because Type is read from it directly. A null Type yields empty
    /// groups, since the type overload tolerates null.
    /// </summary>
    public static IEnumerable<string> GetGroups(this ILayer layer)
    {
        return layer.Type.GetGroups();
    }

    public static string GetFirstGroupStartsWith(this ILayer layer, string group)
    {
        return layer.Type.GetFirstGroupStartsWith(group);
    }

    /// <summary>
    /// A null layer gives false here, and so does every Is… layer predicate below that is built on
    /// this method. The other layer overloads read layer.Type directly.
    /// </summary>
    public static bool BelongsToGroup(this ILayer layer, string group)
    {
        return layer is not null && layer.Type.BelongsToGroup(group);
    }

    /// <summary>
    /// The layer must not be null; the same all-groups rule as the type overload applies.
    /// </summary>
    public static bool BelongsToGroups(this ILayer layer, params string[] groups)
    {
        return layer.Type.BelongsToGroups(groups);
    }

    /// <summary>
    /// Each type predicate below tests one exact group string, or two joined with &amp;&amp;,
    /// through BelongsToGroup. A type therefore takes its answers from the nearest type on its
    /// chain that has a schema extension.
    /// </summary>
    public static bool IsComponents(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Components");

    public static bool IsElectric(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Electric");

    public static bool IsElectricPlane(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Electric/Plane");

    public static bool IsElectricSignals(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Electric/Signals");

    public static bool IsIsolation(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Isolation");

    /// <summary>
    /// Both groups are required, so a type in "Usage/Isolation" without "Usage/Core" is not a core.
    /// Each call resolves the extension chain again.
    /// </summary>
    public static bool IsIsolationCore(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Isolation") &&  layerType.BelongsToGroup("Usage/Core");

    public static bool IsIsolationPrepreg(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Isolation") && layerType.BelongsToGroup("Usage/Prepreg");

    public static bool IsSurfaceFinish(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/SurfaceFinish");

    public static bool IsSolderMask(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/SolderMask");

    public static bool IsSurface(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/SolderMask");

    public static bool IsBikiniCoverlay(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/BikiniCoverlay");

    public static bool IsOverlay(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Overlay");

    public static bool IsLayoutMain(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Layout/Main");

    public static bool IsLayoutOuter(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Layout/Outer");

    public static bool IsImpedancePlane(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Impedance/Plane");

    public static bool IsImpedanceTrace(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Impedance/Trace");

    public static bool IsImpedancePlating(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Impedance/Plating");

    public static bool IsImpedanceDielectric(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Impedance/Dielectric");

    public static bool IsImpedanceDielectricCoating(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Impedance/Coating");

    public static bool IsPELayer(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Compatibility/PELayer");

    /// <summary>
    /// A type counts as conductive only with both the compatibility and the conductivity groups;
    /// "Conductivity/Conductive" alone gives false.
    /// </summary>
    public static bool IsPEConductiveLayer(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Compatibility/PELayer") && layerType.BelongsToGroup("Conductivity/Conductive");
    
    public static bool IsPENonConductiveLayer(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Compatibility/PELayer") && layerType.BelongsToGroup("Conductivity/NonConductive");
    
    public static bool IsPasteMask(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/PasteMask");

    public static bool IsMechanical(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Mechanical");

    public static bool IsHidden(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Visibility/Hidden");

    public static bool IsIndependent(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Independent");

    public static bool IsAdhesive(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Adhesive");

    public static bool IsPlating(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Plating");

    public static bool IsStiffener(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Stiffener");

    public static bool IsMisc(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Misc");

    public static bool IsMarking(this ITypeMetadata layerType) =>
        layerType.BelongsToGroup("Usage/Marking");

    /// <summary>
    /// These mirror the type predicates but go through the null-tolerant layer overload, so a null
    /// layer answers false rather than throwing.
    /// </summary>
    public static bool IsComponents(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Components");

    public static bool IsElectric(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Electric");

    public static bool IsElectricPlane(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Electric/Plane");

    public static bool IsElectricSignals(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Electric/Signals");

    public static bool IsIsolation(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Isolation");

    public static bool IsIsolationCore(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Isolation") && layer.BelongsToGroup("Usage/Core");

    public static bool IsIsolationPrepreg(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Isolation") && layer.BelongsToGroup("Usage/Prepreg");

    public static bool IsSurfaceFinish(this ILayer layer) =>
        layer.BelongsToGroup("Usage/SurfaceFinish");

    public static bool IsSolderMask(this ILayer layer) =>
        layer.BelongsToGroup("Usage/SolderMask");

    public static bool IsSurface(this ILayer layer) =>
        layer.BelongsToGroup("Usage/SolderMask");

    public static bool IsBikiniCoverlay(this ILayer layer) =>
        layer.BelongsToGroup("Usage/BikiniCoverlay");

    public static bool IsOverlay(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Overlay");

    public static bool IsLayoutMain(this ILayer layer) =>
        layer.BelongsToGroup("Layout/Main");

    public static bool IsLayoutOuter(this ILayer layer) =>
        layer.BelongsToGroup("Layout/Outer");

    public static bool IsImpedancePlane(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Impedance/Plane");

    public static bool IsImpedanceTrace(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Impedance/Trace");

    public static bool IsImpedancePlating(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Impedance/Plating");

    public static bool IsImpedanceDielectric(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Impedance/Dielectric");

    public static bool IsImpedanceDielectricCoating(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Impedance/Coating");
    
    public static bool IsPELayer(this ILayer layer) =>
        layer.BelongsToGroup("Compatibility/PELayer");

    public static bool IsPEConductiveLayer(this ILayer layer) =>
        layer.BelongsToGroup("Compatibility/PELayer") && layer.BelongsToGroup("Conductivity/Conductive");
    
    public static bool IsPENonConductiveLayer(this ILayer layer) =>
        layer.BelongsToGroup("Compatibility/PELayer") && layer.BelongsToGroup("Conductivity/NonConductive");

    public static bool IsPasteMask(this ILayer layer) =>
        layer.BelongsToGroup("Usage/PasteMask");

    public static bool IsMechanical(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Mechanical");

    public static bool IsHidden(this ILayer layer) =>
        layer.BelongsToGroup("Visibility/Hidden");

    public static bool IsIndependent(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Independent");

    public static bool IsAdhesive(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Adhesive");

    public static bool IsPlating(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Plating");

    public static bool IsStiffener(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Stiffener");

    public static bool IsMisc(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Misc");

    public static bool IsMarking(this ILayer layer) =>
        layer.BelongsToGroup("Usage/Marking");

    /// <summary>
    /// Exact id comparison with no groups or inheritance involved. A null layerData makes ?.
    /// produce null, which never equals a Guid, so the result is false.
    /// </summary>
    public static bool IsSurfaceFinish(this LayerData? layerData) => layerData?.TypeId == StandardLayerSchemaTypes.SurfaceFinishLayerTypeId;

    public static bool IsIsolationPrepreg(this LayerData? layerData) => layerData?.TypeId == StandardLayerSchemaTypes.PrepregLayerTypeId;

    public static bool IsAdhesive(this LayerData? layerData) => layerData?.TypeId == StandardLayerSchemaTypes.AdhesiveLayerTypeId;

    public static bool IsPlating(this LayerData? layerData) => layerData?.TypeId == StandardLayerSchemaTypes.PlatingLayerTypeId;

    public static bool IsStiffener(this LayerData? layerData) => layerData?.TypeId == StandardLayerSchemaTypes.StiffenerLayerTypeId;

    public static bool IsMisc(this LayerData? layerData) => layerData?.TypeId == StandardLayerSchemaTypes.MiscLayerTypeId;

    public static bool IsMarking(this LayerData? layerData) => layerData?.TypeId == StandardLayerSchemaTypes.MarkingLayerTypeId;

    /// <summary>
    /// Plain equality against one constant, so a type derived from solder mask with its own id does
    /// not match.
    /// </summary>
    public static bool IsSolderMask(this Guid layerTypeId) =>
        layerTypeId == BaseLayerSchemaTypes.SolderMaskLayerTypeId;

    public static bool IsOverlay(this Guid layerTypeId) =>
        layerTypeId == BaseLayerSchemaTypes.OverlayLayerTypeId;

    public static bool IsCoverlay(this Guid layerTypeId) =>
        layerTypeId == BaseLayerSchemaTypes.BikiniCoverlayLayerTypeId;

    public static bool IsSurfaceFinish(this Guid layerTypeId) =>
        layerTypeId == StandardLayerSchemaTypes.SurfaceFinishLayerTypeId;

    public static bool IsIsolationPrepreg(this Guid layerTypeId) =>
        layerTypeId == StandardLayerSchemaTypes.PrepregLayerTypeId;

    public static bool IsAdhesive(this Guid layerTypeId) =>
        layerTypeId == StandardLayerSchemaTypes.AdhesiveLayerTypeId;

    public static bool IsPlating(this Guid layerTypeId) =>
        layerTypeId == StandardLayerSchemaTypes.PlatingLayerTypeId;

    public static bool IsStiffener(this Guid layerTypeId) =>
        layerTypeId == StandardLayerSchemaTypes.StiffenerLayerTypeId;

    public static bool IsMisc(this Guid layerTypeId) =>
        layerTypeId == StandardLayerSchemaTypes.MiscLayerTypeId;

    /// <summary>
    /// The three ids that count as electrical in the id-based checks: signal, plane and
    /// printed-electronics conductive.
    /// </summary>
    private static readonly Guid[] electricalLayerTypes = new[]
    {
        StandardLayerSchemaTypes.SignalLayerTypeId,
        StandardLayerSchemaTypes.PlaneLayerTypeId,
        PELayerSchemaTypes.PEConductiveLayerTypeId
    };

    /// <summary>
    /// Narrower than IsElectricalLayerTypeId: only the plane id matches, while the signal and PE
    /// conductive ids give false.
    /// </summary>
    public static bool IsElectricalPlaneLayerTypeId(this Guid layerTypeId) =>
        layerTypeId == StandardLayerSchemaTypes.PlaneLayerTypeId;

    /// <summary>
    /// A linear search over the three-element array; a match on any one of the three ids gives
    /// true.
    /// </summary>
    public static bool IsElectricalLayerTypeId(this Guid layerTypeId) =>
        electricalLayerTypes.Contains(layerTypeId);

    /// <summary>
    /// A null id gives false before the non-null overload is reached.
    /// </summary>
    public static bool IsElectricalLayerTypeId(this Guid? layerTypeId) =>
        layerTypeId != null && IsElectricalLayerTypeId(layerTypeId.Value);

    /*** COMPATIBLE LAYER TYPES FOR Printed Electronics ***/
    private static readonly HashSet<Guid> printedLayerCompatible = new HashSet<Guid>
        {
            PELayerSchemaTypes.PEConductiveLayerTypeId,
            PELayerSchemaTypes.PENonConductiveLayerTypeId,
            BaseLayerSchemaTypes.SolderMaskLayerTypeId,
            BaseLayerSchemaTypes.OverlayLayerTypeId
        };

    /// <summary>
    /// A HashSet lookup over four ids: PE conductive, PE non-conductive, solder mask and overlay.
    /// The base PELayerTypeId is not in the set, so it gives false.
    /// </summary>
    public static bool IsPECompatibleLayerTypeId(this Guid layerTypeId)
    {
        return printedLayerCompatible.Contains(layerTypeId);
    }

    /// <summary>
    /// A null id gives false, with no lookup made.
    /// </summary>
    public static bool IsPECompatibleLayerTypeId(this Guid? layerTypeId)
    {
        return layerTypeId != null && layerTypeId.Value.IsPECompatibleLayerTypeId();
    }
}
