/*
 * Connects the in-memory variant document with the host's project, schematic and library APIs.
 * Components are read from the project's flattened document and turned into Component models.
 * Those models are cached in the document's AvailableComponents under a trimmed unique id and file
 * name, then wrapped for the component list or for groups built from schematic sheets, sheet
 * symbols and component classes. Replacement parts come from the component-search dialog, are
 * loaded through the schematic server, are checked for pin compatibility and are copied into the
 * project's variant schematic library held in schLibrary. Initialize must run before saving,
 * importing, reporting, navigation or group building, because those paths read project or
 * sourceServerDoc. The exporter and importer carry the project round trip, and
 * conflictedComponents holds reported differences until they are marked resolved.
 */
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Metrics;
using System.Text;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Automation.Integration.SchematicDocuments;
using Melnotro.Dxp.Classes;
using Melnotro.VariantManager.Contracts.Arguments;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.CreationArguments;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.LibraryComponent;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.Loading;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.Reporting;
using Melnotro.VariantManager.Contracts.Integration;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.DataModel;
using Melnotro.VariantManager.DataModel.Objects;
using Melnotro.VariantManager.DataModel.Primitives.LibraryComponent;
using Melnotro.VariantManager.UI;
using Melnotro.VariantManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_ComponentSearch;
using RT_Library;
using RT_LibraryInterface;
using RT_Workspace;
using Rt_EDMS;
using IComponent = Melnotro.VariantManager.Contracts.DataModel.Objects.IComponent;
using IParameter = Melnotro.VariantManager.Contracts.DataModel.Objects.IParameter;

namespace Melnotro.VariantManager.Repositories;

internal class VariantManagerRepository : IVariantManagerRepository
{
    /// <summary>
    /// File name that SaveToTxt offers in the save dialog when the caller passes no file name.
    /// </summary>
    private const string DefaultTxtFileName = "TableContent";
    /// <summary>
    /// First two tab-separated header columns of the component export; SaveToTxt appends one column
    /// per variant name after them.
    /// </summary>
    private const string ComponentsHeader = "Component name\tDesignator";
    /// <summary>
    /// Header used by SaveParametersToTxt; variant names follow it in the same way as for
    /// components.
    /// </summary>
    private const string ParametersHeader = "Parameter name\tValue";
    /// <summary>
    /// Separates cells in report rows, style lists and headers. Builders put it before each
    /// appended cell and then trim its first character from both ends, so the leading delimiter
    /// from a loop is removed.
    /// </summary>
    private const string ParametersDelimiter = "|";
    /// <summary>
    /// Written in place of a null parameter value, and as the blank first cell of each parameter
    /// row in ShowReport.
    /// </summary>
    private const string EmptyParameterValue = " ";
    /// <summary>
    /// Cell text for a variant without a mapping when the component itself has no parameter of the
    /// row's name.
    /// </summary>
    private const string NoParameterParameterValue = "<no parameter>";
    /// <summary>
    /// Style applied to every cell of a component row; GetReportComponentStyles repeats it once per
    /// report column.
    /// </summary>
    private const string DefaultComponentStyleFormat = "background-color : #808080; color : #FFFFFF; font-weight : bolder;";
    /// <summary>
    /// Parameter rows use this style for their first two cells and DefaultParameterStyleFormat2 for
    /// every later cell.
    /// </summary>
    private const string DefaultParameterStyleFormat = "background-color : #FFFFFF";
    private const string DefaultParameterStyleFormat2 = "background-color : #F3F3E3";
    /// <summary>
    /// Number of fixed report columns (designator, document, parameter name) that come before the
    /// one column per variant.
    /// </summary>
    private const int DefaultColumnsCount = 3;

    public static readonly HashSet<string> SystemParameters = new(StringComparer.OrdinalIgnoreCase)
    {
        "User defined",
        "CurrentTime",
        "CurrentDate",
        "Time",
        "Date",
        "DocumentFullPathAndName",
        "DocumentName",
        "ModifiedDate",
        "ApprovedBy",
        "CheckedBy",
        "Author",
        "CompanyName",
        "DrawnBy",
        "Engineer",
        "Organization",
        "Address1",
        "Address2",
        "Address3",
        "Address4",
        "Title",
        "DocumentNumber",
        "Revision",
        "SheetNumber",
        "SheetTotal",
        "Rule",
        "ImagePath",
        "ConfigurationParameters",
        "ConfiguratorName",
        "VersionControl_RevNumber",
        "IsUserConfigurable",
        "ProjectName",
        "Application_BuildNumber",
        "VersionControl_ProjFolderRevNumber",
        "SPICEModelCache"
    };

    /// <summary>
    /// System parameters that may still be varied. CanParameterBeVaried and LoadPartParameters
    /// check this set case-insensitively, so a system parameter named "comment" gets CanBeVaried
    /// true while any other system parameter does not.
    /// </summary>
    public static readonly HashSet<string> VariedSystemParameters = new(StringComparer.OrdinalIgnoreCase)
    {
        "Description",
        "Comment",
        "Footprint"
    };

    /// <summary>
    /// Names whose value is picked from a set of entities rather than typed as text;
    /// GetParameterType turns only these into VariantParameterType.Entity.
    /// </summary>
    private static readonly HashSet<string> VariedEntitySystemParameters = new(StringComparer.OrdinalIgnoreCase)
    {
        "Footprint"
    };

    /// <summary>
    /// Conflicts keyed by component. AddComponentVariationDifference keeps only the first conflict
    /// for a component, and MarkDifferencesAsResolved empties the map.
    /// </summary>
    private readonly Dictionary<IVariantComponent, IConflictedComponent> conflictedComponents = new();

    private readonly IVariantsExporter exporter;
    private readonly IVariantsImporter importer;
    private readonly IAnalyticsMonitor analyticsMonitor;
    private readonly IMessenger messenger;

    /// <summary>
    /// Variant schematic library, loaded lazily from the project's variant library path by
    /// ImportFromProject or AddComponentToVariantLibrary. It stays null while that path is empty or
    /// the file does not exist.
    /// </summary>
    private ISch_Lib schLibrary;
    private IProject project;
    private IServerDocument sourceServerDoc;
    /// <summary>
    /// Drawing-style option passed to the exporter on save. ShowDrawingStyles replaces it with
    /// whatever the dialog returns, which may be null.
    /// </summary>
    private IVariantOption option;

    /// <summary>
    /// Orders designators and parameter names in ShowReport and SaveToFile.
    /// </summary>
    private AlphaNumericComparator alphaNumericComparator = new (StringComparison.CurrentCulture, false);

    /// <summary>
    /// Only stores the collaborators; project and document state arrive later through Initialize.
    /// </summary>
    public VariantManagerRepository(
        IVariantsExporter exporter,
        IVariantsImporter importer,
        IAnalyticsMonitor analyticsMonitor,
        IMessenger messenger)
    {
        this.analyticsMonitor = analyticsMonitor;
        this.exporter = exporter;
        this.importer = importer;
        this.messenger = messenger;
    }

    /// <summary>
    /// These properties expose shared static instances. SetVariantForComponent relies on this,
    /// because it recognises a fitted value by comparing it with FittedVariantValue.
    /// </summary>
    public IVariantValue AlternateVariantValue => VariantValue.AlternateValue;

    public IVariantValue NotFittedVariantValue => VariantValue.NotFitted;

    public IVariantValue FittedVariantValue => VariantValue.Fitted;

    public IOption FittedOption => Option.Fitted;

    public IOption CustomOption => Option.Custom;

    /// <summary>
    /// Maps the internal identifier kind to the host's kind. Any value outside the four named cases
    /// becomes eUnknown, and GetInternalKindByIdentifierKind maps back, so the four known kinds
    /// survive a round trip.
    /// </summary>
    public static TLibIdentifierKind GetIdentifierKindByInternalKind(LibraryIdentifierKind identifierKind)
    {
        switch (identifierKind)
        {
            case LibraryIdentifierKind.Alternate:
                return TLibIdentifierKind.eAlternate;
            case LibraryIdentifierKind.DBTable:
                return TLibIdentifierKind.eDBTable;
            case LibraryIdentifierKind.Managed:
                return TLibIdentifierKind.eManaged;
            case LibraryIdentifierKind.Simple:
                return TLibIdentifierKind.eSimple;
            default:
                return TLibIdentifierKind.eUnknown;
        }
    }

    /// <summary>
    /// Reverse of GetIdentifierKindByInternalKind; host kinds not listed map to
    /// LibraryIdentifierKind.Unknown.
    /// </summary>
    public static LibraryIdentifierKind GetInternalKindByIdentifierKind(TLibIdentifierKind identifierKind)
    {
        switch (identifierKind)
        {
            case TLibIdentifierKind.eAlternate:
                return LibraryIdentifierKind.Alternate;
            case TLibIdentifierKind.eDBTable:
                return LibraryIdentifierKind.DBTable;
            case TLibIdentifierKind.eManaged:
                return LibraryIdentifierKind.Managed;
            case TLibIdentifierKind.eSimple:
                return LibraryIdentifierKind.Simple;
            default:
                return LibraryIdentifierKind.Unknown;
        }
    }

    /// <summary>
    /// Only names in VariedEntitySystemParameters give Entity, compared ignoring case. "FOOTPRINT"
    /// therefore gives Entity and "Value" gives String.
    /// </summary>
    public static VariantParameterType GetParameterType(string parameterName)
    {
        return !VariedEntitySystemParameters.Contains(parameterName)
            ? VariantParameterType.String
            : VariantParameterType.Entity;
    }

    /// <summary>
    /// Walks the first-level implementation children of the symbol and returns the model name of
    /// the first one that is current and whose model type is PCBLIB or PCADLIB, ignoring case. It
    /// returns an empty string for a null symbol or when nothing matches.
    /// </summary>
    public static string GetFootprint(ISch_Component schComponent)
    {
        if (schComponent == null)
        {
            return string.Empty;
        }

        // The iterator belongs to the symbol and is released in the finally block, so the early
        // return inside the loop still destroys it.
        var iterator = schComponent.SchIterator_Create();
        try
        {
            var objectSet = new TObjectSet(TObjectId.eImplementation);
            iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
            iterator.AddFilter_ObjectSet(ref objectSet);

            var implementation = iterator.FirstSchObject() as ISch_Implementation;
            while (implementation is { })
            {
                if (implementation.GetState_IsCurrent()
                    && (string.Equals(implementation.GetState_ModelType(), "PCBLIB", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(implementation.GetState_ModelType(), "PCADLIB", StringComparison.CurrentCultureIgnoreCase)))
                {
                    return implementation.GetState_ModelName();
                }

                implementation = iterator.NextSchObject() as ISch_Implementation;
            }
        }
        finally
        {
            schComponent.SchIterator_Destroy(ref iterator);
        }

        return string.Empty;
    }

    /// <summary>
    /// A user parameter can always be varied; a system parameter only when its name is in
    /// VariedSystemParameters. A null name is treated as empty, which is not in that set.
    /// </summary>
    private static bool CanParameterBeVaried(RT_Workspace.IParameter parameter)
    {
        var parameterName = parameter.DM_Name() ?? string.Empty;

        return !parameter.DM_IsSystemParameter()
               || VariedSystemParameters.Contains(parameterName);
    }

    /// <summary>
    /// Collects the document's components in index order and skips inferred objects, so only
    /// components placed in the design are returned.
    /// </summary>
    internal static IList<RT_Workspace.IComponent> GetComponentsFromDocument(IDocument document)
    {
        var components = new List<RT_Workspace.IComponent>();

        var count = document.DM_ComponentCount();
        for (var i = 0; i < count; i++)
        {
            var component = document.DM_Components(i);
            if (!component.DM_IsInferredObject())
            {
                components.Add(component);
            }
        }

        return components;
    }

    /// <summary>
    /// If the id starts with the prefix, every occurrence of the prefix is replaced by a single
    /// backslash. "$$$\ABC" becomes "\ABC", and an id without the prefix is returned unchanged.
    /// </summary>
    private static string TrimUniqueIdIfRequired(string identity)
    {
        const string toTrim = @"$$$\";
        return !identity.StartsWith(toTrim) ? identity : identity.Replace(toTrim, @"\");
    }

    /// <summary>
    /// Each component goes through AddComponentToGroupImpl, so groups built from different sources
    /// share the cached Component models.
    /// </summary>
    internal static void AddComponentsToGroup(
        VariantManagerDocument documentInternal,
        IList<RT_Workspace.IComponent> documentComponents,
        Group newGroup,
        IDocument schDocument)
    {
        foreach (var component in documentComponents)
        {
            AddComponentToGroupImpl(documentInternal, newGroup, component, schDocument);
        }
    }

    /// <summary>
    /// The model comes from the document cache, and a new GroupComponent wraps it for this group. A
    /// component that is in both a sheet group and a class group therefore shares one Component
    /// instance.
    /// </summary>
    private static void AddComponentToGroupImpl(
        VariantManagerDocument documentInternal,
        Group newGroup,
        RT_Workspace.IComponent component,
        IDocument document)
    {
        var internalComponent = AddComponentToDocumentImpl(documentInternal, component, document);

        var groupComponent = new GroupComponent(internalComponent);
        newGroup.AddComponent(groupComponent);
    }

    /// <summary>
    /// Returns the cached model for the pair (trimmed unique id, source file name), or builds one
    /// with GetComponentModel and caches it. A later call for the same component and file gets the
    /// same instance back.
    /// </summary>
    internal static Component AddComponentToDocumentImpl(
        VariantManagerDocument document,
        RT_Workspace.IComponent component,
        IDocument sourceDoc)
    {
        var documentName = sourceDoc.DM_FileName();
        // Trimming makes ids with and without the prefix produce the same cache key.
        var designatorTrimmedId = TrimUniqueIdIfRequired(component.DM_UniqueId());

        var key = ValueTuple.Create(designatorTrimmedId, documentName);

        Component internalComponent;
        if (document.AvailableComponents.TryGetValue(key, out var cachedComponent))
        {
            internalComponent = (Component)cachedComponent;
        }
        else
        {
            internalComponent = GetComponentModel(sourceDoc, component);
            // Add cannot collide here, because the key was just found to be absent.
            document.AvailableComponents.Add(key, internalComponent);
            var keyTuple = ValueTuple.Create(designatorTrimmedId, documentName);
            document.AvailableComponents.TryAdd(keyTuple, internalComponent);
        }

        return internalComponent;
    }

    /// <summary>
    /// Returns the first library symbol that matches the search fields, or null when the library is
    /// null or nothing matches. All comparisons are ordinal and ignore case, and a null search
    /// field is compared as an empty string.
    /// </summary>
    internal static ISch_Component TryGetComponentFromAlternateLibrary(ISch_Lib? schLib,
        ComponentSearchFields searchFields, bool isManaged)
    {
        if (schLib == null)
        {
            return null;
        }

        var iterator = schLib.SchLibIterator_Create();
        try
        {
            var objectSet = new TObjectSet(TObjectId.eSchComponent);
            iterator.AddFilter_ObjectSet(ref objectSet);
            var symbol = iterator.FirstSchObject() as ISch_Component;
            while (symbol is not null)
            {
                // Managed lookups match on vault, item and revision GUIDs only; when all three
                // agree the loop breaks before the design-item, library-name and table checks
                // below.
                if (isManaged)
                {
                    if (!string.Equals(searchFields.VaultGUID ?? string.Empty, symbol.GetState_VaultGUID(),
                            StringComparison.OrdinalIgnoreCase))
                    {
                        symbol = iterator.NextSchObject() as ISch_Component;
                        continue;
                    }

                    if (!string.Equals(searchFields.ItemGUID ?? string.Empty, symbol.GetState_ItemGUID(),
                            StringComparison.OrdinalIgnoreCase))
                    {
                        symbol = iterator.NextSchObject() as ISch_Component;
                        continue;
                    }

                    if (!string.Equals(searchFields.RevisionGUID ?? string.Empty, symbol.GetState_RevisionGUID(),
                            StringComparison.OrdinalIgnoreCase))
                    {
                        symbol = iterator.NextSchObject() as ISch_Component;
                        continue;
                    }

                    break;
                }

                // Unmanaged lookups require the design item id, the source library name and the
                // database table name all to match.
                if (!string.Equals(searchFields.DesignItemId ?? string.Empty, symbol.GetState_DesignItemId(),
                        StringComparison.OrdinalIgnoreCase))
                {
                    symbol = iterator.NextSchObject() as ISch_Component;
                    continue;
                }

                if (!string.Equals(searchFields.SourceLibraryName ?? string.Empty, symbol.GetState_SourceLibraryName(),
                        StringComparison.OrdinalIgnoreCase))
                {
                    symbol = iterator.NextSchObject() as ISch_Component;
                    continue;
                }

                if (!string.Equals(searchFields.DatabaseTableName ?? string.Empty, symbol.GetState_DatabaseTableName(),
                        StringComparison.OrdinalIgnoreCase))
                {
                    symbol = iterator.NextSchObject() as ISch_Component;
                    continue;
                }

                break;
            }

            // Here symbol is either the match found by a break or null after the iterator ran out.
            return symbol;
        }
        finally
        {
            schLib.SchIterator_Destroy(ref iterator);
        }
    }

    /// <summary>
    /// Adds Description from the symbol first, then one new Parameter for each first-level
    /// parameter of the symbol, copying its name, text and system flag. CanBeVaried follows the
    /// same rule as CanParameterBeVaried.
    /// </summary>
    internal static void LoadPartParameters(ISch_Component? schComponent, VariantValue newValue)
    {
        if (schComponent == null)
        {
            return;
        }

        newValue.AddParameter(new Parameter("Description", schComponent.GetState_ComponentDescription()));

        foreach (var parameter in GetAllParameters(schComponent))
        {
            var duplicateParameter = new Parameter(parameter.GetState_Name(), parameter.GetState_Text());
            duplicateParameter.IsSystemParameter = parameter.GetState_IsSystemParameter();
            duplicateParameter.CanBeVaried = !parameter.GetState_IsSystemParameter() ||
                                             VariedSystemParameters.Contains(duplicateParameter.Name);
            newValue.AddParameter(duplicateParameter);
        }
    }

    /// <summary>
    /// Builds the Footprint entity parameter for a new value. The value is newValue.FootprintName
    /// when that is set; otherwise it is the model name of the current PCBLIB implementation, then
    /// the first one, then null. The choices are every PCBLIB model name on the symbol.
    /// </summary>
    internal static void LoadFootprintParameter(ISch_Component? schComponent, VariantValue newValue, IComponent sourceComponent)
    {
        // A null symbol gives no implementations, so the parameter gets a null value unless
        // FootprintName is set, and no choices.
        var footprints = schComponent is null
            ? new List<ISch_Implementation>()
            : GetAllImplementations(schComponent).ToList();
        Parameter parameter;
        if (string.IsNullOrEmpty(newValue.FootprintName))
        {
            var currentFootprint = footprints.FirstOrDefault(footprint => footprint.GetState_IsCurrent()) ?? footprints.FirstOrDefault();

            parameter = new Parameter("Footprint", currentFootprint?.GetState_ModelName())
            {
                Type = VariantParameterType.Entity,
            };
        }
        else
        {
            parameter = new Parameter("Footprint", newValue.FootprintName)
            {
                Type = VariantParameterType.Entity
            };
        }

        foreach (var schImplementation in footprints)
        {
            if (schImplementation is null)
            {
                continue;
            }

            var footprint = schImplementation.GetState_ModelName();
            // AvailableEntityValues is a HashSet, so a model name listed by two implementations is
            // kept once.
            parameter.AvailableEntityValues.Add(footprint);
        }

        newValue.AddParameter(parameter);

        // IsSameFootprint is only recalculated when a source component is given; otherwise the
        // value keeps its current flag.
        if (sourceComponent is not null)
        {
            newValue.IsSameFootprint = IsSameFootprint(sourceComponent, newValue);
        }
    }

    /// <summary>
    /// False when the source has no footprint; otherwise an ordinal comparison that ignores case,
    /// so "SOIC8" and "soic8" count as the same.
    /// </summary>
    private static bool IsSameFootprint(IComponent sourceComponent, VariantValue newValue)
    {
        return !string.IsNullOrEmpty(sourceComponent.FootprintName) &&
               string.Equals(sourceComponent.FootprintName, newValue.FootprintName, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Lazy sequence of first-level implementations whose model type is PCBLIB, ignoring case. The
    /// finally block runs only when enumeration ends or the enumerator is disposed, so callers
    /// consume it with ToList or foreach to release the iterator.
    /// </summary>
    private static IEnumerable<ISch_Implementation> GetAllImplementations(ISch_Component component)
    {
        var iterator = component.SchIterator_Create();
        try
        {
            var objectSet = new TObjectSet(TObjectId.eImplementation);
            iterator.AddFilter_ObjectSet(ref objectSet);
            iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);

            var implementation = iterator.FirstSchObject() as ISch_Implementation;
            while (implementation is {})
            {
                if (implementation.GetState_ModelType()?.Equals("PCBLIB", StringComparison.OrdinalIgnoreCase) ?? false)
                {
                    yield return implementation;
                }

                implementation = iterator.NextSchObject() as ISch_Implementation;
            }
        }
        finally
        {
            component.SchIterator_Destroy(ref iterator);
        }
    }

    /// <summary>
    /// Builds a Component from a workspace component: identity, designators, paths and description
    /// first, then library fields from whichever library interface the object implements, then its
    /// parameters.
    /// </summary>
    internal static Component? GetComponentModel(IDocument sourceDoc, RT_Workspace.IComponent component)
    {
        var documentName = sourceDoc.DM_FileName();
        var id = TrimUniqueIdIfRequired(component.DM_UniqueId());
        var designator = component.DM_PhysicalDesignator();
        var comment = component.DM_Comment();
        var newComponent =
            new Component(id, comment, designator);

        newComponent.Description = component.DM_Description();
        newComponent.SourceDocumentName = documentName;
        newComponent.UniqueIdPath = component.DM_UniqueIdPath();
        newComponent.LogicalDesignator = component.DM_LogicalDesignator();
        newComponent.PhysicalPath = component.DM_PhysicalPath();

        // Order of the cases matters: an object implementing both interfaces takes the
        // IComponentLibraryLink branch.
        switch (component)
        {
            case IComponentLibraryLink libraryLink:
                newComponent.DesignItemId = libraryLink.DM_DesignItemID();
                newComponent.VaultGuid = libraryLink.DM_VaultGUID();
                newComponent.ItemGuid = libraryLink.DM_ItemGUID();
                newComponent.FootprintName = libraryLink.DM_Footprint();
                newComponent.RevisionGuid = libraryLink.DM_RevisionGUID();
                newComponent.SymbolReference = libraryLink.DM_SymbolReference();
                newComponent.LibraryIdentifier = libraryLink.DM_LibraryIdentifier();
                // For library links the managed flag comes from the link itself; in the
                // IPartProperties branch it is derived from a non-empty vault GUID instead.
                newComponent.IsManaged = libraryLink.DM_IsLinkedToVault();
                newComponent.SourceLibraryName = libraryLink.DM_SourceLibraryName();
                newComponent.UseLibraryName = !string.IsNullOrEmpty(newComponent.SourceLibraryName);
                newComponent.DatabaseTableName = libraryLink.DM_DatabaseTableName();
                newComponent.UseDBTableName = !string.IsNullOrEmpty(newComponent.DatabaseTableName);
                newComponent.SourceDocumentName = sourceDoc.DM_FileName();
                newComponent.LibraryIdentifierKind =
                    GetInternalKindByIdentifierKind(libraryLink.DM_LibIdentifierKind());
                newComponent.IsSameFootprint = libraryLink.DM_IsSameFootprint();
                break;

            case IPartProperties partleProperties:
                newComponent.DesignItemId = partleProperties.DM_DesignItemID();
                newComponent.VaultGuid = partleProperties.DM_VaultGUID();
                newComponent.ItemGuid = partleProperties.DM_ItemGUID();
                newComponent.FootprintName = component.DM_Footprint();
                newComponent.RevisionGuid = partleProperties.DM_RevisionGUID();
                newComponent.SymbolReference = partleProperties.DM_SymbolReference();
                newComponent.LibraryIdentifier = partleProperties.DM_LibraryIdentifier();
                newComponent.LibraryIdentifierKind =
                    GetInternalKindByIdentifierKind(partleProperties.DM_LibIdentifierKind());
                newComponent.IsManaged = !string.IsNullOrEmpty(newComponent.VaultGuid);
                newComponent.SourceLibraryName = component.DM_SourceLibraryName();
                newComponent.UseLibraryName = !string.IsNullOrEmpty(newComponent.SourceLibraryName);
                newComponent.DatabaseTableName = component.DM_DatabaseTableName();
                newComponent.UseDBTableName = !string.IsNullOrEmpty(newComponent.DatabaseTableName);
                newComponent.SourceDocumentName = sourceDoc.DM_FileName();
                break;
        }

        var parametersCount = component.DM_ParameterCount();
        for (var j = 0; j < parametersCount; j++)
        {
            var parameter = component.DM_Parameters(j);
            var key = parameter.DM_Name();
            var value = parameter.DM_RawText();
            // A parameter with neither name nor text is dropped. One with text but no name is kept
            // under the name "<empty>", so its value is not lost.
            if (key == null && value == null)
            {
                continue;
            }

            if (key == null)
            {
                key = "<empty>";
            }

            // The type is taken from the name, so a parameter named Footprint becomes an Entity
            // parameter.
            var newParameter = new Parameter(key, value, GetParameterType(key));
            newParameter.IsSystemParameter = parameter.DM_IsSystemParameter();
            newParameter.CanBeVaried = CanParameterBeVaried(parameter);
            newComponent.AddParameter(newParameter);
        }

        return newComponent;
    }

    /// <summary>
    /// Lazy sequence of first-level parameters. For a null group it yields nothing and creates no
    /// iterator; otherwise the iterator is created on first MoveNext and destroyed when enumeration
    /// ends or is disposed.
    /// </summary>
    internal static IEnumerable<ISch_Parameter> GetAllParameters(ISch_ParametrizedGroup? parametrizedGroup)
    {
        if (parametrizedGroup is null)
        {
            yield break;
        }

        var iterator = parametrizedGroup.SchIterator_Create();
        try
        {
            var objectSet = new TObjectSet(TObjectId.eParameter);
            iterator.AddFilter_ObjectSet(ref objectSet);
            iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);

            var parameter = iterator.FirstSchObject() as ISch_Parameter;
            while (parameter != null)
            {
                yield return parameter;

                parameter = iterator.NextSchObject() as ISch_Parameter;
            }
        }
        finally
        {
            parametrizedGroup.SchIterator_Destroy(ref iterator);
        }
    }

    /// <summary>
    /// Finds the open editor for the library file, sets its modified flag so the save is carried
    /// out, saves it in the "PCBPROJECTVARIANTS" format and then clears the flag. A null library or
    /// a library with no editor is left alone.
    /// </summary>
    internal static void SaveProjectVariantLibrary(ISch_Lib? library)
    {
        if (library is null)
        {
            return;
        }

        var editor = DxpHelper.GetDocumentByPath(library.GetState_DocumentName());
        editor?.SetModified(true);
        editor?.DoFileSave("PCBPROJECTVARIANTS");
        if (editor is null)
        {
            return;
        }

        editor.SetModified(false);
    }

    /// <summary>
    /// The symbol is made global through the project's data model when one exists, and then added
    /// to the library.
    /// </summary>
    public static void AddSchComponentToAlternateLibrary(IProject project, ISch_Lib schLib, ISch_Component alternateComponent)
    {
        var dataModel = project.DM_DataModel();
        dataModel?.MakeGlobal(alternateComponent);
        schLib.AddSchComponent(alternateComponent);
    }

    /// <summary>
    /// Read from the global each time it is used, so it reflects the server available at the moment
    /// of the call.
    /// </summary>
    private ISch_ServerInterface SchServer => SCH.GlobalVars.SchServer;

    /// <summary>
    /// Casts with as: an argument of another type leaves the matching field null rather than
    /// throwing.
    /// </summary>
    public void Initialize(object sourceProject, object serverDoc)
    {
        this.Initialize(sourceProject as IProject, serverDoc as IServerDocument);
    }

    private void Initialize(IProject sourceProject, IServerDocument serverDoc)
    {
        this.project = sourceProject;
        this.sourceServerDoc = serverDoc;
    }

    /// <summary>
    /// Does nothing unless the source server document is modified. Otherwise the variant library is
    /// saved before the exporter writes the document and the current drawing-style option into the
    /// project.
    /// </summary>
    public void SaveToProject(IVariantManagerDocument document)
    {
        if (!this.sourceServerDoc.GetModified())
            return;

        SaveProjectVariantLibrary(this.schLibrary);
        this.exporter.ExportToProject(document, this.project, this.option);
    }

    /// <summary>
    /// Loads the variant library on first use if its file exists, then lets the importer fill the
    /// document, passing a library that may still be null. The importer's modified flag is copied
    /// after the call so callers can read it through WasDataModifiedOnImport.
    /// </summary>
    public IGroupSelectedOptionMap ImportFromProject(IVariantManagerDocument document)
    {
        if (this.schLibrary is null)
        {
            var variantSchLibPath = this.project.DM_GetVariantSchLibrary();
            if (schLibrary is null && !string.IsNullOrEmpty(variantSchLibPath))
            {
                if (File.Exists(variantSchLibPath))
                {
                    this.schLibrary = DxpHelper.GetSchematicLibraryByPath(variantSchLibPath);
                }
            }
        }

        var result = this.importer.ImportFromProject(document, this.project, this.schLibrary, false);
        this.WasDataModifiedOnImport = this.importer.WasDataModifiedOnImport;
        return result;
    }

    public bool WasDataModifiedOnImport { get; private set; }

    /// <summary>
    /// Turns the component's current fitted part into an Alternate value that copies all of its
    /// library identity fields. OriginalVariationKind is Fitted and IsSameFootprint is true,
    /// because the footprint is unchanged. The value replaces or adds the mapping for the variant,
    /// both objects are marked dirty, and the component's own parameters are added to the value.
    /// </summary>
    public IVariantValue CreateAlternateFittedPart(IVariantComponent component, IVariant variant)
    {
        //we put Fitted part to alternate list, so we can replace it inside the dialog
        VariantValue newValue = new VariantValue(component.Identity, VariationKind.Alternate)
        {
            Name = component.Component.DesignItemId,
            DatabaseTableName = component.Component.DatabaseTableName,
            Description = component.Component.Description,
            DesignItemId = component.Component.DesignItemId,
            Designator = component.Component.Designator,
            FootprintName = component.Component.FootprintName,
            IsManaged = component.Component.IsManaged,
            ItemGuid = component.Component.ItemGuid,
            LibraryIdentifier = component.Component.LibraryIdentifier,
            IsSameFootprint = true,
            LibraryIdentifierKind = component.Component.LibraryIdentifierKind,
            RevisionGuid = component.Component.RevisionGuid,
            SourceDocumentName = component.Component.SourceDocumentName,
            SourceLibraryName = component.Component.SourceLibraryName,
            SymbolReference = component.Component.SymbolReference,
            UseDBTableName = component.Component.UseDBTableName,
            UseLibraryName = component.Component.UseLibraryName,
            VaultGuid = component.Component.VaultGuid,
            OriginalFootprintName = component.Component.FootprintName,
            OriginalVariationKind = VariationKind.Fitted,
            IsDirty = true
        };

        // The cast needs the concrete VariantComponent; another IVariantComponent implementation
        // throws InvalidCastException here.
        var baseComp = (VariantComponent)component;

        if (component.VariantToPartMapping.ContainsKey(variant))
        {
            baseComp.VariantToPartMapping[variant] = newValue;
        }
        else
        {
            baseComp.VariantToPartMapping.Add(variant, newValue);
        }

        baseComp.IsDirty = true;

        var internalValue = newValue;
        // Clears any parameters already on the value so that it ends up holding exactly the
        // component's parameter list.
        internalValue.ClearParameters();

        foreach (var parameter in component.Component.Parameters)
        {
            internalValue.AddParameter(parameter);
        }

        return newValue;
    }

    public IParameter GetParameterByName(IVariantValue variantValue, string parameterName)
    {
        var value = (VariantValue)variantValue;
        return value.GetParameterByName(parameterName);
    }

    /// <summary>
    /// Returns the parameter's cached footprint choices when it has them. Otherwise it loads the
    /// symbol by library identifier and design item id and stores the PCBLIB model names in a new
    /// case-insensitive set on the parameter. If the symbol cannot be loaded it returns an empty
    /// set without storing it, so a later call tries again.
    /// </summary>
    public HashSet<string> GetParameterEntities(IComponent component, IParameter parameter)
    {
        if (parameter.AvailableEntityValues is not null)
        {
            return parameter.AvailableEntityValues;
        }

        var schComponent = SchServer?.LoadComponent(
            TLibIdentifierKind.eUnknown,
            component.LibraryIdentifier,
            component.DesignItemId);

        if (schComponent is null)
        {
            return new HashSet<string>();
        }

        var parameterInternal = (Parameter)parameter;

        var allParameters = GetAllImplementations(schComponent);
        parameterInternal.AvailableEntityValues = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var schImplementation in allParameters)
        {
            if (parameterInternal.AvailableEntityValues.Contains(schImplementation.GetState_ModelName())) { continue; }
            parameterInternal.AvailableEntityValues.Add(schImplementation.GetState_ModelName());
        }

        return parameter.AvailableEntityValues;
    }

    public void ShowProperties(bool forceFocus)
    {
        DxpHelper.DisplayPropertiesPanel(forceFocus);
    }

    /// <summary>
    /// A null option removes the variant's mapping. Otherwise any existing entry is removed and the
    /// new one added, which has the effect of replacing it.
    /// </summary>
    public void SetOptionForVariantComponent(IVariantComponent component, IVariant variant, IOption groupOption)
    {
        var internalComponent = (VariantComponent)component;
        if (groupOption == null)
        {
            internalComponent.VariantToOptionMapping.Remove(variant);
            return;
        }

        if (internalComponent.VariantToOptionMapping.ContainsKey(variant))
        {
            internalComponent.VariantToOptionMapping.Remove(variant);
        }

        internalComponent.VariantToOptionMapping.Add(variant, groupOption);
    }

    public void SetOverwriteSchematicSymbolForVariant(IVariant variant, bool value)
    {
        ((Variant)variant).OverwriteSchematicSymbol = value;
    }

    public void SetOverwritePcbFootprintForVariant(IVariant variant, bool value)
    {
        ((Variant)variant).OverwritePcbFootprint = value;
    }

    public void SetAllowForFabricationOutputsForVariant(IVariant variant, bool value)
    {
        ((Variant)variant).AllowForFabricationOutputs = value;
    }

    public void SetAllowForPasteMaskForVariant(IVariant variant, bool value)
    {
        ((Variant)variant).AllowForPasteMask = value;
    }

    /// <summary>
    /// Reads a host feature flag; when the flag is absent the default is false, so the paste-mask
    /// setting is hidden.
    /// </summary>
    public bool GetIsPasteMaskForVariantsAvailable()
    {
        var internalOptions = DXP.GlobalVars.Client.GetInternalOptions();
        const string variantShowPasteMask = "PCB.PasteMask.OutputForVariants";
        var showIt = internalOptions.ReadFeatureBoolean(variantShowPasteMask, false);
        return showIt;
    }

    /// <summary>
    /// Tracks the counts of variants and groups and the largest option count in any group. The
    /// Count guard is needed because Max throws on an empty sequence; with no groups the value
    /// reported is 0.
    /// </summary>
    public void ReportAnalytic(IVariantManagerDocument document)
    {
        if (document == null) { return; }

        var maxOptionsCount = 0;
        if (document.Groups.Count > 0)
        {
            maxOptionsCount = document.Groups.Max(x => x.Options.Count);
        }

        this.analyticsMonitor.TrackValue("SCH.NewVariantManager.VariantsCount", document.Variants.Count);
        this.analyticsMonitor.TrackValue("SCH.NewVariantManager.GroupsCount", document.Groups.Count);
        this.analyticsMonitor.TrackValue("SCH.NewVariantManager.MaxOptionsCount", maxOptionsCount);
    }

    /// <summary>
    /// If a group with the same identity and kind already exists, that group is returned and the
    /// argument is not added, so callers should use the returned instance.
    /// </summary>
    public IGroup AddGroup(IVariantManagerDocument document, IGroup group)
    {
        var internalDocument = (VariantManagerDocument)document;
        var foundedGroup = document.Groups.FirstOrDefault(groupItem => groupItem.Identity == group.Identity && groupItem.Kind == group.Kind);

        if (foundedGroup != null)
        {
            return foundedGroup;
        }

        internalDocument.AddGroup(group);
        return group;
    }

    /// <summary>
    /// Returns false for a null group, for a name that matches the current one ignoring case (so
    /// "Power" to "POWER" is rejected), or for a name already used by any group. Otherwise it
    /// renames the group and returns true.
    /// </summary>
    public bool RenameGroup(IVariantManagerDocument document, IGroup group, string newName)
    {
        if (group is null)
        {
            return false;
        }

        if (string.Equals(group.Name, newName, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        var groupExists = document.Groups.Any(curGroup => string.Equals(curGroup.Name, newName, StringComparison.OrdinalIgnoreCase));
        if (groupExists)
        {
            return false;
        }

        var internalGroup = (Group)group;
        internalGroup.Name = newName;
        return true;
    }

    public bool DeleteGroup(IVariantManagerDocument document, IGroup group)
    {
        if (group is null)
        {
            return false;
        }

        var internalDocument = (VariantManagerDocument)document;

        return internalDocument.RemoveGroup(group);
    }

    /// <summary>
    /// Rejects a name already used by any option in the group. The option's own name counts too, so
    /// renaming "A" to "a" returns false.
    /// </summary>
    public bool RenameOption(IGroup group, IOption groupOption, string newName)
    {
        if (group is null || groupOption is null)
        {
            return false;
        }

        var optionExists = group.Options.Any(curOption => string.Equals(curOption.Name, newName, StringComparison.OrdinalIgnoreCase));
        if (optionExists)
        {
            return false;
        }

        var internalOption = (Option)groupOption;
        internalOption.Name = newName;
        return true;
    }

    /// <summary>
    /// First group whose name matches ignoring case, or null.
    /// </summary>
    public IGroup? GetGroupByName(IVariantManagerDocument document, string value)
    {
        return document.Groups.FirstOrDefault(group => string.Equals(group.Name, value, StringComparison.OrdinalIgnoreCase));
    }

    public IOption AddOption(IGroup groupModel, string name, GroupVariationKind variationKind)
    {
        var newOption = new Option(name, variationKind);
        var internalGroup = (Group)groupModel;
        internalGroup.AddOption(newOption);
        return newOption;
    }

    /// <summary>
    /// Returns null for a null group; otherwise the first option whose name matches ignoring case.
    /// </summary>
    public IOption? GetOptionByName(IGroup? group, string value)
    {
        return group is null ? null : group.Options.FirstOrDefault(opt => string.Equals(opt.Name, value, StringComparison.OrdinalIgnoreCase));
    }

    public bool DeleteOption(IGroup groupModel, IOption groupOption)
    {
        var internalGroup = (Group)groupModel;

        return internalGroup.RemoveOption(groupOption);
    }

    /// <summary>
    /// A new array on each call, holding only the shared Fitted option.
    /// </summary>
    public IReadOnlyCollection<IOption> GetPredefinedOptions()
    {
        return new[]
        {
            Option.Fitted,
        };
    }

    /// <summary>
    /// The three shared part values, in a new array on each call.
    /// </summary>
    public IReadOnlyCollection<IVariantValue> GetPartsOptions()
    {
        return new[]
        {
            VariantValue.Fitted,
            VariantValue.NotFitted,
            VariantValue.AlternateValue,
        };
    }

    /// <summary>
    /// Overwrites the value for an option that is already mapped, or adds a new entry.
    /// </summary>
    public void SetOptionVariantForComponent(IGroupComponent component, IOption groupOption, IVariantValue value)
    {
        var groupComponent = (GroupComponent)component;
        if (component.OptionToVariantPartMapping.ContainsKey(groupOption))
        {
            groupComponent.Mapping[groupOption] = value;
            return;
        }

        groupComponent.Mapping.Add(groupOption, value);
    }

    /// <summary>
    /// An option with no mapping reads as the shared Fitted value rather than null.
    /// </summary>
    public IVariantValue GetOptionVariantForComponent(IGroupComponent component, IOption option)
    {
        if (!component.OptionToVariantPartMapping.ContainsKey(option))
        {
            var oldValue = VariantValue.Fitted;
            return oldValue;
        }

        return component.OptionToVariantPartMapping[option];
    }

    /// <summary>
    /// Only managed components are navigated; the command carries the component's vault and
    /// revision GUIDs.
    /// </summary>
    public void NavigateToExplorer(IComponent component)
    {
        if (!component.IsManaged)
        {
            return;
        }

        var navigateParameters = $"VaultGUID={component.VaultGuid}&RevisionGUID={component.RevisionGuid}&Plugin=Folders";
        DXP.Utils.MessageRouterSendCommandToModule("VaultExplorer:Navigate", navigateParameters);
    }

    /// <summary>
    /// Opens the component-search dialog for the source and builds an Alternate value from the
    /// chosen part. It returns null when search is unavailable, the dialog is cancelled, or a
    /// managed part's vault is missing, disabled or lacks the revision. It returns
    /// VariantValue.EmptyValue when the pin check is declined.
    /// </summary>
    public IVariantValue ReplacePart(
        IComponent sourceComponent,
        IVariantValue variantValue,
        bool checkPinCompatibility = true)
    {
        var componentSearch = EDP.Utils.GetComponentSearch();
        if (componentSearch is null)
        {
            return null;
        }

        if (!OpenComponentSearchDialog(sourceComponent, componentSearch, out var componentResult))
        {
            return null;
        }

        var libraryInterface = EDP.Utils.GetLibraryInterface();

        // A managed result needs an installed, enabled vault and a revision found by GUID before
        // GetManagedVariant can load the part.
        if (componentResult.IsManaged)
        {
            var vault = EDP.Utils.GetVaultManager()
                .GetInstalledVaultByGUID(componentResult.ManagedComponent.VaultGUID);
            if (vault is null || !vault.GetEnabled())
            {
                MessageBox.ShowWarning(Resources.Notification_Warninig_ComponentDoesntHaveSymbol,
                    "Warning");
                return null;
            }

            var libraryComponent = componentResult.ManagedComponent;
            var revision = vault.ItemRevisionByGUID(libraryComponent.ItemRevision.GetGUID());
            if (revision is null)
            {
                MessageBox.ShowWarning(Resources.Notification_Warninig_ComponentDoesntHaveSymbol,
                    "Warning");
                return null;
            }

            return GetManagedVariant(
                sourceComponent, libraryInterface, vault, revision, libraryComponent, checkPinCompatibility);
        }

        return GetUnmanagedVariant(sourceComponent, componentResult, libraryInterface, checkPinCompatibility);
    }

    /// <summary>
    /// A managed source is searched by vault, item and revision GUIDs plus footprint. Any other
    /// source, including null, is searched by design item id and library identifier. The result is
    /// true when the user picks a part.
    /// </summary>
    private bool OpenComponentSearchDialog(IComponent sourceComponent, IComponentSearch componentSearch, out TComponentSearchResult componentResult)
    {
        if (sourceComponent is { IsManaged: true })
        {
            ManagedComponentIdentifier identifier = new()
            {
                VaultGUID = sourceComponent?.VaultGuid,
                ItemGUID = sourceComponent?.ItemGuid,
                RevisionGUID = sourceComponent?.RevisionGuid,
                FootprintName = sourceComponent?.FootprintName,
            };

            return componentSearch.TrySelectComponentToReplace(identifier, out componentResult);
        }

        LibraryComponentIdentifier libraryIdentifier = new()
        {
            DesignItemID = sourceComponent?.DesignItemId,
            LibraryIdentifier = sourceComponent?.LibraryIdentifier,
            FootprintName = sourceComponent?.FootprintName,
        };
        return componentSearch.TrySelectLibraryComponentToReplace(libraryIdentifier, out componentResult);
    }

    /// <summary>
    /// Copies the value's library identity into a new Alternate value and clones each parameter, so
    /// later edits do not change the original value. OriginalFootprintName comes from the source
    /// component, and IsSameFootprint is recalculated against it.
    /// </summary>
    public IVariantValue ClonePart(IComponent sourceComponent, IVariantValue variantValue)
    {
        VariantValue newValue = new VariantValue(variantValue.Identity, VariationKind.Alternate)
        {
                VaultGuid = variantValue.VaultGuid,
                ItemGuid = variantValue.ItemGuid,
                RevisionGuid = variantValue.RevisionGuid,
                SymbolReference = variantValue.SymbolReference,
                DesignItemId = variantValue.DesignItemId,
                LibraryIdentifier = variantValue.LibraryIdentifier,
                SourceLibraryName = variantValue.SourceLibraryName,
                UseLibraryName = variantValue.UseLibraryName,
                DatabaseTableName = variantValue.DatabaseTableName,
                UseDBTableName = variantValue.UseDBTableName,
                FootprintName = variantValue.FootprintName,
                OriginalFootprintName = sourceComponent.FootprintName,
                Name = variantValue.Name,
                Description = variantValue.Description,
                IsManaged = variantValue.IsManaged,
                LibraryIdentifierKind = variantValue.LibraryIdentifierKind,
                IsDirty = true,
                Designator = variantValue.Designator,
                LogicalDesignator = variantValue.LogicalDesignator,
                OriginalVariationKind = variantValue.OriginalVariationKind,
                PhysicalPath = variantValue.PhysicalPath,
                SourceDocumentName = variantValue.SourceDocumentName,
                UniqueIdPath = variantValue.UniqueIdPath,
        };

        foreach (var parameter in variantValue.Parameters)
        {
            newValue.AddParameter(CloneParameter(parameter));
        }

        newValue.IsSameFootprint = IsSameFootprint(sourceComponent, newValue);
        return newValue;
    }

    /// <summary>
    /// Copies name, value, type and flags. Footprint choices go into a new case-insensitive set, so
    /// the clone and the original do not share the set.
    /// </summary>
    private Parameter CloneParameter(IParameter parameter)
    {
        var newParameter = new Parameter(parameter.Name, parameter.Value, parameter.Type);

        if (parameter.AvailableEntityValues is not null)
        {
            newParameter.AvailableEntityValues = new HashSet<string>(parameter.AvailableEntityValues, StringComparer.OrdinalIgnoreCase);
        }

        newParameter.CanBeVaried = parameter.CanBeVaried;
        newParameter.IsSystemParameter = parameter.IsSystemParameter;
        newParameter.IsVaried = parameter.IsVaried;

        return newParameter;
    }

    /// <summary>
    /// First variant whose name matches ignoring case, or null.
    /// </summary>
    public IVariant? GetVariantByName(IVariantManagerDocument document, string value)
    {
        return document.Variants.FirstOrDefault(variant => string.Equals(variant.Name, value, StringComparison.OrdinalIgnoreCase));
    }

    public bool DeleteVariant(IVariantManagerDocument document, IVariant variant)
    {
        var internalDocument = (VariantManagerDocument)document;

        return internalDocument.RemoveVariant(variant);
    }

    /// <summary>
    /// Sets the name without checking other variants, and always returns true.
    /// </summary>
    public bool RenameVariant(IVariant variant, string value)
    {
        var model = (Variant)variant;
        model.Name = value;
        return true;
    }

    /// <summary>
    /// A null or empty name gives the clone the source's name. The clone is added to the document
    /// and returned.
    /// </summary>
    public IVariant CloneVariant(IVariantManagerDocument document, IVariant sourceVariant, string? newName)
    {
        var internalDocument = (VariantManagerDocument)document;

        var name = string.IsNullOrEmpty(newName) ? sourceVariant.Name : newName;
        var newVariant = sourceVariant.Clone(name);
        internalDocument.AddVariant(newVariant);
        return newVariant;
    }

    public IVariant AddVariant(IVariantManagerDocument document, string name)
    {
        var internalDocument = (VariantManagerDocument)document;

        var newVariant = new Variant(name);
        internalDocument.AddVariant(newVariant);
        return newVariant;
    }

    public IComparer<object> GetGroupComparer()
    {
        return new AlphaNumericComparator(StringComparison.CurrentCulture, false);
    }
    /// <summary>
    /// Fitted is stored as the absence of a mapping: passing the shared Fitted value removes the
    /// variant's entry, and any other value replaces or adds it. Passing null when no entry exists
    /// changes nothing, but the component is marked dirty in every case.
    /// </summary>
    public void SetVariantForComponent(IVariantComponent component, IVariant variant, IVariantValue value)
    {
        if (value == FittedVariantValue)
        {
            value = null;
        }

        var compInternal = (VariantComponent)component;
        if (component.VariantToPartMapping.ContainsKey(variant))
        {
            if (value is null)
            {
                compInternal.VariantToPartMapping.Remove(variant);
            }
            else
            {
                compInternal.VariantToPartMapping[variant] = value;
            }
        }
        else if (value is not null)
        {
            compInternal.VariantToPartMapping.Add(variant, value);
        }

        compInternal.IsDirty = true;
    }

    /// <summary>
    /// The importer receives this repository along with the project and the variant library, which
    /// may be null.
    /// </summary>
    public Task UpdateState(IVariantManagerDocument document)
    {
        return this.importer.SynchronizeData(document, this, this.project, this.schLibrary);
    }

    /// <summary>
    /// Returns true when the dialog yields an option. With no project the option becomes null and
    /// the result is false.
    /// </summary>
    public bool ShowDrawingStyles()
    {
        this.option = this.project?.DM_ShowVariantsDrawingStylesDialog(this.option);
        return this.option is not null;
    }

    /// <summary>
    /// Writes one component row followed by its parameter rows, sorted by name. With
    /// showOnlyVaried, components with no non-fitted mapping are skipped, and so are variable
    /// parameters whose values do not differ; parameters that cannot vary are still listed for
    /// components that are shown. The report is written under the project's "Variant" output path
    /// and then opened.
    /// </summary>
    public void ShowReport(IVariantManagerDocument document, IReadOnlyCollection<IVariant> variants, bool showOnlyVaried)
    {
        var reportFactory = this.project?.DM_GetReportFactory();
        var report = reportFactory?.BuildGeneralReport(Melnotro.VariantManager.UI.Properties.Resources.System_ReportDefaultName);

        if (report is null) {return;}

        // Style strings are built once and reused for every row; each holds one style per column.
        var componentStyles = GetReportComponentStyles(variants);
        var parameterStyles = GetReportParameterStyles(variants);

        report.StartReport();
        report.StartSection(Melnotro.VariantManager.UI.Properties.Resources.System_ReportDefaultSectionName);
        report.StartTableWithHeading(Melnotro.VariantManager.UI.Properties.Resources.System_ReportDefaultTableName, GetReportColumnHeader(variants));

        var orderedComponents = document.Components.OrderBy(component => component.Designator, this.alphaNumericComparator);
        foreach (var component in orderedComponents)
        {
            if (showOnlyVaried && !IsComponentVaried(component, variants))
            {
                continue;
            }

            report.WriteRow(GetComponentValues(component, variants), componentStyles);

            var parameters = GetAllComponentParameters(component, variants);

            foreach (var parameter in parameters.OrderBy(param => param.Name, this.alphaNumericComparator))
            {
                if (showOnlyVaried && parameter.CanBeVaried && !this.IsParameterVaried(parameter, component, variants))
                {
                    continue;
                }

                var parameterValues = this.GetParameterValues(parameter, component, variants);
                report.WriteRow(parameterValues, parameterStyles);
            }
        }

        report.EndTable();
        report.EndSection();
        report.EndReport();

        var outputPath = project.DM_InitializeOutputPath("Variant");
        var filePrefix = Path.Combine(outputPath, "VariantReport");
        var reportFilePath = report.WriteToFile(filePrefix);

        DxpHelper.SendCommandToModule("WorkspaceManager", "OpenObject", "Filename=" + reportFilePath, false);
    }

    /// <summary>
    /// Union of the component's own parameters and those of every mapped value for the selected
    /// variants. The first parameter seen for a name wins, and names are compared ignoring case, so
    /// the component's own parameter takes priority.
    /// </summary>
    private IEnumerable<IParameter> GetAllComponentParameters(IVariantComponent component, IReadOnlyCollection<IVariant> variants)
    {
        var uniqueParameters = new Dictionary<string, IParameter>(StringComparer.OrdinalIgnoreCase);

        foreach (var parameter in component.Component.Parameters)
        {
            if (!uniqueParameters.ContainsKey(parameter.Name))
            {
                uniqueParameters.Add(parameter.Name, parameter);
            }
        }

        foreach (var variant in variants)
        {
            if (!component.VariantToPartMapping.ContainsKey(variant)) { continue; }
            var value = component.VariantToPartMapping[variant];

            if (value is not null)
            {
                foreach (var parameter in value.Parameters)
                {
                    if (!uniqueParameters.ContainsKey(parameter.Name))
                    {
                        uniqueParameters.Add(parameter.Name, parameter);
                    }
                }
            }
        }

        return uniqueParameters.Values.ToList();
    }

    /// <summary>
    /// Variants without a mapping are skipped. The first mapped value becomes the reference, which
    /// counts as active unless it is NotFitted. At the next mapped variant, a change in active
    /// state, or a different value when both are active (compared ignoring case), decides the
    /// answer. With no variants, or no second mapped variant, it returns false.
    /// </summary>
    private bool IsParameterVaried(IParameter parameter, IVariantComponent component, IReadOnlyCollection<IVariant> variants)
    {
        if (variants.Count == 0)
        {
            return false;
        }

        IVariantValue value = null;
        var hasReferenceValue = false;

        foreach (var variant in variants)
        {
            if (!component.VariantToPartMapping.ContainsKey(variant))
            {
                continue;
            }

            var mappedValue = component.VariantToPartMapping[variant];
            var isActive = mappedValue is { VariationKind: not VariationKind.NotFitted };

            if (hasReferenceValue && isActive)
            {
                var refParameter = ((VariantValue)value)?.GetParameterByName(parameter.Name);
                var currentParameter = ((VariantValue)mappedValue)?.GetParameterByName(parameter.Name);
                var equal = string.Equals(refParameter?.Value, currentParameter?.Value, StringComparison.OrdinalIgnoreCase);

                return !equal;
            }
            else if (hasReferenceValue != isActive)
            {
                // compare with fitted
                return true;
            }

            // A null mapping never becomes the reference, so the next non-null mapped value can
            // still take that role.
            if (mappedValue is not null && value is null)
            {
                value = mappedValue;
                hasReferenceValue = value?.VariationKind != VariationKind.NotFitted;
            }
        }

        return false;
    }

    /// <summary>
    /// Builds the cells blank, blank, name, then one per variant. A null mapping shows the row
    /// parameter's value. NotFitted shows a blank. Another mapped value shows its parameter of that
    /// name, or the row's own value if it lacks one. An unmapped variant shows the component's own
    /// parameter, or "&lt;no parameter&gt;". Example: Value=10k with an unmapped V1 and a
    /// not-fitted V2 gives " | |Value|10k| ".
    /// </summary>
    private string GetParameterValues(IParameter parameter, IVariantComponent component, IReadOnlyCollection<IVariant> variants)
    {
        var builder = new StringBuilder();
        builder.Append(EmptyParameterValue);
        builder.Append($"{ParametersDelimiter} ");
        builder.Append($"{ParametersDelimiter}{parameter.Name}");
        foreach (var variant in variants)
        {
            if (component.VariantToPartMapping.ContainsKey(variant))
            {
                var value = component.VariantToPartMapping[variant];
                if (value is null)
                {
                    builder.Append($"{ParametersDelimiter}{parameter.Value ?? EmptyParameterValue}");
                    continue;
                }

                if (value.VariationKind != VariationKind.NotFitted)
                {
                    var currentParameter = ((VariantValue)value)?.GetParameterByName(parameter.Name);
                    if (currentParameter is null)
                    {
                        builder.Append($"{ParametersDelimiter}{parameter.Value ?? EmptyParameterValue}");
                    }
                    else
                    {
                        builder.Append($"{ParametersDelimiter}{currentParameter.Value ?? EmptyParameterValue}");
                    }
                }
                else
                {
                    builder.Append($"{ParametersDelimiter} ");
                }
            }
            else
            {
                var defaultParameter = component.Component.GetParameterByName(parameter.Name);
                if (defaultParameter is null)
                {
                    builder.Append($"{ParametersDelimiter}{NoParameterParameterValue}");
                    continue;
                }

                builder.Append($"{ParametersDelimiter}{defaultParameter.Value ?? EmptyParameterValue}");
            }
        }

        return builder.ToString().Trim(ParametersDelimiter[0]);
    }

    /// <summary>
    /// Cells are designator, source document, a blank, then the fitted or not-fitted text for each
    /// variant. A null or missing mapping counts as fitted, as does any kind other than NotFitted.
    /// Example for two variants: "R1|Sheet1.SchDoc| |fitted|not fitted".
    /// </summary>
    private string GetComponentValues(IVariantComponent component, IReadOnlyCollection<IVariant> variants)
    {
        var builder = new StringBuilder();
        builder.Append(component.Component.Designator);
        builder.Append($"{ParametersDelimiter}{component.Component.SourceDocumentName}");
        builder.Append($"{ParametersDelimiter} ");
        foreach (var variant in variants)
        {
            if (component.VariantToPartMapping.ContainsKey(variant))
            {
                var value = component.VariantToPartMapping[variant];
                if (value is null)
                {
                    builder.Append($"{ParametersDelimiter}{Resources.ComponentsView_Predefined_FittedSimple}");
                    continue;
                }

                builder.Append(value.VariationKind == VariationKind.NotFitted
                    ? $"{ParametersDelimiter}{Resources.ComponentsView_Predefined_NotFitted}"
                    : $"{ParametersDelimiter}{Resources.ComponentsView_Predefined_FittedSimple}");
            }
            else
            {
                builder.Append($"{ParametersDelimiter}{Resources.ComponentsView_Predefined_FittedSimple}");
            }
        }

        return builder.ToString().Trim(ParametersDelimiter[0]);
    }

    /// <summary>
    /// Two cells of the first style, then one cell for each i from 2 up to variants plus 3,
    /// exclusive. With 2 variants i runs 2, 3, 4, giving 5 cells, which is the 3 fixed columns plus
    /// 2.
    /// </summary>
    private string GetReportParameterStyles(IReadOnlyCollection<IVariant> variants)
    {
        var builder = new StringBuilder();
        builder.Append(DefaultParameterStyleFormat);
        builder.Append($"{ParametersDelimiter}{DefaultParameterStyleFormat}");
        for (var i = DefaultColumnsCount - 1; i < variants.Count + DefaultColumnsCount; i++)
        {
            builder.Append($"{ParametersDelimiter}{DefaultParameterStyleFormat2}");
        }

        return builder.ToString().Trim(ParametersDelimiter[0]);
    }

    /// <summary>
    /// One component style per column. With 1 variant the loop adds 4 "|"-prefixed cells, and the
    /// trim removes the leading delimiter.
    /// </summary>
    private string GetReportComponentStyles(IReadOnlyCollection<IVariant> variants)
    {
        var builder = new StringBuilder();
        for (var i = 0; i < variants.Count + DefaultColumnsCount; i++)
        {
            builder.Append($"{ParametersDelimiter}{DefaultComponentStyleFormat}");
        }

        return builder.ToString().Trim(ParametersDelimiter[0]);
    }

    /// <summary>
    /// The three fixed headings, then each variant name with leading and trailing '&lt;' and '&gt;'
    /// removed, so "&lt;Base&gt;" becomes "Base".
    /// </summary>
    private string GetReportColumnHeader(IReadOnlyCollection<IVariant> variants)
    {
        var builder = new StringBuilder();
        builder.Append($"{Resources.System_ReportDefaultPhysicalColumnName}" +
                       $"{ParametersDelimiter}" +
                       $"{Resources.System_ReportDefaultDocumentColumnName}" +
                       $"{ParametersDelimiter}" +
                       $"{Resources.System_ReportDefaultParameterNameColumnName}");

        foreach (var variant in variants)
        {
            builder.Append($"{ParametersDelimiter}{variant.Name.Trim('<', '>')}");
        }

        return builder.ToString().Trim(ParametersDelimiter[0]);
    }
    /// <summary>
    /// True when any selected variant maps the component to a non-null value whose kind is not
    /// Fitted; a null mapping counts as fitted.
    /// </summary>
    private bool IsComponentVaried(IVariantComponent component, IReadOnlyCollection<IVariant> variants)
    {
        foreach (var variant in variants)
        {
            if (component.VariantToPartMapping.ContainsKey(variant))
            {
                var value = component.VariantToPartMapping[variant];
                if (value is not null && value.VariationKind != VariationKind.Fitted)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public IReadOnlyCollection<IParameter> GetProjectParameters(IVariantManagerDocument variantManagerDocument)
    {
        return variantManagerDocument.ProjectParameters;
    }

    /// <summary>
    /// Exports the prepared rows under the component header; with no file name the user picks the
    /// file.
    /// </summary>
    public void SaveComponentsToTxt(SaveVariantArg[] variantArgs, string[] variantNames)
    {
        SaveToTxt(variantArgs, variantNames, ComponentsHeader);
    }

    public void SaveParametersToTxt(SaveVariantArg[] variantArgs, string[] variantNames)
    {
        SaveToTxt(variantArgs, variantNames, ParametersHeader);
    }

    /// <summary>
    /// The components in designator order, each named by its part with its designator, then what it
    /// takes in each variant: not fitted, the alternate part's name or fitted.
    /// </summary>
    public void SaveToFile(IVariantManagerDocument document, string fileName)
    {
        var rows = document.Components.OrderBy(component => component.Designator, this.alphaNumericComparator)
            .Select(component => new SaveVariantArg
            {
                Name = component.Component.Name,
                Value = component.Designator,
                Values = document.Variants.Select(variant => component.VariantToPartMapping.TryGetValue(variant, out var value) && value != null
                    ? value.VariationKind switch
                    {
                        VariationKind.NotFitted => Resources.ComponentsView_Predefined_NotFitted,
                        VariationKind.Alternate => value.Name,
                        _ => Resources.ComponentsView_Predefined_FittedSimple,
                    }
                    : Resources.ComponentsView_Predefined_FittedSimple).ToList(),
            }).ToArray();
        // The header uses document.Variants in the same order that fills each row's Values, so
        // each column lines up with its variant.
        SaveToTxt(rows, document.Variants.Select(variant => variant.Name).ToArray(), ComponentsHeader, fileName);
    }

    /// <summary>
    /// Without a file name the user names the file.
    /// </summary>
    private void SaveToTxt(SaveVariantArg[] variantArgs, string[] variantNames, string mainHeader, string fileName = null)
    {
        // Writes the header and the variant names separated by tabs, then a blank line, then one
        // "Name\tValue\t…" line per row ending in "\n". A row with null Values gets only its first
        // two cells.
        var builder = new StringBuilder();
        builder.Append(mainHeader);
        foreach (var variantName in variantNames)
        {
            builder.Append($"\t{variantName}");
        }

        builder.Append("\n\n");

        foreach (var variantArg in variantArgs)
        {
            builder.Append($"{variantArg.Name}\t{variantArg.Value}");
            if (variantArg.Values != null)
            {
                foreach (var value in variantArg.Values)
                {
                    builder.Append($"\t{value}");
                }
            }

            builder.Append("\n");
        }

        // An explicit file name is written directly, replacing any existing content.
        if (fileName != null)
        {
            File.WriteAllText(fileName, builder.ToString());
            return;
        }

        // If the user cancels the dialog, nothing is written.
        var dialog = new System.Windows.Forms.SaveFileDialog();
        dialog.Filter = "TXT files (*.txt)|*.txt";
        dialog.FileName = DefaultTxtFileName;
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            File.WriteAllText(dialog.FileName, builder.ToString());
        }
    }

    /// <summary>
    /// True when any component's mapping for the variant is not equal to the shared Fitted value; a
    /// null mapping also counts, because it is not equal to Fitted. Components without a mapping
    /// are skipped.
    /// </summary>
    public bool HasComponentVariations(IVariantManagerDocument document, IVariant variant)
    {
        foreach (var component in document.Components)
        {
            if (!component.VariantToPartMapping.ContainsKey(variant))
            {
                continue;
            }

            var variantPart = component.VariantToPartMapping[variant];
            if (!Equals(variantPart, VariantValue.Fitted))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Ignores the document and returns the shared Variant.Origin.
    /// </summary>
    public IVariant GetOriginalBaseVariant(IVariantManagerDocument document)
    {
        return Variant.Origin;
    }

    /// <summary>
    /// Writes a data file and asks the report module to run on it, then deletes the file. The first
    /// line lists "Field=field~type~name~size" entries separated by '|', and each later line is one
    /// item's values joined by '|'. The project path, with its extension changed to .CMP, goes to
    /// the module as the project path.
    /// </summary>
    public void ShowQuickReport(IQuickReportSource source)
    {
        var documentPath = project.DM_ProjectFullPath();
        var reportPath = Path.GetTempFileName();

        try
        {
            // When the project file does not exist, the data file is placed in My Documents under
            // the project file's name instead of the temporary file.
            if (!File.Exists(documentPath))
            {
                reportPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Path.GetFileName(documentPath));
            }

            using (var fileStream = new FileStream(reportPath, FileMode.OpenOrCreate))
            using (var fileWriter = new StreamWriter(fileStream))
            {
                var headerContent = string.Empty;
                foreach (var headerInfo in source.HeaderInfos)
                {
                    headerContent += $"Field={headerInfo.Field}~{headerInfo.Type}~{headerInfo.Name}~{headerInfo.Size}|";
                }

                // Each header entry ends with '|', and the trim removes the final one.
                fileWriter.WriteLine(headerContent.Trim(ParametersDelimiter[0]));
                foreach (var item in source.ItemInfos)
                {
                    var lineContent = string.Join(ParametersDelimiter, item.Values);
                    fileWriter.WriteLine(lineContent);
                }
            }

            var projFilePath = System.IO.Path.ChangeExtension(documentPath, ".CMP");
            var content = $"ProjectFilePath={projFilePath}|TemplateFilePath=|DataFilePath={reportPath}";
            DxpHelper.SendCommandToModule("ReportGenerator", "RunReport", content, true);
        }
        finally
        {
            // Deletion runs even when writing or the command fails, and its own errors are
            // swallowed.
            try
            {
                File.Delete(reportPath);
            }
            catch (Exception _)
            {
                // Ignore
            }
        }
    }

    public void RenameVariantParameter(IVariant variant, IParameter parameter, string newName)
    {
        ((Variant)variant).RenameParameter(parameter, newName);
    }

    /// <summary>
    /// Null stays null and any other value is stored as its ToString text, so 5 becomes "5".
    /// </summary>
    public void SetParameterValue(IParameter parameter, object value)
    {
        var parameterInternal = (Parameter)parameter;
        parameterInternal.Value = value == null ? null : value.ToString();
    }

    /// <summary>
    /// Adds an empty String parameter whose name is unique ignoring case. If the default name "P"
    /// and "P1" already exist, the new parameter is named "P2".
    /// </summary>
    public IParameter AddVariantParameter(IVariantManagerDocument document, IVariant variant)
    {
        var variantInternal = (Variant)variant;
        var existingParameters = new HashSet<string>(variant.Parameters.Select(param => param.Name), StringComparer.OrdinalIgnoreCase);

        var newParameter = new Parameter(
            GenerateUniqueName(Resources.VariantView_VariantParameters_DefaultName, existingParameters),
            string.Empty,
            VariantParameterType.String);

        variantInternal.AddParameters(newParameter);
        return newParameter;
    }

    /// <summary>
    /// Parameters are looked up in the variant by name; names it does not have are skipped.
    /// </summary>
    public void DeleteVariantParameters(IVariantManagerDocument document, IVariant variant, IParameter[] parameters)
    {
        var variantInternal = (Variant)variant;
        foreach (var parameter in parameters)
        {
            var parameterTarget = variantInternal.GetParameterByName(parameter.Name);
            if (parameterTarget is not null)
            {
                variantInternal.RemoveParameters(parameterTarget);
            }
        }
    }

    /// <summary>
    /// Handles three cases. With no original, the given parameter is set directly. If the new text
    /// equals the original's (ordinal), the override is removed and the original put back. If the
    /// parameter is the original itself, a clone takes the value and replaces it in the variant
    /// value, and the ref argument is pointed at the clone. After each case the footprint state is
    /// updated.
    /// </summary>
    public void SetParameterValue(
        IParameter originalParameter,
        IVariantValue variantValue,
        ref IParameter parameter, object value)
    {
        var valueInternal = (VariantValue)variantValue;
        if (originalParameter is null)
        {
            SetParameterValue(parameter, value);
            this.UpdateFootprintIfRequired(parameter, variantValue);
            return;
        }

        var defaultValue = originalParameter.Value;

        // string.Equals compares ordinally and is case-sensitive, and a null value matches a null
        // default.
        if (string.Equals(defaultValue, value?.ToString()))
        {
            valueInternal.RemoveParameter(parameter);
            valueInternal.AddParameter(originalParameter);
            SetParameterValue(parameter, value);

            this.UpdateFootprintIfRequired(parameter, variantValue);
            return;
        }

        if (object.Equals(originalParameter, parameter))
        {
            //to avoid reference same object
            var newInstance = (Parameter)(originalParameter as ICloneable)?.Clone();
            SetParameterValue(newInstance, value);

            valueInternal.RemoveParameter(originalParameter);
            valueInternal.AddParameter(newInstance);
            parameter = newInstance;
            this.UpdateFootprintIfRequired(parameter, variantValue);
            return;
        }

        // Here the parameter is already a separate override, so only its text changes.
        SetParameterValue(parameter, value);
        this.UpdateFootprintIfRequired(parameter, variantValue);
    }

    /// <summary>
    /// Only a parameter named Footprint, ignoring case, changes anything. IsSameFootprint compares
    /// the new value with the original footprint ignoring case, and the value's FootprintName
    /// follows the parameter.
    /// </summary>
    private void UpdateFootprintIfRequired(IParameter parameter, IVariantValue variantValue)
    {
        if (string.Equals(parameter.Name, "Footprint", StringComparison.OrdinalIgnoreCase))
        {
            var valueInternal = (VariantValue)variantValue;
            valueInternal.IsSameFootprint = string.Equals(parameter.Value, variantValue.OriginalFootprintName,
                StringComparison.OrdinalIgnoreCase);

            valueInternal.FootprintName = parameter.Value;
        }
    }

    /// <summary>
    /// Tries the pattern itself, then the pattern followed by 1, 2, … until a name not in the set
    /// is found.
    /// </summary>
    private string GenerateUniqueName(string pattern, HashSet<string> existingItems)
    {
        var name = pattern;
        var index = 1;
        while (existingItems.Contains(name))
        {
            name = $"{pattern}{index}";
            index++;
        }

        return name;
    }

    /// <summary>
    /// Looks through the flattened components. A component whose unique id has the same last path
    /// segment is cross-probed at once. Otherwise the last component whose logical designator
    /// matches ignoring case is probed after the loop, and if none matches nothing happens. Errors
    /// are logged and rethrown.
    /// </summary>
    public void NavigateToComponent(IComponent component)
    {
        try
        {
            RT_Workspace.IComponent foundedByLogicalDesignator = null;
            var doc = this.project.DM_DocumentFlattened();
            if (doc != null)
            {
                var flattenedComponents = GetComponentsFromDocument(doc);

                foreach (var comp in flattenedComponents)
                {
                    // TrimUniqueId keeps the text after the last backslash, so "\A\B" and "B"
                    // match.
                    if (TrimUniqueId(comp.DM_UniqueId()) == TrimUniqueId(component.Identity))
                    {
                        comp.DM_DoCrossProbe();
                        return;
                    }

                    if (string.Equals(comp.DM_LogicalDesignator(), component.Designator, StringComparison.OrdinalIgnoreCase))
                    {
                        foundedByLogicalDesignator = comp;
                    }
                }
            }

            foundedByLogicalDesignator?.DM_DoCrossProbe();
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
            throw;
        }
    }

    /// <summary>
    /// Builds the available group types once per document and caches them in AvailableGroupTypes;
    /// with no project it returns an empty array. Existing groups are indexed by identity per kind
    /// so the builders reuse them instead of creating duplicates. The scan runs on a worker thread,
    /// and ConfigureAwait(true) resumes on the caller's context.
    /// </summary>
    public async Task<IReadOnlyCollection<IGroupType>> GetGroupTypes(IVariantManagerDocument document)
    {
        if (this.project is null)
        {
            return Array.Empty<IGroupType>();
        }

        if (document.AvailableGroupTypes.Count > 0)
        {
            return document.AvailableGroupTypes;
        }

        var documentInternal = (VariantManagerDocument)document;
        var schDocument = this.project.DM_DocumentFlattened();
        var documents = DxpHelper.GetSchematicDocuments(this.project);
        var allComponents = GetComponentsFromDocument(schDocument);
        // Maps each document id, compared ignoring case, to the flattened components whose logical
        // owner is that document.
        var documentsIdToComponentsMap = new Dictionary<string, List<RT_Workspace.IComponent>>(StringComparer.OrdinalIgnoreCase);
        FillDocumentMap(allComponents, documentsIdToComponentsMap);

        var groupTypes = new Dictionary<GroupKind, GroupType>();
        var componentClassMap = new Dictionary<string, Group>();
        var netClassGroups = new Dictionary<string, IGroup>();
        var documentGroups = new Dictionary<string, IGroup>();
        var sheetSymbolGroups = new Dictionary<string, IGroup>();

        // Only the first group for an identity is indexed in each kind; groups of other kinds are
        // not reused here.
        foreach (var group in document.Groups)
        {
            switch (group.Kind)
            {
                case GroupKind.Schematic:
                    if (!documentGroups.ContainsKey(group.Identity))
                    {
                        documentGroups.Add(group.Identity, group);
                    }

                    break;

                case GroupKind.SheetSymbol:
                    if (!sheetSymbolGroups.ContainsKey(group.Identity))
                    {
                        sheetSymbolGroups.Add(group.Identity, group);
                    }

                    break;

                case GroupKind.NetClass:
                    if (!netClassGroups.ContainsKey(group.Identity))
                    {
                        netClassGroups.Add(group.Identity, group);
                    }

                    break;
            }
        }

        await Task.Run(() =>
        {
            foreach (var document in documents)
            {
                this.AddDocumentTypeGroups(documentInternal, groupTypes, document, documentGroups, documentsIdToComponentsMap);
                this.AddSheetSymbolTypeGroups(
                    documentInternal, groupTypes, document, sheetSymbolGroups, documentsIdToComponentsMap);
            }

            // Component-class groups are filed under GroupKind.NetClass but labelled with the
            // component-class name.
            AddComponentClassesTypeGroups(documentInternal, schDocument, allComponents, componentClassMap, netClassGroups);

            // Every component class becomes a group here, including one whose members match no
            // designator.
            if (componentClassMap.Count > 0)
            {
                var netClassType = new GroupType(GroupKind.NetClass, Melnotro.VariantManager.UI.Properties.Resources.GroupsView_GroupKind_ComponentClass);
                groupTypes.Add(netClassType.Kind, netClassType);

                foreach (var nameToNetClassPair in componentClassMap)
                {
                    netClassType.Groups.Add(nameToNetClassPair.Value);
                }
            }

            // Stores the result on the document, so the next call returns it without scanning.
            documentInternal.AvailableGroupTypes.AddRange(groupTypes.Values);
        }).ConfigureAwait(true);

        return groupTypes.Values.ToArray();
    }

    /// <summary>
    /// Components without a logical owner document are left out of the map.
    /// </summary>
    private void FillDocumentMap(IList<RT_Workspace.IComponent> allComponents, Dictionary<string, List<RT_Workspace.IComponent>> documentIdToComponentMap)
    {
        foreach (var component in allComponents)
        {
            var document = component.DM_LogicalOwnerDocument();
            if (document is not null)
            {
                if (!documentIdToComponentMap.ContainsKey(document.DM_DocumentID()))
                {
                    documentIdToComponentMap.Add(document.DM_DocumentID(), new List<RT_Workspace.IComponent>());
                }

                documentIdToComponentMap[document.DM_DocumentID()].Add(component);
            }
        }
    }

    public IReadOnlyCollection<IGroup> GetGroups(IVariantManagerDocument document)
    {
        return document.Groups;
    }

    /// <summary>
    /// Copies each project parameter into the document with its name, value and system flag; the
    /// work is synchronous and a completed task is returned.
    /// </summary>
    public Task LoadData(IVariantManagerDocument document)
    {
        if (document == null)
        {
            return Task.CompletedTask;
        }

        var documentInternal = (VariantManagerDocument)document;

        var variantParameterCount = this.project.DM_ParameterCount();
        for (var i = 0; i < variantParameterCount; i++)
        {
            var parameter = this.project.DM_Parameters(i);
            documentInternal.AddParameter(new Parameter(parameter.DM_Name(), parameter.DM_Value())
            {
                IsSystemParameter = parameter.DM_IsSystemParameter()
            });
        }

        return Task.CompletedTask;
    }

    public IReadOnlyCollection<IVariant> GetVariants(IVariantManagerDocument document)
    {
        return document.Variants;
    }

    /// <summary>
    /// Loads the components only once per document. Each flattened component is added with its
    /// logical owner document as the source, and IsComponentsLoaded is set after the background
    /// loop finishes.
    /// </summary>
    public async Task<IReadOnlyCollection<IVariantComponent>> GetComponents(IVariantManagerDocument document)
    {
        var docInternal = (VariantManagerDocument)document;
        if (docInternal.IsComponentsLoaded)
        {
            return docInternal.Components;
        }

        var doc = this.project.DM_DocumentFlattened();

        await Task.Run(() =>
        {
            var components = GetComponentsFromDocument(doc);

            foreach (var component in components)
            {
                if (component.DM_IsInferredObject()) { continue; }
                AddComponentToDocument(docInternal, component, component.DM_LogicalOwnerDocument());
            }
        });

        docInternal.IsComponentsLoaded = true;
        return docInternal.Components;
    }

    /// <summary>
    /// Looks up library name and table for the chosen part and loads its symbol. The value's
    /// identity is the design item id. Name and description come from the symbol's comment text and
    /// description, or from the design item id and the "unavailable" text when the symbol cannot be
    /// loaded. The source symbol is loaded for the pin check.
    /// </summary>
    private VariantValue GetUnmanagedVariant(
        IComponent sourceComponent,
        TComponentSearchResult componentResult,
        ILibraryInterface libraryInterface,
        bool checkPinCompatibility = true)
    {
        var libraryComponent = componentResult.LibraryComponent;

        libraryInterface.FindLibraryInformation(
            TLibIdentifierKind.eUnknown,
            libraryComponent.LibraryIdentifier,
            libraryComponent.DesignItemID,
            out var libraryName,
            out var dbTableName);

        var schComponent =
            this.SchServer?.LoadComponent(
                TLibIdentifierKind.eUnknown,
                libraryComponent.LibraryIdentifier,
                libraryComponent.DesignItemID);

        VariantValue newValue = new VariantValue(libraryComponent.DesignItemID, VariationKind.Alternate)
        {
            VaultGuid = string.Empty,
            ItemGuid = string.Empty,
            RevisionGuid = string.Empty,
            SymbolReference = string.Empty,
            DesignItemId = libraryComponent.DesignItemID,
            LibraryIdentifier = libraryComponent.LibraryIdentifier,
            SourceLibraryName = Path.GetFileName(libraryName),
            UseLibraryName = !string.IsNullOrEmpty(libraryName),
            DatabaseTableName = dbTableName ?? string.Empty,
            UseDBTableName = !string.IsNullOrEmpty(dbTableName),
            FootprintName = libraryComponent.FootprintName,
            OriginalFootprintName = sourceComponent.FootprintName,
            IsDirty = true
        };

        if (schComponent is { })
        {
            newValue.LibraryIdentifierKind = GetInternalKindByIdentifierKind(schComponent.GetState_LibIdentifierKind());
            newValue.Name = schComponent.GetState_SchComment()?.GetState_Text();
            newValue.Description = schComponent.GetState_ComponentDescription();
        }
        else
        {
            newValue.Name = libraryComponent.DesignItemID;
            newValue.Description = Resources.ComponentsView_Unavailble;
        }

        var sourceSchComponent = sourceComponent.IsManaged
            ? SchServer?.LoadComponent(
                TLibIdentifierKind.eManaged,
                sourceComponent.VaultGuid,
                sourceComponent.DesignItemId)
            : SchServer?.LoadComponent(
                TLibIdentifierKind.eUnknown,
                sourceComponent.LibraryIdentifier,
                sourceComponent.DesignItemId);

        if (schComponent is not null)
        {
            AddComponentToVariantLibrary(schComponent, false);
        }

        // The Footprint parameter is added before the symbol's other parameters.
        LoadFootprintParameter(schComponent, newValue, sourceComponent);
        LoadPartParameters(schComponent, newValue);

        // A declined pin check returns VariantValue.EmptyValue instead of null, so callers can
        // tell it apart from a cancelled search.
        if (checkPinCompatibility && sourceSchComponent is not null && !SchComponentsArePinCompatible(sourceSchComponent, schComponent))
        {
            return VariantValue.EmptyValue;
        }

        return newValue;
    }

    /// <summary>
    /// Builds an Alternate value from a vault revision. Identity, design item id, symbol reference
    /// and name are all the revision's HRID, and the source library is the vault's HRID. The symbol
    /// is loaded by vault and revision GUID and, when found, copied into the variant library before
    /// the footprint, parameters and pin check are applied.
    /// </summary>
    private VariantValue GetManagedVariant(
        IComponent sourceComponent,
        ILibraryInterface libraryInterface,
        IEDMS_Vault vault,
        IULB_ItemRevision revision,
        TManagedComponentRevision libraryComponent,
        bool checkPinCompatibility = true)
    {
        var libraryIdentifier = libraryInterface.FindComponentDisplayPath(
            TLibIdentifierKind.eManaged,
            vault.GetHRID(),
            revision.GetHRID());

        VariantValue newValue = new VariantValue(
            revision.GetHRID(),
            VariationKind.Alternate)
        {
            VaultGuid = vault.GetVaultGUID(),
            ItemGuid = revision.GetItemGUID(),
            RevisionGuid = revision.GetGUID(),
            SymbolReference = revision.GetHRID(),
            DesignItemId = revision.GetHRID(),
            LibraryIdentifier = libraryIdentifier,
            SourceLibraryName = vault.GetHRID(),
            UseLibraryName = true,
            DatabaseTableName = string.Empty,
            UseDBTableName = false,
            FootprintName = libraryComponent.FootprintName,
            OriginalFootprintName = sourceComponent.FootprintName,
            Name = revision.GetHRID(),
            Description = revision.GetDescription(),
            IsManaged = true,
            IsDirty = true
        };

        var schComponent = SchServer?.LoadComponent(
            TLibIdentifierKind.eManaged,
            vault.GetVaultGUID(),
            revision.GetGUID());

        var sourceSchComponent = sourceComponent.IsManaged
            ? SchServer?.LoadComponent(TLibIdentifierKind.eManaged, sourceComponent.VaultGuid, sourceComponent.DesignItemId)
            : SchServer?.LoadComponent(TLibIdentifierKind.eUnknown, sourceComponent.LibraryIdentifier, sourceComponent.DesignItemId);

        if (schComponent is { })
        {
            newValue.LibraryIdentifierKind = GetInternalKindByIdentifierKind(schComponent.GetState_LibIdentifierKind());
            AddComponentToVariantLibrary(schComponent, true);
        }

        LoadFootprintParameter(schComponent, newValue, sourceComponent);
        LoadPartParameters(schComponent, newValue);

        if (checkPinCompatibility && sourceSchComponent is not null && !SchComponentsArePinCompatible(sourceSchComponent, schComponent))
        {
            return VariantValue.EmptyValue;
        }

        return newValue;
    }

    /// <summary>
    /// Returns false if either symbol is null. Otherwise the candidate is placed like the source,
    /// its pins are compared, and it is reset to a fixed neutral placement. If the pins differ, the
    /// user is asked, and choosing yes accepts the part anyway.
    /// </summary>
    private bool SchComponentsArePinCompatible(ISch_Component? schComponentStandard, ISch_Component? schComponent)
    {
        if (schComponentStandard is null || schComponent is null)
        {
            return false;
        }

        // Pins are compared in absolute coordinates, so the candidate must have the same part,
        // display mode, hidden-pin setting, orientation, mirroring and location as the source
        // first.
        UnifySchComponents(schComponentStandard, schComponent);
        var isSame = ComparePinLocations(schComponentStandard, schComponent);
        NormalizeSchComponent(schComponent);

        if (isSame)
        {
            return true;
        }

        var message =
            string.Format(
                Melnotro.VariantManager.UI.Properties.Resources.Notification_Warninig_ComponentNotPinCompartible,
                schComponentStandard.GetState_DesignItemId(),
                schComponent.GetState_DesignItemId(),
                System.Environment.NewLine);
        return DXP.Utils.ConfirmNoYes(message);
    }

    private void UnifySchComponents(ISch_Component? schComponentStandard, ISch_Component? schComponentChange)
    {
        // Callers pass non-null symbols; both are dereferenced here.
        schComponentChange.SetState_CurrentPartID(schComponentStandard.GetState_CurrentPartID());
        schComponentChange.SetState_DisplayMode(schComponentStandard.GetState_DisplayMode());
        schComponentChange.SetState_ShowHiddenPins(schComponentStandard.GetState_ShowHiddenPins());
        schComponentChange.SetState_Orientation(schComponentStandard.GetState_Orientation());
        if (schComponentStandard.GetState_IsMirrored())
        {
            schComponentChange.Mirror(schComponentStandard.GetState_Location());
        }

        schComponentChange.MoveToXY(schComponentStandard.GetState_Location().X, schComponentStandard.GetState_Location().Y);
    }

    /// <summary>
    /// Pin counts must be equal. Each pin of the first symbol then takes one matching pin from the
    /// second, so two pins stacked at one spot need two matching pins.
    /// </summary>
    private bool ComparePinLocations(ISch_Component? schComponent1, ISch_Component? schComponent2)
    {
        var pins1 = GetAllPins(schComponent1).ToList();
        var pins2 = GetAllPins(schComponent2).ToList();

        if (pins1.Count != pins2.Count)
        {
            return false;
        }

        foreach (var pin1 in pins1)
        {
            var pin2 = pins2.FirstOrDefault(p => IsSamePin(p, pin1));
            if (pin2 is null)
            {
                return false;
            }

            pins2.Remove(pin2);
        }

        return true;
    }

    /// <summary>
    /// Resets the symbol to part 1, display mode 0, hidden pins off, no rotation, not mirrored, at
    /// the origin.
    /// </summary>
    private void NormalizeSchComponent(ISch_Component? schComponent)
    {
        schComponent.SetState_CurrentPartID(1);
        schComponent.SetState_DisplayMode(0);
        schComponent.SetState_ShowHiddenPins(false);
        schComponent.SetState_Orientation(TRotationBy90.eRotate0);
        if (schComponent.GetState_IsMirrored())
        {
            schComponent.Mirror(schComponent.GetState_Location());
        }

        schComponent.MoveToXY(0, 0);
    }

    /// <summary>
    /// Pins match on exact location, orientation and electrical type; names and numbers are not
    /// compared.
    /// </summary>
    private static bool IsSamePin(ISch_Pin pin1, ISch_Pin pin2)
    {
        return (pin1.GetState_Location().X == pin2.GetState_Location().X) &&
               (pin1.GetState_Location().Y == pin2.GetState_Location().Y) &&
               (pin1.GetState_Orientation() == pin2.GetState_Orientation()) &&
               (pin1.GetState_Electrical() == pin2.GetState_Electrical());
    }

    /// <summary>
    /// Lazy sequence of first-level pins; the iterator is released when enumeration ends, and
    /// ComparePinLocations uses ToList to make that happen.
    /// </summary>
    private static IEnumerable<ISch_Pin?> GetAllPins(ISch_Component? component)
    {
        var iterator = component.SchIterator_Create();
        try
        {
            var objectSet = new TObjectSet(TObjectId.ePin);
            iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
            iterator.AddFilter_ObjectSet(ref objectSet);

            var pin = iterator.FirstSchObject() as ISch_Pin;
            while (pin is not null)
            {
                yield return pin;

                pin = iterator.NextSchObject() as ISch_Pin;
            }
        }
        finally
        {
            component.SchIterator_Destroy(ref iterator);
        }
    }

    /// <summary>
    /// Keeps the text after the last backslash, so "\AB\CD" becomes "CD". An id with no backslash,
    /// or one ending in a backslash such as "AB\", is returned whole.
    /// </summary>
    private string TrimUniqueId(string identity)
    {
        var backSlashIndex = identity.LastIndexOf(@"\", StringComparison.Ordinal);
        var result = backSlashIndex == -1 || backSlashIndex == identity.Length - 1
            ? identity
            : identity.Substring(backSlashIndex + 1);

        return result;
    }

    /// <summary>
    /// Builds a designator-to-component map (first one wins, ignoring case) and creates one group
    /// per component class, reusing an existing NetClass group with the same name. Each class
    /// member is matched as a designator, and the matching components are added through the shared
    /// document cache.
    /// </summary>
    private void AddComponentClassesTypeGroups(VariantManagerDocument documentInternal, IDocument schDocument, IList<RT_Workspace.IComponent> documentComponents,
        Dictionary<string, Group> netClassMap, Dictionary<string, IGroup> netClassGroups)
    {
        var designatorToComponentMap = new Dictionary<string, RT_Workspace.IComponent>(StringComparer.OrdinalIgnoreCase);
        foreach (var component in documentComponents)
        {
            var designator = component.DM_PhysicalDesignator();
            if (!designatorToComponentMap.ContainsKey(designator))
            {
                designatorToComponentMap.Add(designator, component);
            }
        }

        var count = schDocument.DM_ComponentClassCount();
        for (var i = 0; i < count; i++)
        {
            var componentClass = schDocument.DM_ComponentClasses(i);
            var name = componentClass.DM_Name();

            if (!netClassMap.ContainsKey(name))
            {
                var newGroup = netClassGroups.ContainsKey(name)
                    ? (Group)netClassGroups[name]
                    : new Group(name, name, GroupKind.NetClass);
                
                netClassMap.Add(name, newGroup);
            }

            var memberCount = componentClass.DM_MemberCount();
            for (var j = 0; j < memberCount; j++)
            {
                var member = componentClass.DM_Members(j);
                if (designatorToComponentMap.ContainsKey(member))
                {
                    var group = netClassMap[name];
                    var component = designatorToComponentMap[member];
                    AddComponentToGroupImpl(documentInternal, group, component, component.DM_LogicalOwnerDocument());
                }
            }
        }
    }

    /// <summary>
    /// Makes one group per sheet symbol, reusing an existing group with the same unique id, and
    /// names it by the symbol's designator. It adds the components of every child sheet that has
    /// any. The group is listed under the SheetSymbol type only when it ends up with components.
    /// </summary>
    private void AddSheetSymbolTypeGroups(VariantManagerDocument documentInternal,
        IDictionary<GroupKind, GroupType> groupTypes,
        IDocument schDocument,
        Dictionary<string, IGroup> sheetSymbolGroups,
        Dictionary<string, List<RT_Workspace.IComponent>> documentsIdToComponentsMap)
    {
        var count = schDocument.DM_SheetSymbolCount();
        for (var i = 0; i < count; i++)
        {
            var symbol = schDocument.DM_SheetSymbols(i);
            var newGroup = sheetSymbolGroups.ContainsKey(symbol.DM_UniqueId())
                ? (Group)sheetSymbolGroups[symbol.DM_UniqueId()]
                : new Group(symbol.DM_UniqueId(), symbol.DM_PhysicalDesignator(), GroupKind.SheetSymbol);

            var childCount = symbol.DM_ChildSheetCount();
            for (var j = 0; j < childCount; j++)
            {
                var child = symbol.DM_ChildSheet(j);

                if (!documentsIdToComponentsMap.ContainsKey(child.DM_DocumentID()) ||
                    documentsIdToComponentsMap[child.DM_DocumentID()].Count <= 0)
                {
                    continue;
                }

                var componentsList = documentsIdToComponentsMap[child.DM_DocumentID()];

                // The SheetSymbol type is created the first time a child sheet with components is
                // found.
                if (!groupTypes.ContainsKey(GroupKind.SheetSymbol))
                {
                    var type = new GroupType(GroupKind.SheetSymbol, Melnotro.VariantManager.UI.Properties.Resources.GroupsView_GroupKind_Sheet);
                    groupTypes.Add(type.Kind, type);
                }

                AddComponentsToGroup(documentInternal, componentsList, newGroup, child);
            }

            if (groupTypes.ContainsKey(GroupKind.SheetSymbol) && newGroup.Components.Count > 0)
            {
                groupTypes[GroupKind.SheetSymbol].Groups.Add(newGroup);
            }
        }
    }

    /// <summary>
    /// Makes one group for a document that has components. Its identity is the file name and its
    /// display name is the file name without extension, and an existing group with that identity is
    /// reused. The Schematic type is created when first needed.
    /// </summary>
    private void AddDocumentTypeGroups(VariantManagerDocument documentInternal,
        IDictionary<GroupKind, GroupType> groupTypes,
        IDocument schDocument,
        Dictionary<string, IGroup> documentGroups,
        Dictionary<string, List<RT_Workspace.IComponent>> documentsIdToComponentsMap)
    {
        if (!documentsIdToComponentsMap.ContainsKey(schDocument.DM_DocumentID()))
        {
            return;
        }

        var targetComponents = documentsIdToComponentsMap[schDocument.DM_DocumentID()];

        if (targetComponents.Count > 0)
        {
            if (!groupTypes.ContainsKey(GroupKind.Schematic))
            {
                var type = new GroupType(GroupKind.Schematic, Melnotro.VariantManager.UI.Properties.Resources.GroupsView_GroupKind_Schematic);
                groupTypes.Add(type.Kind, type);
            }

            var documentType = groupTypes[GroupKind.Schematic];
            var docName = Path.GetFileNameWithoutExtension(schDocument.DM_FileName());
            var newGroup = documentGroups.ContainsKey(schDocument.DM_FileName())
                ? (Group)documentGroups[schDocument.DM_FileName()]
                : new Group(schDocument.DM_FileName(), docName, documentType.Kind);
            
            documentType.Groups.Add(newGroup);
            AddComponentsToGroup(documentInternal, targetComponents, newGroup, schDocument);
        }
    }

    /// <summary>
    /// Wraps the cached model in a new VariantComponent and appends it to the document's component
    /// list.
    /// </summary>
    private void AddComponentToDocument(VariantManagerDocument document, RT_Workspace.IComponent component, IDocument sourceDoc)
    {
        var newComponent = AddComponentToDocumentImpl(document, component, sourceDoc);
        var internalComponent = new VariantComponent(newComponent);
        document.Components.Add(internalComponent);
    }

    /// <summary>
    /// Loads the variant library on first use; when it is unavailable nothing is copied. Otherwise
    /// the first symbol matching the candidate's search fields is removed, and the candidate is
    /// added in its place.
    /// </summary>
    private void AddComponentToVariantLibrary(ISch_Component schComponent, bool isManaged)
    {
        if (schComponent is null)
        {
            return;
        }

        var variantSchLibPath = this.project.DM_GetVariantSchLibrary();
        if (this.schLibrary is null && !string.IsNullOrEmpty(variantSchLibPath))
        {
            if (File.Exists(variantSchLibPath))
            {
                this.schLibrary = DxpHelper.GetSchematicLibraryByPath(variantSchLibPath);
            }
        }

        if (schLibrary is null)
        {
            return;
        }

        var searchFields = new ComponentSearchFields(
            schComponent.GetState_VaultGUID(),
            schComponent.GetState_ItemGUID(),
            schComponent.GetState_RevisionGUID(),
            schComponent.GetState_DesignItemId(),
            schComponent.GetState_SourceLibraryName(),
            schComponent.GetState_DatabaseTableName());

        var oldAlternateComponent = TryGetComponentFromAlternateLibrary(schLibrary, searchFields, isManaged);
        if (oldAlternateComponent is not null)
        {
            this.schLibrary.RemoveSchComponent(oldAlternateComponent);
        }

        AddSchComponentToAlternateLibrary(this.project, this.schLibrary, schComponent);
    }

    /// <summary>
    /// Fields that TryGetComponentFromAlternateLibrary matches against: the three GUIDs for managed
    /// lookups and the other three otherwise.
    /// </summary>
    internal struct ComponentSearchFields
    {
        public ComponentSearchFields(string vaultGuid, string itemGuid, string revisionGuid, string designItemId, string sourceLibraryName, string databaseTableName)
        {
            this.VaultGUID = vaultGuid;
            this.ItemGUID = itemGuid;
            this.RevisionGUID = revisionGuid;
            this.DesignItemId = designItemId;
            this.SourceLibraryName = sourceLibraryName;
            this.DatabaseTableName = databaseTableName;
        }

        public string VaultGUID { get; set; }

        public string ItemGUID { get; set; }

        public string RevisionGUID { get; set; }

        public string DesignItemId { get; set; }

        public string SourceLibraryName { get; set; }

        public string DatabaseTableName { get; set; }
    }

    /// <summary>
    /// The repository's messenger is passed to the new parameter along with the given objects.
    /// </summary>
    public IComponentParameter CreateComponentParameter(
        IVariantManagerRepository repository,
        IVariantComponent component,
        IVariant sourceVariant,
        IVariantValue variantValue,
        IParameter parameter,
        IParameter originalParameter)
    {
        return new ComponentParameter(repository, component, sourceVariant, variantValue, parameter, originalParameter, this.messenger);
    }

    /// <summary>
    /// Runs the same search dialog as ReplacePart but only describes the chosen part without
    /// loading it. It returns null when search is unavailable, the component is missing or the
    /// dialog is cancelled.
    /// </summary>
    public ILibraryComponentInfo ShowComponentSearch(IVariantComponent selectedComponent)
    {
        var searchDialog = EDP.Utils.GetComponentSearch();

        if (searchDialog is null || selectedComponent?.Component is null)
        {
            return null;
        }

        if (!OpenComponentSearchDialog(selectedComponent.Component, searchDialog, out var componentResult))
        {
            return null;
        }

        var result = new LibraryComponentInfo();
        if (componentResult.IsManaged)
        {
            result.IsManaged = true;
            result.ManagedComponent = new ManagedComponentInfo()
            {
                FootprintName = componentResult.ManagedComponent.FootprintName,
                VaultHRID = componentResult.ManagedComponent.VaultHRID,
                VaultGUID = componentResult.ManagedComponent.VaultGUID,
                FootprintGUID = componentResult.ManagedComponent.FootprintGUID,
                SymbolPartIndex = componentResult.ManagedComponent.SymbolPartIndex,
                RevisionGUID = componentResult.ManagedComponent.ItemRevision.GetGUID(),
            };
        }
        else
        {
            result.IsManaged = false;
            result.UnmanagedComponent = new UnmanagedComponentInfo()
            {
                FootprintName = componentResult.LibraryComponent.FootprintName,
                FootprintGUID = componentResult.LibraryComponent.FootprintGUID,
                SymbolPartIndex = componentResult.LibraryComponent.SymbolPartIndex,
                DesignItemID = componentResult.LibraryComponent.DesignItemID,
                LibraryIdentifier = componentResult.LibraryComponent.LibraryIdentifier,
            };
        }

        return result;
    }

    /// <summary>
    /// A managed part whose vault is missing or disabled, or whose revision cannot be found, gives
    /// an empty map.
    /// </summary>
    public Dictionary<string, string> GetParametersFromComponentInfo(ILibraryComponentInfo componentInfo)
    {
        if (componentInfo.IsManaged)
        {
            var vault = EDP.Utils.GetVaultManager()
                .GetInstalledVaultByGUID(componentInfo.ManagedComponent.VaultGUID);
            if (vault is null || !vault.GetEnabled())
            {
                return new Dictionary<string, string>();
            }

            var revision = vault.ItemRevisionByGUID(componentInfo.ManagedComponent.RevisionGUID);
            if (revision is null)
            {
                return new Dictionary<string, string>();
            }

            return GetParametersMapFromComponent(
                TLibIdentifierKind.eManaged, vault.GetVaultGUID(), revision.GetGUID());
        }

        var unmanagedInfo = componentInfo.UnmanagedComponent;
        return GetParametersMapFromComponent(
            TLibIdentifierKind.eUnknown, unmanagedInfo.LibraryIdentifier, unmanagedInfo.DesignItemID);
    }

    /// <summary>
    /// The importer compares the project's stored variant states with the document.
    /// </summary>
    public bool IsVariantsStatesChanged(IVariantManagerDocument document)
    {
        return this.importer.IsVariantsStatesChanged(this.project, document);
    }

    public void BeginLoading()
    {}

    public void EndLoading()
    {}

    /// <summary>
    /// Returns Description, then Footprint (the current PCBLIB model or else the first), then the
    /// symbol's parameters. Keys ignore case and the first key wins, so a symbol parameter named
    /// "description" is not added. A symbol that cannot be loaded gives an empty map.
    /// </summary>
    private Dictionary<string, string> GetParametersMapFromComponent(
        TLibIdentifierKind identifierKind,
        string libraryIdentifier,
        string itemId)
    {
        var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var schComponent = this.SchServer?.LoadComponent(identifierKind, libraryIdentifier, itemId);

        if (schComponent is null)
        {
            return result;
        }

        result.Add("Description", schComponent.GetState_ComponentDescription());
        var allImplementations = GetAllImplementations(schComponent).ToList();

        var footprint = allImplementations?.FirstOrDefault(x => x.GetState_IsCurrent()) ??
                        allImplementations?.FirstOrDefault();

        if (footprint is { })
        {
            result.Add("Footprint", footprint?.GetState_ModelName());
        }


        foreach (var parameter in GetAllParameters(schComponent))
        {
            var parameterName = parameter.GetState_Name();
            if (result.ContainsKey(parameterName)) { continue; }

            result.Add(parameterName, parameter.GetState_Text());
        }

        return result;
    }

    /// <summary>
    /// Returns null when no conflict is recorded for the component.
    /// </summary>
    public IConflictedComponent GetComponentVariationDifference(IVariantComponent component)
    {
        if (this.conflictedComponents.ContainsKey(component))
        {
            return this.conflictedComponents[component];
        }

        return null;
    }

    public bool HasComponentConflicts()
    {
        return this.conflictedComponents.Count > 0;
    }

    /// <summary>
    /// Only the first conflict recorded for a component is kept; later ones are ignored.
    /// </summary>
    public void AddComponentVariationDifference(IConflictedComponent componentConflict)
    {
        if (!this.conflictedComponents.ContainsKey(componentConflict.Component))
        {
            this.conflictedComponents.Add(componentConflict.Component, componentConflict);
        }
    }

    public void MarkDifferencesAsResolved()
    {
        this.conflictedComponents.Clear();
    }

    /// <summary>
    /// Removing a recorded conflict also clears the component's dirty flag; a conflict that is not
    /// recorded changes nothing.
    /// </summary>
    public void SetComponentVariationDifferenceAsResolved(IConflictedComponent componentConflict)
    {
        if (this.conflictedComponents.ContainsKey(componentConflict.Component))
        {
            this.conflictedComponents.Remove(componentConflict.Component);
            ((VariantComponent)componentConflict.Component).IsDirty = false;
        }
    }
}
