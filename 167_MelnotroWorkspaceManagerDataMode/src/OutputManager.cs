/*
 * Loads output-generator definitions from `*.OUT` ini files in the installation folder and in each
 * active extension's root folder, and turns them into `OutputModule` objects. Each module's
 * predefined outputs are indexed three ways: modules by name in `Modules`, outputs by name per
 * category in `OutputCategories`, and every output in `OutputFlatList`. `knownModuleNames` records
 * each file path already registered, so repeated loads, such as the one run on an installation
 * change, add only files not seen before. `RegisterExporters` adds the PCB and SCH exporter
 * modules on demand, and only once. Module lookups go through a license filter that the
 * `unloading` flag bypasses while `Clear` runs.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using DXP;
using EDP;
using System;
using System.Collections.Generic;
using System.IO;
using RT_Workspace;
using RT_ClientServerInterface;
using RT_Outputs;
using OutJob_Interfaces;
using ExporterRegistryInterface;
using Melnotro.Dxp.Interfaces;
using IOutputGenerator = RT_Outputs.IOutputGenerator;


/// <summary>
/// The output manager holds all known outputs, organized by categories and modules
/// </summary>
internal class OutputManager : AbstractObject
   {
   public TStringList[] OutputCategories { get; private set; }

   /// <summary>
   /// Every predefined output of every added module, in load order; this is the list searched by
   /// name and by document kind.
   /// </summary>
   public List<PredefinedOutput> OutputFlatList { get; private set; }
   /// <summary>
   /// Sorted, case-insensitive set of `.OUT` file paths already handled, filled by
   /// `IsModuleNameKnownAlready`.
   /// </summary>
   private TStringList knownModuleNames;
   /// <summary>
   /// True only inside `Clear`, so that `GetModule` there neither filters modules nor shows license
   /// errors.
   /// </summary>
   private bool unloading;

   public TStringList Modules { get; private set; }

   /// <summary>
   /// Constructor. Initializes output management
   /// </summary>
   public OutputManager() : base(null)
      {
      // One slot per `TOutputCategory` value up to `eOutput_Other`, indexed by the enum's integer
      // value.
      this.OutputCategories = new TStringList[(int)TOutputCategory.eOutput_Other + 1];
      this.fExportersAreRegisteredAlready = false;

      // Sorted, so `GetOutputGeneratorModuleFromName` can use `Find`. With `dupIgnore`, a second
      // module with the same name is not added to this list.
      this.Modules = new TStringList();
      this.Modules.CaseSensitive = false;
      this.Modules.Sorted = true;
      this.Modules.Duplicates = DXP.Types.TDuplicates.dupIgnore;

      this.OutputFlatList = new List<PredefinedOutput>();

      unloading = false;

      this.knownModuleNames = new TStringList();
      this.knownModuleNames.CaseSensitive = false;
      this.knownModuleNames.Sorted = true;

      for (TOutputCategory c = TOutputCategory.eOutput_Other; c <= TOutputCategory.eOutput_Other; ++c)
         {
         this.OutputCategories[(int)c] = new TStringList();
         this.OutputCategories[(int)c].CaseSensitive = false;
         this.OutputCategories[(int)c].Sorted = true;
         this.OutputCategories[(int)c].Duplicates = DXP.Types.TDuplicates.dupIgnore;
         }

      // The lists above must exist before this call, because loading fills them. The change
      // handler is registered afterwards and repeats the same load.
      LoadFromOUTFiles();

      DXP.GlobalVars.Client.GetUpdatesManager().RegisterInstallationChangeHandler(new TInstallationChangeHandlerMethod(InstallationChangeHandler));
      }

   protected override WS_Interfaces.IAdapter DoCreateAdapter()
      {
      return new OutputManagerAdapter(this);
      }

   /// <summary>
   /// Retrieve all predefined outputs for a certain category
   /// </summary>
   /// <param name="category">The category of the outputs</param>
   /// <param name="list">The list of PredefinedOutput objects</param>
   public void GetPredefinedOutputsForCategory(TOutputCategory category, ConnectiveList list)
      {
      int c, e;
      // Copies the category's objects in the category list's sorted-by-name order.
      for (c = 0, e = this.OutputCategories[(int)category].Count; c < e; c++)
         {
         list.Add(this.OutputCategories[(int)category].Objects[(int)c]);
         }
      }

   /// <summary>
   /// Retrieve a predefined output with a certain name
   /// </summary>
   /// <param name="aName">The name of the predefined output</param>
   /// <returns> The PredefinedOutput, or nil if not found</returns>
   public PredefinedOutput GetPredefinedOutputByName(string aName)
      {
      // Linear, case-insensitive search that returns the first output whose `SetName` matches.
      for (int i = 0, i_max = OutputFlatList.Count; i < i_max; ++i)
         {
         PredefinedOutput predefinedOutput = OutputFlatList[i];
         if (StringUtils.SameText(predefinedOutput.SetName, aName))
            return predefinedOutput;
         }

      return null;
      }

   public void LoadFromOUTFiles()
      {
      // for partitioned installation, files might be in several directories
      SearchOption GetSearchOption()
         {
         // A partitioned installation may spread `.OUT` files over subfolders, so the search then
         // descends into all directories.
         if (DXP.RtUtils.GetIsInstallationPartitioned())
            return SearchOption.AllDirectories;
         else
            return SearchOption.TopDirectoryOnly;
         }

      string[] files = DXP.RtUtils.GetFolderFiles(GetOUTFilesPath(), "*.OUT", GetSearchOption());
      LoadOUTFiles(files);
      // do same for extension folder
      LoadExtensionsOUTFiles();
      }

   private void InstallationChangeHandler()
      {
      // Files already registered are skipped by `IsModuleNameKnownAlready`, so only newly
      // installed `.OUT` files add modules.
      LoadFromOUTFiles();
      }

   private string GetOUTFilesPath()
      {
      // For a partitioned installation the search root is the directory containing the design
      // explorer folder, with trailing backslashes trimmed before the directory name is taken.
      if (DXP.RtUtils.GetIsInstallationPartitioned())
         return DXP.RtUtils.GetDirectoryName(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroDesignExplorer().TrimEnd('\\'));
      else
         return DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem();
      }

   /// <summary>
   /// Registers all known output generators from a list of OUT files
   /// </summary>
   /// <param name="files">List of OUT files</param>
   private void LoadOUTFiles(string[] files)
      {
      int c, e;
      for (c = 0, e = files.Length; c < e; c++)
         {
         RegisterOutputGenerator(files[c]);
         }
      }

   private void LoadExtensionsOUTFiles()
      {
      // The callback never sets `aBreakProcessing`, so every active extension's root folder is
      // scanned, though not its subfolders.
      RtExtensionUtils.ForEachActiveExtension(new RtExtensionUtils.TProcessActiveExtensionCallback(
         (string aExtensionRootFolder, ref bool aBreakProcessing) =>
            {
            string[] files = DXP.RtUtils.GetFolderFiles(aExtensionRootFolder, "*.OUT", SearchOption.TopDirectoryOnly);
            LoadOUTFiles(files);
            }));
      }

   delegate bool TGetSupportedFunc();

   /// <summary>
   /// Registers a certain output generator by parsing an OUT file
   /// </summary>
   /// <param name="fileName">The OUT file that must be parsed</param>
   private void RegisterOutputGenerator(string fileName)
      {
      // Decides from product features whether a document kind may be kept. Each table entry is a
      // comma-terminated kind list, and the kind plus a comma is looked up in it
      // case-insensitively. For example, "cpp" becomes "cpp,", matches "C,CPP,H,ASM," and returns
      // `EmbeddedDesign()`. A kind found in no entry is accepted.
      bool SupportedDocKind(string aDocKind)
         {
         (string, TGetSupportedFunc)[] docKindsToCheck =
            [
            ("EDIF,VHDL,VHDLIB,VERLIB,VHDTST,VHDLSIM,CONSTRAINT,VERILOG,", new TGetSupportedFunc(() => EDP.GlobalVars.ProductFeatures.GetSystemFeatures().FPGADesign())),
            ("C,CPP,H,ASM,", () => EDP.GlobalVars.ProductFeatures.GetSystemFeatures().EmbeddedDesign()),
            ("MULTIBOARDASSEMBLY,", () => EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign()),
            (("EDITSCRIPT,EDITSCRIPTBAS,EDITSCRIPTDS,EDITSCRIPTDSUNIT,EDITSCRIPTDSFORM,EDITSCRIPTTCL,EDITSCRIPTVBS,EDITSCRIPTVBSUNIT,EDITSCRIPTVBSFORM," + 
             "EDITSCRIPTJS,EDITSCRIPTJSUNIT,EDITSCRIPTJSFORM,"), () => true),
             ("SIMDATA,CKT,MDL,NSX,", () => true)
            ];

         string aPattern = aDocKind + ",";

         foreach (var (docKind, func) in docKindsToCheck)
            {
            if (docKind.Contains(aPattern, StringComparison.OrdinalIgnoreCase))
               return func();
            }

         // DocKind is not known to me, that is considered fine because might only occur in partially installed Melnotro Designer version
         return true;
         }

      if (string.IsNullOrEmpty(fileName))
         return;

      // The electronics system design print file is dropped when that feature is unavailable.
      if (StringUtils.SameText(Path.GetFileName(fileName), "ElectronicsSystemDesignPrint.OUT") && !EDP.GlobalVars.ProductFeatures.GetSystemFeatures().ElectronicsSystemDesignAvailable())
         return;

      IOptionsReader iniFile = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile(fileName);

      if (!OutputManager.IsValidOutputGenerator(iniFile))
         return;

      // Generators marked `Delayed=true` are not registered here.
      if (OutputManager.IsOutputGeneratorLoadingDelayed(iniFile))
         return;

      // Placed after the validity and delay checks, so only files that pass them are recorded as
      // known.
      if (IsModuleNameKnownAlready(fileName))
         return;

      // `DocumentKinds` is read first, and the singular `DocumentKind` key is used only when that
      // is missing or empty.
      string docKinds = StringUtils.Unnull(iniFile.ReadString("OutputGenerator", "DocumentKinds", string.Empty));
      if (string.IsNullOrEmpty(docKinds))
         {
         docKinds = StringUtils.Unnull(iniFile.ReadString("OutputGenerator", "DocumentKind", string.Empty));
         }

      TStringList docKindList = new TStringList();
      TStringList filteredDocKindList = new TStringList();
      // `CommaText` splits the value into one entry per kind, e.g. "SCH,PCB" gives two entries.
      docKindList.CommaText = docKinds;

      for (int j = 0, j_max = docKindList.Count; j < j_max; j++)
         {
         if (SupportedDocKind(docKindList[j]))
            {
            filteredDocKindList.Add(docKindList[j]);
            }
         }

      // A file none of whose document kinds survive the feature filter adds no module, yet its
      // path stays recorded as known.
      if (filteredDocKindList.Count > 0)
         {
         OutputModule outputModule = new OutputModule(iniFile);
         outputModule.DocumentKinds.Assign(filteredDocKindList);
         AddModule(outputModule);
         }
      }

   private static bool IsValidOutputGenerator(IOptionsReader iniFile)
      {
      return iniFile.SectionExists("OutputGenerator");
      }

   private static bool IsOutputGeneratorLoadingDelayed(IOptionsReader iniFile)
      {
      return OutputUtils.ReadBoolean(iniFile, "OutputGenerator", "Delayed", false);
      }

   private bool IsModuleNameKnownAlready(string fileName)
      {
      int index = knownModuleNames.IndexOf(fileName);
      if (index < 0)
         {
         knownModuleNames.Add(fileName);
         return false;
         }
      return true;
      }

   private void AddModule(OutputModule aOutputModule)
      {
      // The module is listed under its `Name`. Its outputs are indexed in its category and in the
      // flat list even when the name was a duplicate ignored by `Modules`.
      Modules.AddObject(aOutputModule.Name, aOutputModule);

      int c, e;
      for (c = 0, e = aOutputModule.Outputs.Count; c < e; c++)
         {
         PredefinedOutput predefinedOutput = aOutputModule.Outputs[c];
         // Within a category, outputs are keyed by `SetName`, and `dupIgnore` drops a second
         // output of the same name there.
         OutputCategories[(int)predefinedOutput.SetCategory].AddObject(predefinedOutput.SetName, predefinedOutput);
         OutputFlatList.Add(predefinedOutput);
         }
      }

   /// <summary>
   /// Calls GetOutputGenerator for a certain module
   /// </summary>
   /// <param name="name">Name of the module (usually an OUT file name)</param>
   /// <param name="data">Parameter of the output generator</param>
   /// <returns> The output generator</returns>
   public IOutputGenerator GetOutputGenerator(string name, Connective data)
      {
      // Returns null both for an unknown name and for a module the current license excludes.
      OutputModule aOutputModule = GetOutputGeneratorModuleFromName(name);
      if (aOutputModule != null)
         return aOutputModule.GetOutputGenerator(data);
      else
         return null;
      }

   public OutputModule GetOutputGeneratorModuleFromName(string name)
      {
      if (string.IsNullOrEmpty(name))
         {
         return null;
         }

      OutputModule outputModule = null;

      int index = 0;
      // `Find` does a case-insensitive binary search on the sorted list and sets `index` only on
      // success.
      if (Modules.Find(name, ref index))
         outputModule = GetModule(index);

      if (!SupportedByCurrentLicense(outputModule))
         outputModule = null;

      return outputModule;
      }

   public OutputModule GetModule(int index)
      {
      // Casts the object stored with the name. An index outside the list is not checked here.
      OutputModule outputModule = (OutputModule)this.Modules.Objects[index];

      if (!SupportedByCurrentLicense(outputModule))
         outputModule = null;
      
      return outputModule;
      }

   private bool SupportedByCurrentLicense(OutputModule aModule)
      {
      // Null modules, the unloading pass and installations supporting the named technology set all
      // pass without a check.
      if (unloading)
         return true;

      if (aModule == null)
         return true;

      if (DXP.RtUtils.IsTechnologySetSupported("Cylelor_Manufacturer"))
         return true;

      // Only modules named "Gerber", "Nc Drill", "Test Points", "Pick Place" or "ODB" (compared
      // case-insensitively) are refused, and each refusal shows an error message.
      bool Result = !StringUtils.SameText(aModule.Name, "Gerber") && !StringUtils.SameText(aModule.Name, "Nc Drill") && !StringUtils.SameText(aModule.Name, "Test Points")
         && !StringUtils.SameText(aModule.Name, "Pick Place") && !StringUtils.SameText(aModule.Name, "ODB");
      if (!Result)
         {
         DXP.Utils.ShowError("Generation of " + aModule.Description + " is not supported by your current license", "");
         }
      return Result;
      }

   public PredefinedOutput GetPredefinedPrintOutputForDocumentKind(string documentKind)
      {
      int i, i_max;
      for (i = 0, i_max = OutputFlatList.Count; i < i_max; i++)
         {
         PredefinedOutput predefinedOutput = OutputFlatList[i];
         // Returns the first output in load order that lists the kind and can generate meta pages,
         // or null if none does.
         if (predefinedOutput.DocumentKinds().IndexOf(documentKind) >= 0 && predefinedOutput.Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages))
            return predefinedOutput;
         }

      return null;
      }

   /// <summary>
   /// Retrieve a predefined output for a certain category
   /// </summary>
   /// <param name="category">Category of the predefined output</param>
   /// <param name="index">Index of the predefined output (0 means add output, 1 is the first predefined output)</param>
   /// <returns>The PredefinedOutput or nil when index = 0 (add output)</returns>
   public PredefinedOutput GetPredefinedOutputForCategory(TOutputCategory category, int index)
      {
      // Index 0 is reserved for "add output", so index 1 maps to `Objects[0]`, and 0 becomes -1
      // and yields null.
      index--;
      if (index >= 0 && index < OutputCategories[(int)category].Count)
         return (PredefinedOutput)this.OutputCategories[(int)category].Objects[index];
      else
         return null;
      }

   /// <summary>
   /// Makes `RegisterExporters` run its registration once per manager.
   /// </summary>
   private bool fExportersAreRegisteredAlready;

   public void RegisterExporters()
      {
      if (fExportersAreRegisteredAlready)
         return;

      string path = GetOUTFilesPath();
      RegisterOutputGenerator_ForExporter(Path.Combine(path, "UniExporterPcb.OUT"));
      RegisterOutputGenerator_ForExporter(Path.Combine(path, "UniExporterSch.OUT"));

      fExportersAreRegisteredAlready = true;
      }

   private void RegisterOutputGenerator_ForExporter(string fileName)
      {
      if (string.IsNullOrEmpty(fileName))
         return;

      IOptionsReader iniFile = Melnotro.Dxp.Classes.OptionsManager.Instance.GetOptionsReader_FromIniFile(fileName);

      if (!OutputManager.IsValidOutputGenerator(iniFile))
         return;

      if (IsModuleNameKnownAlready(fileName))
         return;

      string docKind = StringUtils.Unnull(iniFile.ReadString("OutputGenerator", "DocumentKind", string.Empty));

      // Exact, case-sensitive match, so only the kinds "PCB" and "SCH" are registered as
      // exporters.
      if (!string.Equals(docKind, "PCB") && !string.Equals(docKind, "SCH"))
         return;

      // The server is started first so that the module lookup by the same kind name can find it.
      // The module must also implement `IExporterRegistry`.
      DXP.GlobalVars.Client.StartServer(docKind);
      IServerModule serverModule = DXP.GlobalVars.Client.GetServerModuleByName(docKind);
      if (serverModule == null)
         return;
      IExporterRegistry aExporterRegistry = serverModule as IExporterRegistry;
      if (aExporterRegistry == null)
         return;

      OutputModule outputModule = new OutputModule(iniFile, aExporterRegistry);
      AddModule(outputModule);
      }

   public void DoFinalize()
      {
      DXP.GlobalVars.Client?.GetUpdatesManager().UnRegisterInstallationChangeHandler(new TInstallationChangeHandlerMethod(InstallationChangeHandler));
      Clear();
      }

   private void Clear()
      {
      // The `try`/`finally` block makes sure `unloading` is reset even if clearing throws.
      this.unloading = true;
      try
         {
         for (int index = 0, max = this.Modules.Count; index < max; index++)
            {
            // The result is discarded. With `unloading` set, `GetModule` shows no license
            // messages.
            this.GetModule(index);
            }
         this.Modules.Clear();
         for (TOutputCategory c = TOutputCategory.eOutput_Other; c <= TOutputCategory.eOutput_Other; ++c)
            {
            this.OutputCategories[(int)c].Clear();
            }
         this.OutputFlatList.Clear();
         }
      finally
         {
         this.unloading = false;
         }
      }
   }
