/*
 * Produces the report output for one schematic document. It decides whether the sheet has changes,
 * lets SchDocumentPainter mark them on the document, saves the marked document as SVG and, unless
 * the config limits previews to changed sheets and this one shows no change, also exports a PNG.
 * The files written and any connection stubs the painter drew are collected in the returned
 * OutputResults. The painter is disposed only after both exports, because they work on the
 * document it loaded or created.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Report;
using TeldeZa.Sch.Drawing;
using RT_Comparison.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Environment = TeldeZa.Contracts.Environment;
#nullable enable

namespace TeldeZa.Sch.Output
{
    internal class DocumentChangesOutputer : IDocumentChangesOutputer
    {
        private readonly SchEnvironment environment;

        public DocumentChangesOutputer(Environment environment)
        {
            // Wraps the shared environment in a SchEnvironment that the painter and both exporters
            // reuse.
            this.environment = new SchEnvironment(environment);
        }

        private RT_ClientServerInterface.IClient Client => this.environment.Client;

        public OutputResults Output(OutputData data, OutputConfig config)
        {
            OutputResults results = new OutputResults();

            // Show preview of changed sch documents of project only
            bool targetSchDocumentHasRemovedNets = this.NetChangesHaveDocumentId(
                data.NetsChanges, data.DocumentChanges.GetDocumentId());

            // A DocumentChanges that isn't an IChangesContainer gives null, which both checks
            // below treat as changed; the net flag above is true when a changed net, or a changed
            // net item, has an item whose handle holds this document's id.
            var changesContainer = data.DocumentChanges as IChangesContainer;
            // Decides whether removed objects are copied from the base document; && binds tighter
            // than ||, so Updated counts only with a nonzero DifferenceCount, and Added doesn't
            // count here.
            bool haveChanges =
                changesContainer == null // group, symbol, etc.
                || changesContainer.ChangesKind == TCMP_ChangesKind.Removed
                || changesContainer.ChangesKind == TCMP_ChangesKind.Updated && changesContainer.DifferenceCount != 0
                || targetSchDocumentHasRemovedNets;

            using (var painter = new SchDocumentPainter(data, this.environment))
            {
                painter.DrawDifferences(results, haveChanges);

                // The current document is exported when present, otherwise the base one.
                var schDocument = painter.SchDocument ?? painter.BaseSchDocument;

                // The name comes from the current document and falls back to the base document's
                // when empty; only its file-name part is used in the output file names.
                string? documentPath = painter.SchDocument?.GetState_DocumentName();
                if (string.IsNullOrEmpty(documentPath))
                {
                    documentPath = painter.BaseSchDocument?.GetState_DocumentName();
                }
                string documentName = Path.GetFileName(documentPath);

                SvgOutputer svgOutputer = new SvgOutputer(this.environment);
                // The SVG is written first, and its path is passed on to the PNG exporter.
                var svgFileName = svgOutputer.Output(
                    schDocument,
                    documentName,
                    config,
                    results);

                PngOutputer pngOutputer = new PngOutputer(this.environment);
                bool generatePreview = false;
                // When previews are limited to changed sheets, a PNG is made for the same changes
                // as above, plus Added documents and stubs drawn on this sheet; otherwise every
                // sheet gets one.
                if (NeedPreviewForUnchangedSchematicsOnly(config))
                {
                    //generate preview only for changed
                    if ((changesContainer == null) ||
                        (changesContainer.ChangesKind == TCMP_ChangesKind.Added) || 
                        (changesContainer.ChangesKind == TCMP_ChangesKind.Removed) ||
                        (changesContainer.ChangesKind == TCMP_ChangesKind.Updated && changesContainer.DifferenceCount != 0) ||
                        (targetSchDocumentHasRemovedNets) ||
                        AdditionalLinesBelongToDocument(results.AdditionalLines, data.DocumentChanges.GetDocumentId()))
                    {
                        generatePreview = true;
                    }                        
                }
                else
                {
                    generatePreview = true;
                }

                if (generatePreview)
                {
                    pngOutputer.Output(svgFileName, schDocument, documentName, config, results);
                }
                // The results are returned inside the using block, so the painter's Dispose still
                // runs afterwards.
                return results;
            }
        }

        /// <summary>
        /// Returns true at the first net item on this sheet that belongs to a net with any change,
        /// or is itself changed; a physical comparison has no net changes (null).
        /// </summary>
        private bool NetChangesHaveDocumentId(IEnumerable<IChangesContainer> netsChanges, string documentId)
        {
            // Null is treated as an empty sequence.
            foreach (var netChange in netsChanges ?? Enumerable.Empty<IChangesContainer>())
            {
                // A net counts as changed when it is Added, Removed or has any changed property;
                // in that case every one of its items is checked against this sheet.
                bool isRemovedNet = netChange.ChangesKind == TCMP_ChangesKind.Added || netChange.ChangesKind == TCMP_ChangesKind.Removed || this.NetHasChangedProperties(netChange);
                foreach (var item in netChange.Items)
                {
                    // An item counts as changed when its own kind isn't NotChanged or, for net
                    // items, when its net item kind isn't NotChanged.
                    bool isRemovedNetItem = item.ChangesKind != TCMP_ChangesKind.NotChanged;
                    if (!isRemovedNetItem)
                    {
                        var netItem = item as INetItemChanges;
                        if (netItem != null)
                        {
                            isRemovedNetItem = netItem.NetItemChangesKind != NetItemChangesKind.NotChanged;
                        }
                    }
                    if (isRemovedNet || isRemovedNetItem)
                    {
                        if (this.DoesCompositeHandleHasDocumentId(item.Handle, documentId))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private bool NetHasChangedProperties(IChangesContainer netChange)
        {
            return netChange.ChangedProperties.Any();
        }

        private bool AdditionalLinesBelongToDocument(IEnumerable<AdditionalLine> additionalLines, string documentId)
        {
            return additionalLines.Any(additionalLine => this.DoesCompositeHandleHasDocumentId(additionalLine.Line.Handle, documentId));
        }

        private bool DoesCompositeHandleHasDocumentId(string compositeHandle, string documentId)
        {
            if (string.IsNullOrEmpty(compositeHandle))
            {
                return false;
            }
            // Composite handles join their parts with backslashes, and a whole part must equal the
            // id: with id B the handle A\B\C matches, while AB does not.
            string[] handles = compositeHandle.Split('\\');
            foreach (string handle in handles)
            {
                if (handle == documentId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Searches for GenerateSchPreviewForChangedSchematicsOnly parameter in config and gets its value.
        /// In case of parameter is absent or ill-formed returns false.
        /// </summary>
        /// <param name="config">Actual report configuration parameters.</param>
        /// <returns>True if the GenerateSchPreviewForChangedSchematicsOnly is set 'true', false - otherwise.</returns>
        private bool NeedPreviewForUnchangedSchematicsOnly(OutputConfig config)
        {
            string paramValue;
            config.GetParameterValue("GenerateSchPreviewForChangedSchematicsOnly", out paramValue);
            paramValue = paramValue.ToLower();
            bool value;
            // Boolean.TryParse accepts only true or false text, so any other value ends in false.
            var success = Boolean.TryParse(paramValue, out value);
            if (!success)
            {
                return false;
            }
            return value;
        }
    }
}
