/*
 * Adapts one schematic part, described by an IPartInfo, to the compiler's design data model,
 * answering IDDMPart and IReferenceObjectInfo queries mostly by reading PartInfo and its
 * FullDesignatorInfo. Parameter adapters, implementation adapters and annotation options are built
 * lazily on first use, while the owner document is fetched through an injected provider on every
 * access rather than stored. During compilation, callers attach pins, the owner component, the
 * channel offset, unique-id parts and designators through the setters. Annotation steps record new
 * and old designators and part ids in the PartAnnotationOptions object. The copy constructor hands
 * all of this state, including the same lazy holders and pin list, to a new adapter with a
 * different id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.FormulaEvaluator;
using Melnotro.Sch.Base.UDM;
using Melnotro.Sch.Base.UDM.Adapters;
using Melnotro.Sch.Base.UDM.ExtraObjects;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Exceptions;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Data.Project.Annotation;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Utils;
using RT_Workspace;
using RT_SchDataModel;

#nullable enable

namespace Melnotro.Sch.Compilation.Adapters;

/// <summary>
/// Implements IReferenceObjectInfo by delegating to the DM_ members and the annotation options, so
/// both interfaces see the same designator and part-id values.
/// </summary>
public class PartAdapter : BaseAdapter, IDDMPart, IReferenceObjectInfo
{
    #region Public members

    public IPartInfo PartInfo { get; }
    /// <summary>
    /// Filled by AddPin during compilation, or supplied by the constructor; with no list given it
    /// starts empty.
    /// </summary>
    public List<NetItemPinAdapter> Pins { get; }

    public ModelChangesAdapter ModelChanges
    {
        get
        {
            // Created on first read and kept; the copy constructor passes on the same instance, so
            // both versions see the same changes.
            return modelChanges ??= new ModelChangesAdapter();
        }
    }

    public DocumentAdapter? OwnerDocument
    {
        // Not cached: the provider runs on every read, with the part's schematic id, its hierarchy
        // path and the optional part argument given at construction.
        get => ownerDocumentProvider(PartInfo.Part.GetSchematicId(), PartInfo.HierarchyPath, partArgumentForOwnerDocumentProvider);
    }

    #endregion

    #region Constructors

    /// <summary>
    /// The constructor reads OwnerDocument once to choose the unique-id path, so the provider must
    /// already be able to answer when the adapter is created.
    /// </summary>
    public PartAdapter(Layer3Id id, IPartInfo partInfo, Func<Layer2Id, HierarchyPath, PartAdapter?, DocumentAdapter?> ownerDocumentProvider, PartAdapter? partArgumentForOwnerDocumentProvider = null, List<NetItemPinAdapter>? pins = null) : base(id)
    {
        this.PartInfo = partInfo;
        this.Pins = pins ?? [];
        this.ownerDocumentProvider = ownerDocumentProvider;
        this.partArgumentForOwnerDocumentProvider = partArgumentForOwnerDocumentProvider;
        // The unique id is split into a name and a path part so that SetUniqueIdName and
        // SetUniqueIdPath can each replace one of them.
        uniqueIdName = PartInfo.UniqueId;
        // Parts on a logical document all get the fixed path "$$$" instead of their hierarchy's
        // unique-id path, so their unique id depends only on the part's own unique id.
        uniqueIdPath = OwnerDocument is DocumentLogicalAdapter
            ? "$$$"
            : PartInfo.HierarchyPath.GetUniqueIdsPathString();
        uniqueId = DefineUniqueId();
        // Stays -1 until the compiler calls SetChannelOffset, and DM_ChannelOffset returns it
        // unchanged.
        channelOffset = -1;

        // Deferred until first use, so constructing the adapter does not touch parameters,
        // implementations or annotation data.
        partParameterAdapters = new Lazy<IReadOnlyList<PartParameterAdapter>>(CollectPartParameterAdapters);
        implementations = new Lazy<IReadOnlyList<ImplementationBaseAdapter>>(CollectImplementations);
        annotationOptions = new Lazy<PartAnnotationOptions>(CollectAnnotationOptions);
    }

    /// <summary>
    /// Copy constructor for versioning.
    /// </summary>
    protected PartAdapter(Layer3Id id, PartAdapter part) : base(id, part)
    {
        PartInfo = part.PartInfo;
        // The pin list is the same object, not a copy, so AddPin on either version changes both.
        Pins = part.Pins;
        modelChanges = part.modelChanges;
        ownerComponent = part.ownerComponent;
        uniqueId = part.uniqueId;
        uniqueIdName = part.uniqueIdName;
        uniqueIdPath = part.uniqueIdPath;
        channelOffset = part.channelOffset;
        ownerDocumentProvider = part.ownerDocumentProvider;
        partArgumentForOwnerDocumentProvider = part.partArgumentForOwnerDocumentProvider;
        // Sharing the Lazy holders means the collections are built at most once across all
        // versions, and PartAnnotationOptions written through one version are seen by the others.
        partParameterAdapters = part.partParameterAdapters;
        implementations = part.implementations;
        annotationOptions = part.annotationOptions;
        externalPartHandle = part.externalPartHandle;
        footprintItemGuid = part.footprintItemGuid;
        footprintRevisionGuid = part.footprintRevisionGuid;
        comment = part.comment;
        libraryUpdatePartOptions = part.libraryUpdatePartOptions;
    }

    #endregion

    #region Compare

    /// <summary>
    /// Compare two part adapters.
    /// The order of comparison: base adapter order, calculated designator, logical designator, owner document name,
    /// project variant index, index in the sheet and location.
    /// </summary>
    public static int Compare(PartAdapter? part1, PartAdapter? part2)
    {
        // Normal order: a lower project variant index sorts first.
        return Compare(part1, part2, false);
    }

    /// <summary>
    /// Compare two part adapters. The alternate parts will be sorted in the inverted order.
    /// The order of comparison: base adapter order, calculated designator, logical designator, owner document name,
    /// project variant index (inverted), index in the sheet and location.
    /// </summary>
    public static int CompareWithAlternatePartsInInvertedOrder(PartAdapter? part1, PartAdapter? part2)
    {
        // Used where alternate parts must come in descending variant-index order; all other keys
        // keep their normal direction.
        return Compare(part1, part2, true);
    }

    private static int Compare(PartAdapter? part1, PartAdapter? part2, bool alternatePartsInInvertedOrder)
    {
        // The base comparison also settles the cases that involve null parts; only when it returns
        // 0 are both parts dereferenced below.
        var result = BaseAdapter.Compare(part1, part2);
        if (result != 0)
        {
            return result;
        }

        // Designators are compared alphanumerically, so a numeric run counts as a number, for
        // example R2 sorts before R10.
        result = AlphaNumericComparatorFast.CompareStr(part1!.DM_CalculatedDesignator(), part2!.DM_CalculatedDesignator());
        if (result != 0)
        {
            return result;
        }

        result = AlphaNumericComparatorFast.CompareStr(part1.DM_LogicalDesignator(), part2.DM_LogicalDesignator());
        if (result != 0)
        {
            return result;
        }

        result = AlphaNumericComparatorFast.CompareStr(part1.DM_OwnerDocumentName(), part2.DM_OwnerDocumentName());
        if (result != 0)
        {
            return result;
        }

        // Example: variant indexes 1 and 3 give -2, so part1 sorts first; when the order is
        // inverted this becomes 2 and part1 sorts after part2.
        result = part1.PartInfo.ProjectVariantIndex - part2.PartInfo.ProjectVariantIndex;
        if (result != 0)
        {
            return alternatePartsInInvertedOrder ? -result : result;
        }

        // The operands are swapped here, so a higher saved sheet index sorts first, for example 5
        // against 2 gives -3.
        result = part2.PartInfo.Part.SchData.GetIndexInSheetForSave() - part1.PartInfo.Part.SchData.GetIndexInSheetForSave();
        if (result != 0)
        {
            return result;
        }

        // Location is also compared part2 against part1, keeping the same descending direction as
        // the sheet index as the final tie-breaker.
        return part2.PartInfo.Part.Location.CompareTo(part1.PartInfo.Part.Location);
    }

    #endregion

    #region Initializers

    /// <summary>
    /// Virtual so that derived adapters can supply a different implementation list; the result is
    /// cached by the implementations Lazy.
    /// </summary>
    protected virtual IReadOnlyList<ImplementationBaseAdapter> CollectImplementations()
    {
        var collector = new List<ImplementationBaseAdapter>();
        // Wraps the property in a lambda so that each implementation adapter resolves the owner
        // document on demand rather than getting one captured now.
        Func<IDocument?> ownerDocumentProvider = () => OwnerDocument; // make the type convertion explicit
        var schDataComponent = PartInfo.Part.SchData;

        foreach (var impl in schDataComponent.GetObjects<ISchDataImplementation>())
        {
            collector.Add(new ComponentImplementationAdapter(Layer3Id.Create(), impl, this, ownerDocumentProvider));
        }

        // A part that refers to a sub-sheet gets an extra static SCH implementation describing
        // that link.
        var sheetPartFileName = schDataComponent.GetSheetPartFileName();

        // An empty name or one that passes IsAsterisk means there is no sub-sheet link, so no
        // static implementation is added.
        if (!string.IsNullOrEmpty(sheetPartFileName) && !sheetPartFileName.IsAsterisk())
        {
            var subDocLink = new ComponentStaticImplementationAdapter(Layer3Id.Create(), this, ownerDocumentProvider)
            {
                Description = "Sub-Project",
                ModelName = sheetPartFileName,
                ModelType = "SCH",
                PortMap = string.Empty
            };
            var targetFileIdString = Melnotro.Sch.Base.Utils.BasicTypes.GetWorkspaceObjectIdEnumAsString(RT_Workspace.TWorkspaceObjectId.eTarget);
            // The target file name is stored as a parameter named after the eTarget workspace
            // object id.
            subDocLink.DM_AddParameterBase(targetFileIdString, schDataComponent.GetTargetFileName());
            collector.Add(subDocLink);
        }

        // Sorting after both kinds are added fixes the order in which DM_Implementations indexes
        // them.
        collector.Sort(Comparisons.ImplementationBaseAdapterComparison);

        return collector;
    }

    private IReadOnlyList<PartParameterAdapter> CollectPartParameterAdapters()
    {
        var parameterAdapters = new List<PartParameterAdapter>();

        // Names are visited in alphanumeric order, so when duplicates are checked, the first name
        // in that order is the one kept.
        foreach (var parameter in PartInfo.GetParameters().Values.OrderBy(param => param.Name, AlphaNumericComparatorFast.Instance))
        {
            var parameterName = parameter.Name;
            // The All(... !AreSameByNameValue ...) test is true when some adapter already added
            // matches this directive name and value; only then is the parameter skipped, and
            // non-directive parameters are always added.
            if (Melnotro.Sch.SignalCreator.Utils.ParameterUtils.IsDirectiveParameterName(parameterName) && !parameterAdapters.All(param => !param.AreSameByNameValue(parameterName, parameter.Value)))
            {
                // Don't add the parameter that are same with directive parameter(JULIAN, YEAR, FOOTPRINTGUID), Don't change the logic of AreSameByNameValue method
                continue;
            }

            // The constructor's ownerDocumentProvider and part argument are passed on so that each
            // parameter adapter can find the owner document the same way this part does.
            parameterAdapters.Add(new PartParameterAdapter(Layer3Id.Create(), parameter, this, ownerDocumentProvider, partArgumentForOwnerDocumentProvider));
        }

        // Sorted again by the parameter comparison, which fixes the indexes used by DM_Parameters.
        parameterAdapters.Sort(Comparisons.ParameterAdapterComparison);

        return parameterAdapters;
    }

    /// <summary>
    /// Builds the initial annotation state in one of three ways: logical document, designator
    /// record found in the project annotations, or neither.
    /// </summary>
    private PartAnnotationOptions CollectAnnotationOptions()
    {
        var ownerDocument = OwnerDocument;
        // For a logical document the locked flag comes from the part's schematic data rather than
        // from annotation records.
        if (ownerDocument is DocumentLogicalAdapter)
        {
            // Part annotation options are irrelevant for logical documents
            return new()
            {
                HasDesignatorRecord = false,
                DesignatorLocked = PartInfo.Part.SchData.GetDesignatorLocked(),
            };
        }

        IProjectAdapter? project = ownerDocument?.Project;
        Annotations? annotations = project?.Annotations;
        // The lookup uses the part's unique-id name, hierarchy path, schematic id and the
        // project's hierarchies; a match marks the part as having a designator record.
        if (annotations is not null &&
            annotations.TryGetDesignatorAnnotationData(uniqueIdName, PartInfo.HierarchyPath, PartInfo.Part.GetSchematicId(), project!.ProjectHierarchies, out DesignatorAnnotationData data))
        {
            return new()
            {
                HasDesignatorRecord = true,
                DesignatorLocked = data.PhysicalDesignatorLocked,
            };
        }

        // Also reached when there is no owner document or project, since the null-conditional
        // reads above then give null annotations.
        return new()
        {
            HasDesignatorRecord = false,
            DesignatorLocked = false,
        };
    }

    #endregion

    #region Public functions

    internal override IDMObjectType ObjectType()
    {
        return IDMObjectType.ePart;
    }

    #region Functions used only by the compiler

    /// <summary>
    /// Called by the compiler while it assigns pins; DM_Pins and DM_PinCount read this same list.
    /// </summary>
    public void AddPin(NetItemPinAdapter pin)
    {
        Pins.Add(pin);
    }

    public virtual ComponentAdapter? GetOwnerComponent()
    {
        return ownerComponent;
    }

    public virtual void SetOwnerComponent(ComponentAdapter? ownerComponentToSet)
    {
        this.ownerComponent = ownerComponentToSet;
    }

    /// <summary>
    /// Created on first request and kept, so every caller and every copied version gets the same
    /// options object.
    /// </summary>
    public LibraryUpdatePartOptionsAdapter GetLibraryUpdatePartOptions()
    {
        if (libraryUpdatePartOptions is null)
        {
            libraryUpdatePartOptions = new LibraryUpdatePartOptionsAdapter();
        }

        return libraryUpdatePartOptions;
    }

    /// <summary>
    /// Returns the comment for this part, presumably for use in reducing the size of the value
    /// to be stored in the annotation cache. The caller has to deal with spitting this out
    /// into the DDM parameters
    /// </summary>
    public string? GetSimpleCalculatedString()
    {
        // Returns null when the part has no Comment parameter, and gives the evaluated value
        // without the raw-value fallback used by GetComment.
        return PartInfo.GetParameter("Comment")?.Value;
    }

    #endregion

    #endregion

    #region Private functions

    /// <summary>
    /// Example: path "\A\B" and name "XYZ" give "\A\B\XYZ"; on a logical document the path is
    /// "$$$", giving "$$$\XYZ".
    /// </summary>
    private string DefineUniqueId()
    {
        return uniqueIdPath + "\\" + uniqueIdName;
    }

    private string GetComment()
    {
        var commentParameter = PartInfo.GetParameter("Comment");
        if (commentParameter is not null)
        {
            // When the evaluated comment is empty but the raw text passes IsAsterisk, the raw text
            // is returned instead, so the comment is not reported as empty.
            return commentParameter.Value.Length == 0 && commentParameter.RawValue.IsAsterisk()
                ? commentParameter.RawValue
                : commentParameter.Value;
        }
        return string.Empty;
    }

    /// <summary>
    /// The first call builds the options through CollectAnnotationOptions; later setters change
    /// that same object.
    /// </summary>
    public PartAnnotationOptions GetAnnotationOptions()
    {
        return annotationOptions.Value;
    }

    #endregion

    #region IDMPart members

    /// <summary>
    /// Gets param
    /// </summary>
    public override IParameter DM_Parameters(int argIndex)
    {
        // Valid indexes run from 0 to DM_ParameterCount() - 1, in the sorted order set by
        // CollectPartParameterAdapters.
        return partParameterAdapters.Value[argIndex];
    }

    /// <summary>
    /// Gets param count
    /// </summary>
    public override int DM_ParameterCount()
    {
        return partParameterAdapters.Value.Count;
    }

    public override bool DM_IsInferredObject()
    {
        return PartInfo.IsAlternatePart;
    }

    public override int DM_LocationX()
    {
        return PartInfo.Part.Location.X;
    }

    public override int DM_LocationY()
    {
        return PartInfo.Part.Location.Y;
    }

    /// <summary>
    /// Built from the full physical and logical designators, while the short form below uses only
    /// the display physical designator.
    /// </summary>
    public override string DM_LongDescriptorString()
    {
        return ObjectsDescriptorsUtils.GetPartDescriptor(
            DM_FullPhysicalDesignator(),
            DM_LogicalDesignator(),
            false);
    }

    public override string DM_ShortDescriptorString()
    {
        return DM_FullPhysicalDesignatorForDisplay();
    }

    public override string DM_PrimaryCrossProbeString()
    {
        return DM_LogicalDesignator();
    }

    public override string DM_SecondaryCrossProbeString()
    {
        return DM_PartID().ToString();
    }

    public override IDocument DM_OwnerDocument()
    {
        return OwnerDocument!;
    }

    /// <summary>
    /// Only formula values are evaluated; any other value is returned as stored.
    /// </summary>
    public override string DM_CalculateParameterValue(IParameter argParameter)
    {
        // Only this part's own parameter adapters can be evaluated here.
        if (argParameter is not PartParameterAdapter adapter)
        {
            throw ExceptionUtils.CreateInvalidOperationException("DM_CalculateParameterValue", this);
        }

        var parameterInfo = adapter.Parameter;
        if (parameterInfo.Value.IsFormulaString())
        {
            // We calculate part parameters for the current part independently.
            // Because the parameter value probably depends on the designator or part ID,
            // which are not updated in the schematic project tree on the fly.
            // The explicit update of the schematic project tree is expensive.
            // Unfortunately, upper levels of the compiler require this method to work without necessary schematic data.

            var project = OwnerDocument!.Project;
            var projectData = project.ProjectData;

            // The collector holds every parameter the formula may refer to, scoped to this
            // object's id.
            var parametersCollector = new ParametersCollector(GetObjectId(), projectData);

            // Project variant parameters are resolved at a later step
            parametersCollector.AddOrUpdate(parameterInfo.Name, parameterInfo);

            // The parameter value can depend on any parameter of this part:
            // - other parameter of this part
            // - any parameter of the owner component
            // - any parameter of alternate parts
            // - any parameter of external footprint library
            // At the current step don't try to resolve parameters of upper level of the project, because not all schematic objects are available
            // It will be resolved at a later step with the visiting of the schematic tree

            foreach (var partParameter in partParameterAdapters.Value)
            {
                var pParameter = partParameter.Parameter;
                // TryAdd keeps the entry already added above, so the parameter being evaluated is
                // not replaced by its copy from the list.
                parametersCollector.TryAdd(pParameter.Name, new ParameterInfo(pParameter));
            }

            var annotations = project.Annotations;
            var projectOptions = project.ProjectOptions;

            // The footprint and variant name of the first sub-part are offered to formulas as the
            // extra parameters CurrentFootprint and VariantName.
            var currentFootprintModel = PartInfo.GetSubParts().First().Footprint;

            // A part whose first sub-part is not an AlternatePartInfo reports the variant name
            // "[No Variations]".
            string? projectVariantName = PartInfo.GetSubParts().First() is AlternatePartInfo alternatePartInfo
                ? alternatePartInfo.ProjectVariant.Description
                : "[No Variations]";

            Dictionary<string, string> additionalParameters = new()
            {
                { "CurrentFootprint", currentFootprintModel },
                { "VariantName", projectVariantName },
            };

            // The parameter can reference a parameter of the owner component, try to resolve it: PSpice.Schematic project IREF_TERM.SchDoc
            if (parameterInfo.Value.IsFormulaString() && !parametersCollector.EvaluateFast())
            {
                // Runs only when the fast evaluation reports failure, and uses the fuller provider
                // that can also reach schematic, annotation and project-variant data.
                FormulaEvaluatorUtils.Evaluate(new CompilationParametersProvider(
                    parametersCollector,
                    projectData,
                    PartInfo.Part.GetSchematic(projectData),
                    PartInfo.HierarchyPath,
                    projectOptions,
                    annotations,
                    PartInfo.ProjectVariant,
                    additionalParameters,
                    project.OrigProjectProvider));
            }
        }

        // The value is read after the evaluation steps, so any result they produced is what is
        // returned.
        return parameterInfo.Value;
    }

    public override RT_Workspace.TWorkspaceObjectId DM_ObjectKind()
    {
        return RT_Workspace.TWorkspaceObjectId.eIdPart;
    }

    public override string DM_GetStringParameterValue(string argParameterName)
    {
        // Gives null when no parameter of that name exists.
        return DM_GetParameterByName(argParameterName)?.DM_Value()!;
    }

    public override IParameter DM_GetParameterByName(string argParameterName)
    {
        // The name is matched ignoring case; the first match in sorted order wins, and null is
        // returned when none matches.
        return partParameterAdapters.Value.FirstOrDefault(p => string.Equals(p.DM_Name(), argParameterName, StringComparison.OrdinalIgnoreCase))!;
    }

    public override bool IsValidForComparision()
    {
        return PartInfo.IsValidForComparison();
    }

    #endregion

    #region INetItem and INetItemEx members

    public override string GetRuleScope()
    {
        // Example: physical designator R1 gives the scope InComponent('R1').
        return "InComponent('" + DM_PhysicalDesignator() + "')";
    }

    #endregion

    #region IDocumentObject, ISchObject and IErrorReporter members

    public override ISchDataObject GetSourceObject()
    {
        return PartInfo.Part.SchData;
    }

    #endregion

    #region IErrorReportOutputItem members

    public override ICoreObject GetCoreObject()
    {
        return PartInfo.Part;
    }

    #endregion

    #region IDMPart members

    public virtual INetItem DM_Pins(int index)
    {
        return Pins[index];
    }

    public virtual IComponentImplementation DM_Implementations(int index)
    {
        return implementations.Value[index];
    }

    private string? GetImplementationModelName(string modelType)
    {
        // Takes the model name of the first implementation of the given type, whether or not it is
        // current; DM_CurrentImplementation adds the current check.
        return implementations.Value.FirstOrDefault(i => string.Equals(modelType, i.DM_ModelType(), StringComparison.OrdinalIgnoreCase))?.DM_ModelName();
    }

    public IComponentImplementation? DM_CurrentImplementation(string modelType)
    {
        return implementations.Value.FirstOrDefault(i => i.DM_IsCurrent() && string.Equals(modelType, i.DM_ModelType(), StringComparison.OrdinalIgnoreCase));
    }

    public virtual int DM_PinCount()
    {
        return Pins.Count;
    }

    public virtual int DM_ImplementationCount()
    {
        return implementations.Value.Count;
    }

    public int DM_DesignatorLocationX()
    {
        return PartInfo.GetDesignatorLocation().X;
    }

    public int DM_DesignatorLocationY()
    {
        return PartInfo.GetDesignatorLocation().Y;
    }

    public int DM_ReferenceLocationX()
    {
        return 0;
    }

    public int DM_ReferenceLocationY()
    {
        return 0;
    }

    public int DM_CenterLocationX()
    {
        return 0;
    }

    public int DM_CenterLocationY()
    {
        return 0;
    }

    public int DM_FirstPinLocationX()
    {
        return 0;
    }

    public int DM_FirstPinLocationY()
    {
        return 0;
    }

    public string DM_Layer()
    {
        return "None";
    }

    public double DM_Rotation()
    {
        return 0.0d;
    }

    public string DM_Footprint()
    {
        return PartInfo.Footprint;
    }

    public string DM_Comment()
    {
        // Computed on first call and then cached; nothing in this class clears it.
        return comment ??= GetComment();
    }

    public string? DM_SubProject()
    {
        return GetImplementationModelName("SCH");
    }

    public string? DM_ChildVHDLEntity()
    {
        return GetImplementationModelName("VHDL");
    }

    public string DM_PhysicalDesignator()
    {
        return PartInfo.FullDesignatorInfo.ComponentPhysicalDesignator;
    }

    public string DM_FullPhysicalDesignator()
    {
        return PartInfo.FullDesignatorInfo.PartPhysicalDesignator;
    }

    public string DM_FullLogicalDesignator()
    {
        return PartInfo.FullDesignatorInfo.PartLogicalDesignator;
    }

    public string DM_FullPhysicalDesignatorForDisplay()
    {
        return PartInfo.FullDesignatorInfo.PartPhysicalDesignatorForDisplay;
    }

    public string DM_FullLogicalDesignatorForDisplay()
    {
        return PartInfo.FullDesignatorInfo.PartLogicalDesignatorForDisplay;
    }

    public IDocument? DM_ChildProjectSheet()
    {
        return null;
    }

    public int DM_InstanceCount()
    {
        return 0;
    }

    public string DM_LogicalDesignator()
    {
        return PartInfo.FullDesignatorInfo.ComponentLogicalDesignator;
    }

    public string DM_AssignedDesignator()
    {
        return PartInfo.FullDesignatorInfo.ComponentPhysicalDesignator;
    }

    /// <summary>
    /// DM_AssignedDesignator and DM_CalculatedDesignator both return the component physical
    /// designator, which SetCalculatedDesignator updates.
    /// </summary>
    public string DM_CalculatedDesignator()
    {
        return PartInfo.FullDesignatorInfo.ComponentPhysicalDesignator;
    }

    public string DM_UniqueId()
    {
        // Rebuilt after SetUniqueIdName or SetUniqueIdPath has cleared it.
        return uniqueId ??= DefineUniqueId();
    }

    public string DM_UniqueIdName()
    {
        return uniqueIdName;
    }

    public string DM_UniqueIdPath()
    {
        return uniqueIdPath;
    }

    public string DM_PartType()
    {
        return DM_Comment();
    }

    public string DM_LibraryReference()
    {
        return PartInfo.GetLibraryReference();
    }

    public string DM_ConfiguratorName()
    {
        // The parameter name comes from the system parameter table; a missing parameter passes
        // null to GetValueToReturn.
        var paramName = RT_Workspace.Consts.cSystemParameterNames[RT_Workspace.TSystemParameterKind.eSystemParameter_Configuratorname];
        return UDMUtils.GetValueToReturn(DM_GetParameterByName(paramName)?.DM_Value()!);
    }

    public string DM_ConfigurationParameters()
    {
        var paramName = RT_Workspace.Consts.cSystemParameterNames[RT_Workspace.TSystemParameterKind.eSystemParameter_ConfigurableComponent];
        return UDMUtils.GetValueToReturn(DM_GetParameterByName(paramName)?.DM_Value()!);
    }

    public string? DM_SourceLibraryName()
    {
        return PartInfo.GetSourceLibraryName()!;
    }

    public string? DM_SourceUniqueId()
    {
        return null;
    }

    public string? DM_SourceHierarchicalPath()
    {
        return null;
    }

    public string? DM_SourceDesignator()
    {
        return null;
    }

    public string DM_Description()
    {
        return PartInfo.Part.SchData.GetComponentDescription();
    }

    public virtual int DM_PartID()
    {
        return PartInfo.Part.CurrentPartId;
    }

    public byte DM_DisplayMode()
    {
        return PartInfo.Part.DisplayMode;
    }

    public int DM_MaxPartCount()
    {
        return PartInfo.Part.SubPartsCount;
    }

    public IDocument DM_LogicalOwnerDocument()
    {
        return OwnerDocument!;
    }

    /// <summary>
    /// Returns the design flattening offset. This function is only relevant for physical projects, and is 0 for non-physical cases
    /// </summary>
    public virtual int DM_ChannelOffset()
    {
        // Returns -1 unless SetChannelOffset has been called.
        return channelOffset;
    }

    public bool DM_DesignatorLocked()
    {
        return annotationOptions.Value.DesignatorLocked;
    }

    public bool DM_PartIdLocked()
    {
        return PartInfo.Part.SchData.GetPartIdLocked();
    }

    public RT_Workspace.TComponentKind DM_ComponentKind()
    {
        return PartInfo.Part.SchData.GetComponentKind();
    }

    public string? DM_NewDesignator()
    {
        return annotationOptions.Value.NewDesignator;
    }

    public int DM_OldPartId()
    {
        // Returns 0 until DM_SetOldPartId stores a value.
        return annotationOptions.Value.OldPartId ?? 0;
    }

    public void DM_SetOldPartId(int oldPartId)
    {
        annotationOptions.Value.OldPartId = oldPartId;
    }

    public virtual int DM_NewPartId()
    {
        // Until a new part id is set, the current part id is returned.
        return annotationOptions.Value.NewPartId ?? DM_PartID();
    }

    public void DM_SetNewPartId(int newPartId)
    {
        annotationOptions.Value.NewPartId = newPartId;
    }

    public int DM_Height()
    {
        return 0;
    }

    public virtual void DM_AddConfigurationParameters()
    {
        // Always throws for this adapter type; being virtual, derived adapters can override it.
        throw ExceptionUtils.CreateInvalidOperationException("DM_AddConfigurationParameters", this);
    }

    public void DM_SetExternalPartHandle(string? pcbComponentHandle)
    {
        this.externalPartHandle = pcbComponentHandle;
    }

    public virtual int DM_AllPinCount()
    {
        // The count is worked out by PartAdapterUtils from this part and its pin list, which can
        // differ from DM_PinCount.
        return PartAdapterUtils.GetAllPinCount(this, Pins);
    }

    public IPart DM_Replicate(IDMObject document)
    {
        // Always throws; this adapter does not replicate parts.
        throw ExceptionUtils.CreateInvalidOperationException("DM_Replicate", this);
    }

    public void DM_SetFootprintItemGUID(string value)
    {
        this.footprintItemGuid = value;
    }

    public void DM_SetFootprintRevisionGUID(string value)
    {
        this.footprintRevisionGuid = value;
    }

    public string DM_ExternalPartHandle()
    {
        return externalPartHandle!;
    }

    public string? DM_DatabaseTableName()
    {
        return PartInfo.GetDatabaseTableName();
    }

    public bool DM_IsWireTermination()
    {
        return false;
    }

    public RT_Library.TLibIdentifierKind DM_LibIdentifierKind()
    {
        return PartInfo.GetLibIdentifierKind();
    }

    public string? DM_LibraryIdentifier()
    {
        return PartInfo.GetLibraryIdentifier();
    }

    public string? DM_DesignItemID()
    {
        return PartInfo.GetDesignItemId();
    }

    public string? DM_SymbolReference()
    {
        return PartInfo.GetSymbolReference();
    }

    public bool DM_UseLibraryName()
    {
        return PartInfo.GetUseLibraryName();
    }

    public bool DM_UseDBTableName()
    {
        return PartInfo.GetUseDbTableName();
    }

    public string? DM_NewPhysicalDesignator()
    {
        return annotationOptions.Value.NewPhysicalDesignator;
    }

    public bool DM_NewHasDesignatorRecord()
    {
        return annotationOptions.Value.NewHasDesignatorRecord;
    }

    public void DM_SetNewPhysicalDesignator(string value)
    {
        annotationOptions.Value.NewPhysicalDesignator = value;
    }

    public void DM_SetNewHasDesignatorRecord(bool value)
    {
        annotationOptions.Value.NewHasDesignatorRecord = value;
    }

    public void DM_SetNewDesignatorLocked(bool value)
    {
        annotationOptions.Value.NewDesignatorLocked = value;
    }

    public string? DM_VaultGUID()
    {
        return PartInfo.GetVaultGuid();
    }

    public string? DM_ItemGUID()
    {
        return PartInfo.GetItemGuid();
    }

    public string? DM_RevisionGUID()
    {
        return PartInfo.GetRevisionGuid();
    }

    private bool ImplementationIsOfType(IComponentImplementation implementation, string type)
    {
        return implementation.DM_IsCurrent() && string.Equals(implementation.DM_ModelType(), type, StringComparison.OrdinalIgnoreCase);
    }

    public ComponentImplementationAdapter? GetFootprintModel()
    {
        // A current PCBLIB implementation is preferred over a current PCADLib one; the result is
        // null if the match is not a ComponentImplementationAdapter.
        return (implementations.Value.FirstOrDefault(i => ImplementationIsOfType(i, "PCBLIB"))
            ?? implementations.Value.FirstOrDefault(i => ImplementationIsOfType(i, "PCADLib"))) as ComponentImplementationAdapter;
    }

    public string? DM_FootprintItemGUID()
    {
        // A value set through DM_SetFootprintItemGUID wins; an empty string counts as unset and
        // falls back to the footprint model.
        if (!string.IsNullOrEmpty(footprintItemGuid))
        {
            return footprintItemGuid;
        }

        // Null when there is no current footprint model.
        return GetFootprintModel()?.GetModelItemGUID();
    }

    public string? DM_FootprintRevisionGUID()
    {
        if (!string.IsNullOrEmpty(footprintRevisionGuid))
        {
            return footprintRevisionGuid;
        }

        // Null when there is no current footprint model, as for the item GUID.
        return GetFootprintModel()?.GetModelRevisionGUID();
    }

    public virtual string? DM_VariationUniqueID()
    {
        return null;
    }

    public bool DM_IsGenericComponent()
    {
        return PartInfo.Part.IsGenericComponent();
    }

    #endregion

    #region IDDMPart

    public IDDMComponent? OwnerComponent()
    {
        return GetOwnerComponent();
    }

    #endregion

    #region initialization only

    // Initialized in the constructor

    private readonly Func<Layer2Id, HierarchyPath, PartAdapter?, DocumentAdapter?> ownerDocumentProvider;
    /// <summary>
    /// Passed as the third argument to ownerDocumentProvider on every OwnerDocument read, and on to
    /// each parameter adapter.
    /// </summary>
    private readonly PartAdapter? partArgumentForOwnerDocumentProvider;

    private readonly Lazy<IReadOnlyList<PartParameterAdapter>> partParameterAdapters;
    private readonly Lazy<IReadOnlyList<ImplementationBaseAdapter>> implementations;
    private readonly Lazy<PartAnnotationOptions> annotationOptions;

    #endregion

    #region compiler internal

    private ModelChangesAdapter? modelChanges;
    private ComponentAdapter? ownerComponent;

    /// <summary>
    /// Cleared to null by the unique-id setters and rebuilt lazily by DM_UniqueId.
    /// </summary>
    private string uniqueId;  // uniqueIdPath + "\" + uniqueIdName;
    private string uniqueIdName; // PartInfo.UniqueId;
    private string uniqueIdPath; // the path of the part

    /// <summary>
    /// Copied across versions by the copy constructor, like the other compiler fields below.
    /// </summary>
    private int channelOffset;

    private string? externalPartHandle;
    private string? footprintItemGuid;
    private string? footprintRevisionGuid;
    private string? comment;
    private LibraryUpdatePartOptionsAdapter? libraryUpdatePartOptions;

    #endregion

    #region Setters

    public void SetUniqueIdName(string value)
    {
        // Clearing the cached id makes the next DM_UniqueId call rebuild it from the new name.
        uniqueId = null!;
        this.uniqueIdName = value;
    }
    public void SetUniqueIdPath(string value)
    {
        // Clearing the cached id makes the next DM_UniqueId call rebuild it from the new path.
        uniqueId = null!;
        this.uniqueIdPath = value;
    }

    public void SetChannelOffset(int value)
    {
        channelOffset = value;
    }

    public DocumentPhysicalAdapter? GetOwnerDocumentPhysical()
    {
        return OwnerDocument as DocumentPhysicalAdapter;
    }

    public void SetLogicalDesignator(string value)
    {
        // Null becomes an empty string before the value is written.
        value = value ?? string.Empty;

        // The designator is written both to the schematic part and to the designator info, so both
        // report the new logical value.
        PartInfo.Part.SetDesignator(value);
        PartInfo.FullDesignatorInfo.SetLogicalDesignator(value);
    }

    public void SetPartIdLocked(bool value)
    {
        PartInfo.Part.SchData.SetPartIdLocked(value);
    }

    /// <summary>
    /// Gets IsDesignatorLocked flag.
    /// </summary>
    public bool GetNewDesignatorLocked()
    {
        return annotationOptions.Value.NewDesignatorLocked;
    }

    /// <summary>
    /// Sets IsDesignatorLocked flag
    /// </summary>
    public void SetDesignatorLocked(bool value)
    {
        // Changes the current locked flag that DM_DesignatorLocked reads, not the New flag read by
        // GetNewDesignatorLocked.
        annotationOptions.Value.DesignatorLocked = value;
    }

    public void SetCalculatedDesignator(string designator)
    {
        // Null becomes an empty string; only the physical designator in the designator info
        // changes, not the schematic part.
        designator = designator ?? string.Empty;

        PartInfo.FullDesignatorInfo.SetPhysicalDesignator(designator);
    }

    #endregion

    #region IReferenceObjectInfo

    /// <summary>
    /// These members forward to the DM_ methods or the annotation options, so both interfaces read
    /// and write the same state.
    /// </summary>
    public string? GetSchHandle() => DM_SchHandle();
    public string? GetLogicalDesignator() => DM_LogicalDesignator();
    public bool IsDesignatorLocked() => DM_DesignatorLocked();
    public string? GetNewDesignator() => DM_NewDesignator();
    /// <summary>
    /// Writes straight to the shared annotation options, where DM_NewDesignator and
    /// GetNewDesignator read it back.
    /// </summary>
    public void SetNewDesignator(string? designator) => annotationOptions.Value.NewDesignator = designator;
    public string? GetOldDesignator() => annotationOptions.Value.OldDesignator;
    public void SetOldDesignator(string? designator) => annotationOptions.Value.OldDesignator = designator;
    public int GetMaxPartCount() => DM_MaxPartCount();
    public int GetPartId() => DM_PartID();
    public bool IsPartIdLocked() => DM_PartIdLocked();
    public int GetNewPartId() => DM_NewPartId();
    public void SetNewPartId(int partId) => DM_SetNewPartId(partId);
    public int GetOldPartId() => DM_OldPartId();
    public void SetOldPartId(int partId) => DM_SetOldPartId(partId);
    public string? SchHandle => DM_SchHandle();
    public string? DisplayText => DM_FullLogicalDesignator();
    public string? CrossProbe => DM_PhysicalDesignator();

    #endregion
}
