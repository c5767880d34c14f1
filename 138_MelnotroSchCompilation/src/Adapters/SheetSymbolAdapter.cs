/*
 * Wraps one placed sheet symbol, at one hierarchy path, as a data-model object that answers
 * designator, file-name, parameter, sheet-entry and child-sheet queries. Parameters are collected
 * lazily on first use, through the owner document that the injected provider resolves from the
 * symbol's schematic id and the hierarchy path. Sheet entries are pushed in by the caller through
 * AddSheetEntry and are expected to be ordered with SortSheetEntries before they are read by
 * index. File names and the library-update options object are computed once and cached in fields.
 * The static Compare gives a total order over these adapters.
 */
using Melnotro.Sch.Base.UDM.Adapters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Exceptions;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

#nullable enable
namespace Melnotro.Sch.Compilation.Adapters
{
  public class SheetSymbolAdapter : BaseAdapter, ISheetSymbol, IDMObject
  {
    public SheetSymbol SheetSymbol { get; }

    public bool IsRepeat { get; }

    /// <summary>
    /// Path of the sheet instance this symbol belongs to; it is passed with the schematic id to the
    /// owner document provider and to parameter collection.
    /// </summary>
    private readonly HierarchyPath hierarchyPath;
    private readonly string logicalDesignator;
    private readonly string physicalDesignator;
    /// <summary>
    /// Stored as passed, not copied, so the caller's later changes to the list are visible through
    /// DM_ChildSheet and the file-name methods.
    /// </summary>
    private readonly List<DocumentAdapter> childDocuments;
    private readonly List<NetItemSheetEntryAdapter> sheetEntries = new List<NetItemSheetEntryAdapter>();
    /// <summary>
    /// Maps (schematic id, hierarchy path) to the document that owns this symbol; it may return
    /// null.
    /// </summary>
    private readonly Func<Layer2Id, HierarchyPath, DocumentAdapter?> ownerDocumentProvider;
    /// <summary>
    /// Built on the first call to any parameter member, so the owner document and its project must
    /// be resolvable by then.
    /// </summary>
    private readonly Lazy<IReadOnlyList<ParameterAdapter>> parameters;
    /// <summary>
    /// Created on first request by GetLibraryUpdatePartOptionsAdapter and reused afterwards.
    /// </summary>
    private LibraryUpdatePartOptionsAdapter? libraryUpdatePartOptionsAdapter;
    /// <summary>
    /// Null means not yet computed; the two file-name caches are filled independently because they
    /// use different rules.
    /// </summary>
    private string? sheetSymbolFileName;
    private string? rawSheetSymbolFileName;

    public SheetSymbolAdapter(
      Layer3Id id,
      SheetSymbol sheetSymbol,
      HierarchyPath hierarchyPath,
      string logicalDesignator,
      string physicalDesignator,
      List<DocumentAdapter> childDocuments,
      bool isRepeat,
      Func<Layer2Id, HierarchyPath, DocumentAdapter?> ownerDocumentProvider)
      : base(id)
    {
      this.SheetSymbol = sheetSymbol;
      this.hierarchyPath = hierarchyPath;
      this.logicalDesignator = logicalDesignator;
      this.physicalDesignator = physicalDesignator;
      this.childDocuments = childDocuments;
      this.ownerDocumentProvider = ownerDocumentProvider;
      this.parameters = new Lazy<IReadOnlyList<ParameterAdapter>>(new Func<IReadOnlyList<ParameterAdapter>>(this.CollectParameters));
      this.IsRepeat = isRepeat;
    }

    /// <summary>
    /// Gathers the symbol's parameters in the context of its schematic and hierarchy path, using
    /// the owner project's data, options and annotations. It then sorts them, so indexes used by
    /// DM_Parameters follow the comparison order rather than the source order. The owner document
    /// is dereferenced unconditionally here.
    /// </summary>
    private IReadOnlyList<ParameterAdapter> CollectParameters()
    {
      IProjectAdapter project = this.GetOwnerDocument()!.Project;
      ProjectData projectData = project.ProjectData;
      List<ParameterAdapter> parameters = new List<ParameterAdapter>();
      this.CollectParametersFromSchDataContainer(parameters, Rt_Schematic.TObjectId.eSheetSymbol, this.SheetSymbol.Parameters, projectData, this.SheetSymbol.GetSchematic(projectData), this.hierarchyPath, project.ProjectOptions, project.Annotations, project.OrigProjectProvider);
      parameters.Sort(Comparisons.ParameterAdapterComparison);
      return parameters;
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eSheetSymbol;

    internal void AddSheetEntry(NetItemSheetEntryAdapter sheetEntry) => this.sheetEntries.Add(sheetEntry);

    /// <summary>
    /// Call after every AddSheetEntry so that DM_SheetEntries indexes follow
    /// NetItemAdapterComparison order; adding later leaves the list unsorted again.
    /// </summary>
    internal void SortSheetEntries() => this.sheetEntries.Sort((se1, se2) => Comparisons.NetItemAdapterComparison(se1, se2));

    public LibraryUpdatePartOptionsAdapter GetLibraryUpdatePartOptionsAdapter() => this.libraryUpdatePartOptionsAdapter ?? (this.libraryUpdatePartOptionsAdapter = new LibraryUpdatePartOptionsAdapter());

    /// <summary>
    /// Tie-break chain: the base comparison, then physical designator, then owner document name,
    /// then the symbol's index, then its location, then its unique id compared ordinally and
    /// ignoring case. For example, two symbols both designated "S1" on the same document with
    /// indexes 3 and 5 return 3 - 5 = -2, so the first sorts before the second.
    /// </summary>
    public static int Compare(SheetSymbolAdapter sheetSymbol1, SheetSymbolAdapter sheetSymbol2)
    {
      int baseComparison = BaseAdapter.Compare((BaseAdapter) sheetSymbol1, (BaseAdapter) sheetSymbol2);
      if (baseComparison != 0)
        return baseComparison;
      int designatorComparison = AlphaNumericComparatorFast.CompareStr(sheetSymbol1.DM_PhysicalDesignator(), sheetSymbol2.DM_PhysicalDesignator());
      if (designatorComparison != 0)
        return designatorComparison;
      int documentNameComparison = AlphaNumericComparatorFast.CompareStr(sheetSymbol1.DM_OwnerDocumentName(), sheetSymbol2.DM_OwnerDocumentName());
      if (documentNameComparison != 0)
        return documentNameComparison;
      int indexDifference = sheetSymbol1.SheetSymbol.GetIndex() - sheetSymbol2.SheetSymbol.GetIndex();
      if (indexDifference != 0)
        return indexDifference;
      int locationComparison = sheetSymbol1.SheetSymbol.Location.CompareTo(sheetSymbol2.SheetSymbol.Location);
      return locationComparison != 0 ? locationComparison : string.Compare(sheetSymbol1.SheetSymbol.GetUniqueId(), sheetSymbol2.SheetSymbol.GetUniqueId(), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Not cached: the provider is invoked on every call.
    /// </summary>
    private DocumentAdapter? GetOwnerDocument() => this.ownerDocumentProvider(this.SheetSymbol.GetSchematicId(), this.hierarchyPath);

    public override IParameter? DM_Parameters(int argIndex) => this.parameters.Value[argIndex];

    public override int DM_ParameterCount() => this.parameters.Value.Count;

    public override string DM_LongDescriptorString() => ObjectsDescriptorsUtils.GetSheetSymbolDescriptor(this.DM_ObjectKindString(), this.DM_PhysicalDesignator());

    public override string DM_ShortDescriptorString() => this.DM_PhysicalDesignator();

    public override string DM_PrimaryCrossProbeString() => this.DM_LogicalDesignator();

    public override IDocument? DM_OwnerDocument() => this.GetOwnerDocument();

    /// <summary>
    /// Resolves the value against the same lazily collected parameter list and the owner project's
    /// context used by CollectParameters.
    /// </summary>
    public override string? DM_CalculateParameterValue(IParameter argParameter)
    {
      IProjectAdapter project = this.GetOwnerDocument().Project;
      ProjectData projectData = project.ProjectData;
      return this.GetCalculatedParameterValue(argParameter, this.GetObjectId(), this.parameters.Value, projectData, this.SheetSymbol.GetSchematic(projectData), this.hierarchyPath, project.ProjectOptions, project.Annotations, project.OrigProjectProvider);
    }

    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdSheetSymbol;

    public override string? DM_GetStringParameterValue(string argParameterName) => this.DM_GetParameterByName(argParameterName)?.DM_Value();

    /// <summary>
    /// The first match wins, with the name compared ignoring case, so "Value" and "VALUE" find the
    /// same parameter.
    /// </summary>
    public override IParameter? DM_GetParameterByName(string argParameterName) => this.parameters.Value.FirstOrDefault<ParameterAdapter>(p => string.Equals(p.DM_Name(), argParameterName, StringComparison.OrdinalIgnoreCase));

    public override ISchDataObject GetSourceObject() => this.SheetSymbol.SchData;

    public override ICoreObject GetCoreObject() => this.SheetSymbol;

    /// <summary>
    /// For a physical designator "S1" this yields InComponentClass('S1').
    /// </summary>
    public override string? GetRuleScope() => "InComponentClass('" + this.DM_PhysicalDesignator() + "')";

    public INetItem? DM_SheetEntries(int argIndex) => this.sheetEntries[argIndex];

    public int DM_SheetEntryCount() => this.sheetEntries.Count;

    public IDocument? DM_ChildSheet(int argIndex) => this.childDocuments[argIndex];

    public int DM_ChildSheetCount() => this.childDocuments.Count;

    /// <summary>
    /// Uses the symbol's raw schematic file name when there are no child documents or the symbol
    /// spans several sheets; otherwise it uses the first child document's file name. The choice is
    /// made once and cached, so later changes to childDocuments do not affect it.
    /// </summary>
    public string? DM_SheetSymbolFileName()
    {
      if (this.sheetSymbolFileName == null)
        this.sheetSymbolFileName = this.childDocuments.Count == 0 || this.SheetSymbol.IsMultiSheetSymbol() ? this.SheetSymbol.GetSymbolSchematicFileNameRaw() : this.childDocuments[0].DM_FileName();
      return this.sheetSymbolFileName.GetValueToReturn();
    }

    public string? DM_LogicalDesignator() => this.logicalDesignator.GetValueToReturn();

    /// <summary>
    /// Returns the physical designator only when it differs from the logical one ignoring case.
    /// Logical "S1" with physical "S1_2" gives "S1_2"; "S1" with "s1" gives null.
    /// </summary>
    public string? DM_CalculatedDesignator() => !this.logicalDesignator.Equals(this.physicalDesignator, StringComparison.OrdinalIgnoreCase) ? this.physicalDesignator.GetValueToReturn() : (string) null;

    public string? DM_PhysicalDesignator() => this.physicalDesignator.GetValueToReturn();

    public string? DM_UniqueId() => this.SheetSymbol.GetUniqueId().GetValueToReturn();

    public string? DM_DesignItemID() => this.SheetSymbol.SchData.GetDesignItemId().GetValueToReturn();

    public string? DM_SourceLibraryName() => this.SheetSymbol.SchData.GetSourceLibraryName().GetValueToReturn();

    public string? DM_VaultGUID() => this.SheetSymbol.SchData.GetVaultGUID().GetValueToReturn();

    public string? DM_ItemGUID() => this.SheetSymbol.SchData.GetItemGUID().GetValueToReturn();

    public string? DM_RevisionGUID() => this.SheetSymbol.GetRevisionGuid().GetValueToReturn();

    public int DM_SymbolType() => (int) this.SheetSymbol.GetSymbolType();

    /// <summary>
    /// Replication is not offered by this adapter: every call throws.
    /// </summary>
    public ISheetSymbol DM_Replicate(IDMObject? argDocument) => throw ExceptionUtils.CreateInvalidOperationException("DM_Replicate", (object) this);

    /// <summary>
    /// Same rule as DM_SheetSymbolFileName, with one more condition: the first child document's
    /// name is used only when the symbol type is ssForm. Any other type falls back to the raw
    /// schematic file name.
    /// </summary>
    public string? DM_RawSheetSymbolFileName()
    {
      if (this.rawSheetSymbolFileName == null)
        this.rawSheetSymbolFileName = this.childDocuments.Count == 0 || this.SheetSymbol.IsMultiSheetSymbol() || this.SheetSymbol.GetSymbolType() != TSheetSymbolType.ssForm ? this.SheetSymbol.GetSymbolSchematicFileNameRaw() : this.childDocuments[0].DM_FileName();
      return this.rawSheetSymbolFileName.GetValueToReturn();
    }

    public bool DM_IsReuseSheetSymbol() => this.SheetSymbol.IsReuse;
  }
}
