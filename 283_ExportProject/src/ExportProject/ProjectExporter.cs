/*
 * Exports a compiled design project through an export client: its schematic and PCB documents plus
 * generated ERC, DRC, search dictionary, variant and 3D data. Export compiles the project if
 * needed, then CollectDocuments builds per-document details and parent/child sheet links. Each
 * schematic or PCB is then taken from the JSON cache or exported fresh, indexed into one shared
 * DictionaryDocument and handed to the client. After the documents are sorted with root sheets
 * first, the dictionary, variants and 3D files follow, then the project details and the client's
 * Finish call. The schematicDocuments map is shared by link collection and export, so each
 * schematic path is loaded once per exporter instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EDP;
using SCH;
using PCB;
using ExportProject.Dictionary.Dto;
using ExportProject.Drc;
using ExportProject.Drc.Dto;
using ExportProject.Erc;
using ExportProject.Client;
using ExportProject.Model3D;
using ExportProject.Model3D.Dto;
using ExportProject.PCB;
using ExportProject.PCB.Dto;
using ExportProject.Sch;
using ExportProject.Sch.Dto;
using ExportProject.Sch.Dto.DrawingObjects;
using ExportProject.Sch.Dto.WiringObjects;
using ExportProject.Utils;
using ExportProject.Project;
using ExportProject.Variant;
using ExportProject.Variant.Dto;

namespace ExportProject;

/// <summary>
/// The primary constructor parameters are captured for every method; startTime is the reference
/// point for all elapsed-time log lines, so it should be taken when the export begins.
/// </summary>
public class ProjectExporter(
    IExporterClient exportClient,
    IProject project,
    ISch_ServerInterface schematicServer,
    IPCB_ServerInterface pcbServer,
    IWorkspace workspace,
    DateTime startTime)
{
    /// <summary>
    /// These model versions are passed to every JSON cache lookup and store, and are reported in
    /// the project details, so cached entries are tied to the version they were written with.
    /// </summary>
    private const int SchematicModelVersion = 15;
    private const int PcbModelVersion = 10;
    private const int DictionaryModelVersion = 7;
    private const int ReportModelVersion = 11;
    private const int VariantModelVersion = 2;

    /// <summary>
    /// Loaded schematic documents keyed by full path, using the default case-sensitive comparer,
    /// unlike the case-insensitive maps in DocumentsData.
    /// </summary>
    private readonly Dictionary<string, ISch_Document> schematicDocuments = new();

    /// <summary>
    /// Runs the whole export and returns whatever the client's Finish yields. When path is null,
    /// the result directory becomes the folder of the last schematic or PCB processed. If no such
    /// document exists, it stays an empty string.
    /// </summary>
    public string Export(string path, string projectName, Func<string, IPCB_Board?> getBoardFunc)
    {
        // The client is cleared first so documents from an earlier run don't end up in this
        // result.
        exportClient.Cleanup();
        var dictionaryDocument = new DictionaryDocument();
        var schematicExporter = new SchematicExporter(schematicServer.GetState_FontManager());
        var pcbExporter = new PCBExporter(pcbServer.PCBGeometryMaker(), pcbServer.GetParametersFactory(), pcbServer.GetState_SystemOptions());

        var resultPath = path ?? string.Empty;
        List<DocumentDetails> projectDocuments = [];
        // Compiling before collection means the violation count, and the NeedsCompile flag passed
        // to the cache, reflect the compiled state.
        if (project.DM_NeedsCompile())
        {
            project.DM_Compile();
        }

        // Child links and DocWithParent must be filled here, before the loop, because the sort
        // after the loop depends on them.
        var docData = CollectDocuments();

        JsonCache jsonCache = new();
        Dictionary<string, string> pcbDocumentsMap = new Dictionary<string, string>();
        Dictionary<string, int> partRenderOrder = new Dictionary<string, int>();
        var topLevelDocuments = new Dictionary<string, IServerDocument>();

        // An ERC report is created only when the compiled project has violations. It receives the
        // details of every collected schematic and PCB.
        if (project.DM_ViolationCount() > 0)
        {
            projectDocuments.Add(ExportERC(docData.DocPath2Details.Values.ToList()));
        }

        IClient client = DXP.GlobalVars.Client;
        foreach (var doc in docData.LogicalDocuments)
        {
            // Documents without collected details are skipped.
            if (!docData.DocPath2Details.TryGetValue(doc.DM_FullPath(), out var documentDetails))
            {
                continue;
            }

            string docPath = doc.DM_FullPath();
            if (documentDetails.Type == "SCH")
            {
                projectDocuments.Add(documentDetails);

                var schDoc = GetSchematicDocument(docPath);
                var openedDoc = DXP.IClientHelper.OpenDocument(client, "SCH", docPath);
                doc.DM_ScrapCompile(true);

                // The cache is keyed by path, the sheet's unique id and the model version, plus
                // the compile flag; a null result means a miss and triggers a fresh export.
                SchematicDocument? document = jsonCache.Get<SchematicDocument>(docPath, schDoc.GetState_UniqueId(), SchematicModelVersion, !project.DM_NeedsCompile());
                if (document == null)
                {
                    Logger.Debug("Exporting SCH " + doc.DM_FileName() + " from SchDoc");
                    // The DM_DocumentID gathered in CollectDocuments is kept if present; the
                    // sheet's own unique id fills it only when that was null.
                    documentDetails.UniqueId ??= schDoc.GetState_UniqueId();
                    document = schematicExporter.ExportSchematic(doc, schDoc, !project.DM_NeedsCompile());
                    document.Id = documentDetails.Id;
                    document.UniqueId = documentDetails.UniqueId;
                    document.Name = documentDetails.Name;

                    jsonCache.Put(docPath, schDoc.GetState_UniqueId(), document, SchematicModelVersion, !project.DM_NeedsCompile());
                }
                else
                {
                    // The Id from the cache belongs to an earlier run, so it is replaced by the Id
                    // generated for this run, which is what child links and sheet symbols refer
                    // to.
                    document.Id = documentDetails.Id;
                    Logger.Debug("Exporting SCH " + doc.DM_FileName() + " from cache");
                }
                // The first sheet to contain a part unique id sets its render order; later sheets
                // with the same key don't overwrite it. For example, a part "A1" on sheets one and
                // two yields key "\A1" with sheet one's order.
                document.Parts.ForEach(part =>
                {
                    var key = $"\\{part.UniqueId}";
                    if (!partRenderOrder.ContainsKey(key))
                    {
                        partRenderOrder.Add(key, part.RenderOrder);
                    }
                });

                // This runs for cached documents too, so sheet symbols are always rebound to this
                // run's document Ids.
                ProcessDocument(document, dictionaryDocument, docData.DocName2Details);

                BuildSearchDictionary(document, dictionaryDocument);
                exportClient.CreateDocument(document);
                resultPath = path ?? Path.GetDirectoryName(docPath);

                topLevelDocuments.Add(document.Id, openedDoc);
            }
            else if (documentDetails.Type == "PCB")
            {
                var openedDoc = DXP.IClientHelper.OpenDocument(client, "PCB", docPath);
                projectDocuments.Add(documentDetails);

                // The board comes from the caller's delegate, keyed by the document's full path.
                var board = getBoardFunc.Invoke(doc.DM_FullPath());
                PcbDocument? pcbDoc = jsonCache.Get<PcbDocument>(docPath, board.GetState_UniqueId(), PcbModelVersion, !project.DM_NeedsCompile());
                if (pcbDoc == null)
                {
                    Logger.Debug("Exporting PCB " + doc.DM_FileName() + " from PcbDoc");
                    documentDetails.UniqueId ??= board.GetState_UniqueId();
                    pcbDoc = pcbExporter.Export(board);
                    if (pcbDoc != null)
                    {
                        pcbDoc.Id = documentDetails.Id;
                        pcbDoc.UniqueId = documentDetails.UniqueId;
                        pcbDoc.Name = documentDetails.Name;
                        jsonCache.Put(docPath, board.GetState_UniqueId(), pcbDoc, PcbModelVersion, !project.DM_NeedsCompile());
                    }
                }
                else
                {
                    pcbDoc.Id = documentDetails.Id;
                    Logger.Info("Exporting PCB " + doc.DM_FileName() + " from cache");
                }
                // A null export result leaves the PCB out of the dictionary, the client and the 3D
                // export, but DRC still runs below.
                if (pcbDoc != null)
                {
                    BuildSearchDictionary(pcbDoc, dictionaryDocument);
                    exportClient.CreateDocument(pcbDoc);
                    // This map of exported PCB Id to source path drives the 3D export after all
                    // documents are done.
                    pcbDocumentsMap.Add(pcbDoc.Id, docPath);
                }
                ExportDRC(doc, documentDetails, projectDocuments, getBoardFunc);
                if (openedDoc != null)
                {
                    client.CloseDocument(openedDoc);
                }
                resultPath = path ?? Path.GetDirectoryName(docPath);
            }
        }

        var docWithParent = docData.DocWithParent;
        // bool.CompareTo orders false before true, so documents no other sheet references come
        // first, and ties fall back to the project's source order. For example, a top sheet at
        // index 3 sorts before a child sheet at index 0. Reports added during the loop are sorted
        // as well.
        projectDocuments.Sort((t1, t2) =>
        {
            int res = docWithParent.Contains(t1.Id).CompareTo(docWithParent.Contains(t2.Id));
            if (res == 0)
            {
                return t1.SourceDocumentIndex - t2.SourceDocumentIndex;
            }
            return res;
        });

        // The dictionary and the variant documents are appended after the sort, so they always
        // follow the sorted documents.
        projectDocuments.Add(ExportDictionaryDocument(dictionaryDocument));
        var variantDocumentDetails = ExportVariants(projectDocuments, schematicServer, schematicExporter.NextRenderOrder, jsonCache, partRenderOrder);

        // This elapsed time is logged before the 3D export, so it covers only the document data.
        Logger.Info($"Web Review data exported in {DateTime.Now - startTime:g}");
        var svgDetails = new SvgDetails();
        // The 3D export is keyed by PCB document Id and runs only after the loop has filled
        // pcbDocumentsMap.
        var pcb3dDocumentDetails = ExportGraphiteFiles(pcbDocumentsMap);

        exportClient.CreateProject(PrepareProjectDetails(projectName, projectDocuments, svgDetails, pcb3dDocumentDetails, variantDocumentDetails));
        var resultFileName = exportClient.Finish(resultPath);
        var endTime = DateTime.Now;
        Logger.Info($"Project exported in {endTime - startTime:g} finished at: {endTime:HH:mm:ss tt zz}");
        return resultFileName;
    }

    /// <summary>
    /// Bundles all documents and model versions into the project description that the client
    /// creates.
    /// </summary>
    private ProjectDetails PrepareProjectDetails(string projectName, List<DocumentDetails> documents, SvgDetails svgDetails, Pcb3dDocumentDetails pcb3DDocumentDetails, VariantDocumentDetails variantDocumentDetails)
    {
        ProjectDetails projectDetails = new()
        {
            ManagedProjectId = project.DM_ManagedProjectGUID() ?? IdUtils.GenerateId(),
            Name = projectName,
            Documents = documents,
            SchematicModelVersion = SchematicModelVersion,
            PcbModelVersion = PcbModelVersion,
            DictionaryModelVersion = DictionaryModelVersion,
            DrcModelVersion = ReportModelVersion,
            VariantModelVersion = VariantModelVersion,
            SvgDetails = svgDetails,
            Pcb3DDocumentDetails = pcb3DDocumentDetails,
            VariantDocumentDetails = variantDocumentDetails
        };
        projectDetails.ModelVersion = new[] { SchematicModelVersion, PcbModelVersion, DictionaryModelVersion, ReportModelVersion }.Max();

        return projectDetails;
    }

    /// <summary>
    /// Loads a schematic on first request and reuses it afterwards. A path differing only in letter
    /// case is loaded and stored again.
    /// </summary>
    private ISch_Document GetSchematicDocument(string fullPath)
    {
        ISch_Document? doc = null;
        if (!schematicDocuments.TryGetValue(fullPath, out doc))
        {
            doc = schematicServer.LoadSchDocumentByPath(fullPath);
            schematicDocuments.Add(fullPath, doc);
        }
        return doc;
    }

    /// <summary>
    /// Produces one 3D model entry per exported PCB, written under the client's path and stored in
    /// GraphiteFiles under the PCB document Id.
    /// </summary>
    private Pcb3dDocumentDetails ExportGraphiteFiles(Dictionary<string, string> model3DSourceFiles)
    {
        var pcb3DDocumentDetails = new Pcb3dDocumentDetails();
        var step = DateTime.Now;
        Logger.Info("Exporting graphite data");
        foreach (var map in model3DSourceFiles)
        {
            Logger.Debug("Exporting board - " + map.Value);
            pcb3DDocumentDetails.GraphiteFiles.Add(map.Key, Model3dExporter.Export3dModel(map.Value, exportClient.GetPath(), pcbServer));
        }
        Logger.Info($"Graphite data exported in {DateTime.Now - step:g}");
        return pcb3DDocumentDetails;
    }

    /// <summary>
    /// Adds one document per project variant, preceded by a "[No Variations]" document. With zero
    /// variants, nothing is created and the details stay empty. Orders run 0 for the base entry,
    /// then 1 to count in project order.
    /// </summary>
    private VariantDocumentDetails ExportVariants(List<DocumentDetails> documents, ISch_ServerInterface server, Func<int> renderOrderFunc, JsonCache cache, Dictionary<string, int> partsRenderOrder)
    {
        VariantDocumentDetails variantDocumentDetails = new VariantDocumentDetails();
        var count = project.DM_ProjectVariantCount();
        if (count == 0)
        {
            return variantDocumentDetails;
        }
        // The exporter receives the schematic exporter's render-order generator and the first-seen
        // part render orders collected during schematic export.
        var exporter = new VariantExporter(server, renderOrderFunc, partsRenderOrder, project);
        var order = 0;
        // Create a fake project variant for the root document
        ProjectVariant mainVariant = new ProjectVariant
        {
            Id = IdUtils.GenerateId(),
            Name = "[No Variations]",
            UniqueId = "No_Variant_Unique_Id",
            ComponentVariations = [],
            Order = order++
        };
        // The base variant is created with no component variations, giving the base design its own
        // selectable entry.
        exportClient.CreateDocument(mainVariant);
        DocumentDetails mainVariantDetails = new DocumentDetails
        {
            Id = mainVariant.Id,
            Type = mainVariant.Type,
            UniqueId = mainVariant.UniqueId,
            Name = mainVariant.Name,
            ChildIds = []
        };
        documents.Add(mainVariantDetails);

        // Rest of the project's variants
        for (var i = 0; i < count; i++)
        {
            var variant = project.DM_ProjectVariants(i);
            var projectFolder = Directory.GetParent(project.DM_ProjectFullPath())!;
            // The cache key joins the variant's unique id with its description, so changing the
            // description misses the cache. Entries are stored under the project's folder.
            var variantId = variant.DM_UniqueId() + variant.DM_Description();
            ProjectVariant? projectVariant = cache.Get<ProjectVariant>(projectFolder.ToString(), variantId, VariantModelVersion, !project.DM_NeedsCompile());
            if (projectVariant == null)
            {
                Logger.Info("Exporting Variant " + variant.DM_Description() + " from variant document");
                projectVariant = exporter.ExportVariant(variant);
            }
            else
            {
                Logger.Info("Exporting Variant " + variant.DM_Description() + " from cache");
            }
            // Order is set after the cache lookup, so a cached variant still gets its position
            // from this run.
            projectVariant.Order = order++;
            exportClient.CreateDocument(projectVariant);
            DocumentDetails variantDetails = new DocumentDetails
            {
                Id = projectVariant.Id,
                Type = projectVariant.Type,
                UniqueId = projectVariant.UniqueId,
                Name = variant.DM_Description(),
                ChildIds = []
            };
            documents.Add(variantDetails);
            // The variant is stored again even after a cache hit, so the entry carries this run's
            // order.
            cache.Put(projectFolder.ToString(), variantId, projectVariant, VariantModelVersion, !project.DM_NeedsCompile());
        }

        return variantDocumentDetails;
    }

    /// <summary>
    /// Adds a DRC report for one PCB only when the DRC exporter returns one. The report gets a new
    /// Id, and a unique id and name derived from the PCB document's name.
    /// </summary>
    private void ExportDRC(IDocument doc, DocumentDetails documentDetails, List<DocumentDetails> documents, Func<string, IPCB_Board> getBoardFunc)
    {
        var drcExporter = new DrcExporter();
        ReportDocument? reportDocument = drcExporter.Export(doc, documentDetails.Id, getBoardFunc);

        if (reportDocument != null)
        {
            DocumentDetails reportDocumentDetails = new DocumentDetails
            {
                Id = IdUtils.GenerateId(),
                Type = reportDocument.Type,
                UniqueId = documentDetails.Name + "_DRC_UNIQUE_ID",
                Name = documentDetails.Name + " - DRC REPORT",
                ChildIds = []
            };
            documents.Add(reportDocumentDetails);

            reportDocument.Id = reportDocumentDetails.Id;
            reportDocument.UniqueId = reportDocumentDetails.UniqueId;
            reportDocument.Name = reportDocumentDetails.Name;

            exportClient.CreateDocument(reportDocument);
        }
    }

    /// <summary>
    /// Builds the single ERC report with fixed unique id and name, sends it to the client and
    /// returns its details for the project list.
    /// </summary>
    private DocumentDetails ExportERC(List<DocumentDetails> documents)
    {
        ReportDocument ercDocument = new ErcExporter().Export(project, documents);
        DocumentDetails reportDocumentDetails = new DocumentDetails
        {
            Id = IdUtils.GenerateId(),
            Type = ercDocument.Type,
            UniqueId = "ERC_UNIQUE_ID",
            Name = "ERC REPORT",
            ChildIds = []
        };

        ercDocument.Id = reportDocumentDetails.Id;
        ercDocument.UniqueId = reportDocumentDetails.UniqueId;
        ercDocument.Name = reportDocumentDetails.Name;

        exportClient.CreateDocument(ercDocument);

        return reportDocumentDetails;
    }

    /// <summary>
    /// Results of CollectDocuments, shared by the child-link pass and the export loop.
    /// </summary>
    private class DocumentsData
    {
        /// <summary>
        /// Both maps ignore case, so "Main.SchDoc" and "main.schdoc" resolve to the same entry.
        /// </summary>
        public Dictionary<string, DocumentDetails> DocPath2Details { get; } = new(StringComparer.InvariantCultureIgnoreCase);
        public Dictionary<string, DocumentDetails> DocName2Details { get; } = new(StringComparer.InvariantCultureIgnoreCase);
        public List<IDocument> LogicalDocuments { get; } = [];
        /// <summary>
        /// Ids of documents referenced as a sheet by another document. The sort uses it to put root
        /// documents first.
        /// </summary>
        public HashSet<string> DocWithParent { get; } = [];
    }

    /// <summary>
    /// Collect info about project's underlining documents
    /// </summary>
    private DocumentsData CollectDocuments()
    {
        DocumentsData docData = new();
        // Only SCH and PCB documents are collected; each gets a fresh Id, its device-sheet flag
        // and its source-document index.
        for (int i = 0, count = project.DM_LogicalDocumentCount(); i < count; i++)
        {
            var doc = IProjectHelper.DM_LogicalDocuments(project, i);
            var kind = doc.DM_DocumentKind();
            if (kind != "SCH" && kind != "PCB")
            {
                continue;
            }

            var docFilePath = doc.DM_FullPath();
            doc.DM_LoadDocument();
            DocumentDetails documentDetails = new DocumentDetails
            {
                Id = IdUtils.GenerateId(),
                UniqueId = doc.DM_DocumentID(),
                Name = doc.DM_FileName(),
                Type = kind,
                ChildIds = [],
                IsDeviceSheet = workspace.DM_IsReferencedAsDeviceSheet(docFilePath),
                SourceDocumentIndex = project.DM_IndexOfSourceDocument(docFilePath)
            };
            docData.LogicalDocuments.Add(doc);
            // Add throws if two logical documents report the same path under case-insensitive
            // comparison.
            docData.DocPath2Details.Add(docFilePath, documentDetails);

            // When names repeat, the first document with that name owns the name lookup used for
            // sheet references.
            if (!docData.DocName2Details.ContainsKey(documentDetails.Name!)) docData.DocName2Details.Add(documentDetails.Name!, documentDetails);
        }

        CollectChildIds(docData);
        return docData;
    }

    /// <summary>
    /// Sets each document's ChildIds from the sheet file names it references. Only names that match
    /// a collected document count, and each matched child is marked as having a parent.
    /// </summary>
    private void CollectChildIds(DocumentsData docData)
    {
        foreach (var doc in docData.LogicalDocuments)
        {
            List<Tuple<int, string>> children = [];
            DocumentDetails documentDetails = docData.DocPath2Details[doc.DM_FullPath()];
            FindChildrenDocumentNames(doc).ForEach(childName =>
            {
                if (docData.DocName2Details.TryGetValue(childName, out var childDoc))
                {
                    docData.DocWithParent.Add(childDoc.Id!);
                    Tuple<int, string> tupple = Tuple.Create(childDoc.SourceDocumentIndex, childDoc.Id!);
                    // Tuple equality compares values, so a sheet referenced twice is listed once.
                    if (!children.Contains(tupple))
                    {
                        children.Add(tupple);
                    }
                }
            });
            // Children are ordered by source-document index, so ChildIds follows project order
            // rather than the order symbols appear on the sheet.
            documentDetails.ChildIds = children.OrderBy(v => v.Item1).Select(v => v.Item2).ToList();
        }
    }

    /// <summary>
    /// Returns the sheet file names placed on a document, repeats included. An empty list results
    /// when no schematic is loaded for the path.
    /// </summary>
    private List<string> FindChildrenDocumentNames(IDocument document)
    {
        List<string> names = [];

        var doc = GetSchematicDocument(document.DM_FullPath());
        if (doc == null)
        {
            return names;
        }

        var iSchIterator = doc.SchIterator_Create();
        // The iterator is filtered to sheet file name objects only.
        var objectIdFilter = new TObjectSet { TObjectId.eSheetFileName };
        iSchIterator.AddFilter_ObjectSet(objectIdFilter);
        var schObjectC = iSchIterator.FirstSchObject();
        while (schObjectC != null)
        {
            var sheetFileName = (schObjectC as ISch_SheetFileName)?.GetState_Text();
            if (sheetFileName != null)
            {
                // A name without the extension gets ".SchDoc" appended, with the check ignoring
                // case. For example, "Power" becomes "Power.SchDoc", while "IO.SCHDOC" is kept
                // unchanged.
                if (!sheetFileName.ToLower().EndsWith(".schdoc"))
                {
                    sheetFileName += ".SchDoc";
                }
                names.Add(sheetFileName);
            }

            schObjectC = iSchIterator.NextSchObject();
        }

        // The iterator is destroyed after the walk.
        doc.SchIterator_Destroy(ref iSchIterator);

        return names;
    }

    /// <summary>
    /// Registers ports, cross-sheet connectors, harness entries and sheet entries in the
    /// dictionary, and links each sheet symbol to the exported document it names.
    /// </summary>
    private void ProcessDocument(SchematicDocument document, DictionaryDocument dictDocument, Dictionary<string, DocumentDetails> docName2Details)
    {
        document.WiringObjects.ForEach(obj =>
           {
               if (obj is Port port)
               {
                   dictDocument.AddPort(port.NetName.Value!, document.Id!, port.Id!);
               }
               else if (obj is CrossSheetConnector cscPort)
               {
                   dictDocument.AddCrossSheetConnector(cscPort.NetName.Text, document.Id!, cscPort.Id!);
               }
               else if (obj is HarnessConnector connector)
               {
                   foreach (var entry in connector.HarnessEntries)
                   {
                       // Harness entries are recorded per connector type text, without a document
                       // or object id.
                       dictDocument.AddHarnessEntry(connector.ConnectorType.Text, entry.Text);
                   }
               }
           });

        foreach (var symbol in document.SheetSymbols)
        {
            var fileName = symbol.FileName.Text;
            // The symbol's file name is tried as written, then with ".SchDoc" appended. A symbol
            // that matches neither gets an empty DocumentId.
            if (docName2Details.TryGetValue(fileName, out var relatedDoc) || docName2Details.TryGetValue(fileName + ".SchDoc", out relatedDoc))
            {
                symbol.DocumentId = relatedDoc.Id;
            }
            else
            {
                symbol.DocumentId = string.Empty;
            }

            foreach (var entry in symbol.SheetEntries)
            {
                dictDocument.AddSheetEntry(entry.Name, document.Id!, entry.Id!);
            }
        }
    }

    /// <summary>
    /// Adds searchable text for the sheet itself, its parts, pins, properties, sheet symbols and
    /// wiring objects, each tagged with the owning document Id and the target object Id.
    /// </summary>
    private void BuildSearchDictionary(SchematicDocument document, DictionaryDocument dict)
    {
        dict.AddSearchValue(document.Id!, document.Id!, document.Name!, SearchValueType.File);

        document.Parts.ForEach(part =>
        {
            dict.AddSearchValue(document.Id!, part.Id!, part.Designator.Text, SearchValueType.Part);
            part.Properties.ForEach(prop => dict.AddSearchValue(document.Id!, part.Id!, prop.Name + " = " + prop.Value, SearchValueType.Property));
            // Pin text is designator-dot-pin, with the pin name appended only when it exists and
            // differs from the pin designator. For example, U1 pin 3 named VCC gives "U1.3 - VCC",
            // while pin 3 named "3" gives "U1.3".
            part.Pins.ForEach(pin => dict.AddSearchValue(document.Id!, pin.Id!, part.Designator.Text + "." + pin.Designator.Text + ((pin.Name == null || pin.Designator.Text.Equals(pin.Name.Text)) ? "" : " - " + pin.Name.Text), SearchValueType.Pin));
            dict.AddSearchValue(document.Id!, part.Id!, part.PhysicalDesignator, SearchValueType.Part);
        });

        document.SheetSymbols.ForEach(symbol =>
        {
            dict.AddSearchValue(document.Id!, symbol.Id!, symbol.Name.Text, SearchValueType.SheetSymbol);
            symbol.SheetEntries.ForEach(entry => dict.AddSearchValue(document.Id!, entry.Id!, entry.Label.Text, SearchValueType.SheetEntry));
        });

        document.WiringObjects.ForEach(obj =>
        {
            switch (obj)
            {
                case Sch.Dto.WiringObjects.Net net:
                    {
                        // A net marked as a harness is typed as a harness even if it is also a
                        // bus.
                        var type = net.IsHarness ? SearchValueType.SignalHarness : net.IsBus ? SearchValueType.Bus : SearchValueType.Net;
                        dict.AddSearchValue(document.Id!, net.Id!, net.Name!, type);
                        // Only the first net label adds extra search text.
                        var label = net.NetLabels.FirstOrDefault();
                        if (label != null)
                        {
                            dict.AddSearchValue(document.Id!, net.Id!, label.Text, type);
                        }
                        break;
                    }
                case Port port:
                    dict.AddSearchValue(document.Id!, port.Id!, port.NetName.Value!, SearchValueType.Port);
                    break;
                case CrossSheetConnector crossSheetConnector:
                    dict.AddSearchValue(document.Id!, crossSheetConnector.Id!, crossSheetConnector.NetName.Text!, SearchValueType.CrossSheetConnector);
                    break;
                case PowerObject net:
                    dict.AddSearchValue(document.Id!, net.Id!, net.NetName!.Text, SearchValueType.PowerObject);
                    break;
                case HarnessConnector connector:
                    dict.AddSearchValue(document.Id!, connector.Id!, connector.IdentifierString!, SearchValueType.HarnessConnector);
                    connector.HarnessEntries.ForEach(harnessEntry
                        => dict.AddSearchValue(document.Id!, harnessEntry.Id!, harnessEntry.Text, SearchValueType.HarnessEntry));
                    break;
            }
        });

        // Every document's list is re-sorted on each call, including lists from earlier documents,
        // using a case-insensitive ordinal comparison of the text.
        foreach (var values in dict.DocumentSearchValues.Values)
        {
            values.Sort((x, y) => string.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// Adds searchable text for the PCB file, its components and properties, nets and their texts,
    /// connections, pads, vias, polygons and board texts.
    /// </summary>
    private void BuildSearchDictionary(PcbDocument document, DictionaryDocument dict)
    {
        dict.AddSearchValue(document.Id!, document.Id!, document.Name!, SearchValueType.File);

        document.Components.ForEach(component =>
        {
            dict.AddSearchValue(document.Id!, component.Id!, component.Designator, SearchValueType.Component);
            component.Properties.ForEach(prop => dict.AddSearchValue(document.Id!, component.Id!, prop.Name + " = " + prop.Value, SearchValueType.Property));
        });

        document.Nets.ForEach(net =>
        {
            dict.AddSearchValue(document.Id!, net.Id!, net.Name!, SearchValueType.Net);
            // Net texts are indexed under the net's Id, so they lead to the same object as the net
            // name.
            net.Texts.ForEach(text => dict.AddSearchValue(document.Id!, net.Id!, text.Value!, SearchValueType.Net));
        });

        document.Connections.ForEach(connection => dict.AddSearchValue(document.Id!, connection.Id!, connection.Name!, SearchValueType.Connection));

        document.Board.Pads.ForEach(pad =>
        {
            dict.AddSearchValue(document.Id!, pad.Id!, pad.Designator!, SearchValueType.Pad);
        });

        document.Board.Texts.ForEach(text =>
           dict.AddSearchValue(document.Id!, text.Id!, text.Value!, SearchValueType.Board)
        );

        // Vias are indexed by net name, so every via on a net shares the same search text.
        document.Board.Vias.ForEach(via =>
           dict.AddSearchValue(document.Id!, via.Id!, via.NetName!, SearchValueType.Via)
        );

        document.Board.Polygons.ForEach(polygon =>
            dict.AddSearchValue(document.Id!, polygon.Id, polygon.Name, SearchValueType.Polygon)
        );

        document.Board.Texts.ForEach(text =>
            dict.AddSearchValue(document.Id!, text.Id, text.Value, SearchValueType.Text)
        );
    }

    /// <summary>
    /// Wraps the combined dictionary as a document with fixed unique id and name and a new Id,
    /// sends it to the client and returns its details.
    /// </summary>
    private DocumentDetails ExportDictionaryDocument(DictionaryDocument document)
    {
        DocumentDetails reportDocumentDetails = new DocumentDetails
        {
            Id = IdUtils.GenerateId(),
            Type = document.Type,
            UniqueId = "DICTIONARY_UNIQUE_ID",
            Name = "DICTIONARY",
            ChildIds = []
        };

        document.Id = reportDocumentDetails.Id;
        document.UniqueId = reportDocumentDetails.UniqueId;
        document.Name = reportDocumentDetails.Name;

        exportClient.CreateDocument(document);

        return reportDocumentDetails;
    }
}
