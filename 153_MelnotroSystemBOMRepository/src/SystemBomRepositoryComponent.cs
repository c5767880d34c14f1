/*
 * Presents one IBomItem as a BOM repository component. A few properties read the item directly,
 * while most look up a named entry in a parameter list built once from the item's own parameters.
 * Building that list is also what fills Variations and sets HasVariations, so both stay empty and
 * false until Parameters, or any property that reads it, has been accessed. Missing or unparseable
 * parameters fall back to an empty string or zero. A non-null Parent marks the object as an
 * alternate item.
 */
using System.Collections.ObjectModel;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;
using Melnotro.Dxp.Classes;
using RT_Workspace;

namespace Melnotro.SystemBOM.Repository;

public sealed class SystemBomRepositoryComponent : IBomRepositoryComponent
{
    /// <summary>
    /// Key prefix that marks per-variant quantity parameters; the text after its '@' is taken as
    /// the variant name.
    /// </summary>
    private const string VariantIndicator = "Quantity@";

    private readonly IBomItem component;
    /// <summary>
    /// Null until Parameters is first read; after that it holds the finished list and is not
    /// rebuilt.
    /// </summary>
    private List<IBomRepositoryParameter>? parameters = null;
    private readonly object parametersLock = new();
    private readonly List<IBomRepositoryComponent> alternateItems = new();
    /// <summary>
    /// Maps each variant name that has a nonzero quantity to this same object; it is filled only
    /// while the parameter list is being built.
    /// </summary>
    private readonly Dictionary<string, IBomRepositoryComponent> variations = new();

    public SystemBomRepositoryComponent(IBomRepository repository,
                                        IBomItem component,
                                        int index,
                                        IBomRepositoryComponent? parent = null)
    {
        Repository = repository;
        this.component = component;
        Index = index;
        Parent = parent;
    }

    public IBomRepositoryComponent? Parent { get; }

    public IBomRepository Repository { get; }

    public int Index { get; }

    public string ItemType => Parameters.FirstOrDefault(p => p.Name == "ItemType")?.Value ?? "";

    public string LogicalDesignator => component.Designator;

    /// <summary>
    /// Both designator properties return the item's single Designator value.
    /// </summary>
    public string PhysicalDesignator => component.Designator;

    public string PhysicalPath => Parameters.FirstOrDefault(p => p.Name == "PhysicalPath")?.Value ?? "";

    public string UniqueId => Parameters.FirstOrDefault(p => p.Name == "UniqueId")?.Value ?? "";

    public string UniqueIdName => component.UniqueIdName;

    public string UniqueIdPath => Parameters.FirstOrDefault(p => p.Name == "UniqueIdPath")?.Value ?? "";

    public string PartType => Parameters.FirstOrDefault(p => p.Name == "PartType")?.Value ?? "";

    public string LibraryReference => Parameters.FirstOrDefault(p => p.Name == "LibRef")?.Value ?? "";

    public string SourceLibraryName => Parameters.FirstOrDefault(p => p.Name == "SourceLibraryName")?.Value ?? "";

    public string Description => component.Description;

    public string OwnerDocumentPath => Parameters.FirstOrDefault(p => p.Name == "Document")?.Value ?? "";

    public string OwnerProjectPath => Parameters.FirstOrDefault(p => p.Name == "Project")?.Value ?? "";

    public IEnumerable<IBomRepositoryParameter> Parameters
    {
        get
        {
            // Thread-safe lazy initialization of parameters
            lock (parametersLock)
            {
                // ToList runs the whole iterator while the lock is held, including its updates to
                // variations and HasVariations, and ??= means only the first caller does this
                // work.
                parameters ??= GetComponentParameters().ToList();
            }
            return parameters;
        }
    }

    public string Variant => string.Empty;

    public string Footprint => Parameters.FirstOrDefault(p => p.Name == "Footprint")?.Value ?? "";

    public string Comment => component.Comment;

    public string DesignItemId => component.DesignItemId;

    public string LibraryIdentifier => component.LibraryName;

    /// <summary>
    /// True unless the Fitted parameter's text is exactly NotFitted; a missing parameter gives
    /// null, which differs from NotFitted, so the component counts as fitted.
    /// </summary>
    public bool IsFitted => Convert.ToBoolean(Parameters.FirstOrDefault(p => p.Name == "Fitted")?.Value != "NotFitted");

    public ICoordPoint? DesignatorLocation { get; }

    public ICoord? Height { get; }

    public string SubPartsUniqueIdNames => Parameters.FirstOrDefault(p => p.Name == "SubPartsUniqueNames")?.Value ?? "";

    /// <summary>
    /// Each integer property yields 0 when its parameter is missing (TryParse fails on null) or is
    /// not a valid integer; for example, Pins = "abc" gives PinCount 0.
    /// </summary>
    public int SubPartCount => int.TryParse(Parameters.FirstOrDefault(p => p.Name == "Sub-Parts")?.Value, out var value) ? value : 0;

    public int PinCount => int.TryParse(Parameters.FirstOrDefault(p => p.Name == "Pins")?.Value, out var value) ? value : 0;

    public int ModelCount => int.TryParse(Parameters.FirstOrDefault(p => p.Name == "Models")?.Value, out var value) ? value : 0;

    public int ComponentKind => int.TryParse(Parameters.FirstOrDefault(p => p.Name == "ComponentKind")?.Value, out var value) ? value : 0;

    public int ObjectKind => int.TryParse(Parameters.FirstOrDefault(p => p.Name == "ObjectKind")?.Value, out var value) ? value : 0;

    public int Quantity => int.TryParse(Parameters.FirstOrDefault(p => p.Name == "Quantity")?.Value, out var value) ? value : 0;

    public double Rotation => double.TryParse(Parameters.FirstOrDefault(p => p.Name == "Rotation")?.Value, out var value) ? value : 0;

    /// <summary>
    /// Reads the parameter whose name contains a space, which is a different key from the one
    /// ObjectKind parses.
    /// </summary>
    public string ObjectKindString => Parameters.FirstOrDefault(p => p.Name == "Object Kind")?.Value ?? "";

    public string VaultGuid => component.VaultGuid;

    public string ItemGuid => component.ItemGuid;

    public string RevisionGuid => component.RevisionGuid;

    public bool HasPcbParameters { get; }

    public ICoordPoint? ReferenceLocation { get; }

    public ICoordPoint? CenterLocation { get; }

    public ICoordPoint? FirstPinLocation { get; }

    public string Layer => Parameters.FirstOrDefault(p => p.Name == "Layer")?.Value ?? "";

    public bool HasVariations { get; private set; } = false;

    public IEnumerable<IBomRepositoryParameter> ComponentParameters => Enumerable.Empty<IBomRepositoryParameter>();

    /// <summary>
    /// Wraps the live dictionary without copying it, so a wrapper taken early also shows variants
    /// added once Parameters is built.
    /// </summary>
    public IReadOnlyDictionary<string, IBomRepositoryComponent> Variations => new ReadOnlyDictionary<string, IBomRepositoryComponent>(variations);

    public bool IsAlternateItem => Parent is not null;

    /// <summary>
    /// Returns the backing list itself, so additions made by callers change this component's
    /// alternates.
    /// </summary>
    public IList<IBomRepositoryComponent> AlternateItems => alternateItems;

    public THarnessObjectType? HarnessObjectType => null;

    private IEnumerable<IBomRepositoryParameter> GetComponentParameters()
    {
        foreach (var parameter in component.Parameters)
        {
            // A key such as Quantity@Assembly marks a variant. The first '@' is the one that ends
            // the prefix, so the name is Assembly, and Quantity@A@B gives A@B.
            if (parameter.Key.StartsWith(VariantIndicator))
            {
                var variant = parameter.Key[(parameter.Key.IndexOf('@') + 1)..];
                // The ContainsKey check lets repeated variant names pass without Add throwing;
                // variants whose quantity is 0 are left out.
                if (!variations.ContainsKey(variant))
                {
                    if (component.QuantityForVariant(variant) != 0)
                    {
                        variations.Add(variant, this);
                        HasVariations = true;
                    }
                }
            }

            // Every parameter is yielded, the Quantity@ ones included, and each is marked as
            // coming from DBLib.
            yield return new SystemBomRepositoryParameter(parameter, BomParameterSource.DBLib);
        }
    }
}
