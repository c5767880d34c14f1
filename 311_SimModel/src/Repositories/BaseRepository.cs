/*
 * Moves simulation-model settings between an editing data source and the ImplementationData store,
 * builds the pin-mapping rows shown for parts and stress analysis, and produces the SPICE netlist
 * text for the component. LoadData fills the data source from ImplementationData. SaveData writes
 * the edited values back and persists them. Several steps read the netlist template from
 * GetNetlistTemplate, which may append a .MODEL line for edited model parameters.
 * GenerateModelText then fills that template and puts the pieces together. The virtual members
 * return neutral defaults for subclasses to override.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Simulation.Common.DocumentViews.Implementations;
using static Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils;
using Melnotro.Simulation.Common.Utilities;
using IntegratedLibrary;
using SimModel.DataModels.ImplementationsData;
using SimModel.Infrastructure;
using SimModel.Models;
using SimModel.Models.Editors;
using SimModel.Models.Library;
using SimModel.Models.Parameters;
using SimModel.Models.Parts;
using SimModel.Properties;
using Rt_Schematic;
using DXP;
using RT_IntegratedLibrary;
using rt_basic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SimModel.Repositories
{
    /// <summary>
    /// Context is never assigned in this class, so unless a subclass sets it, LoadModelFile always
    /// passes false for the library flag.
    /// </summary>
    public class BaseRepository : IRepository
    {
        /// <summary>
        /// LoadModelFile passes true for the library flag only when Context is one of these two
        /// values.
        /// </summary>
        private readonly TModelEditContext[] libraryContext;
        /// <summary>
        /// Compared with the upper-cased document kind in IsPCBLibrary, so only upper-case entries
        /// can ever match.
        /// </summary>
        private readonly string[] excludedLib;

        /// <summary>
        /// Every public read and write goes through this object, which holds both the stored model
        /// settings and the component's pins, parts and designator.
        /// </summary>
        protected ImplementationData ImplementationData { get; }

        // Written from its callers: the library edit contexts (a model file is then loaded as a
        // library one) and the document kinds of libraries whose models are not listed.
        public BaseRepository(ImplementationData implementationData)
        {
            this.ImplementationData = implementationData;
            this.libraryContext = new[] { TModelEditContext.eModelEditContext_Library, TModelEditContext.eModelEditContext_MelnotroLibrary };
            this.excludedLib = new[] { "PCBLIB", "PCB3DLIB", "DBLIB", "SVNDBLIB" };
        }

        /// <summary>
        /// Null means no edit context is known, and LoadModelFile then treats the model as not
        /// coming from a library.
        /// </summary>
        protected TModelEditContext? Context { get; set; }

        public virtual string GetDialogCaption()
        {
            return Resources.DialogTitle;
        }

        /// <summary>
        /// The base class offers no model selection and always returns the empty result.
        /// </summary>
        public virtual ModelSelectionResult TrySelectModel(ModelSource source)
        {
            return ModelSelectionResult.EmptyResult;
        }

        public virtual void CleanUp()
        { }

        /// <summary>
        /// The public form returns null, while the protected overload below builds real preview
        /// info from a component.
        /// </summary>
        public virtual SchSymbolPartPreviewInfo? GetCurrentPartInfo(PartModel part)
        {
            return null;
        }

        /// <summary>
        /// Exclusion is stored per part number, so PartModel instances with the same number share
        /// one flag.
        /// </summary>
        public bool IsPartExcluded(PartModel part)
        {
            return this.ImplementationData.GetIsPartExcluded(part.PartNumber);
        }

        public void ExcludePart(PartModel part, bool value)
        {
            this.ImplementationData.SetIsPartExcluded(part.PartNumber, value);
        }

        /// <summary>
        /// Steps run in a fixed order. Scalar fields are copied first, then the location under its
        /// two ignore flags, then editor-derived strings. UpdateParameters must come before
        /// ImplementationData.UpdateParameters so that values edited in the list reach the editor's
        /// dictionary before it is stored. SaveImplementationData comes last.
        /// </summary>
        public virtual void SaveData(IImplementationDataSource dataSource, bool ignoreEmptyLocation, bool ignoreCacheLocation)
        {
            this.ImplementationData.ModelKind = dataSource.LegacyModelKind;
            this.ImplementationData.ModelSubKind = dataSource.LegacyModelSubKind;
            this.ImplementationData.ModelName = dataSource.ModelName;

            string modelSource = this.GetModelSource(dataSource);
            // With both flags false the location is always overwritten, even with an empty string.
            // An empty source keeps the old location only when ignoreEmptyLocation is set. A cache
            // library path keeps it only when ignoreCacheLocation is set.
            if (!ignoreEmptyLocation || !string.IsNullOrEmpty(modelSource))
            {
                if (!ignoreCacheLocation || !SimModelCacheImports.IsCacheLibrary(modelSource)) //проверка, подготовлен ли файл в кэше
                {
                    this.ImplementationData.ModelLocation = modelSource;
                }
            }

            this.ImplementationData.ModelPrefix = dataSource.ModelEditor.SpicePrefix;
            // The stored netlist is the possibly rewritten template, including any appended .MODEL
            // line.
            this.ImplementationData.ModelNetlist = this.GetNetlistTemplate(dataSource);
            this.ImplementationData.ModelMap = dataSource.ModelEditor.PortMapping.GetPortMapAsString();
            this.ImplementationData.ModelUseComponentLibrary = dataSource.UseIntegratedLibrary;
            this.ImplementationData.Syntax = dataSource.Syntax;
            this.ImplementationData.ModelCacheLocation = dataSource.ModelCacheLocation;
            // The attached source is stored as a name string, and LoadData parses it back against
            // a freshly filled source list.
            this.ImplementationData.Source = this.GetSourceName(dataSource.Sources, dataSource.AttachedModelSource);

            this.ImplementationData.StressMap = dataSource.StressPortMapping.GetPortMapAsString();
            this.ImplementationData.StressDeviceType = dataSource.StressDeviceType;

            UpdateParameters(dataSource.ModelEditor, dataSource.Parameters);

            this.ImplementationData.UpdateParameters(dataSource.ModelEditor.Parameters);
            this.ImplementationData.UpdateStressParameters(ToParameterDictionaty(dataSource.StressParameters));

            this.ImplementationData.SaveImplementationData();
        }

        /// <summary>
        /// EndInitialize is in a finally block, so the data source always leaves initialization
        /// mode, even when a copy step throws.
        /// </summary>
        public virtual void LoadData(IImplementationDataSource dataSource)
        {
            dataSource.BeginInitialize();
            try
            {
                dataSource.CurrentPartNumber = this.ImplementationData.ComponentCurrentPart;
                dataSource.TotalPartCount = this.ImplementationData.ComponentPartCount;
                dataSource.UseIntegratedLibrary = this.ImplementationData.ModelUseComponentLibrary;
                dataSource.ModelSource = this.ImplementationData.ModelLocation;
                dataSource.ModelName = this.ImplementationData.ModelName;
                dataSource.LegacyModelKind = this.ImplementationData.ModelKind;
                dataSource.LegacyModelSubKind = this.ImplementationData.ModelSubKind;
                dataSource.Syntax = this.ImplementationData.Syntax;
                dataSource.ModelCacheLocation = this.ImplementationData.ModelCacheLocation;

                // Must run before GetSourceByName, because the stored name is parsed against the
                // entries added here.
                this.FillAvailableSources(dataSource.Sources);
                dataSource.AttachedModelSource = this.GetSourceByName(dataSource.Sources, this.ImplementationData.Source);

                dataSource.StressDeviceType = this.ImplementationData.StressDeviceType;
                // Stress parameters are built from a copy of the stored set and are tagged as
                // Stress.
                dataSource.StressParameters.ReplaceAll(this.FromParameterDictionary(dataSource, this.ImplementationData.GetStressParametersCopy(), ParameterModelType.Stress));
                dataSource.StressPortMapping = new PortMapping(this.ImplementationData.StressMap);
            }
            finally
            {
                dataSource.EndInitialize();
            }
        }

        private void FillAvailableSources(ObservableCollectionEx<ModelSourceModel> sources)
        {
            using (sources.DeclareSuppressChangeEventsBlock())
            {
                // Entries are added in a fixed order: local, library, server, then the online
                // part-search source.
                sources.Add(new ModelSourceModel(ModelSource.Local, Resources.SourceType_Local));
                sources.Add(new ModelSourceModel(ModelSource.Library, Resources.SourceType_Library));
                sources.Add(new ModelSourceModel(ModelSource.Server, Resources.SourceType_Server));
                sources.Add(new ModelSourceModel(ModelSource.Octopart, Resources.SourceType_Octopart));
            }
        }

        private string GetSourceName(ObservableCollectionEx<ModelSourceModel> sources, AttachedModelSource attachedModelSource)
        {
            return AttachedModelSource.GetSourceName(sources, attachedModelSource);
        }

        private AttachedModelSource GetSourceByName(ObservableCollectionEx<ModelSourceModel> sources, string source)
        {
            return AttachedModelSource.ParseString(sources, source);
        }

        /// <summary>
        /// When an editor already exists, list edits are pushed into it first and its dictionary is
        /// reused, so unsaved values carry over to the new editor. Otherwise the editor starts from
        /// the stored parameters.
        /// </summary>
        public ISimImplementationEditor GetModelEditor(IImplementationDataSource dataSource, string modelName, int modelType, string modelText, string syntax, bool resetParameterValues)
        {
            ParameterDictionary parameters;
            if (dataSource.ModelEditor != null)
            {
                UpdateParameters(dataSource.ModelEditor, dataSource.Parameters);
                parameters = dataSource.ModelEditor.Parameters;
            }
            else
            {
                parameters = this.ImplementationData.GetParametersCopy();
            }

            return new SimImplementationEditor(this.ImplementationData, parameters, modelName, modelType, modelText, syntax, resetParameterValues);
        }

        /// <summary>
        /// Same parameter selection as the overload above; only the SimImplementationEditor
        /// constructor called differs (model kind instead of name, type and text).
        /// </summary>
        public ISimImplementationEditor GetModelEditor(IImplementationDataSource dataSource, string modelKind, string syntax, bool resetParameterValues)
        {
            ParameterDictionary parameters;
            if (dataSource.ModelEditor != null)
            {
                UpdateParameters(dataSource.ModelEditor, dataSource.Parameters);
                parameters = dataSource.ModelEditor.Parameters;
            }
            else
            {
                parameters = this.ImplementationData.GetParametersCopy();
            }

            return new SimImplementationEditor(this.ImplementationData, parameters, modelKind, syntax, resetParameterValues);
        }

        /// <summary>
        /// Returns an empty string when no model file is loaded; otherwise returns the FoundIn text
        /// of the loaded file.
        /// </summary>
        public virtual string GetModelFoundInPath(string modelName)
        {
            if (this.ImplementationData.ModelFile == null)
            {
                return string.Empty;
            }

            return this.ImplementationData.ModelFile.FoundIn;
        }

        public void LoadModelFile(bool useIntegratedLibrary, string libraryIdentifier, string modelName, string modelSource)
        {
            // Null Context gives false here, and so does any context outside the two library ones.
            var isSchLib = this.Context.HasValue && this.libraryContext.Contains(this.Context.Value);
            this.ImplementationData.LoadModelFile(useIntegratedLibrary, libraryIdentifier, modelName, modelSource, isSchLib);
        }

        public void ClearModelFile()
        {
            this.ImplementationData.ClearModelFile();
        }

        public virtual bool IsModelFileNotEmpty()
        {
            // Null-safe check. GetModelFileContent below dereferences ModelFile directly and
            // throws NullReferenceException when it is null, so callers check here first.
            return !string.IsNullOrEmpty(this.ImplementationData.ModelFile?.ModelFileText);
        }

        public virtual string GetModelFileContent()
        {
            return this.ImplementationData.ModelFile.ModelFileText;
        }

        /// <summary>
        /// A null data source or a missing editor gives an empty list. Otherwise element parameters
        /// come before model parameters.
        /// </summary>
        public IList<ParameterModel> GetParameters(IImplementationDataSource? dataSource)
        {
            var editor = dataSource?.ModelEditor;
            if (editor == null)
            {
                return new List<ParameterModel>();
            }

            var list = new List<ParameterModel>();
            list.AddRange(this.FromParameterDictionary(dataSource, editor.ElementParameters, ParameterModelType.Element));
            list.AddRange(this.FromParameterDictionary(dataSource, editor.ModelParameters, ParameterModelType.Model));
            return list;
        }

        public IList<ParameterModel> GetStressParameters(IImplementationDataSource dataSource, SmokeDeviceType deviceType)
        {
            // Values are reset for the chosen device type, so the returned rows start from that
            // type's values rather than any edits.
            var parameters = this.ImplementationData.GetStressParametersByDeviceType(deviceType, resetParameterValues: true);
            return this.FromParameterDictionary(dataSource, parameters, ParameterModelType.Stress);
        }

        /// <summary>
        /// The schematic side comes from the smoke device type's pin names, not from the component.
        /// Its IDs are 1-based positions, so three device pins get IDs "1", "2" and "3".
        /// </summary>
        public IList<PinModel> GetStressPins(IImplementationDataSource dataSource, IList<PinModel> stressPinsForCallback, SmokeDeviceType deviceType, bool resetPortMap)
        {
            var editor = dataSource?.ModelEditor;
            if (editor == null)
            {
                return new List<PinModel>();
            }

            var schPinNames = ConvertModelPinNamesToDisplayNames(GetSmokePinNames(deviceType));
            var modelPins = ConvertModelPinNamesToDisplayNames(editor.PinNames);

            var schPinIDs = schPinNames.Select((name, index) => $"{index + 1}").ToList();

            // if the device type has changed, reset the port mapping
            if (resetPortMap || dataSource.StressPortMapping.IsEmpty())
            {
                dataSource.StressPortMapping.SetDefaultMap(schPinNames.Count, modelPins.Count);
            }

            // When a row changes, the callback rewrites StressPortMapping from the rows in
            // stressPinsForCallback.
            return this.GetPins(schPinIDs, schPinNames, modelPins, dataSource.StressPortMapping,
                () => { dataSource.StressPortMapping.SetMap(stressPinsForCallback.ToList()); });
        }

        /// <summary>
        /// Part numbers run from 1 to ComponentPartCount, and a count of zero gives an empty list.
        /// Each part gets its pin rows from the editor's port mapping.
        /// </summary>
        public IList<PartModel> GetParts(ISimImplementationEditor editor)
        {
            var result = new List<PartModel>();
            for (var i = 1; i <= this.ImplementationData.ComponentPartCount; i++)
            {
                var part = new PartModel(i);

                foreach (var pinModel in this.GetPins(editor, part))
                {
                    part.Pins.Add(pinModel);
                }

                result.Add(part);
            }

            return result;
        }


        /// <summary>
        /// A null editor gives an empty prefix, which goes to SpicePrefixToDeviceType. Only an X
        /// prefix (a SPICE subcircuit instance) is guessed from parameter names and pin count.
        /// </summary>
        public SmokeDeviceType GetStressDeviceType(ISimImplementationEditor editor)
        {
            var prefix = editor?.SpicePrefix ?? string.Empty;
            if (string.Equals(prefix, "X", StringComparison.OrdinalIgnoreCase))
            {
                // guess device type by the number of node and paramters
                var modelParameters = editor.Parameters.Keys.ToList();
                var pinCount = editor.PinNames.Count;
                return GuessDeviceType(modelParameters, pinCount);
            }
            else
            {
                // convert prefix to device type
                return SpicePrefixToDeviceType(prefix);
            }
        }

        public void SetStressTabActivated()
        {
            this.ImplementationData.StressTabWasActivated = true;
        }

        /// <summary>
        /// An empty template gives an empty string. Otherwise the pieces are joined as: leak
        /// resistor, filled template, extracted model text, global .param lines. The syntax wrapper
        /// comes next and the header last, so the header stays outside any .syntax block.
        /// </summary>
        public string GenerateModelText(IImplementationDataSource dataSource)
        {
            var netlistTemplate = this.GetNetlistTemplate(dataSource);
            if (string.IsNullOrEmpty(netlistTemplate))
            {
                return string.Empty;
            }

            var resistorText = this.GenerateResistorToGroundText();
            var modelText = this.GenerateTextByTemplate(dataSource, netlistTemplate);
            // Gets the unfilled template, because the ref changes inside GenerateTextByTemplate
            // only touch that method's own parameter.
            var modelTextTotal = this.GetTotalModelText(dataSource, netlistTemplate);
            var globalParamsText = this.GetGlobalParametersText();

            var netlistText = string.Empty;
            netlistText += resistorText;
            netlistText += modelText;
            netlistText += modelTextTotal;
            netlistText += globalParamsText;  
            this.AddSyntaxToModelText(ref netlistText, dataSource.Syntax);
            this.AddHeaderToModelText(ref netlistText);
            return netlistText;
        }

        private string GenerateResistorToGroundText()
        {
            var designator = this.ImplementationData.ComponentDesignator;
            // Ties node 1 to ground node 0 through 1e12 ohms. For designator U1 the line is
            // "RR_Generated_For_U1 0 1 1e12". Node 1 is the first pin node that ReplacePins
            // assigns.
            var resistorText = $"RR_Generated_For_{designator} 0 1 1e12\r\n"; // add resistor to leak current to the ground
            return resistorText;
        }

        private string GenerateTextByTemplate(IImplementationDataSource dataSource, string netlistTemplate)
        {
            var parameters = this.GetParametersDictionary(dataSource);
            this.ReplaceGeneratedModelName(ref netlistTemplate);
            NetlistGeneratorImports.ReplaceTemplateParameters(ref netlistTemplate, parameters);
            this.ReplacePins(ref netlistTemplate);

            netlistTemplate += "\r\n";
            return netlistTemplate;
        }

        private Dictionary<string, string> GetParametersDictionary(IImplementationDataSource dataSource)
        {
            var parameters = new Dictionary<string, string>();

            // The SPICE prefix is put in front of the component designator. For example, prefix X
            // and designator U1 give XU1.
            var designator = (dataSource.ModelEditor?.SpicePrefix ?? string.Empty) + this.ImplementationData.ComponentDesignator;
            var modelSource = this.GetModelSource(dataSource);
            // A path into the model cache is passed as an empty MODELLOCATION.
            var modelLocation = SimModelCacheImports.IsCacheLibrary(modelSource) ? string.Empty : modelSource;

            parameters.Add("DESIGNATOR", designator);
            parameters.Add("MODEL", dataSource.ModelName);
            parameters.Add("MODELLOCATION", modelLocation);
            // The three fixed keys are added first and win. A user parameter with the same name is
            // skipped, and for duplicate user names only the first is kept.
            foreach (var parameter in dataSource.Parameters)
            {
                if (!parameters.ContainsKey(parameter.Name))
                {
                    parameters.Add(parameter.Name, this.CalculateParamValue(parameter.Value));
                }
            }
            return parameters;
        }

        /// <summary>
        /// Only values starting with "=" are treated as expressions. One is evaluated by adding a
        /// temporary parameter to the schematic component, reading its calculated value and then
        /// removing it. Other implementation data, a missing component or a null result give back
        /// the raw text.
        /// </summary>
        private string CalculateParamValue(string paramValue)
        {
            if (!paramValue.StartsWith("="))
            {
                return paramValue;
            }

            if (this.ImplementationData is not SimModel.DataModels.ImplementationsData.SchImplementationsData.SchImplementationData schImplementationData)
            {
                return paramValue;
            }

            ISch_Component component = schImplementationData.Component;
            ISch_Parameter? parameter = component?.AddSchParameter();
            parameter?.SetState_Text(paramValue);
            var paramValueRaw = parameter?.GetState_CalculatedValueString();
            if (component != null)
            {
                component.Remove_Parameter(parameter);
            }

            return paramValueRaw ?? paramValue;
        }

        private void ReplaceGeneratedModelName(ref string netlistTemplate)
        {
            // replace GENERATED_MODEL_ тут чтобы не поехали имена в других местах пининга
            netlistTemplate = Regex.Replace(netlistTemplate, "GENERATED_MODEL_@DESIGNATOR", "@MODEL", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Each %name not preceded by % becomes the next node number from 1, in the order of
        /// appearance. Then %% becomes %. For example, "X1 %IN %OUT %%a" gives "X1 1 2 %a".
        /// </summary>
        private void ReplacePins(ref string netlistTemplate)
        {
            var nodeNumber = 0;
            netlistTemplate = Regex.Replace(netlistTemplate, @"(?<!%)%\w+", match => (++nodeNumber).ToString(), RegexOptions.IgnoreCase);
            netlistTemplate = netlistTemplate.Replace("%%", "%");
        }

        private string GetTotalModelText(IImplementationDataSource dataSource, string netlistTemplate)
        {
            var modelTextTotal = string.Empty;
            if (Regex.Match(netlistTemplate, @"@MODEL\b", RegexOptions.IgnoreCase).Success)
            {
                var modelText = this.ImplementationData.ModelFile?.ModelFileText ?? string.Empty;
                var startLine = string.Equals(dataSource.ModelEditor?.SpicePrefix, "X", StringComparison.OrdinalIgnoreCase) ? -2 : -1;
                modelTextTotal = SimDataEngineImports.ExtractModelWithDependencies(modelText, dataSource.ModelName, startLine);
                modelTextTotal += "\r\n";
            }

            return modelTextTotal;
        }

        /// <summary>
        /// A null list gives an empty string. Each pair becomes one line, so name vcc with value 5
        /// gives ".param vcc={5}".
        /// </summary>
        private string GetGlobalParametersText()
        {
            var globalParameterList = DocumentViewsImports.GetGlobalParameterList();
            if (globalParameterList == null)
            {
                return string.Empty;
            }

            var paramLines = string.Empty;

            foreach (var (name, value) in globalParameterList)
            {
                paramLines += $".param {name}={{{value}}}\r\n";
            }

            return paramLines;
        }

        /// <summary>
        /// The text is trimmed before wrapping, so .endsyntax ends the result with no trailing line
        /// break. An empty syntax leaves the text unchanged.
        /// </summary>
        private void AddSyntaxToModelText(ref string modelText, string syntax)
        {
            if (!string.IsNullOrEmpty(syntax))
            {
                modelText = $".syntax {syntax}\r\n{modelText.Trim()}\r\n.endsyntax";
            }
        }

        /// <summary>
        /// Adds a "*" line and the options line to the front. It runs after the syntax wrapping, so
        /// these lines come before any .syntax line.
        /// </summary>
        private void AddHeaderToModelText(ref string modelText)
        {
            modelText = "*\r\n" + ".options MixedSimGenerated\r\n" + modelText;
        }

        /// <summary>
        /// Hook shared by SaveData and GetParametersDictionary, so an override changes both the
        /// saved location and MODELLOCATION.
        /// </summary>
        protected virtual string GetModelSource(IImplementationDataSource dataSource)
        {
            return dataSource.ModelSource;
        }

        protected virtual SchSymbolPartPreviewInfo? GetCurrentPartInfo(PartModel part, ISch_Component component)
        {
            return new SchSymbolPartPreviewInfo() { Component = component, PartIndex = part.PartNumber };
        }

        /// <summary>
        /// Walks every library the integrated library server reports and skips excluded document
        /// kinds. A database library adds one entry per sub-library. The first entry whose
        /// LibraryIdentifier equals the argument (ordinal, case-sensitive) supplies the path, and
        /// with no match the result is null.
        /// </summary>
        private string? GetLibraryPath(string libraryIdentifier)
        {
            var integratedLibraryServer = IntegratedLibrary.GlobalVars.IntegratedLibraryServer;
            var dataReader = integratedLibraryServer.GetDataReader();

            var librariesList = new List<LibraryModel>();
            for (int idx = 0; idx < dataReader.Count(); idx++)
            {
                var meta = dataReader.GetMetadata(idx);
                var filePath = meta.FilePath();
                bool isPCBLibrary = IsPCBLibrary(filePath);
                if (!isPCBLibrary)
                {
                    var data = dataReader.Get(idx);
                    if (data.Kind() != TLibraryType.eLibDatabase)
                    {
                        librariesList.Add(new LibraryModel(data.Name(), data.FilePath(), data.Kind(), null));
                    }
                    else
                    {
                        foreach (var subLibraryData in data.SubLibraryList().GetEnumerable<ISubLibraryData>())
                        {
                            librariesList.Add(new LibraryModel(data.Name(), data.FilePath(), data.Kind(), subLibraryData.Name()));
                        }
                    }
                }
            }

            var libraryPath = librariesList.FirstOrDefault(x => string.Equals(x.LibraryIdentifier, libraryIdentifier))?.Path;
            return libraryPath;
        }

        /// <summary>
        /// True for every kind listed in excludedLib, not only PCB ones. A null kind gives null
        /// after ToUpper, which the list does not contain, so the result is false.
        /// </summary>
        private bool IsPCBLibrary(string? filePath)
        {
            // Вот такую странность пришлось сделать, чтобы исключить библиотеки, для которых открывается диалоговое окно проблемы целостности
            // Пока расширения точно неизвестны - перечислены те, что не открывались (или открывались после повторной попытки)
            // Для db решили исключить, что немного спорно, но в этой задаче почти нереально получить список моделей, так как придется пытаться открыть около 380 библиотек
            bool isPCBLibrary = false;
            string? documentKindFromPath = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(filePath);
            if (excludedLib.Contains(documentKindFromPath?.ToUpper()))
            {
                isPCBLibrary = true;
            }

            return isPCBLibrary;
        }

        /// <summary>
        /// A null editor gives no rows. Schematic IDs and display names come from the same pin
        /// filter, so they line up index for index. A row change writes part.Pins back into the
        /// editor's PortMapping.
        /// </summary>
        private IList<PinModel> GetPins(ISimImplementationEditor? editor, PartModel part)
        {
            if (editor == null)
            {
                return new List<PinModel>();
            }

            var deviceModelPinNames = ConvertModelPinNamesToDisplayNames(editor.PinNames);
            var schPinIDs = GetPinIDsForPart(part.PartNumber, this.ImplementationData.ExcludedParts);
            var schPinNames = GetPinDisplayNamesForPart(part.PartNumber, this.ImplementationData.ExcludedParts);

            return this.GetPins(schPinIDs, schPinNames, deviceModelPinNames, editor.PortMapping,
                () => { editor.PortMapping.SetMap(part.Pins.ToList()); });
        }

        /// <summary>
        /// Row count starts at the larger of the two pin lists. A schematic pin mapped to several
        /// model pins gives one row per mapped pin, and an unmapped one gets a single row with id
        /// -1. Surplus rows are removed not-connected ones first, then from the end. Example: two
        /// schematic and two model pins, pin 1 mapped to model 0 and 1, pin 2 unmapped. That gives
        /// three rows, and the not-connected row for pin 2 is dropped.
        /// </summary>
        private IList<PinModel> GetPins(List<string> schematicPinIDs, List<string> schematicPinNames, List<string> modelPinNames,
            PortMapping portMapping, Action pinChangedAction)
        {
            var result = new List<PinModel>();

            var pinsCount = Math.Max(schematicPinNames.Count, modelPinNames.Count);
            for (int i = 0; i < pinsCount; ++i)
            {
                // Positions past the schematic list get the empty-pin label and an empty ID.
                var schPin = i < schematicPinNames.Count ? schematicPinNames[i] : Resources.Model_EmptySchPin;
                var schPinId = i < schematicPinIDs.Count ? schematicPinIDs[i] : string.Empty;

                var modelPinIdList = portMapping.GetModelPinIdList(schPinId);
                if (modelPinIdList.Count == 0)
                {
                    modelPinIdList.Add(-1);
                }

                foreach (var modelPinId in modelPinIdList)
                {
                    var unusedModelPinName = modelPinNames
                        .FirstOrDefault(modelPin => !result.Exists(x => string.Equals(x.ModelPin, modelPin, StringComparison.OrdinalIgnoreCase)));
                    // The id is a 0-based index into modelPinNames. Out of range, a row without a
                    // schematic ID takes the first model pin not yet used by earlier rows, and any
                    // other row is shown as not connected.
                    var modelPin = 0 <= modelPinId && modelPinId < modelPinNames.Count
                        ? modelPinNames[modelPinId]
                        : string.IsNullOrEmpty(schPinId) && !string.IsNullOrEmpty(unusedModelPinName)
                            ? unusedModelPinName
                            : Resources.Model_PinNotConnected;
                    var pin = new PinModel(schPin, modelPin)
                    {
                        PinChanged = pinChangedAction
                    };

                    // Index 0 of both selectable lists is the placeholder, so model pin i sits at
                    // index i+1. TrySmartPortMapping and SetPinOrderForPart rely on this offset.
                    pin.AvailableSchPinNames.Add(Resources.Model_EmptySchPin);
                    pin.AvailableSchPinNames.AddRange(schematicPinNames);

                    pin.AvailableModelPinNames.Add(Resources.Model_PinNotConnected);
                    pin.AvailableModelPinNames.AddRange(modelPinNames);

                    result.Add(pin);
                }
            }

            while (result.Count > pinsCount)
            {
                var notConnectedPin = result.Find(x => string.Equals(x.ModelPin, Resources.Model_PinNotConnected, StringComparison.OrdinalIgnoreCase));
                if (notConnectedPin == null)
                {
                    break;
                }

                result.Remove(notConnectedPin);
            }

            if (result.Count > pinsCount)
            {
                result.RemoveRange(pinsCount, result.Count - pinsCount);
            }

            return result;
        }

        private List<string> GetPinIDsForPart(int partId, string excludedParts)
        {
            return GetSchPinsForPart(partId, excludedParts).Select(pin => pin.Designator).ToList();
        }

        private List<string> GetPinNamesForPart(int partId, string excludedParts)
        {
            return GetSchPinsForPart(partId, excludedParts).Select(pin => pin.Name).ToList();
        }

        private List<string> GetPinDisplayNamesForPart(int partId, string excludedParts)
        {
            return GetSchPinsForPart(partId, excludedParts).Select(pin => pin.Designator + " (" + pin.Name + ")").ToList();
        }

        /// <summary>
        /// Yields a pin when it belongs to partId, when its owner is 0, or when its owner number
        /// appears in the comma-separated excludedParts. For part 2 with excludedParts "3", pins of
        /// parts 0, 2 and 3 are yielded and part 1 is skipped. Evaluation is lazy, so each
        /// enumeration reads the pin list again.
        /// </summary>
        private IEnumerable<SchPin> GetSchPinsForPart(int partId, string excludedParts)
        {
            List<string> parts = new List<string>();

            SimModel.Infrastructure.StringUtils.ExtractStrings(new[] { ',' }, new[] { ' ' }, excludedParts, parts);

            foreach (var pin in this.ImplementationData.ComponentPinList)
            {
                if (pin.OwnerPartId != partId && pin.OwnerPartId != 0)
                {
                    if (parts.IndexOf(pin.OwnerPartId.ToString()) < 0)
                    {
                        continue;
                    }
                }

                yield return pin;
            }
        }

        /// <summary>
        /// Numbering is 1-based by position: ["A","B"] becomes ["1 (A)","2 (B)"].
        /// </summary>
        private List<string> ConvertModelPinNamesToDisplayNames(List<string> pinNamesList)
        {
            return pinNamesList.Select((name, index) => $"{index + 1} ({name})").ToList();
        }

        /// <summary>
        /// Matches by name only. List entries with no parameter of that name in the editor are
        /// ignored.
        /// </summary>
        private void UpdateParameters(ISimImplementationEditor dataSourceModelEditor, IList<ParameterModel> parameters)
        {
            foreach (var model in parameters)
            {
                var parameter = dataSourceModelEditor.Parameters.GetByName(model.Name);
                if (parameter != null)
                {
                    parameter.Value = model.Value;
                    parameter.IsComponentParameter = model.ShowInComponent;
                }
            }
        }

        /// <summary>
        /// All properties are assigned while SuppressValidate is on. It is switched off only after
        /// the whole model is filled in.
        /// </summary>
        private IList<ParameterModel> FromParameterDictionary(IImplementationDataSource dataSource, ParameterDictionary parameters, ParameterModelType type)
        {
            var result = new List<ParameterModel>();
            foreach (var parameter in parameters.Values)
            {
                var model = new ParameterModel(dataSource)
                {
                    SuppressValidate = true,
                    Name = parameter.Name,
                    Value = parameter.Value,
                    InitialValue = parameter.InitialValue,
                    ShowInComponent = parameter.IsComponentParameter,
                    Type = type,
                };
                model.SuppressValidate = false;
                result.Add(model);
            }
            return result;
        }

        /// <summary>
        /// Only name, value and the component flag are carried over; InitialValue is not set here.
        /// </summary>
        private ParameterDictionary ToParameterDictionaty(IList<ParameterModel> parameters)
        {
            var result = new ParameterDictionary();
            foreach (var model in parameters)
            {
                var parameter = new ParameterData
                {
                    Name = model.Name,
                    Value = model.Value,
                    IsComponentParameter = model.ShowInComponent
                };
                result.AddParameter(parameter);
            }
            return result;
        }

        /// <summary>
        /// ModelEditor must be non-null, because it is dereferenced before any check. Generic
        /// models and editors without model parameters get the template unchanged.
        /// </summary>
        public string GetNetlistTemplate(IImplementationDataSource dataSource)
        {
            var editor = dataSource.ModelEditor;
            var template = editor.NetlistTemplate;
            if (string.Equals(dataSource.ModelKind, "Generic", StringComparison.OrdinalIgnoreCase))
            {
                return template;
            }

            // Себестоимость преобразования - это несколько сравнений и поиск по тексту. 

            // --- Шаг 1 ---
            // Если нет параметров модели, то ничего преобразовывать не надо - выходим
            if (!editor.ModelParameters.Any())
            {
                return template;
            }

            // --- Шаг 2 ---
            // Проверяем, нужно ли добавлять ремап. Если юзер меняет хот-права к параметрам модели, то ремап добавлять не нужно. 
            // Если же юзер меняет значения параметров, то нужно. Проверяем отличие текущего файла от стандартного.
            var shouldRemap = false;
            foreach (var parameter in dataSource.Parameters)
            {
                // The edited value is trimmed before comparison with InitialValue. Any single
                // difference turns on remapping.
                if (editor.ModelParameters.ContainsKey(parameter.Name) && parameter.Value.Trim() != editor.ModelParameters[parameter.Name].InitialValue)
                {
                    shouldRemap = true;
                    break;
                }
            }

            // --- Шаг 3 ---
            // Ремапим модельные параметры.
            var modelTypeName = editor.ModelTypeName;
            var modelTextMarker = "@MODEL";
            var modelRemapedNameMarker = "GENERATED_MODEL_@DESIGNATOR";
            var modelDefaultName = modelTypeName + "_DEFAULT_MODEL";
            var newLine = "\r\n";

            if (!shouldRemap)
            {
                // Ремап не нужен. 
                // Если юзер решил использовать реальное имя модели, то ничего не делаем - выходим. 
                if (!String.IsNullOrEmpty(dataSource.ModelName))
                {
                    return template;
                }
                // Если юзер не указал имя модели, то используем .MODEL, созданный из модели по умолчанию (этая модель не указана в netlist template).
                template = template.Replace(modelTextMarker, modelDefaultName);
                // For model type D with no model name, @MODEL becomes D_DEFAULT_MODEL and ".MODEL
                // D_DEFAULT_MODEL D()" is appended.
                template += $"{newLine}.MODEL {modelDefaultName} {modelTypeName}()";
                return template;
            }

            // Ремап нужен. Добавляем строку с .MODEL, содержащую хот-права нового имени модели.
            var resultParameters = string.Empty;
            foreach (var parameter in dataSource.Parameters)
            {
                // Параметр добавим только в том случае, если он непуст, хот-права к модели и отличается от дефолта. 
                if (!String.IsNullOrEmpty(parameter.Value) && editor.ModelParameters.ContainsKey(parameter.Name) && parameter.Value.Trim() != editor.ModelParameters[parameter.Name].DefaultValue)
                {
                    // Compared with DefaultValue here, while step 2 uses InitialValue. A changed
                    // value equal to the default triggers the remap but adds no entry. If no entry
                    // is added, the template comes back unchanged.
                    resultParameters += " " + parameter.Name.ToUpper() + "=@" + parameter.Name.ToUpper();
                }
            }

            if (string.IsNullOrEmpty(resultParameters))
            {
                return template;
            }

            if (editor.ModelLevel > 1)
            {
                resultParameters = $" LEVEL={editor.ModelLevel}{resultParameters}";
            }
            template = template.Replace(modelTextMarker, modelRemapedNameMarker);
            // For type D, level 1 and an edited IS, the appended line is ".MODEL
            // GENERATED_MODEL_@DESIGNATOR D( IS=@IS )". The marker is later filled with the model
            // name in GenerateTextByTemplate.
            template += $"{newLine}.MODEL {modelRemapedNameMarker} {modelTypeName}({resultParameters} )";
            return template;
        }

        /// <summary>
        /// Skips a part with no rows, with no editor pins, or whose model-pin list holds only the
        /// placeholder. A direct match on the model text is tried first. SmartPortMapping runs only
        /// when the match score is below 100, and a non-zero return skips the part.
        /// </summary>
        public virtual void TrySmartPortMapping(ISimImplementationEditor editor, IList<PartModel> parts, string modelName, string modelText)
        {
            foreach (var part in parts)
            {
                var pin = part.Pins.FirstOrDefault();
                if (pin == null)
                {
                    continue;
                }

                var modelPins = pin.AvailableModelPinNames;
                var schPins = editor.PinNames;

                if (schPins.Count == 0 || modelPins.Count <= 1)
                {
                    continue;
                }

                var originSchPinsForCallback = new List<string>();
                foreach (var schPin in GetSchPinsForPart(part.PartNumber, this.ImplementationData.ExcludedParts))
                {
                    originSchPinsForCallback.Add(schPin.Name);
                }

                var availableModelPinNames = pin.AvailableSchPinNames.ToList();

                var firstSchPin = availableModelPinNames[0];
                var firstModelPin = modelPins[0];

                var pinIndexList = new List<int>();
                SimDataEngineImports.TryMapSymbolWithModelText(modelName, modelText, originSchPinsForCallback, out pinIndexList, out var pinMapResult);

                //1. Проверить вероятность совпадения.
                if (pinMapResult < 100)
                {
                    //2. Запустить алгоритм.
                    var ret = SimDataEngineImports.SmartPortMapping(originSchPinsForCallback, schPins, editor.SpiceType, out pinIndexList);
                    if (ret != 0)
                    {
                        continue;
                    }
                }

                //3. На основе данных алгоритма заполнить коллекции.
                var freeModelPins = new SortedSet<int>();

                for (var i = 0; i < schPins.Count; i++)
                {
                    freeModelPins.Add(i);
                }

                for (var i = 0; i < pinIndexList.Count; ++i)
                {
                    var pinIndex = pinIndexList[i];
                    // Entry i+1 skips the placeholder. pinIndexList[i] is the editor pin index
                    // chosen for the part's i-th schematic pin.
                    part.Pins[i].SchPin = availableModelPinNames[i + 1];

                    if (0 <= pinIndex && pinIndex < schPins.Count)
                    {
                        freeModelPins.Remove(pinIndex);
                        part.Pins[i].ModelPin = modelPins[pinIndex + 1];
                    }
                    else
                    {
                        part.Pins[i].ModelPin = firstModelPin;
                    }
                }

                var it = freeModelPins.GetEnumerator();
                // Model pins left unused fill the remaining rows in ascending index order, with
                // the placeholder schematic entry. Example: three editor pins and pinIndexList
                // [2,0] leave index 1 free, so row 2 gets model entry 2.
                for (var i = pinIndexList.Count; i < part.Pins.Count && it.MoveNext(); ++i)
                {
                    var pinIndex = it.Current;
                    var pinModel = part.Pins[i];
                    pinModel.SchPin = firstSchPin;
                    pinModel.ModelPin = modelPins[pinIndex + 1];
                }
            }
        }

        /// <summary>
        /// pinOrder holds 0-based model pin indices and is shifted by 1 past the placeholder. A
        /// negative or too-large index sets the placeholder. Example: with two model pins, [1,-1]
        /// gives entry 2 and then the placeholder.
        /// </summary>
        public void SetPinOrderForPart(PartModel part, List<int> pinOrder)
        {
            var count = Math.Min(part.Pins.Count, pinOrder.Count);
            var firstPin = part.Pins.FirstOrDefault();
            var availableModelPins = firstPin?.AvailableModelPinNames;
            var emptyModelPin = availableModelPins?.FirstOrDefault();

            for (int i = 0; i < count; ++i)
            {
                var pinIndex = pinOrder[i] + 1;
                if (pinIndex >= 1 && pinIndex < availableModelPins?.Count)
                {
                    part.Pins[i].ModelPin = availableModelPins[pinIndex];
                }
                else
                { 
                    part.Pins[i].ModelPin = emptyModelPin;
                }
            }
        }

        /// <summary>
        /// Returns bare pin names, unlike the display names used for rows, but with the same part
        /// and exclusion filter.
        /// </summary>
        public List<string> GetPinNamesForPart(PartModel part)
        {
            return GetPinNamesForPart(part.PartNumber, this.ImplementationData.ExcludedParts);
        }

        public bool IsPlacedFromManagedSource()
        {
            return this.ImplementationData.IsSourceManaged;
        }

        public string GetSourceLibraryName()
        {
            return this.ImplementationData.ComponentSourceLibraryName;
        }
    }
}
