/*
 * Parses a harness project file's lines into project-wide options and per-document settings, and
 * lists the harness documents the file names. PrjHarnessReader reads the file, and
 * PrjHarnessContent.Create wraps the lines, attaches a path resolver and parses them. Each Collect
 * method then scans the same lines on its own, by its own line pattern. GetProjectOptions combines
 * the results with individually looked-up settings into one HarnessProjectOptions.
 */
using System;
using System.IO;
using System.Linq;
using Melnotro.Sch.Base.Project;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Project;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Validation;
using RT_Workspace;
using System.Collections.Generic;
using RT_ClientServerInterface;

namespace Melnotro.Har.Core.Project
{
    #region Project Harness Content

    public class PrjHarnessContent : PrjContentBase
    {
        /// <summary>
        /// The constructor is private so that instances come only from Create, which sets the path
        /// resolver.
        /// </summary>
        private PrjHarnessContent(string[] fileLines) : base(fileLines)
        {
        }

        /// <summary>
        /// FullDocumentPath is assigned before Parse. CollectDocumentsOptions later turns each
        /// DocumentPath value into a full path through it.
        /// </summary>
        public static PrjHarnessContent Create(
            string[] fileLines,
            Func<string, string> fullDocumentPath)
        {
            var prjHarnessContent = new PrjHarnessContent(fileLines)
            {
                FullDocumentPath = fullDocumentPath
            };
            prjHarnessContent.Parse();

            return prjHarnessContent;
        }

        /// <summary>
        /// Every call rebuilds the options from the lines. returnParameters always starts as an
        /// empty map that ignores case.
        /// </summary>
        public HarnessProjectOptions GetProjectOptions()
        {
            var documentsOptions = CollectDocumentsOptions();
            var parameters = CollectParameters();
            var returnParameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Each missing or unparsable setting falls back to the default given here; for example
            // SortOrder becomes eAcrossThenDown.
            var reportSuppressedErrorsInMessages = ConvertToBool(GetIntValue("ReportSuppressedErrorsInMessages"), false);
            var errorReportingOptions = GetErrorReportingOptions();
            var sortOrder = (TSortOrder)ConvertToInt(GetIntValue("SortOrder"), (int)TSortOrder.eAcrossThenDown);
            var sortLocation = (TSortLocation)ConvertToInt(GetIntValue("SortLocation"), (int)TSortLocation.aslDesignator);
            var packageCompletion = (TPackageCompletion)ConvertToInt(GetIntValue("PackageCompletion"), (int)TPackageCompletion.ePackageCompletion_None);
            var replaceSubparts = (TReplaceSubparts)ConvertToInt(GetIntValue("ReplaceSubparts"), (int)TReplaceSubparts.eReplaceSubparts_Off);
            var matchParameters = CollectAnnotationMatchParameters();
            var physicalNamingFormat = GetStringValue("PhysicalNamingFormat");
            // The global index settings use their own keys but the same defaults as SortOrder and
            // SortLocation.
            var globalIndexSortOrder = (TSortOrder)ConvertToInt(GetIntValue("GlobalIndexSortOrder"), (int)TSortOrder.eAcrossThenDown);
            var globalIndexSortLocation = (TSortLocation)ConvertToInt(GetIntValue("GlobalIndexSortLocation"), (int)TSortLocation.aslDesignator);

            return new HarnessProjectOptions(
                documentsOptions,
                parameters,
                returnParameters,
                reportSuppressedErrorsInMessages,
                errorReportingOptions,
                sortOrder,
                sortLocation,
                packageCompletion,
                replaceSubparts,
                matchParameters,
                physicalNamingFormat,
                globalIndexSortOrder,
                globalIndexSortLocation);
        }
        /// <summary>
        /// Walks the lines as a small state machine. A line starting with '[' closes the pending
        /// document and picks the new state from the first ProjectFileStates prefix it matches.
        /// Key=value lines apply only inside Document sections. A document is kept only if it got a
        /// nonempty DocumentPath, and a later section with the same path, compared ignoring case,
        /// replaces the earlier one.
        /// </summary>
        public DocumentsOptions CollectDocumentsOptions()
        {
            var documentOptionsMap = new Dictionary<string, DocumentOptions>(StringComparer.OrdinalIgnoreCase);
            var projectFileState = ProjectFileState.ProjectSection;

            DocumentOptions currentDocumentOptions = null;
            foreach (var line in FileLines)
            {
                if (line.StartsWith("[", StringComparison.OrdinalIgnoreCase))
                {
                    if (currentDocumentOptions is not null && currentDocumentOptions.DocumentFullPath.Length > 0)
                    {
                        documentOptionsMap[currentDocumentOptions.DocumentFullPath] = currentDocumentOptions;
                        currentDocumentOptions = null;
                    }

                    // First throws InvalidOperationException when a bracket line matches no known
                    // prefix, which ends the whole collection.
                    var state = ProjectFileStates.First(state => line.StartsWith(state.Item1, StringComparison.OrdinalIgnoreCase));
                    projectFileState = state.Item2;

                    continue;
                }

                // Lines before the first header belong to the project section and are skipped.
                if (projectFileState == ProjectFileState.ProjectSection)
                    continue;

                // Lines that TryParseLine rejects are skipped in every state.
                if (!TryParseLine(line, out var lineKey, out var lineValue))
                    continue;

                if (projectFileState != ProjectFileState.Document)
                    continue;

                // The flush happens on the next header, or after the loop for the last
                // document section before the end of the file.
                currentDocumentOptions ??= new DocumentOptions();

                // Keys are matched case-sensitively, and unknown keys are ignored.
                switch (lineKey)
                {
                    case "DocumentPath":
                        currentDocumentOptions.DocumentFullPath = FullDocumentPath(lineValue);
                        break;
                    case "DocumentUniqueId":
                        currentDocumentOptions.DocumentUniqueId = lineValue;
                        break;
                    case "AnnotationEnabled":
                        // Only the exact text 0 disables annotation; any other value, including an
                        // empty one, enables it.
                        currentDocumentOptions.AnnotationEnabled = !lineValue.Equals("0", StringComparison.OrdinalIgnoreCase);
                        break;
                    case "AnnotateStartValue":
                        // Text that is not an integer falls back to 1, for example "abc" gives 1.
                        currentDocumentOptions.AnnotateStartValue = int.TryParse(lineValue, out var annotationStartValue)
                            ? annotationStartValue
                            : 1;
                        break;
                    case "AnnotationIndexControlEnabled":
                        currentDocumentOptions.AnnotationIndexControlEnabled = !lineValue.Equals("0", StringComparison.OrdinalIgnoreCase);
                        break;
                    case "AnnotateSuffix":
                        currentDocumentOptions.AnnotateSuffix = lineValue ?? string.Empty;
                        break;
                    case "AnnotateOrder":
                        currentDocumentOptions.AnnotateOrder = int.TryParse(lineValue, out var annotateOrder) ? annotateOrder : -1;
                        break;
                    case "AnnotateScope":
                        // Unknown scope text throws InvalidCastException out of this method, so
                        // one bad AnnotateScope line stops the whole collection.
                        currentDocumentOptions.AnnotateScope = DocumentOptions.AnnotationScopeFromString(lineValue);
                        break;
                }
            }

            // This stores the last document section in the file.
            if (currentDocumentOptions is not null && currentDocumentOptions.DocumentFullPath.Length > 0)
                documentOptionsMap[currentDocumentOptions.DocumentFullPath] = currentDocumentOptions;

            return new DocumentsOptions(documentOptionsMap);
        }

        /// <summary>
        /// Looks for three consecutive lines: a [Parameter header, then Name=, then Value=. The
        /// loop stops two lines before the end so that i + 2 stays in range. For "[Parameter1]",
        /// "Name=Revision", "Value=*" the map gets Revision mapped to an empty string, because *
        /// stands for no value. A repeated name keeps its last value.
        /// </summary>
        private Dictionary<string, string> CollectParameters()
        {
            var parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            for (var i = 0; i < FileLines.Length - 2; i++)
            {
                // Header lines containing an underscore are not taken as parameters.
                if (FileLines[i].StartsWith("[Parameter", StringComparison.OrdinalIgnoreCase) &&
                    !FileLines[i].Contains("_", StringComparison.OrdinalIgnoreCase) &&
                    FileLines[i + 1].StartsWith("Name=", StringComparison.OrdinalIgnoreCase) &&
                    FileLines[i + 2].StartsWith("Value=", StringComparison.OrdinalIgnoreCase))
                {
                    var name = FileLines[i + 1].Substring("Name=".Length);
                    var value = FileLines[i + 2].Substring("Value=".Length);

                    parameters[name] = !value.Equals("*", StringComparison.OrdinalIgnoreCase)
                        ? value
                        : string.Empty;
                }
            }
            return parameters;
        }

        /// <summary>
        /// The base class's SetErrorLevels receives SetErrorLevel as a callback and fills the new
        /// options through it.
        /// </summary>
        public ErrorReportingOptions GetErrorReportingOptions()
        {
            var errorLevels = new ErrorReportingOptions();

            SetErrorLevels(errorLevels.SetErrorLevel);
            return errorLevels;
        }

        /// <summary>
        /// Pairs each MatchParameter line with a MatchStrictly line that must follow it directly.
        /// For "MatchParameter=Comment" then "MatchStrictly=0" the pair is ("Comment", false); any
        /// value other than 0 means strict.
        /// </summary>
        private IReadOnlyList<(string MatchParameter, bool MatchStrictly)> CollectAnnotationMatchParameters()
        {
            var matchParameters = new List<(string MatchParameters, bool MatchStrictly)>();
            // The loop stops one line early so that i + 1 stays in range.
            for (var i = 0; i < FileLines.Length - 1; i++)
            {
                if (FileLines[i].StartsWith("MatchParameter", StringComparison.OrdinalIgnoreCase) &&
                    FileLines[i + 1].StartsWith("MatchStrictly", StringComparison.OrdinalIgnoreCase))
                {
                    // Split('=')[1] takes the text between the first and second '=', so a value
                    // containing '=' is cut there.
                    var matchParameter = FileLines[i].Split('=')[1];
                    var matchStrictly = !string.Equals(FileLines[i + 1].Split('=')[1], "0", StringComparison.OrdinalIgnoreCase);
                    matchParameters.Add((matchParameter, matchStrictly));
                }
            }
            return matchParameters;
        }
    }
    #endregion


    #region Project Harness Reader

    /// <summary>
    /// Reads a project file and derives harness document lists from its document sections.
    /// </summary>
    public class PrjHarnessReader : PrjReaderBase
    {
        private PrjHarnessReader(string projectFilePath) : base(projectFilePath)
        {
        }

        public static PrjHarnessReader Create(string projectFilePath)
        {
            return new PrjHarnessReader(projectFilePath);
        }

        /// <summary>
        /// Each Read loads the file again, so every list method sees the current file contents.
        /// </summary>
        public PrjHarnessContent Read()
        {
            var fileLines = FileHelper.ReadFileSafe(ProjectFilePath);

            return PrjHarnessContent.Create(fileLines, GetFullDocumentPath);
        }

        public List<HarnessDocumentInfo> GetDocumentsInfoList()
        {
            return GetDocumentsInfos().ToList();
        }

        public List<HarnessDocumentInfo> GetExistingDocumentsInfoList()
        {
            // Existence is checked at call time, so a file deleted after the check can still
            // appear in the list.
            return GetDocumentsInfos().Where(docInfo => File.Exists(docInfo.FullPath)).ToList();
        }

        /// <summary>
        /// Only paths that FileExtensionsHelper classifies as harness documents are listed. Paths
        /// are unique ignoring case, because they come from the options map.
        /// </summary>
        private IEnumerable<HarnessDocumentInfo> GetDocumentsInfos()
        {
            return Read().CollectDocumentsOptions().GetAll()
                .Where(docOptions => FileExtensionsHelper.IsHarnessDocument(docOptions.DocumentFullPath)).Select(
                    docOptions => new HarnessDocumentInfo(docOptions.DocumentFullPath));
        }
    }
    #endregion
}
