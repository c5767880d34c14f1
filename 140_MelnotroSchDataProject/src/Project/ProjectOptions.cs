/*
 * Holds a read-only set of project-wide schematic settings: net naming, hierarchy flattening,
 * channel naming, cross references, annotation, ERC, variants of parameters and sub-option
 * objects. Instances come from the full constructor, from one of the two preset factories, or from
 * the parameterless constructor. The four Update methods never change this object. Each one goes
 * through the private copy constructor, which copies every member from the source and swaps in a
 * single new value. Collections and option objects are shared by reference between the source and
 * the copy. The auto cross-reference setting is a private int, read only through two query
 * methods.
 */
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Data.Project.Interfaces;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Validation;
using NLog;
using RT_Workspace;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Data.Project.Project
{
  public class ProjectOptions
  {
    /// <summary>
    /// A value of 1 means enabled and -1 means undefined. Any other value, such as the 0 left by
    /// the parameterless constructor, makes both AreAutoCrossReferences methods return false.
    /// </summary>
    private readonly int autoCrossReferences;
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    public string ManagedProjectGuid { get; }

    public string VaultGuid { get; }

    /// <summary>
    /// Joins the two ids into a grid path. For example, a vault id V and a project id P give
    /// "grid:workspace:V:design:project/P".
    /// </summary>
    public string ManagedProjectGrid => "grid:workspace:" + this.VaultGuid + ":design:project/" + this.ManagedProjectGuid;

    public bool AllowPortsToNameNets { get; }

    public bool AllowSheetEntriesToNameNets { get; }

    public bool AllowSinglePinNets { get; }

    public bool AppendSheetNumbersToLocalNets { get; }

    public bool HigherLevelNamesTakePriority { get; }

    public bool PowerPortNamesTakePriority { get; }

    public bool AutoSheetNumbering { get; }

    public bool NewIndexingOfSheetSymbols { get; }

    /// <summary>
    /// These empty initialisers only survive the parameterless constructor. The full constructor
    /// replaces them with whatever instances the caller passes.
    /// </summary>
    public IReadOnlyList<SheetFolderInfo> DeviceSheetsFolders { get; } = (IReadOnlyList<SheetFolderInfo>) Array.Empty<SheetFolderInfo>();

    public IReadOnlyList<SheetFolderInfo> ManageSheetFolders { get; } = (IReadOnlyList<SheetFolderInfo>) Array.Empty<SheetFolderInfo>();

    public TFlattenMode HierarchyMode { get; }

    public TChannelRoomNamingStyle ChannelRoomNamingStyle { get; }

    public string ChannelRoomLevelSeparator { get; }

    public string ChannelDesignatorFormat { get; }

    public bool ReportSuppressedErrorsInMessages { get; }

    /// <summary>
    /// The initialiser uses a case-insensitive dictionary, but a dictionary passed to the full
    /// constructor keeps its own comparer.
    /// </summary>
    public IReadOnlyDictionary<string, string> Parameters { get; } = (IReadOnlyDictionary<string, string>) new Dictionary<string, string>((IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);

    public IReadOnlyDictionary<string, string> ManagedParameters { get; } = (IReadOnlyDictionary<string, string>) new Dictionary<string, string>((IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);

    public ProjectClassGenOptions ClassGenOptions { get; }

    public IDocumentsOptions<IDocumentOptions> DocumentsOptions { get; }

    public ILibraryUpdateOptions LibraryUpdateOptions { get; }

    public IErrorReportingOptions ErrorReporting { get; }

    public IERCConnectionMatrix ERCConnectionMatrix { get; }

    public bool PinSwapByNetLabel { get; }

    public bool PinSwapByPin { get; }

    public IReadOnlyList<DifferentialPairSuffix> DiffPairSuffixes { get; } = (IReadOnlyList<DifferentialPairSuffix>) Array.Empty<DifferentialPairSuffix>();

    public TCrossRefSheetStyle CrossRefSheetStyle { get; }

    public TCrossRefLocationStyle CrossRefLocationStyle { get; }

    public TCrossRefPorts CrossRefPorts { get; }

    public bool CrossRefCrossSheets { get; }

    public bool CrossRefSheetEntries { get; }

    public TSortOrder AnnotationSortOrder { get; }

    public TSortLocation AnnotationSortLocation { get; }

    public TPackageCompletion AnnotationPackageCompletion { get; }

    public IReadOnlyList<(string Name, bool State)> AnnotationMatchParameters { get; } = (IReadOnlyList<(string, bool)>) Array.Empty<(string, bool)>();

    public TReplaceSubparts AnnotationReplaceSubparts { get; }

    public XNetsGenOptions XNetsGenOptions { get; }

    public string PhysicalNamingFormat { get; }

    public TSortOrder GlobalIndexSortOrder { get; }

    public TSortLocation GlobalIndexSortLocation { get; }

    /// <summary>
    /// Creates fresh sub-option objects. It leaves the flags false, the enums at their zero values,
    /// the strings and ids null, and autoCrossReferences at 0. This differs from
    /// CreateDefaultProjectOptions, which sets empty strings and autoCrossReferences to 1.
    /// </summary>
    public ProjectOptions()
    {
      this.ClassGenOptions = new ProjectClassGenOptions();
      this.DocumentsOptions = (IDocumentsOptions<IDocumentOptions>) new Melnotro.Sch.Data.Project.Project.DocumentsOptions();
      this.LibraryUpdateOptions = (ILibraryUpdateOptions) new Melnotro.Sch.Data.Project.Project.LibraryUpdateOptions();
      this.ErrorReporting = (IErrorReportingOptions) new ErrorReportingOptions();
      this.ERCConnectionMatrix = (IERCConnectionMatrix) new Melnotro.Sch.Layer2Base.Validation.ERCConnectionMatrix();
      this.XNetsGenOptions = new XNetsGenOptions();
    }

    /// <summary>
    /// Stores every argument as given, with no validation and no copying. The caller's collections
    /// and option objects become shared with this instance.
    /// </summary>
    public ProjectOptions(
      string managedProjectGuid,
      string vaultGuid,
      bool allowPortsToNameNets,
      bool allowSheetEntriesToNameNets,
      bool allowSinglePinNets,
      bool appendSheetNumbersToLocalNets,
      bool higherLevelNamesTakePriority,
      bool powerPortNamesTakePriority,
      bool autoSheetNumbering,
      bool newIndexingOfSheetSymbols,
      TFlattenMode hierarchyMode,
      TChannelRoomNamingStyle channelRoomNamingStyle,
      string channelRoomLevelSeparator,
      string channelDesignatorFormat,
      bool reportSuppressedErrorsInMessages,
      ProjectClassGenOptions classGenOptions,
      IDocumentsOptions<IDocumentOptions> documentsOptions,
      ILibraryUpdateOptions libraryUpdateOptions,
      IErrorReportingOptions errorReporting,
      IERCConnectionMatrix ercConnectionMatrix,
      bool pinSwapByNetLabel,
      bool pinSwapByPin,
      IReadOnlyList<SheetFolderInfo> deviceSheetsFolders,
      IReadOnlyList<SheetFolderInfo> manageSheetFolders,
      IReadOnlyDictionary<string, string> parameters,
      IReadOnlyDictionary<string, string> managedParameters,
      TCrossRefSheetStyle crossRefSheetStyle,
      TCrossRefLocationStyle crossRefLocationStyle,
      TCrossRefPorts crossRefPorts,
      bool crossRefCrossSheets,
      bool crossRefSheetEntries,
      IReadOnlyList<DifferentialPairSuffix> diffPairSuffixes,
      TSortOrder annotationSortOrder,
      TSortLocation annotationSortLocation,
      TPackageCompletion annotationPackageCompletion,
      TReplaceSubparts annotationReplaceSubparts,
      IReadOnlyList<(string Name, bool State)> annotationMatchParameters,
      XNetsGenOptions xNetsGenOptions,
      int autoCrossReferences,
      string physicalNamingFormat,
      TSortOrder globalIndexSortOrder,
      TSortLocation globalIndexSortLocation)
    {
      this.ManagedProjectGuid = managedProjectGuid;
      this.VaultGuid = vaultGuid;
      this.AllowPortsToNameNets = allowPortsToNameNets;
      this.AllowSheetEntriesToNameNets = allowSheetEntriesToNameNets;
      this.AllowSinglePinNets = allowSinglePinNets;
      this.AppendSheetNumbersToLocalNets = appendSheetNumbersToLocalNets;
      this.HigherLevelNamesTakePriority = higherLevelNamesTakePriority;
      this.PowerPortNamesTakePriority = powerPortNamesTakePriority;
      this.AutoSheetNumbering = autoSheetNumbering;
      this.NewIndexingOfSheetSymbols = newIndexingOfSheetSymbols;
      this.HierarchyMode = hierarchyMode;
      this.ChannelRoomNamingStyle = channelRoomNamingStyle;
      this.ChannelRoomLevelSeparator = channelRoomLevelSeparator;
      this.ChannelDesignatorFormat = channelDesignatorFormat;
      this.ReportSuppressedErrorsInMessages = reportSuppressedErrorsInMessages;
      this.ClassGenOptions = classGenOptions;
      this.DocumentsOptions = documentsOptions;
      this.LibraryUpdateOptions = libraryUpdateOptions;
      this.ErrorReporting = errorReporting;
      this.ERCConnectionMatrix = ercConnectionMatrix;
      this.PinSwapByNetLabel = pinSwapByNetLabel;
      this.PinSwapByPin = pinSwapByPin;
      this.DeviceSheetsFolders = deviceSheetsFolders;
      this.ManageSheetFolders = manageSheetFolders;
      this.Parameters = parameters;
      this.ManagedParameters = managedParameters;
      this.CrossRefSheetStyle = crossRefSheetStyle;
      this.CrossRefLocationStyle = crossRefLocationStyle;
      this.CrossRefPorts = crossRefPorts;
      this.CrossRefCrossSheets = crossRefCrossSheets;
      this.CrossRefSheetEntries = crossRefSheetEntries;
      this.DiffPairSuffixes = diffPairSuffixes;
      this.AnnotationMatchParameters = annotationMatchParameters;
      this.AnnotationSortOrder = annotationSortOrder;
      this.AnnotationSortLocation = annotationSortLocation;
      this.AnnotationPackageCompletion = annotationPackageCompletion;
      this.AnnotationReplaceSubparts = annotationReplaceSubparts;
      this.XNetsGenOptions = xNetsGenOptions;
      this.PhysicalNamingFormat = physicalNamingFormat;
      this.GlobalIndexSortOrder = globalIndexSortOrder;
      this.GlobalIndexSortLocation = globalIndexSortLocation;
      this.autoCrossReferences = autoCrossReferences;
    }

    /// <summary>
    /// Copies all members from other except the four supplied values. A property added to the class
    /// must also be copied here; otherwise every Update result would silently reset it to its
    /// default.
    /// </summary>
    private ProjectOptions(
      ProjectOptions other,
      ProjectClassGenOptions classGenOptions,
      IDocumentsOptions<IDocumentOptions> documentsOptions,
      int autoCrossReferences,
      IReadOnlyDictionary<string, string> managedParameters)
    {
      this.ManagedProjectGuid = other.ManagedProjectGuid;
      this.VaultGuid = other.VaultGuid;
      this.AllowPortsToNameNets = other.AllowPortsToNameNets;
      this.AllowSheetEntriesToNameNets = other.AllowSheetEntriesToNameNets;
      this.AllowSinglePinNets = other.AllowSinglePinNets;
      this.AppendSheetNumbersToLocalNets = other.AppendSheetNumbersToLocalNets;
      this.HigherLevelNamesTakePriority = other.HigherLevelNamesTakePriority;
      this.PowerPortNamesTakePriority = other.PowerPortNamesTakePriority;
      this.AutoSheetNumbering = other.AutoSheetNumbering;
      this.NewIndexingOfSheetSymbols = other.NewIndexingOfSheetSymbols;
      this.HierarchyMode = other.HierarchyMode;
      this.ChannelRoomNamingStyle = other.ChannelRoomNamingStyle;
      this.ChannelRoomLevelSeparator = other.ChannelRoomLevelSeparator;
      this.ChannelDesignatorFormat = other.ChannelDesignatorFormat;
      this.ReportSuppressedErrorsInMessages = other.ReportSuppressedErrorsInMessages;
      this.ClassGenOptions = classGenOptions;
      this.DocumentsOptions = documentsOptions;
      this.LibraryUpdateOptions = other.LibraryUpdateOptions;
      this.ErrorReporting = other.ErrorReporting;
      this.ERCConnectionMatrix = other.ERCConnectionMatrix;
      this.PinSwapByNetLabel = other.PinSwapByNetLabel;
      this.PinSwapByPin = other.PinSwapByPin;
      this.DeviceSheetsFolders = other.DeviceSheetsFolders;
      this.ManageSheetFolders = other.ManageSheetFolders;
      this.Parameters = other.Parameters;
      this.ManagedParameters = managedParameters;
      this.CrossRefSheetStyle = other.CrossRefSheetStyle;
      this.CrossRefLocationStyle = other.CrossRefLocationStyle;
      this.CrossRefPorts = other.CrossRefPorts;
      this.CrossRefCrossSheets = other.CrossRefCrossSheets;
      this.CrossRefSheetEntries = other.CrossRefSheetEntries;
      this.DiffPairSuffixes = other.DiffPairSuffixes;
      this.AnnotationMatchParameters = other.AnnotationMatchParameters;
      this.AnnotationSortOrder = other.AnnotationSortOrder;
      this.AnnotationSortLocation = other.AnnotationSortLocation;
      this.AnnotationPackageCompletion = other.AnnotationPackageCompletion;
      this.AnnotationReplaceSubparts = other.AnnotationReplaceSubparts;
      this.XNetsGenOptions = other.XNetsGenOptions;
      this.PhysicalNamingFormat = other.PhysicalNamingFormat;
      this.GlobalIndexSortOrder = other.GlobalIndexSortOrder;
      this.GlobalIndexSortLocation = other.GlobalIndexSortLocation;
      this.autoCrossReferences = autoCrossReferences;
    }

    /// <summary>
    /// Baseline preset: flat hierarchy, all net-naming flags off, port cross references on both
    /// sheet entries and ports, auto cross references enabled (1), empty strings and empty
    /// case-insensitive dictionaries.
    /// </summary>
    public static ProjectOptions CreateDefaultProjectOptions()
    {
      return new ProjectOptions(string.Empty, string.Empty, false, false, false, false, false, false, false, false, TFlattenMode.eFlatten_Flat, TChannelRoomNamingStyle.RoomName, string.Empty, string.Empty, false, new ProjectClassGenOptions(), (IDocumentsOptions<IDocumentOptions>) new Melnotro.Sch.Data.Project.Project.DocumentsOptions(), (ILibraryUpdateOptions) new Melnotro.Sch.Data.Project.Project.LibraryUpdateOptions(), (IErrorReportingOptions) new ErrorReportingOptions(), (IERCConnectionMatrix) new Melnotro.Sch.Layer2Base.Validation.ERCConnectionMatrix(), false, false, (IReadOnlyList<SheetFolderInfo>) Array.Empty<SheetFolderInfo>(), (IReadOnlyList<SheetFolderInfo>) Array.Empty<SheetFolderInfo>(), (IReadOnlyDictionary<string, string>) new Dictionary<string, string>((IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase), (IReadOnlyDictionary<string, string>) new Dictionary<string, string>((IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase), TCrossRefSheetStyle.TCRSS_LINE, TCrossRefLocationStyle.TCRLS_REFERENCE_C_R_NET, TCrossRefPorts.eCrossRefPortsSheetEntryAndPorts, false, false, (IReadOnlyList<DifferentialPairSuffix>) Array.Empty<DifferentialPairSuffix>(), TSortOrder.TSO_ACROSS, TSortLocation.TSL_INDOCUMENT, TPackageCompletion.ePackageCompletion_None, TReplaceSubparts.eReplaceSubparts_Off, (IReadOnlyList<(string, bool)>) Array.Empty<(string, bool)>(), new XNetsGenOptions(), 1, string.Empty, TSortOrder.TSO_ACROSS, TSortLocation.TSL_INDOCUMENT);
    }

    /// <summary>
    /// Differs from CreateDefaultProjectOptions in exactly three arguments:
    /// AllowSheetEntriesToNameNets is true, HierarchyMode is eFlatten_Smart, and CrossRefPorts is
    /// eCrossRefPortsDisabled.
    /// </summary>
    public static ProjectOptions CreateFreeProjectOptions()
    {
      return new ProjectOptions(string.Empty, string.Empty, false, true, false, false, false, false, false, false, TFlattenMode.eFlatten_Smart, TChannelRoomNamingStyle.RoomName, string.Empty, string.Empty, false, new ProjectClassGenOptions(), (IDocumentsOptions<IDocumentOptions>) new Melnotro.Sch.Data.Project.Project.DocumentsOptions(), (ILibraryUpdateOptions) new Melnotro.Sch.Data.Project.Project.LibraryUpdateOptions(), (IErrorReportingOptions) new ErrorReportingOptions(), (IERCConnectionMatrix) new Melnotro.Sch.Layer2Base.Validation.ERCConnectionMatrix(), false, false, (IReadOnlyList<SheetFolderInfo>) Array.Empty<SheetFolderInfo>(), (IReadOnlyList<SheetFolderInfo>) Array.Empty<SheetFolderInfo>(), (IReadOnlyDictionary<string, string>) new Dictionary<string, string>((IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase), (IReadOnlyDictionary<string, string>) new Dictionary<string, string>((IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase), TCrossRefSheetStyle.TCRSS_LINE, TCrossRefLocationStyle.TCRLS_REFERENCE_C_R_NET, TCrossRefPorts.eCrossRefPortsDisabled, false, false, (IReadOnlyList<DifferentialPairSuffix>) Array.Empty<DifferentialPairSuffix>(), TSortOrder.TSO_ACROSS, TSortLocation.TSL_INDOCUMENT, TPackageCompletion.ePackageCompletion_None, TReplaceSubparts.eReplaceSubparts_Off, (IReadOnlyList<(string, bool)>) Array.Empty<(string, bool)>(), new XNetsGenOptions(), 1, string.Empty, TSortOrder.TSO_ACROSS, TSortLocation.TSL_INDOCUMENT);
    }

    /// <summary>
    /// Returns a new instance with only the class-generation options replaced. The current object
    /// stays unchanged, so callers must use the returned value.
    /// </summary>
    public ProjectOptions UpdateClassGenOptions(ProjectClassGenOptions classGenOptions)
    {
      return new ProjectOptions(this, classGenOptions, this.DocumentsOptions, this.autoCrossReferences, this.ManagedParameters);
    }

    public ProjectOptions UpdateDocumentsOptions(IDocumentsOptions<IDocumentOptions> documentsOptions)
    {
      return new ProjectOptions(this, this.ClassGenOptions, documentsOptions, this.autoCrossReferences, this.ManagedParameters);
    }

    /// <summary>
    /// Pass 1 to enable or -1 to mark as undefined. Any other value makes both query methods return
    /// false.
    /// </summary>
    public ProjectOptions UpdateAutoCrossReferences(int autoCrossReferences)
    {
      return new ProjectOptions(this, this.ClassGenOptions, this.DocumentsOptions, autoCrossReferences, this.ManagedParameters);
    }

    public ProjectOptions UpdateManagedParameters(
      IReadOnlyDictionary<string, string> managedParameters)
    {
      return new ProjectOptions(this, this.ClassGenOptions, this.DocumentsOptions, this.autoCrossReferences, managedParameters);
    }

    /// <summary>
    /// Returns -1 when NewIndexingOfSheetSymbols is set and 0 otherwise, so the "no channel" index
    /// depends on the indexing scheme.
    /// </summary>
    public int GetNoChannelIndex()
    {
      return this.NewIndexingOfSheetSymbols ? -1 : 0;
    }

    public string GetChannelDesignatorFormatOrDefault()
    {
      // A null or empty format falls back to "$Component". Any other string is returned unchanged.
      return string.IsNullOrEmpty(this.ChannelDesignatorFormat) ? "$Component" : this.ChannelDesignatorFormat;
    }

    public bool AreAutoCrossReferencesEnabled()
    {
      return this.autoCrossReferences == 1;
    }

    public bool AreAutoCrossReferencesUndefined()
    {
      return this.autoCrossReferences == -1;
    }
  }
}
