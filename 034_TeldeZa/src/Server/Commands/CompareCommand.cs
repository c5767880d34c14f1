/*
 * Runs one comparison request end to end. It makes a fresh output folder, opens the projects and
 * documents named in the parameters, pairs their documents, runs a logical comparison, a physical
 * one or both, and writes a single JSON report. Each selected pair is compared, and schematics are
 * also exported to SVG, with the file paths written back into the change records. OutputPath is
 * set on the shared parameters object first and read by every later step. Anything opened here is
 * closed in a finally block, even when a comparison throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Report;
using TeldeZa.Helpers;
using TeldeZa.LogicalChangesReport;
using TeldeZa.Matching;
using TeldeZa.Pcb;
using TeldeZa.Sch;
using TeldeZa.Comparer;
using TeldeZa.Serialization;
using ChangesReport = TeldeZa.LogicalChangesReport.ChangesReport;
using Newtonsoft.Json;
using RT_Comparison.Interfaces;
using RT_ClientServerInterface;
using RT_Workspace;

namespace TeldeZa.Server.Commands
{
    internal class CompareCommand
    {
        private readonly IComparisonParameters parameters;
        private readonly Contracts.Environment environment;

        public CompareCommand(IComparisonParameters parameters, Contracts.Environment environment)
        {
            this.parameters = parameters;
            this.environment = environment;
        }

        private IClient Client => environment.Client;

        public void Execute()
        {
            // This must come first, because both comparisons and WriteReport read
            // parameters.OutputPath; it also throws before anything is opened when neither
            // ProjectPath nor DocumentPath is set.
            parameters.OutputPath = CreateOutputDirectory();

            // Each close flag is computed before the matching open, so the finally block closes
            // only items that were not already open in the client.
            bool closeBaseProject = !string.IsNullOrEmpty(parameters.BaseProjectPath)
                && !EdpHelper.IsProjectOpen(Client, parameters.BaseProjectPath);
            var baseProject = string.IsNullOrEmpty(parameters.BaseProjectPath)
                ? null
                : EdpHelper.OpenProject(Client, parameters.BaseProjectPath);

            bool closeProject = !string.IsNullOrEmpty(parameters.ProjectPath)
                && !EdpHelper.IsProjectOpen(Client, parameters.ProjectPath);
            var project = string.IsNullOrEmpty(parameters.ProjectPath)
                ? null
                : EdpHelper.OpenProject(Client, parameters.ProjectPath);

            bool closeBaseDocument = !string.IsNullOrEmpty(parameters.BaseDocumentPath)
                && !Client.IsDocumentOpen(parameters.BaseDocumentPath);
            var baseDocument = string.IsNullOrEmpty(parameters.BaseDocumentPath)
                ? null
                : EdpHelper.LoadDocument(Client, parameters.BaseDocumentPath);

            bool closeDocument = !string.IsNullOrEmpty(parameters.DocumentPath)
                && !Client.IsDocumentOpen(parameters.DocumentPath);
            var document = string.IsNullOrEmpty(parameters.DocumentPath)
                ? null
                : EdpHelper.LoadDocument(Client, parameters.DocumentPath);

            try
            {
                // Any of the four items may be null; BuildDocumentList fills the Documents list
                // that both comparisons iterate.
                var documentPairsLogScope = new ProjectDocumentPairs {
                    BaseProject = baseProject, Project = project, BaseDocument = baseDocument, Document = document };
                documentPairsLogScope.BuildDocumentList();
                // ComparisonKind is a flags value, so each kind is tested on its own; with both
                // set, logical runs before physical, and a report that is not produced stays null.
                var logicalChangesReport = (parameters.ComparisonKind & ComparisonKind.Logical) != 0
                    ? ExecuteLogicalComparison(documentPairsLogScope) : null;
                var physicalChangesReport = ((parameters.ComparisonKind & ComparisonKind.Physical) != 0
                    ? ExecutePhysicalComparison(documentPairsLogScope) : null);

                WriteReport(parameters.OutputPath, logicalChangesReport, physicalChangesReport);
            }
            finally
            {
                // Documents are closed before projects; a flag is true only when its path was
                // given.
                if (closeBaseDocument)
                    Client.CloseDocument(baseDocument?.DM_ServerDocument());
                if (closeDocument)
                    Client.CloseDocument(document?.DM_ServerDocument());
                if (closeBaseProject)
                    EdpHelper.CloseProject(Client, parameters.BaseProjectPath);
                if (closeProject)
                    EdpHelper.CloseProject(Client, parameters.ProjectPath);
            }
        }

        /// <summary>
        /// Runs the logical comparer over all pairs at once, exports SVG for each selected document
        /// into the LogicalChanges folder with prefix LC, and merges the collected exports into the
        /// report after the loop.
        /// </summary>
        private ChangesReport ExecuteLogicalComparison(ProjectDocumentPairs documentPairs)
        {
            var logicalComparer = new LogicalComparer(environment);

            var logicChangesReport = logicalComparer.Execute(documentPairs, parameters.Config);

            string outputPath = Path.Combine(parameters.OutputPath, "LogicalChanges");
            var outputResultsList = new List<OutputResultItem>();
            foreach (var pair in documentPairs.Documents)
            {
                // A document present only on the base side has no current Document, so the base
                // one is used for filtering and for the change lookup.
                var document = pair.Document ?? pair.BaseDocument;
                if (!NeedToCompare(document))
                    continue;

                var documentChanges = logicChangesReport.GetDocumentChanges(document);
                var outputData = new OutputData
                {
                    DocumentChanges = documentChanges,
                    NetsChanges = logicChangesReport.Nets
                };
                var outputConfig = new OutputConfig(parameters.GetParameterValue)
                {
                    OutputPath = outputPath,
                    FilePrefix = "LC"
                };
                var result = ExportToSvg(outputData, outputConfig);
                if (result != null)
                    outputResultsList.Add(new OutputResultItem(documentChanges, result));
            }

            FillReport(outputResultsList, logicChangesReport);
            return logicChangesReport;
        }

        /// <summary>
        /// Attaches each output file to its document's changes, and turns each additional line into
        /// a Line entry on the net found by its UniqueIdPath; for example, endpoints (10,20) and
        /// (30,20) are described as (10,20) To (30,20).
        /// </summary>
        private void FillReport(List<OutputResultItem> outputResultsList, ChangesReport report)
        {
            foreach (var outputResult in outputResultsList)
            {
                var documentChanges = outputResult.DocumentChanges;
                var outputDataFiles = outputResult.OutputResults;
                foreach (var outputFile in outputDataFiles.OutputFiles)
                    documentChanges.AddOutputFile(outputFile.Item1, outputFile.Item2);

                foreach (var additionalLine in outputDataFiles.AdditionalLines)
                {
                    var foundNet = report.FindNetChanges(additionalLine.Net.UniqueIdPath);
                    var line = additionalLine.Line;
                    foundNet.AddItem(new VirtualChanges(additionalLine.ChangesKind,
                        (IChangesContainer)documentChanges, line.Handle, $"({line.Point1.X},{line.Point1.Y}) To ({line.Point2.X},{line.Point2.Y})", "Line"));
                }
            }
        }

        /// <summary>
        /// Compares each selected pair with a comparer cached by kind for this call only, and adds
        /// each result to a ProjectChanges built from the two project paths, either of which may be
        /// null. Schematic results are also exported to PhysicalChanges with prefix PC.
        /// </summary>
        private ICMP_ProjectChanges ExecutePhysicalComparison(ProjectDocumentPairs documentPairs)
        {
            var projectChanges = new Contracts.Implementation.ProjectChanges(
                documentPairs.BaseProject?.DM_ProjectFullPath(), documentPairs.Project?.DM_ProjectFullPath());

            string outputPath = Path.Combine(parameters.OutputPath, "PhysicalChanges");
            var comparersDict = new Dictionary<string, ICMP_DocumentComparer>();
            environment.LogInfo("Start physical comparison...");
            foreach (var pair in documentPairs.Documents)
            {
                var document = pair.Document ?? pair.BaseDocument;

                if (!NeedToCompare(document))
                    continue;

                var comparer = GetPhysicalComparer(document, comparersDict);

                var documentChanges = comparer.Compare(pair.BaseDocument, pair.Document);
                projectChanges.AddDocumentChanges(documentChanges);

                environment.LogInfo($"{document.DM_FileName()}: {documentChanges.GetDifferences()} differences were found");

                var outputData = new OutputData
                {
                    DocumentChanges = documentChanges,
                    NetsChanges = null
                };
                var outputConfig = new OutputConfig(parameters.GetParameterValue)
                {
                    OutputPath = outputPath,
                    FilePrefix = "PC"
                };
                var result = ExportToSvg(outputData, outputConfig);
                if (result != null)
                {
                    foreach (var outputFile in result.OutputFiles)
                        documentChanges.AddOutputFile(outputFile.Item1, outputFile.Item2);
                }
            }

            environment.LogInfo("Physical comparison finished");
            return projectChanges;
        }

        /// <summary>
        /// Creates a folder next to the project file, or next to the document when there is no
        /// project. The GUID in N format, 32 hex digits with no hyphens, keeps each run's folder
        /// separate.
        /// </summary>
        private string CreateOutputDirectory()
        {
            string path = string.IsNullOrEmpty(parameters.ProjectPath) ? parameters.DocumentPath : parameters.ProjectPath;
            if (string.IsNullOrEmpty(path))
                throw new Exception("Cannot create output directory since neither project nor document set in parameters");
            string outputPath = Path.GetDirectoryName(path);

            outputPath = Path.Combine(outputPath, Guid.NewGuid().ToString("N"));
            environment.LogInfo("Output Path: " + outputPath);
            Directory.CreateDirectory(outputPath);
            return outputPath;
        }

        /// <summary>
        /// Passes SCH and PCB documents only when their DocumentKind flag is set, and drops
        /// schematics that are listed for the configured project type.
        /// </summary>
        private bool NeedToCompare(IDocument document)
        {
            switch (document.DM_DocumentKind())
            {
                case "SCH": return (parameters.DocumentKind & DocumentKind.Sch) != 0
                    && !IsSchMulticadDocumentIgnored(document);
                case "PCB": return (parameters.DocumentKind & DocumentKind.Pcb) != 0;
                default: return false;
            }
        }

        /// <summary>
        /// Given NeedToCompare, only SCH and PCB reach this method from the callers shown. A PCB
        /// comparer receives its options once, when it is created, and keeps them for later PCB
        /// documents.
        /// </summary>
        private ICMP_DocumentComparer GetPhysicalComparer(IDocument document, Dictionary<string, ICMP_DocumentComparer> comparers)
        {
            var kind = document.DM_DocumentKind();
            var documentTypeWithVariantKey = kind;
            if (comparers.TryGetValue(documentTypeWithVariantKey, out var comparer))
                return comparer;

            switch (kind)
            {
                case "SCH":
                    comparer = Sch.Factory.CreateComparer(environment);
                    break;
                case "PCB":
                    comparer = Pcb.Factory.CreateComparer(environment, parameters);
                    SetPcbComparerOptions(comparer);
                    break;
                default:
                    throw new NotImplementedException($"Comparator for {kind} not implemented");
            }

            if (comparer != null)
                comparers.Add(documentTypeWithVariantKey, comparer);
            return comparer;
        }

        /// <summary>
        /// Option values are strings: booleans become True through ToString, and lists are joined
        /// with a comma and a space.
        /// </summary>
        private void SetPcbComparerOptions(ICMP_DocumentComparer pcbComparer)
        {
            var ignoreObject = new string[0];
            pcbComparer.SetOption("IgnoreObjects", string.Join(", ", ignoreObject));
            var ignoreProperties = new[] { "Component.ChannelOffset" };
            pcbComparer.SetOption("IgnoreProperties", string.Join(", ", ignoreProperties));

            pcbComparer.SetOption("AddComponentMetadata", true.ToString());
            pcbComparer.SetOption("AddRuleMetadata", true.ToString());
            pcbComparer.SetOption("AddDiffPairMetadata", true.ToString());
            pcbComparer.SetOption("AddXSignalMetadata", true.ToString());
            pcbComparer.SetOption("AddNetMetadata", true.ToString());
            pcbComparer.SetOption("AddLayerMetadata", true.ToString());

            pcbComparer.SetOption("CompareInsideViaStitching", true.ToString());
            pcbComparer.SetOption("CompareInsideViaShielding", true.ToString());
            pcbComparer.SetOption("CompareInsideAccordion", true.ToString());
        }

        /// <summary>
        /// Only schematic changes are exported; any other kind yields null, which the callers treat
        /// as no output.
        /// </summary>
        private OutputResults ExportToSvg(OutputData outputData, OutputConfig outputConfig)
        {
            return outputData.DocumentChanges.GetDocumentKind() == "SCH"
                ? Sch.Factory.CreateSvgOutputer(environment).Output(outputData, outputConfig)
                : null;
        }

        /// <summary>
        /// Either report may be null; the indented JSON replaces any existing ComparisonResult.json
        /// in the folder.
        /// </summary>
        private void WriteReport(string outputPath, ChangesReport logicalChangesReport, ICMP_ProjectChanges physicalChangesReport)
        {
            var report = ReportSerializer.GetSerializationObject(outputPath, logicalChangesReport, physicalChangesReport);
            var resultJson = JsonConvert.SerializeObject(report, Formatting.Indented);
            using (StreamWriter writer = File.CreateText(Path.Combine(outputPath, "ComparisonResult.json")))
            {
                writer.Write(resultJson);
            }
        }

        /// <summary>
        /// A schematic is skipped only when the config's ProjectType exactly matches a key below
        /// and the file name contains one of that key's names, ignoring case. For example, under
        /// DratatiaProject a file named melnotrostub_top.SchDoc is skipped.
        /// </summary>
        bool IsSchMulticadDocumentIgnored(IDocument document) =>
            !string.IsNullOrEmpty(parameters.Config?.ProjectType)
            && schMulticadDocumentsToIgnore.TryGetValue(parameters.Config.ProjectType, out var documentsToIgnore)
            && documentsToIgnore.Any(x => document.DM_FileName().Contains(x, StringComparison.OrdinalIgnoreCase));

        static readonly Dictionary<string, HashSet<string>> schMulticadDocumentsToIgnore = new Dictionary<string, HashSet<string>>
        {
            ["DratatiaProject"] = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "MelnotroStub_Top.SchDoc" }
        };
    }
}
