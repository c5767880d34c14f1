/*
 * Adapts one design component to the BOM repository interface, mostly by forwarding each property
 * to the matching component call. The two Lazy fields tie the parameter reading together:
 * Parameters builds its list once and reuses ComponentParameters, so the variation merge also runs
 * once per instance. The location, rotation and layer properties read the PCB component and
 * require HasPcbParameters to be true. Components read here are always top-level: no parent, not
 * an alternate, and an alternate list that starts empty.
 */
namespace Melnotro.BOM.Repository;

using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Schema;
using Melnotro.Dxp.Classes;
using RT_Workspace;

/// <summary>
/// A component of a project or document as the BOM reads it, in the variation of the variant it
/// was read for (none: the component as placed). The PCB component, when there is one, gives the
/// PCB parameters (locations, rotation, layer, height). Parameters are read once, on first use:
/// the owner document's (when the options ask for them), the linked database row's (likewise),
/// the component's own with the values the variation varies, then the PCB component's.
/// </summary>
internal sealed class RepositoryComponent : BaseRepositoryComponent
{
    private readonly BomRepository repository;
    private readonly IComponent component;
    private readonly IComponent? pcbComponent;
    private readonly IComponentVariation? variation;
    private readonly Lazy<List<IBomRepositoryParameter>> componentParameters;
    /// <summary>
    /// Lazy&lt;T&gt; built from a delegate is thread-safe by default, so concurrent first reads
    /// still run each reader only once.
    /// </summary>
    private readonly Lazy<List<IBomRepositoryParameter>> parameters;

    public RepositoryComponent(BomRepository repository, IComponent component, IComponent? pcbComponent, int index, IComponentVariation? variation)
        : base(index)
    {
        this.repository = repository;
        this.component = component;
        this.pcbComponent = pcbComponent;
        this.variation = variation;
        componentParameters = new Lazy<List<IBomRepositoryParameter>>(ReadComponentParameters);
        parameters = new Lazy<List<IBomRepositoryParameter>>(ReadParameters);
    }

    /// <summary>
    /// Null when the component does not also implement IPartProperties. The part-property members
    /// then fall back to the library reference or an empty string.
    /// </summary>
    private IPartProperties? PartProperties => component as IPartProperties;

    public override IBomRepository Repository => repository;

    public override string ItemType => component.DM_GetStringParameterValue("ItemType") ?? string.Empty;

    public override string LogicalDesignator => component.DM_LogicalDesignator();

    public override string PhysicalDesignator => component.DM_PhysicalDesignator();

    public override string PhysicalPath => component.DM_SourceHierarchicalPath();

    public override string UniqueId => component.DM_UniqueId();

    public override string UniqueIdName => component.DM_UniqueIdName();

    public override string UniqueIdPath => component.DM_UniqueIdPath();

    public override string PartType => component.DM_PartType();

    public override string LibraryReference => component.DM_LibraryReference();

    public override string SourceLibraryName => component.DM_SourceLibraryName();

    public override string Description => component.DM_Description();

    public override string OwnerDocumentPath => component.DM_OwnerDocumentFullPath();

    public override string OwnerProjectPath => repository.ProjectFullPath ?? string.Empty;

    /// <summary>
    /// Empty for a component read without a variation, even when the repository has a current
    /// variant.
    /// </summary>
    public override string Variant => variation == null ? string.Empty : repository.CurrentVariant;

    public override string Footprint => component.DM_Footprint();

    public override string Comment => component.DM_Comment();

    public override string DesignItemId => PartProperties?.DM_DesignItemID() ?? component.DM_LibraryReference();

    public override string LibraryIdentifier => PartProperties?.DM_LibraryIdentifier() ?? string.Empty;

    /// <summary>
    /// Only a not-fitted variation leaves the component out; an alternate is fitted.
    /// </summary>
    public override bool IsFitted => variation?.DM_VariationKind() != TVariationKind.eVariation_NotFitted;

    /// <summary>
    /// Height prefers the PCB component and falls back to the schematic one.
    /// </summary>
    public override ICoord Height => new Coord((pcbComponent ?? component).DM_Height());

    public override ICoordPoint DesignatorLocation => new CoordPoint(component.DM_DesignatorLocationX(), component.DM_DesignatorLocationY());

    public override int SubPartCount => component.DM_SubPartCount();

    public override string SubPartsUniqueIdNames =>
        string.Join(",", component.DM_SubPartCount().GetEnumerable(i => component.DM_SubParts(i)?.DM_UniqueIdName()).Where(name => !string.IsNullOrEmpty(name)));

    public override int PinCount => component.DM_PinCount();

    public override int ModelCount => component.DM_ImplementationCount();

    public override int ComponentKind => (int)component.DM_ComponentKind();

    public override int ObjectKind => (int)component.DM_ObjectKind();

    public override string ObjectKindString => component.DM_ObjectKindString();

    public override string VaultGuid => PartProperties?.DM_VaultGUID() ?? string.Empty;

    public override string ItemGuid => PartProperties?.DM_ItemGUID() ?? string.Empty;

    public override string RevisionGuid => PartProperties?.DM_RevisionGUID() ?? string.Empty;

    public override bool HasPcbParameters => pcbComponent != null;

    /// <summary>
    /// The PCB-only members dereference pcbComponent with the null-forgiving operator, so they
    /// throw NullReferenceException unless HasPcbParameters is true.
    /// </summary>
    public override ICoordPoint ReferenceLocation => new CoordPoint(pcbComponent!.DM_ReferenceLocationX(), pcbComponent.DM_ReferenceLocationY());

    public override ICoordPoint CenterLocation => new CoordPoint(pcbComponent!.DM_CenterLocationX(), pcbComponent.DM_CenterLocationY());

    public override ICoordPoint FirstPinLocation => new CoordPoint(pcbComponent!.DM_FirstPinLocationX(), pcbComponent.DM_FirstPinLocationY());

    public override double Rotation => pcbComponent!.DM_Rotation().AsAngle();

    public override string Layer => pcbComponent!.DM_Layer();

    public override IEnumerable<IBomRepositoryParameter> Parameters => parameters.Value;

    public override IEnumerable<IBomRepositoryParameter> ComponentParameters => componentParameters.Value;

    public override bool IsAlternateItem => false;

    public override IBomRepositoryComponent? Parent => null;

    /// <summary>
    /// A new, empty list for each instance; nothing here adds to it.
    /// </summary>
    public override IList<IBomRepositoryComponent> AlternateItems { get; } = new List<IBomRepositoryComponent>();

    public override THarnessObjectType? HarnessObjectType => (component as IHarnessComponent)?.DM_ObjectType();

    /// <summary>
    /// The component's own parameters, with the values its variation gives them.
    /// </summary>
    private List<IBomRepositoryParameter> ReadComponentParameters()
    {
        // Variations with an empty parameter name are ignored. Names are grouped ignoring case and
        // the last variation of a name wins, so entries for "value" and "Value" leave the second
        // one's varied value. Without a variation the map stays null and every parameter keeps its
        // own value.
        var variedValues = variation?.ParameterVariations()
            .Where(parameterVariation => !string.IsNullOrEmpty(parameterVariation.DM_ParameterName()))
            .GroupBy(parameterVariation => parameterVariation.DM_ParameterName(), StringComparer.OrdinalIgnoreCase)
            .ToDictionary(group => group.Key, group => group.Last().DM_VariedValue(), StringComparer.OrdinalIgnoreCase);

        var result = new List<IBomRepositoryParameter>();
        foreach (var parameter in component.Parameters())
        {
            var name = parameter.DM_Name();
            // The lookup ignores case too, so a variation of "value" replaces the value of the
            // parameter named "Value", while the name stays the component's own.
            var value = variedValues != null && variedValues.TryGetValue(name, out var variedValue) ? variedValue : parameter.DM_Value();
            result.Add(new RepositoryParameter(name, value, parameter.DM_Kind().ToBomParameterType(), BomParameterSource.SCH));
        }

        return result;
    }

    private List<IBomRepositoryParameter> ReadParameters()
    {
        var options = repository.Options;
        var result = new List<IBomRepositoryParameter>();

        // Sources are appended in a fixed order, and each entry is tagged with its source. The
        // same name can appear once per source, and the list keeps all of them.
        if (options.IncludeDocumentParameters)
        {
            var document = component.DM_OwnerDocument();
            if (document != null)
            {
                result.AddRange(document.Parameters().Select(p => new RepositoryParameter(p.DM_Name(), p.DM_Value(), p.DM_Kind().ToBomParameterType(), BomParameterSource.Document)));
            }
        }

        // For a varied component, the database row is read only when the options also allow it in
        // variations; the variation is passed on to the lookup.
        if (options.IncludeDbParameters && (variation == null || options.IncludeDbParametersInVariations))
        {
            var canceled = false;
            var tableLink = repository.DbLinkDataProvider.GetTableForPart(component, variation, ref canceled);
            if (tableLink != null)
            {
                // Fields not mapped to a parameter name are left out.
                result.AddRange(tableLink.FieldLinks()
                    .Where(field => !string.IsNullOrEmpty(field.GetParameterName()))
                    .Select(field => new RepositoryParameter(field.GetParameterName(), field.GetValue(), field.GetFieldType().ToBomParameterType(), BomParameterSource.DB)));
            }
        }

        // Reuses the lazily built component list, so its variation merge is not repeated.
        result.AddRange(ComponentParameters);

        // When the PCB component is the same object as the component, its parameters are already
        // in the list as SCH entries and are not added again.
        if (pcbComponent != null && !ReferenceEquals(pcbComponent, component))
        {
            result.AddRange(pcbComponent.Parameters().Select(p => new RepositoryParameter(p.DM_Name(), p.DM_Value(), p.DM_Kind().ToBomParameterType(), BomParameterSource.PCB)));
        }

        return result;
    }
}
