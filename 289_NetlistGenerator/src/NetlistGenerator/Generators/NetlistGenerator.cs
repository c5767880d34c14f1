/*
 * Builds the text of a SPICE netlist for a schematic document by running a fixed sequence of
 * section generators and appending each one's output. Initialize parses the parameter string once
 * into shared fields: the source document, output settings, net names, probes, output expressions
 * and save names. The section generators then read those fields instead of parsing again. Generate
 * needs Initialize to succeed first and stops after the element section if that section reports
 * failure. The element section fills the generated-model and component lists that the models
 * section reads later, so that order must be kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Data.Dimensional.Models;
using Melnotro.SDK.Interfaces;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Models.Config;
using Melnotro.SDK;
using EDP;
using SCH;
using NetlistGenerator.Generators.ElementGenerators;
using NetlistGenerator.Helpers;
using static Melnotro.Simulation.Common.DocumentViews.Models.Config.Utils;
using Utils = Melnotro.Simulation.Common.DocumentViews.Models.Config.Utils;

namespace NetlistGenerator.Generators
{
    public class NetlistGenerator : GeneratorBase
    {
        #region Properties

        public IDocument Document { get; set; }
        public string Parameters { get; set; }
        /// <summary>
        /// Resolved by GetSourceDocument: the project's flattened document when SheetsToNetlist is
        /// "1", otherwise the document at the Document parameter's path, falling back to Document
        /// itself.
        /// </summary>
        private IDocument sourceDocument;          // source document in the Document (depends on parameters)
        private OutputSettings outputSettings;     // command set in the Document (depends on parameters)
        private string spiceRefNetName;            // name of the reference net
        private List<string> netNames;             // nets in the sourceDocument
        private List<ISimProbe> simProbes;         // simprobes in the sourceDocument
        private string fileName;                   // output file name
        /// <summary>
        /// Keys are "DC", "TRAN" and "AC" for each enabled analysis; when none of them yields an
        /// expression, a single string.Empty key holds expressions loaded from the profile instead.
        /// </summary>
        private Dictionary<string, List<OutputExpression>> outputExpressions;             // expressions taken from the Document or the profile
        /// <summary>
        /// Holds "V(name)" for the alphabetically first non-reference net, or an empty string when
        /// there are no nets; it is the fallback save when nothing else is saved.
        /// </summary>
        private string firstNetVariable;           // variable to save by default
        private List<string> saveNames;            // names to save in the netlist
        private bool duplicateSpicePrefixes;       // condition to add $not_a_component before SPICE blocks
        private List<ModelsGenerator.Model> generatedModels;
        /// <summary>
        /// Filled by ElementsGenerator through an out argument and handed on to ModelsGenerator, so
        /// both lists must come from the same element pass.
        /// </summary>
        private List<IComponent> componentWithModels;

        public List<IComponent> ComponentsWithUnfoundModels => componentsWithUnfoundModels;
        
        /// <summary>
        /// Set to an empty list in Initialize and replaced by ModelsGenerator's out list in
        /// GenerateModels; it is published through ComponentsWithUnfoundModels.
        /// </summary>
        private List<IComponent> componentsWithUnfoundModels;
        private ICodeModelsGenerator codeModelsGenerator;
        private IProjectVariant currentProjectVariant;
        private bool projectHasVariants;
        private DateTimeOffset generationStart;
        /// <summary>
        /// The budget is measured from generationStart, which is set at the start of Initialize, so
        /// parsing time counts against it too.
        /// </summary>
        private const int MaxGenerationTime = 200;  // milliseconds

        #endregion

        #region Public methods

        /// <summary>
        ///     Generates text.
        /// </summary>
        protected override void Generate()
        {
            // Initialize fails only when no source document can be resolved, and in that case no
            // text is produced at all.
            if (!Initialize())
            {
                return;
            }

            GenerateHeader();
            GenerateSpiceBlocks();
            GenerateElements();

            // Success comes from the element generator; on failure the header, SPICE blocks and
            // partial elements stay in the text, but no directives and no .END are written.
            if (!Success)
            {
                return;
            }

            GenerateSaves();
            GeneratePlotsAndProbes();
            GenerateSpiceOptions();
            GenerateAnalysisSetup();
            GenerateGlobalParameters();
            // Must run after GenerateElements because it consumes generatedModels and
            // componentWithModels filled there.
            GenerateModels();
            GenerateTrailer();
        }

        #endregion

        #region Initialization

        private bool Initialize()
        {
            // Initialization
            generationStart = DateTimeOffset.Now;
            // The order of steps matters: the reference net name must be known before the nets are
            // listed, the nets and file name are needed by the output expressions, and the save
            // names combine probes and expressions.
            sourceDocument = GetSourceDocument(Document, Parameters);
            if (sourceDocument == null)
            {
                return false;
            }
            outputSettings = ParseOutputSettings(Parameters);
            // The reference net named here is left out of netNames, so it is never saved, plotted
            // or rewritten as a node voltage.
            spiceRefNetName = outputSettings.AdvancedSettings.SpiceRefNetName.ActualValue;
            netNames = GetNetNames(sourceDocument, spiceRefNetName);
            simProbes = GetSimProbes(sourceDocument, outputSettings, Parameters);
            fileName = GetFileName(sourceDocument);
            outputExpressions = GetOutputExpressions(outputSettings, Parameters, netNames, outputSettings.ShowMessages, fileName);
            firstNetVariable = GetFirstNetVariable(netNames);
            saveNames = GetSaveNames(simProbes, outputExpressions, firstNetVariable);
            // The same flag is passed to the header, SPICE block and element generators so they
            // agree on whether prefixes are duplicated.
            duplicateSpicePrefixes = NeedToDuplicateSpicePrefixes();
            generatedModels = new List<ModelsGenerator.Model>();
            componentWithModels = new List<IComponent>();
            componentsWithUnfoundModels = new List<IComponent>();
            codeModelsGenerator = Imports.GetCodeModelsGenerator(Document, Parameters);
            // The variant and the hasVariants flag are read together from the source document's
            // project.
            currentProjectVariant = GetCurrentProjectVariant(sourceDocument, out projectHasVariants);

            return true;
        }

        #endregion

        #region Sections

        // Title comment
        private void GenerateHeader()
        {
            // The header is told whether any enabled DC, AC or transient analysis requests the
            // measurement table chart.
            var needShowMeasTable = NeedShowMeasTableChart(outputSettings);
            var headerGenerator = new HeaderGenerator(fileName, duplicateSpicePrefixes,
                needShowMeasTable, projectHasVariants, currentProjectVariant);
            AddGeneratedText(headerGenerator, true);
        }

        // $not_a_component SPICE blocks
        private void GenerateSpiceBlocks()
        {
            var spiceBlocksGenerator = new SpiceBlocksGenerator(sourceDocument, duplicateSpicePrefixes);
            AddGeneratedText(spiceBlocksGenerator, true);
        }

        // components & wires, SPICE models, ports
        private void GenerateElements()
        {
            // With TimeLimit off, the callback always returns true, so element generation is never
            // cut short; otherwise it starts returning false once MaxGenerationTime has passed
            // since Initialize began.
            Func<bool> checkGenerationTime = ForcedTrue;
            if (outputSettings.TimeLimit)
            {
                checkGenerationTime = CheckGenerationTime;
            }
            var elementsGenerator = new ElementsGenerator(sourceDocument, codeModelsGenerator, spiceRefNetName, duplicateSpicePrefixes,
                projectHasVariants, currentProjectVariant, out generatedModels, out componentWithModels, checkGenerationTime);
            // For S-parameter analysis, the element generator is told to emit voltage-source ports
            // and is given the SP port list from the AC sweep setup.
            if (outputSettings.SParameters)
            {
                elementsGenerator.GenerateVoltageSourcePorts = true;
                elementsGenerator.VoltageSourcePorts = outputSettings.AnalysisSetup.AcSweep.SpPorts.ToList();
            }
            AddGeneratedText(elementsGenerator, true);
            Success = elementsGenerator.Success;
        }

        // .SAVE nets and currents
        private void GenerateSaves()
        {
            // This generator gets the raw Parameters string, not saveNames; the computed save
            // names go to the analysis setup section instead.
            var savesGenerator = new SavesGenerator(Parameters);
            AddGeneratedText(savesGenerator, true);
        }

        // .PLOT directives, .PROBE directives
        private void GeneratePlotsAndProbes()
        {
            var plotsAndProbesGenerator = new PlotsAndProbesGenerator(simProbes, outputExpressions, firstNetVariable);
            AddGeneratedText(plotsAndProbesGenerator, true);
        }

        // OPTIONS directive
        private void GenerateSpiceOptions()
        {
            var spiceOptionsGenerator = new SpiceOptionsGenerator(outputSettings.AdvancedSettings.SpiceOptions,
                outputSettings.AdvancedSettings.IntegrationMethod);
            // This is the only section added without a trailing blank line.
            AddGeneratedText(spiceOptionsGenerator, false);
        }

        // .TEMP sweep, analysis directives
        private void GenerateAnalysisSetup()
        {
            var analysisSetupGenerator = new AnalysisSetupGenerator(sourceDocument, outputSettings, saveNames, netNames);
            AddGeneratedText(analysisSetupGenerator, true);
        }

        // .PARAM directives
        private void GenerateGlobalParameters()
        {
            var globalParametersGenerator = new GlobalParametersGenerator(outputSettings.AdvancedSettings.GlobalParameters);
            AddGeneratedText(globalParametersGenerator, true);
        }

        // models
        private void GenerateModels()
        {
            var modelsGenerator = new ModelsGenerator(sourceDocument, codeModelsGenerator, generatedModels, componentWithModels, out componentsWithUnfoundModels);
            AddGeneratedText(modelsGenerator, true);
        }

        // the end
        private void GenerateTrailer()
        {
            AddTextBlock(".END");
        }

        /// <summary>
        /// A generator that produces null or empty text adds nothing, not even the blank line, so
        /// empty sections leave no gaps in the netlist.
        /// </summary>
        private void AddGeneratedText(GeneratorBase generator, bool addEmptyLine)
        {
            var generatedText = generator.GeteratedText;
            if (string.IsNullOrEmpty(generatedText))
            {
                return;
            }
            AddTextBlock(generatedText);
            if (addEmptyLine)
            {
                AddEmptyLine();
            }
        }

        #endregion

        #region Private methods to get parameters

        /// <summary>
        /// With SheetsToNetlist "1" the result may be null when the document has no project, which
        /// makes Initialize fail. A missing Document parameter, or a path the project cannot
        /// resolve, falls back to the given document.
        /// </summary>
        private IDocument GetSourceDocument(IDocument document, string parameters)
        {
            var project = document?.DM_Project();
            GetParamValue(parameters, "SheetsToNetlist", out var sheetsToNetlist);
            if (sheetsToNetlist == "1")
            {
                return project?.DM_DocumentFlattened();
            }
            if (!GetParamValue(parameters, "Document", out var documentPath))
            {
                return document;
            }
            return project?.DM_GetDocumentFromPath(documentPath) ?? document;
        }

        private OutputSettings ParseOutputSettings(string parameters)
        {
            // The analysis flags come from the *_Analysis parameters; the setup and advanced
            // models start from constructor defaults and are then filled from the profile below.
            var outputSettings = new OutputSettings
            {
                AnalysisSetup = AnalysisModelsConstructor.CreateAnalysisSetupModel(),
                AdvancedSettings = AnalysisModelsConstructor.CreateAdvancedSettingsModel(),
                OperatingPoint = AnalysisEnabled(parameters, "OP_Analysis"),
                DcSweep = AnalysisEnabled(parameters, "DC_Analysis"),
                Transient = AnalysisEnabled(parameters, "TRAN_Analysis"),
                AcSweep = AnalysisEnabled(parameters, "AC_Analysis"),
                TransferFunction = AnalysisEnabled(parameters, "TF_Analysis"),
                PoleZero = AnalysisEnabled(parameters, "PZ_Analysis"),
                Noise = AnalysisEnabled(parameters, "Noise_Analysis"),
                SParameters = AnalysisEnabled(parameters, "SP_Analysis")
            };
            var analysisSetup = outputSettings.AnalysisSetup;
            var advancedSettings = outputSettings.AdvancedSettings;
            // Each LoadProfile call reads values from the parameter string into the setup or
            // advanced models. parameters is a by-value copy of the string, so any reassignment
            // through ref stays inside this method.
            AnalysisConfig.SetOp(ref parameters, analysisSetup.OperationPoint, ParamSaveLoadType.LoadProfile);
            AnalysisConfig.SetDc(ref parameters, analysisSetup.DcSweep, ParamSaveLoadType.LoadProfile);
            AnalysisConfig.SetTran(ref parameters, analysisSetup.Transient, ParamSaveLoadType.LoadProfile);
            AnalysisConfig.SetAc(ref parameters, analysisSetup.AcSweep, ParamSaveLoadType.LoadProfile);
            SweepConfig.SetTempSweep(ref parameters, advancedSettings, ParamSaveLoadType.LoadProfile);
            SweepConfig.SetParamSweep(ref parameters, advancedSettings, ParamSaveLoadType.LoadProfile);
            SweepConfig.SetMonteCarlo(ref parameters, advancedSettings, ParamSaveLoadType.LoadProfile);
            SweepConfig.SetSensitivity(ref parameters, advancedSettings, ParamSaveLoadType.LoadProfile);
            SpiceOptionsConfig.SetOptions(ref parameters, advancedSettings, ParamSaveLoadType.LoadProfile);
            GlobalParametersConfig.SetGlobalParameters(ref parameters, advancedSettings, ParamSaveLoadType.LoadProfile);

            GetParamValue(parameters, "DoLimitTime", out var doLimitTime);
            outputSettings.TimeLimit = Utils.StringToBool(doLimitTime);

            // ShowMessages defaults to true; it is turned off only when the parameter is present
            // and StringToBool reports false for it.
            var showMessagesFound = GetParamValue(parameters, "ShowMessages", out var showMessages);
            var showMessagesNo = showMessagesFound && !Utils.StringToBool(showMessages);
            outputSettings.ShowMessages = !showMessagesNo;

            return outputSettings;
        }

        /// <summary>
        /// When SheetsToNetlist is "0", only probes placed on this document are kept; any other
        /// value, including a missing one, leaves the path empty and keeps every enabled probe in
        /// the project.
        /// </summary>
        private List<ISimProbe> GetSimProbes(IDocument document, OutputSettings settings, string parameters)
        {
            var probeManager = GetSimProbeManager();
            var project = document?.DM_Project();
            probeManager?.LoadFromProject(project);
            GetParamValue(parameters, "SheetsToNetlist", out var sheetsToNetlist);
            var documentPath = sheetsToNetlist == "0" ? document?.DM_FullPath() : string.Empty;
            // Without a probe manager the count is 0 and an empty list is returned.
            var probeCount = probeManager?.GetProbeCount() ?? 0;
            var simProbes = new List<ISimProbe>();
            for (var i = 0; i < probeCount; i++)
            {
                var probe = probeManager?.GetProbe(i);
                if (NeedToIncludeProbe(probe, settings, documentPath))
                {
                    simProbes.Add(probe);
                }
            }
            return simProbes;
        }

        private bool NeedToIncludeProbe(ISimProbe probe, OutputSettings settings, string documentPath)
        {
            if (!IsProbeEnabled(probe, settings))
            {
                return false;
            }
            if (string.IsNullOrEmpty(documentPath))
            {
                return true;
            }
            // Only the probe's first schematic probe is checked, and paths are compared
            // case-insensitively.
            var schProbe = probe?.GetProbeSchProbe(0);
            var probeDocumentPath = schProbe?.DM_OwnerDocumentFullPath();
            return string.Equals(probeDocumentPath, documentPath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Probes with fatal errors are always dropped. If none of OP, DC, TRAN or AC is selected,
        /// the probe's operating-point flag decides. Otherwise the probe is kept when it is enabled
        /// for at least one selected analysis; for example, with only TRAN selected, a probe
        /// enabled just for AC is dropped.
        /// </summary>
        private bool IsProbeEnabled(ISimProbe probe, OutputSettings settings)
        {
            if (probe.HasFatalErrors())
            {
                return false;
            }
            if (!(settings.OperatingPoint || settings.DcSweep || settings.Transient || settings.AcSweep))
            {
                return probe.GetProbeEnabledForAnalysis(TSimAnalysisType.OperatingPoint);
            }
            if (settings.OperatingPoint && probe.GetProbeEnabledForAnalysis(TSimAnalysisType.OperatingPoint))
            {
                return true;
            }
            if (settings.DcSweep && probe.GetProbeEnabledForAnalysis(TSimAnalysisType.DcSweep))
            {
                return true;
            }
            if (settings.Transient && probe.GetProbeEnabledForAnalysis(TSimAnalysisType.Transient))
            {
                return true;
            }
            return settings.AcSweep && probe.GetProbeEnabledForAnalysis(TSimAnalysisType.AcSmallSignal);
        }

        private ISimProbeManager GetSimProbeManager()
        {
            var simServer = Helpers.Utils.GetSimSupportServer();
            return simServer?.GetSimProbeManager();
        }

        /// <summary>
        /// Inside a real project the project file name is used; for a document in the workspace's
        /// free-documents project, the document's own file name is used.
        /// </summary>
        private string GetFileName(IDocument document)
        {
            var project = document?.DM_Project();
            var workspace = DXP.GlobalVars.DXPWorkSpace as IWorkspace;
            if (project != workspace?.DM_FreeDocumentsProject())
            {
                return project?.DM_ProjectFileName();
            }
            return document?.DM_FileName();
        }

        private Dictionary<string, List<OutputExpression>> GetOutputExpressions(OutputSettings settings,
            string parameters, List<string> nets, bool showMessages, string fileName)
        {
            var constants = Imports.GetSimulationConstants();
            // Names starting with a digit and simulation constants, matched case-insensitively,
            // are kept out of the net list so they are never wrapped in V().
            bool IsConstantOrNumber(string value) =>
                char.IsDigit(value.FirstOrDefault()) || constants.Contains(value, StringComparer.OrdinalIgnoreCase);
            var nonConstantNets = nets
                .Where(x => !string.IsNullOrEmpty(x) && !IsConstantOrNumber(x))
                .ToList();
            // Used only as the source label of info messages; for example, "Amp.PrjPcb" becomes
            // "Amp.nsx".
            var netlistName = Path.ChangeExtension(fileName, ".nsx");

            var expressions = new Dictionary<string, List<OutputExpression>>();
            if (settings.DcSweep)
            {
                expressions.Add("DC", GetAnalysisOutputExpressions(settings.AnalysisSetup.DcSweep.OutputExpressions,
                    nonConstantNets, showMessages, netlistName));
            }
            if (settings.Transient)
            {
                expressions.Add("TRAN", GetAnalysisOutputExpressions(settings.AnalysisSetup.Transient.OutputExpressions,
                    nonConstantNets, showMessages, netlistName));
            }
            if (settings.AcSweep)
            {
                expressions.Add("AC", GetAnalysisOutputExpressions(settings.AnalysisSetup.AcSweep.OutputExpressions,
                    nonConstantNets, showMessages, netlistName));
            }
            // The profile fallback applies when no DC, TRAN or AC analysis is enabled, or when
            // every enabled analysis has an empty expression list.
            if (!expressions.Any(pair => pair.Value.Any()))
            {
                expressions.Add(string.Empty, LoadProfileExpressions(parameters, nonConstantNets, showMessages, netlistName));
            }
            return expressions;
        }

        private List<OutputExpression> GetAnalysisOutputExpressions(List<OutputExpression> expressions,
            List<string> nonConstantNets, bool showMessages, string netlistName)
        {
            // Disabled expressions and those with an empty Y are dropped; the rest are rebuilt
            // with legacy-fixed X and Y, and their measurement data is carried over.
            return expressions
                .Where(x => x.Enabled && !string.IsNullOrEmpty(x.ExpressionY))
                .Select(x => new OutputExpression(
                        expressionX: FixLegacyExpression(x.ExpressionX, nonConstantNets, showMessages, netlistName),
                        expressionY: FixLegacyExpression(x.ExpressionY, nonConstantNets, showMessages, netlistName),
                        name: x.Name, units: x.Units, plot: x.Plot, axis: x.Axis, color: x.Color)
                    { Measurements = x.Measurements, MeasHistoInfoList = x.MeasHistoInfoList, MeasPlotInfoList = x.MeasPlotInfoList,
                        MeasSensInfo = x.MeasSensInfo})
                .ToList();
        }

        // Load output expressions from the old profile
        private List<OutputExpression> LoadProfileExpressions(string parameters, List<string> nonConstantNets,
            bool showMessages, string netlistName)
        {
            var expressions = new List<OutputExpression>();
            var index = 0;
            // Reads Variable0, Variable1 and so on, stopping at the first index that is missing or
            // blank; with Variable0 and Variable2 set, only Variable0 is loaded.
            while (GetParamValue(parameters, "Variable" + index, out var value) && !string.IsNullOrWhiteSpace(value))
            {
                // Output expression
                var expression = FixLegacyExpression(value, nonConstantNets, showMessages, netlistName);
                // The constructor gives defaults with an empty X; the VariablePlotN, AxisN, NameN,
                // UnitsN and ColorN parameters then override them when present.
                var expr = new OutputExpression(string.Empty, expression, "", "", 0, 0, 0x808080);
                GetOrSetParam(ref parameters, "VariablePlot" + index, expr.Plot,
                    x => { expr.Plot = x; }, ParamSaveLoadType.LoadProfile);
                GetOrSetParam(ref parameters, "VariableAxis" + index, expr.Axis,
                    x => { expr.Axis = x; }, ParamSaveLoadType.LoadProfile);
                GetOrSetParam(ref parameters, "VariableName" + index, expr.Name,
                    x => { expr.Name = x; }, ParamSaveLoadType.LoadProfile);
                GetOrSetParam(ref parameters, "VariableUnits" + index, expr.Units,
                    x => { expr.Units = x; }, ParamSaveLoadType.LoadProfile);
                GetOrSetParam(ref parameters, "VariableColor" + index, expr.Color,
                    x => { expr.Color = x; }, ParamSaveLoadType.LoadProfile);
                expressions.Add(expr);
                index++;
            }
            return expressions;
        }

        // Node voltages specified using net names only are deprecated. They are enclosed in V() automatically.
        private string FixLegacyExpression(string expression, List<string> nonConstantNets, bool showMessage,
            string netlistName)
        {
            // Group 1 matches when the net already sits inside a V( or D( opening, and the text is
            // then returned unchanged. Group 2 is the net, group 3 an optional same-named second
            // net after a comma, and group 4 the following character or the end.
            string WrapNetName(System.Text.RegularExpressions.Match match)
            {
                if (match.Groups[1].Success)
                {
                    return match.Value;
                }
                var prefix = match.Groups[2].Value;
                var result = "V(" + prefix + ")";
                var suffix1 = match.Groups[3].Value;
                if (!string.IsNullOrEmpty(suffix1))
                {
                    result += ",V(" + suffix1 + ")";
                }
                var suffix2 = match.Groups[4].Value;
                if (!string.IsNullOrEmpty(suffix2))
                {
                    result += suffix2;
                }
                return result;
            }

            var fixedExpression = expression;
            var dxpMessagesManager = DXP.IDXPWorkSpaceHelper.DM_MessagesManager(DXP.GlobalVars.DXPWorkSpace);
            foreach (var net in nonConstantNets)
            {
                // Parts of expression surrounded by "V(" and ")" or ",V(" and ")" are not converted because they are already in the
                // new format one or two net names.
                var escapedNet = RegExpUtils.AddWordBoundaries(System.Text.RegularExpressions.Regex.Escape(net));
                // The net is escaped and given word boundaries by RegExpUtils. With nets IN and
                // OUT, "IN,OUT" becomes "V(IN),V(OUT)", while "V(OUT)" is left alone. A net
                // followed by "(" is never wrapped, because group 4 rejects that character.
                var pattern = $@"([VD]\([^)]*?)?({escapedNet})(?:\s*,\s*({escapedNet}))?($|[^(])";
                fixedExpression = System.Text.RegularExpressions.Regex.Replace(fixedExpression, pattern, WrapNetName,
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }

            // When no net was rewritten, the original string is returned and no message is posted.
            var warningNeeded = !string.Equals(fixedExpression, expression, StringComparison.OrdinalIgnoreCase);
            if (!warningNeeded)
            {
                return expression;
            }
            if (showMessage)
            {
                var messageClass = "Info";
                var description = $"The Output Expression \"{expression}\" uses the old node voltage syntax. The new expression \"{fixedExpression}\" will be used instead";
                var refSource = "MixedSim";
                var iconIndex = DXP.DXPConstant.ImageIndexErrorLevels[0];
                // The info message is posted only when messages are enabled; the rewritten
                // expression is returned either way.
                dxpMessagesManager.AddMessage(messageClass, description, refSource, netlistName, string.Empty, string.Empty, iconIndex);
            }
            return fixedExpression;
        }

        /// <summary>
        /// Collects X (when present) and Y from every expression list plus the probe names. The
        /// first net variable is added only when both sources give nothing. Duplicates are removed
        /// case-insensitively, keeping the first spelling, and the result is sorted.
        /// </summary>
        private List<string> GetSaveNames(List<ISimProbe> probes, Dictionary<string, List<OutputExpression>> expressions,
            string firstNetVariable)
        {
            IEnumerable<string> GetSavesFromExpressions(Dictionary<string, List<OutputExpression>> exp)
            {
                foreach (var pair in exp)
                {
                    foreach (var expr in pair.Value)
                    {
                        if (!string.IsNullOrEmpty(expr.ExpressionX))
                        {
                            yield return expr.ExpressionX;
                        }
                        yield return expr.ExpressionY;
                    }
                }
            }
            var saves = new List<string>();
            saves.AddRange(GetSavesFromExpressions(expressions));
            saves.AddRange(GetSavesFromProbes(probes));
            if (saves.Count == 0)
                saves.Add(firstNetVariable);
            var saveNames = saves.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            saveNames.Sort();
            return saveNames;
        }

        private List<string> GetSavesFromProbes(List<ISimProbe> probes)
        {
            var saveList = new List<string>();
            foreach (var probe in probes)
            {
                GetSavesFromSingleProbe(saveList, probe);
            }
            return saveList;
        }
        
        /// <summary>
        /// A name with a leading minus is saved without it, so "-I(R1)" gives "I(R1)". "V(A,B)"
        /// saves the bare names "A" and "B". An operating-point probe "OUT" becomes "V(OUT)". Any
        /// other name is saved as is.
        /// </summary>
        private void GetSavesFromSingleProbe(List<string> saveList, ISimProbe probe)
        {
            if (probe == null)
            {
                return;
            }
            var signalName = probe.GetProbeName();
            var index = signalName.IndexOf(",", StringComparison.Ordinal);
            if (signalName.StartsWith("-"))
            {
                saveList.Add(signalName.Substring(1));
                return;
            }
            if (index != -1 && signalName.StartsWith("V(") && signalName.EndsWith(")"))
            {
                // For "V(A,B)", index is 3: Substring(2, 1) gives "A", and Substring(4, 6 - 3 - 2)
                // gives "B".
                saveList.Add(signalName.Substring(2, index - 2));
                saveList.Add(signalName.Substring(index + 1, signalName.Length - index - 2));
                return;
            }
            if (probe.GetProbeProbeType() == TSimProbeType.OperatingPoint)
            {
                saveList.Add("V(" + signalName + ")");
                return;
            }
            saveList.Add(signalName);
        }

        /// <summary>
        /// Bus sections and the reference net (compared case-insensitively) are skipped; sorting
        /// makes GetFirstNetVariable pick the alphabetically first net.
        /// </summary>
        private List<string> GetNetNames(IDocument document, string gndName)
        {
            var netNames = new List<string>();
            var netCount = document.DM_NetCount();
            for (var i = 0; i < netCount; i++)
            {
                var net = document.DM_Nets(i);
                if (net.DM_IsBusSection()) continue;
                var netName = net.DM_NetName();
                if (string.Equals(netName, gndName, StringComparison.OrdinalIgnoreCase)) continue;
                netNames.Add(netName);
            }
            netNames.Sort();
            return netNames;
        }

        private string GetFirstNetVariable(List<string> nets)
        {
            var netName = nets.FirstOrDefault();
            return string.IsNullOrEmpty(netName) ? string.Empty : "V(" + netName + ")";
        }

        private bool NeedToDuplicateSpicePrefixes()
        {
            // Returns true, so every generator that receives the flag is told to duplicate
            // prefixes.
            return true;
        }

        private IProjectVariant GetCurrentProjectVariant(IDocument document, out bool hasVariants)
        {
            var project = document?.DM_Project();
            // With no project, the lifted comparison null > 0 is false, so hasVariants is false
            // and the variant is null.
            hasVariants = project?.DM_ProjectVariantCount() > 0;
            return project?.DM_CurrentProjectVariant();
        }

        private bool CheckGenerationTime()
        {
            // At 150 ms elapsed this returns true; at 200 ms or later it returns false.
            return (DateTimeOffset.Now - generationStart).TotalMilliseconds < MaxGenerationTime;
        }

        private bool ForcedTrue()
        {
            return true;
        }

        /// <summary>
        /// A ShowMeasTableChart flag counts only when its analysis is enabled; a flag set on a
        /// disabled analysis is ignored.
        /// </summary>
        private bool NeedShowMeasTableChart(OutputSettings settings)
        {
            var analysis = settings.AnalysisSetup;
            if (settings.DcSweep && analysis.DcSweep.ShowMeasTableChart)
            {
                return true;
            }
            if (settings.AcSweep && analysis.AcSweep.ShowMeasTableChart)
            {
                return true;
            }
            if (settings.Transient && analysis.Transient.ShowMeasTableChart)
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
