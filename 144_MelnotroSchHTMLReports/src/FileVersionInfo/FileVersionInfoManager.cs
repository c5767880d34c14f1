/*
 * Collects compatibility warnings for schematic, sheet, symbol and library documents and turns
 * them into an HTML report. AddDocument sends each document that is neither new nor already seen
 * to ProcessDocumentData. That method compares the document's minor version with a fixed number
 * for its type and, when they differ, merges ProcessData's entries into two Guid-keyed maps that
 * track which file paths raised each entry. SaveAndShowReport builds a FileVersionInfoReport from
 * the maps and shows it. RemoveDocument takes a document's paths back out of the maps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Interfaces.Core.CompatibilityData;
using Melnotro.Sch.Interfaces.Lib.Plotters.HtmlPlotter;
using NLog;

namespace Melnotro.Sch.HTMLReports.FileVersionInfo
{
    public class FileVersionInfoManager : IFileVersionInfoManager
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Forward entries keyed by Guid, each paired with the paths of the files that raised it,
        /// so an entry raised by several files is stored once.
        /// </summary>
        private readonly Dictionary<Guid, (CompatibilityData, HashSet<string>)> forwardCompatibility;
        private readonly Dictionary<Guid, (CompatibilityData, HashSet<string>)> backwardCompatibility;
        private readonly Func<string> getProjectFilePath;
        private readonly Func<(bool, bool)> getShowingOptions;
        private readonly string documentsDescription;
        /// <summary>
        /// DocumentId of every document run through ProcessDocumentData, which lets AddDocument
        /// skip repeats.
        /// </summary>
        private readonly HashSet<string> processedSheets;
        /// <summary>
        /// Holds the result of the last SaveAndShow and is cleared whenever a document is added, so
        /// an unchanged report is not shown again.
        /// </summary>
        private bool reportWasShown;
        private bool reportPrepared;
        /// <summary>
        /// Set by SaveAndShowReport; after that, each document that gets collected shows the report
        /// at once.
        /// </summary>
        private bool showAfterPrepare;


        public FileVersionInfoManager(Func<string> getProjectFilePath, Func<(bool, bool)> getShowingOptions, string documentsDescription)
        {
            this.getProjectFilePath = getProjectFilePath;
            this.getShowingOptions = getShowingOptions;
            this.documentsDescription = documentsDescription;

            forwardCompatibility = new ();
            backwardCompatibility = new ();
            processedSheets = new ();
        }

        /// <summary>
        /// Removes the path from every entry's set and drops entries whose set becomes empty. Keys
        /// are copied with ToArray because removing from a Dictionary while enumerating it throws
        /// InvalidOperationException. Example: an entry raised by a.SchDoc and b.SchDoc survives
        /// removing a.SchDoc and is dropped after b.SchDoc.
        /// </summary>
        private static void RemoveDocumentData(Dictionary<Guid, (CompatibilityData, HashSet<string>)> compatibilityList, string filePath)
        {
            foreach (var guid in compatibilityList.Keys.ToArray())
            {
                if (compatibilityList[guid].Item2.Remove(filePath))
                {
                    if (compatibilityList[guid].Item2.Count == 0)
                    {
                        compatibilityList.Remove(guid);
                    }
                }
            }
        }

        /// <summary>
        /// Yields entries lazily. Items unpacked from the document's data are split on
        /// ItemSeparator and kept when they match the document type and are above
        /// applicationVersion. FileVersionInfo.CompatibilityData then adds its entries of that type
        /// above the file's minor version. Example: a file at 4 with application version 6 gets
        /// built-in entries 5 and 6.
        /// </summary>
        private static IEnumerable<CompatibilityData> ProcessData(string data, FileVersionDocumentType documentType, int fileMinorVersion, int applicationVersion)
        {
            if (string.IsNullOrEmpty(data))
            {
                foreach (var versionData in FileVersionInfo.CompatibilityData)
                {
                    yield return versionData;
                }
            }

            var rawData = FileVersionInfoUtils.Unpack(data);
            var backwardCompatibilities = rawData.Split(new[] { FileVersionInfoUtils.ItemSeparator }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < backwardCompatibilities.Length; i++)
            {
                var versionData = new CompatibilityData(backwardCompatibilities[i]);
                if (versionData.DocumentType == documentType && versionData.MinorVersion > applicationVersion)
                {
                    yield return versionData;
                }
            }

            foreach (var versionData in FileVersionInfo.CompatibilityData.Where(c => c.DocumentType == documentType && c.MinorVersion > fileMinorVersion))
            {
                yield return versionData;
            }
        }

        public void RemoveDocument(IFileVersionDocumentData documentData)
        {
            // Dropping the id lets a later AddDocument process this document again.
            processedSheets.Remove(documentData.DocumentId);

            var filePath = documentData.FilePath;

            RemoveDocumentData(backwardCompatibility, filePath);
            RemoveDocumentData(forwardCompatibility, filePath);
        }

        /// <summary>
        /// Adds document to report. For projects which have more than one document of same document type data that has been added to report will be stored.
        /// </summary>
        /// <param name="documentData">Document data.</param>
        public void AddDocument(IFileVersionDocumentData documentData)
        {
            if (processedSheets.Contains(documentData.DocumentId) || documentData.IsNewDocument)
            {
                return;
            }

            // Clearing the flag lets the next SaveAndShowReport show the report with this document
            // included.
            reportWasShown = false;

            ProcessDocumentData(documentData);
        }

        private void ProcessDocumentData(IFileVersionDocumentData documentData)
        {
            // Marked before the version check, so a document whose version matches is also never
            // processed again.
            processedSheets.Add(documentData.DocumentId);

            Stopwatch sw = Stopwatch.StartNew();

            var minorVersion = documentData.MinorVersion;
            var applicationVersion = GetApplicationVersionForDocumentType(documentData.FileVersionDocumentType);
            if (minorVersion == applicationVersion)
            {
                return;
            }

            foreach (var data in ProcessData(documentData.FileVersionInfo, documentData.FileVersionDocumentType, minorVersion, applicationVersion))
            {
                var compatibility = data.CompatibilityType == CompatibilityType.BackwardCompatibility ?
                    backwardCompatibility : forwardCompatibility;

                // The tuple holds the HashSet by reference, so adding here updates the stored set,
                // and a path already present is not added twice.
                if (compatibility.TryGetValue(data.Guid, out var documents))
                {
                    documents.Item2.Add(documentData.FilePath);
                }
                else
                {
                    compatibility.Add(
                        data.Guid,
                        (data, new HashSet<string>
                        {
                            documentData.FilePath
                        }));
                }
            }

            reportPrepared = true;

            Logger.Info($"[FVI] Collecting report data time: {sw.ElapsedMilliseconds} ms");
            // SaveAndShowReport is called with the same document, which is now in processedSheets,
            // so it goes straight to building the report.
            if (showAfterPrepare)
            {
                SaveAndShowReport(documentData);
            }
        }

        /// <summary>
        /// Builds the report from both maps and shows it. prepareDoneOnce is true only for a
        /// document that is neither processed nor new. Such a document is collected here first,
        /// with showAfterPrepare lowered so ProcessDocumentData does not call back in; finally
        /// restores the flag even if collecting throws.
        /// </summary>
        public void SaveAndShowReport(IFileVersionDocumentData documentData)
        {
            bool prepareDoneOnce = !processedSheets.Contains(documentData.DocumentId) && !documentData.IsNewDocument;

            // No need to make report again if not prepared and shown
            if (reportWasShown && !prepareDoneOnce)
            {
                return;
            }

            // Set before the early return below, so documents collected later still show the
            // report.
            showAfterPrepare = true;

            // No data added to the report
            if (!reportPrepared && !prepareDoneOnce)
            {
                Logger.Info($"[FVI] Report has not yet been prepared.");
                return;
            }

            if (prepareDoneOnce)
            {
                // The report is built below, so collecting must not show it as well.
                showAfterPrepare = false;
                try
                {
                    ProcessDocumentData(documentData);
                }
                finally
                {
                    showAfterPrepare = true;
                }
            }

            Stopwatch sw = Stopwatch.StartNew();
            // A null options delegate shows both sections.
            var (showBackward, showForward) = getShowingOptions?.Invoke() ?? (true, true);

            // Report should not be shown
            if (!showBackward && !showForward)
            {
                return;
            }

            int count = 0;

            var report = new FileVersionInfoReport(documentsDescription);
            if (showForward)
            {
                foreach (var (data, documents) in forwardCompatibility.Values)
                {
                    report.AddCompatibilityData(data, documents);
                    count++;
                 }
            }

            if (showBackward)
            {
                foreach (var (data, documents)in backwardCompatibility.Values)
                {
                    report.AddCompatibilityData(data, documents);
                    count++;
                }
            }

            var prepareTime = sw.ElapsedMilliseconds;
            // No data to show
            if (count == 0)
            {
                Logger.Info($"[FVI] Prepare and show report. Prepare time {prepareTime} ms. No data to show.");
                return;
            }

            sw.Restart();
            // A null project-path delegate passes null to Generate.
            report.Generate(getProjectFilePath?.Invoke());
            var generateTime = sw.ElapsedMilliseconds;
            sw.Restart();
            reportWasShown = report.SaveAndShow();
            Logger.Info($"[FVI] Prepare and show report. Prepare time {prepareTime} ms, generate time: {generateTime} ms, save and show time {sw.ElapsedMilliseconds} ms.");
        }

        /// <summary>
        /// Maps each document type to the fixed number ProcessDocumentData compares with the
        /// document's minor version; any other type throws ArgumentOutOfRangeException.
        /// </summary>
        private int GetApplicationVersionForDocumentType(FileVersionDocumentType documentType)
        {
            switch (documentType)
            {
                case FileVersionDocumentType.Schematic:
                    return 13;
                case FileVersionDocumentType.Sheet:
                    return 6;
                case FileVersionDocumentType.Symbol:
                    return 11;
                case FileVersionDocumentType.Library:
                    return 15;
                default:
                    throw new ArgumentOutOfRangeException(nameof(documentType), documentType, null);
            }
        }
    }
}
