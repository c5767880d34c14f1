/*
 * Builds the document adapters of a project once, at construction, and indexes them for lookup.
 * Each schematic gets one logical adapter plus one physical adapter for every hierarchy path it
 * appears on, and each physical adapter is linked to its logical one. Logical adapters can be
 * found by absolute path, file name or unique ID, all compared case-insensitively, and physical
 * adapters by schematic ID and hierarchy path.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Compilation.Adapters;

internal class DocumentAdaptersCollection
{
    /// <summary>
    /// Keyed by schematic ID; SortedList.Add throws if two schematics share an ID.
    /// </summary>
    public SortedList<Layer2Id, DocumentLogicalAdapter> DocumentsLogical { get; } =
        new SortedList<Layer2Id, DocumentLogicalAdapter>();

    /// <summary>
    /// Holds all physical adapters across schematics, sorted once after collection.
    /// </summary>
    public List<DocumentPhysicalAdapter> DocumentsPhysical { get; } = new List<DocumentPhysicalAdapter>();

    /// <summary>
    /// Paths must be unique, and a second schematic with the same path, even in different case,
    /// stops construction with an exception.
    /// </summary>
    private readonly Dictionary<string, DocumentLogicalAdapter> docsLogicalPathsMap =
        new Dictionary<string, DocumentLogicalAdapter>(StringComparer.OrdinalIgnoreCase); // absolute paths comparison
    
    /// <summary>
    /// File names may repeat across folders; the first schematic registered with a name keeps it,
    /// so a name lookup returns only that one.
    /// </summary>
    private readonly Dictionary<string, DocumentLogicalAdapter> docsLogicalNamesMap =
        new Dictionary<string, DocumentLogicalAdapter>(StringComparer.OrdinalIgnoreCase); // filenames comparison
    
    private readonly Dictionary<string, DocumentLogicalAdapter> docsLogicalUniqueIdsMap =
        new Dictionary<string, DocumentLogicalAdapter>(StringComparer.OrdinalIgnoreCase);
    
    private readonly Dictionary<HierarchyObjId, DocumentPhysicalAdapter> docsPhysicalMap =
        new Dictionary<HierarchyObjId, DocumentPhysicalAdapter>();

    public DocumentAdaptersCollection(ProjectData projectData, ProjectHierarchies hierarchies, ProjectAdapter projectOwner)
    {
        CollectDocuments(projectData, hierarchies, projectOwner);
    }

    /// <summary>
    /// Each schematic's physical adapters are sorted inside its logical adapter as soon as they are
    /// added; the combined physical list is sorted once at the end.
    /// </summary>
    private void CollectDocuments(ProjectData projectData, ProjectHierarchies hierarchies, ProjectAdapter projectOwner)
    {
        foreach (SchematicData schematic in projectData.Schematics.Values)
        {
            DocumentLogicalAdapter documentLogicalAdapter = CollectDocumentLogical(schematic, projectOwner);
            
            // A schematic with no hierarchy paths still gets a logical adapter but no physical
            // adapter.
            IReadOnlyList<HierarchyPath> paths = hierarchies.GetAllHierarchy(schematic.Id);
            foreach (HierarchyPath path in paths)
            {
                CollectDocumentPhysical(schematic, path, projectOwner, documentLogicalAdapter);
            }

            documentLogicalAdapter.SortDocumentPhysicalAdapters();
        }

        DocumentsPhysical.Sort(Comparisons.DocumentPhysicalAdapterComparison);
    }

    private DocumentLogicalAdapter CollectDocumentLogical(SchematicData schematicData, ProjectAdapter projectOwner)
    {
        DocumentLogicalAdapter documentLogicalAdapter =
            new(Layer3Id.Create(), projectOwner, schematicData);
        
        DocumentsLogical.Add(schematicData.Id, documentLogicalAdapter);

        string filePath = schematicData.GetFilePath();
        if (!docsLogicalPathsMap.TryGetValue(filePath, out DocumentLogicalAdapter existingDocument))
        {
            docsLogicalPathsMap.Add(filePath, documentLogicalAdapter);
        }
        else
        {
            // The message names the new and old schematic IDs so a duplicate path can be traced to
            // both entries.
            throw new InvalidOperationException($"Document with path '{filePath}' already registered, documents with same path: {schematicData.Id} (new) and {existingDocument.Schematic.Id} (old)");
        }
        
        string fileName = PathHelper.GetFileName(filePath);
        docsLogicalNamesMap.TryAdd(fileName, documentLogicalAdapter);
        
        string id = schematicData.GetUniqueId();
        // As with names, the first schematic with a given unique ID wins and later ones are not
        // indexed.
        docsLogicalUniqueIdsMap.TryAdd(id, documentLogicalAdapter);

        return documentLogicalAdapter;
    }

    private void CollectDocumentPhysical(SchematicData schematicData, HierarchyPath hierarchyPath, ProjectAdapter projectOwner,
        DocumentLogicalAdapter documentLogicalAdapter)
    {
        DocumentPhysicalAdapter documentPhysicalAdapter =
            new DocumentPhysicalAdapter(Layer3Id.Create(), projectOwner, schematicData, hierarchyPath,
                documentLogicalAdapter);
        
        DocumentsPhysical.Add(documentPhysicalAdapter);
        // Dictionary.Add throws if the same schematic and hierarchy path are collected twice.
        docsPhysicalMap.Add(new HierarchyObjId(schematicData.Id, hierarchyPath), documentPhysicalAdapter);
        documentLogicalAdapter.AddDocumentPhysicalAdapter(documentPhysicalAdapter);
    }

    public bool TryGetDocumentLogicalByPath(string docLogicalAdapterPath,
        out DocumentLogicalAdapter docLogicalAdapter)
    {
        // The null check is needed because Dictionary.TryGetValue throws ArgumentNullException for
        // a null key; here it returns false instead.
        if (docLogicalAdapterPath is null)
        {
            docLogicalAdapter = null;
            return false;
        }

        return docsLogicalPathsMap.TryGetValue(docLogicalAdapterPath, out docLogicalAdapter);
    }
    
    public bool TryGetDocumentLogicalByName(string docLogicalAdapterName,
        out DocumentLogicalAdapter docLogicalAdapter)
    {
        if (docLogicalAdapterName is null)
        {
            docLogicalAdapter = null;
            return false;
        }

        return docsLogicalNamesMap.TryGetValue(docLogicalAdapterName, out docLogicalAdapter);
    }
    
    public bool TryGetDocumentLogicalByUniqueId(string docLogicalAdapterUniqueId,
        out DocumentLogicalAdapter docLogicalAdapter)
    {
        if (docLogicalAdapterUniqueId is null)
        {
            docLogicalAdapter = null;
            return false;
        }
        
        return docsLogicalUniqueIdsMap.TryGetValue(docLogicalAdapterUniqueId, out docLogicalAdapter);
    }

    public bool TryGetDocumentPhysical(HierarchyObjId docPhysicalHId,
        out DocumentPhysicalAdapter docPhysicalAdapter)
    {
        return docsPhysicalMap.TryGetValue(docPhysicalHId, out docPhysicalAdapter);
    }
    
    /// <summary>
    /// An unknown path is ignored. Unlike the lookup methods, there is no null check, so a null
    /// path reaches TryGetValue and makes the dictionary throw.
    /// </summary>
    public void CompileActiveDocument(string activeDocumentPath)
    {
        if (docsLogicalPathsMap.TryGetValue(activeDocumentPath, out DocumentLogicalAdapter activeDocument))
        {
            activeDocument.DM_Compile();
        }
    }
}
