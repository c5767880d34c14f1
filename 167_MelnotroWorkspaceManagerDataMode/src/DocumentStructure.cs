/*
 * Builds a tree of documents for one project out of the flat list of records held by a
 * ProjectStructure. Each node is identified by a document name, which may hold several names
 * joined by semicolons, and by a project path. ImportFromProjectStructure scans every record whose
 * SourceDocument matches the node's name, adds sheet entries, and recursively builds a child node
 * for each document those entries refer to. The shared aUsedNames list stops a document from being
 * expanded again inside its own branch. Full paths and source documents are looked up in the
 * workspace each time they are asked for, so results follow the project's current logical
 * documents.
 */
using System;
using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_Shared;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;
using WS_Interfaces;
using DXP;
using AD_DFInt;
using NSA_Interfaces;
using ASC_Interfaces;
using DotNetSupport;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocumentStructure : AbstractObject
    {
        /// <summary>
        /// aDocName is trimmed and split at once by BuildSourceDocuments, so it must not be null.
        /// aSheetNumber stays empty for nodes that are not created from a sheet symbol.
        /// </summary>
        public DocumentStructure(string aDocName, string aProjectPath, string aSheetNumber = "") : 
            base(null)
        {
            fDocName = aDocName;
            fProjectPath = aProjectPath;
            fSheetNumber = aSheetNumber;
            fSubStructures = new List< DocumentStructure>();
            fSheets = new List< SheetStructure>();
            fComponents = new List< ComponentStructure>();
            fDiagramStructures = new List<DiagramHierarchyStructure>();
            fLogicalSubStructures = new TStringList();
            fNoMainPathStructures = new List<DocumentStructure>();
            fSourceDocNames = new TStringList();
            fDesignItemId = string.Empty;
            fSourceLibraryName = string.Empty;
            BuildSourceDocuments();
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new DocumentStructureAdapter(this);
        }

        /// <summary>
        /// Every record of aProjectStructure is read once per node, so building n nodes over m
        /// records costs n*m comparisons. aUsedNames holds the names of the documents on the
        /// current branch. A name is added before a child is imported and removed afterwards. A
        /// document can therefore appear under several sibling branches, but a reference back to an
        /// ancestor already in the list is not expanded. Example: while B is imported with
        /// aUsedNames = ["B"], a symbol in B that points to B is skipped by the self check, and one
        /// that points to any listed name is skipped by the list check.
        /// </summary>
        public void ImportFromProjectStructure(ProjectStructure aProjectStructure, TStringList aUsedNames)
        {
            for (int i = 0; i < aProjectStructure.ItemCount; i++)
            {
                StructureItem item = aProjectStructure.GetItem(i);
                // Diagram hierarchy records count only when system-level design is enabled.
                // Otherwise such a record falls through to the tests below, none of which matches
                // its type, so it is ignored.
                if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign() && (StringUtils.SameText(item.ItemType, "DiagramHierarchy")))
                {
                    if (StringUtils.SameText(fDocName, item.ParameterValueByName("SourceDocument")))
                    {
                        string sourceName = item.ParameterValueByName("Source");
                        // Unlike sheet symbols, the diagram entry itself is not added when its
                        // source is already on the current branch.
                        if (aUsedNames.IndexOf(sourceName) < 0)
                        {
                            DiagramHierarchyStructure diagramHierarchyStructure = new DiagramHierarchyStructure();
                            diagramHierarchyStructure.Kind = WMBasicUtils.GetObjectKindFromString(item.ParameterValueByName("Kind"));
                            diagramHierarchyStructure.Designator = item.ParameterValueByName("Designator");
                            diagramHierarchyStructure.Source = sourceName;
                            diagramHierarchyStructure.ParentDocPath = GetDocumentFullPath();
                            fSheets.Add(diagramHierarchyStructure);
                            fDiagramStructures.Add(diagramHierarchyStructure);
                            // A source that is a project gets a sheet entry but no child node;
                            // GetOwnedProjects reports it later.
                            if (!SystemDesignUtils.IsDiagramHierarchySourceProject(diagramHierarchyStructure.Source))
                            {
                                DocumentStructure childStructure = new DocumentStructure(diagramHierarchyStructure.Source, fProjectPath);
                                aUsedNames.Add(sourceName);
                                childStructure.ImportFromProjectStructure(aProjectStructure, aUsedNames);
                                // The name was absent before the Add above, so IndexOf finds
                                // exactly the entry added here. Removing it lets sibling branches
                                // expand the same document again.
                                int usedIndex = aUsedNames.IndexOf(sourceName);
                                if (usedIndex >= 0)
                                {
                                    aUsedNames.Delete(usedIndex);
                                }
                                fSubStructures.Add(childStructure);
                                // fSubStructures keeps every child, including repeats.
                                // fLogicalSubStructures keeps only the first child per name, and
                                // that list is what the path and name lookups search.
                                if (fLogicalSubStructures.IndexOf(diagramHierarchyStructure.Source) < 0)
                                {
                                    fLogicalSubStructures.AddObject(diagramHierarchyStructure.Source, childStructure);
                                }
                            }
                        }
                    }
                }
                else if (StringUtils.SameText(item.ItemType, "SheetSymbol"))
                {
                    if (StringUtils.SameText(fDocName, item.ParameterValueByName("SourceDocument")))
                    {
                        SheetSymbolStructure sheetSymbolStructure = new SheetSymbolStructure();
                        sheetSymbolStructure.FDesignator = item.ParameterValueByName("Designator");
                        sheetSymbolStructure.FSchDesignator = item.ParameterValueByName("SchDesignator");
                        sheetSymbolStructure.FDesignItemId = item.ParameterValueByName("DesignItemId");
                        sheetSymbolStructure.FSourceLibraryName = item.ParameterValueByName("SourceLibraryName");
                        sheetSymbolStructure.FRevisionGUID = item.ParameterValueByName("RevisionGUID");
                        sheetSymbolStructure.FItemGUID = item.ParameterValueByName("ItemGUID");
                        sheetSymbolStructure.FVaultGUID = item.ParameterValueByName("VaultGUID");
                        string refFileName = item.ParameterValueByName("FileName");
                        // Both the file name and the sheet number are split at semicolons into
                        // parallel lists that are read by index j below. Example: FileName "A;B"
                        // with SheetNumber "1;2" gives child A with sheet 1 and child B with sheet
                        // 2. If SheetNumber has fewer parts, the remaining children get an empty
                        // sheet number.
                        sheetSymbolStructure.SetRefFileName(refFileName);
                        string aSheetNumber = item.ParameterValueByName("SheetNumber");
                        sheetSymbolStructure.SetRefFileSheetNumber(aSheetNumber);
                        sheetSymbolStructure.FParentDocPath = GetDocumentFullPath();
                        sheetSymbolStructure.FSymbolObjectKind = item.ParameterValueByName("ObjectKind");
                        // The symbol's sheet entry is kept even when every document it refers to
                        // is skipped.
                        fSheets.Add(sheetSymbolStructure);
                        for (int j = 0; j < sheetSymbolStructure.GetRefDocNameCount(); j++)
                        {
                            string refDocName = sheetSymbolStructure.GetRefDocName(j);
                            if (StringUtils.SameText(fDocName, refDocName) || aUsedNames.IndexOf(refDocName) >= 0)
                            {
                                continue;
                            }
                            DocumentStructure childStructure = new DocumentStructure(refDocName, fProjectPath, sheetSymbolStructure.GetRefDocSheetNumber(j));
                            aUsedNames.Add(refDocName);
                            childStructure.ImportFromProjectStructure(aProjectStructure, aUsedNames);
                            int usedIndex = aUsedNames.IndexOf(refDocName);
                            if (usedIndex >= 0)
                            {
                                aUsedNames.Delete(usedIndex);
                            }
                            // The child takes the design item id and source library from the
                            // symbol. These fields are set after the recursive import, which does
                            // not read them.
                            childStructure.fDesignItemId = sheetSymbolStructure.FDesignItemId;
                            childStructure.fSourceLibraryName = sheetSymbolStructure.FSourceLibraryName;
                            fSubStructures.Add(childStructure);
                            if (fLogicalSubStructures.IndexOf(refDocName) < 0)
                            {
                                fLogicalSubStructures.AddObject(refDocName, childStructure);
                            }
                        }
                    }
                }
                else if (StringUtils.SameText(item.ItemType, "SheetComp"))
                {
                    if (StringUtils.SameText(fDocName, item.ParameterValueByName("SourceDocument")))
                    {
                        SheetComponentStructure sheetComponentStructure = new SheetComponentStructure();
                        sheetComponentStructure.FDesignator = item.ParameterValueByName("Designator");
                        sheetComponentStructure.FParentDesignator = item.ParameterValueByName("ParentDesignator");
                        string fileName = item.ParameterValueByName("FileName");
                        fSheets.Add(sheetComponentStructure);
                        // A child is created only when the file differs from this document and is
                        // not already on the branch. FDocPath and FParentDocPath are filled only
                        // in that case; otherwise they stay empty.
                        if (!StringUtils.SameText(fDocName, fileName) && aUsedNames.IndexOf(fileName) < 0)
                        {
                            DocumentStructure childStructure = new DocumentStructure(fileName, fProjectPath);
                            aUsedNames.Add(fileName);
                            childStructure.ImportFromProjectStructure(aProjectStructure, aUsedNames);
                            int usedIndex = aUsedNames.IndexOf(fileName);
                            if (usedIndex >= 0)
                            {
                                aUsedNames.Delete(usedIndex);
                            }
                            sheetComponentStructure.FDocPath = childStructure.GetDocumentFullPath();
                            sheetComponentStructure.FParentDocPath = GetDocumentFullPath();
                            fSubStructures.Add(childStructure);
                            if (fLogicalSubStructures.IndexOf(fileName) < 0)
                            {
                                fLogicalSubStructures.AddObject(fileName, childStructure);
                            }
                        }
                    }
                }
                else if (StringUtils.SameText(item.ItemType, "NoMainPathDocument") && StringUtils.SameText(fDocName, item.ParameterValueByName("SourceDocument")))
                {
                    DocumentStructure noMainPathStructure = new DocumentStructure(item.ParameterValueByName("FileName"), fProjectPath, item.ParameterValueByName("SheetNumber"));
                    fNoMainPathStructures.Add(noMainPathStructure);
                }
            }
        }

        /// <summary>
        /// Falls back to the bare document name when the project or a matching logical document is
        /// not found, so later path comparisons then compare against that name.
        /// </summary>
        public string GetDocumentFullPath()
        {
            string result = fDocName;
            SourceDocument document = GetDocument();
            if (document != null)
            {
                result = document.FullPath;
            }
            return result;
        }

        /// <summary>
        /// Splits fDocName at ';' and trims each part. Example: " A ; B " gives "A" and "B". "A;;B"
        /// gives "A", "" and "B", because the middle empty part is kept. "A;" gives only "A", since
        /// nothing remains after trimming. An empty or blank name gives an empty list.
        /// </summary>
        private void BuildSourceDocuments()
        {
            fSourceDocNames.Clear();
            string remaining = fDocName.Trim();
            while (!string.IsNullOrEmpty(remaining))
            {
                string docName = remaining;
                int separatorIndex = remaining.IndexOf(";");
                if (separatorIndex >= 0)
                {
                    docName = docName.Substring(0, separatorIndex).Trim();
                    remaining = remaining.Substring(separatorIndex + 1, remaining.Length - (separatorIndex + 1)).Trim();
                }
                else
                {
                    remaining = string.Empty;
                }
                fSourceDocNames.Add(docName);
            }
        }

        /// <summary>
        /// Compares the whole fDocName with each logical document's file name, so a node whose name
        /// joins several documents with ';' matches none of them. The individual parts are resolved
        /// through GetSourceDocument. The first match is returned.
        /// </summary>
        public SourceDocument GetDocument()
        {
            Project projectFromPath = BasicUtils.TheWorkspace.GetProjectFromPath(fProjectPath);
            if (projectFromPath != null)
            {
                for (int i = 0; i < projectFromPath.LogicalDocuments.Count; i++)
                {
                    if (StringUtils.SameText(projectFromPath.LogicalDocuments[i].FileName, fDocName))
                    {
                        return projectFromPath.LogicalDocuments[i];
                    }
                }
            }
            return null;
        }

        public int GetLogicalSubStructureCount()
        {
            return fLogicalSubStructures.Count;
        }

        public DocumentStructure GetLogicalSubStructure(int index)
        {
            // Every object in this list was stored through AddObject as a DocumentStructure, so
            // the cast holds.
            return (DocumentStructure)fLogicalSubStructures.Objects[index];
        }

        public int GetComponentCount()
        {
            return fComponents.Count;
        }

        public ComponentStructure GetComponentStructure(int index)
        {
            return fComponents[index];
        }

        public string GetDesignItemId()
        {
            return fDesignItemId;
        }

        /// <summary>
        /// Depth-first search: this node is checked first, then the logical children in insertion
        /// order, and the first match wins. Repeated children and no-main-path nodes are not
        /// visited.
        /// </summary>
        public DocumentStructure GetDocStructureForPath(string aPath)
        {
            if (StringUtils.SameText(aPath, GetDocumentFullPath()))
            {
                return this;
            }
            for (int i = 0; i < fLogicalSubStructures.Count; i++)
            {
                DocumentStructure docStructureForPath = GetLogicalSubStructure(i).GetDocStructureForPath(aPath);
                if (docStructureForPath != null)
                {
                    return docStructureForPath;
                }
            }
            return null;
        }

        /// <summary>
        /// index must lie in 0..GetSourceDocumentCount()-1. The index-th part of the split name is
        /// resolved against the project's logical documents. The result is null when the project or
        /// a matching document is missing.
        /// </summary>
        public SourceDocument GetSourceDocument(int index)
        {
            Project projectFromPath = BasicUtils.TheWorkspace.GetProjectFromPath(fProjectPath);
            if (projectFromPath == null)
            {
                return null;
            }
            for (int i = 0; i < projectFromPath.LogicalDocuments.Count; i++)
            {
                SourceDocument sourceDocument = projectFromPath.LogicalDocuments[i];
                if (StringUtils.SameText(sourceDocument.FileName, fSourceDocNames.Strings[index]))
                {
                    return sourceDocument;
                }
            }
            return null;
        }

        public int GetSourceDocumentCount()
        {
            return fSourceDocNames.Count;
        }

        public string GetSourceLibraryName()
        {
            return fSourceLibraryName;
        }

        public string GetDocumentName()
        {
            return fDocName;
        }

        /// <summary>
        /// Searches direct logical children only, not deeper descendants.
        /// </summary>
        public DocumentStructure GetLogicalSubStructureByName(string name)
        {
            int structureIndex = fLogicalSubStructures.IndexOf(name);
            if (structureIndex >= 0)
            {
                return (DocumentStructure)fLogicalSubStructures.Objects[structureIndex];
            }
            return null;
        }

        public DocumentStructure GetNoMainPathDocStructureForPath(string aPath)
        {
            for (int i = 0; i < fNoMainPathStructures.Count; i++)
            {
                DocumentStructure documentStructure = fNoMainPathStructures[i];
                if (StringUtils.SameText(aPath, documentStructure.GetDocumentFullPath()))
                {
                    return documentStructure;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds project paths to aProjectList without duplicates: first the full source of each
        /// diagram hierarchy whose source is a project, then component sub-project paths, then, if
        /// recursive, those of every sub-structure. Children are called with the default, so
        /// recursive=false limits only this node.
        /// </summary>
        public void GetOwnedProjects(IStrings aProjectList, bool recursive = true)
        {
            for (int i = 0; i < fDiagramStructures.Count; i++)
            {
                DiagramHierarchyStructure diagramHierarchyStructure = fDiagramStructures[i];
                if (!string.IsNullOrEmpty(diagramHierarchyStructure.Source) && SystemDesignUtils.IsDiagramHierarchySourceProject(diagramHierarchyStructure.Source))
                {
                    SafeAdd(diagramHierarchyStructure.GetFullSource());
                }
            }
            for (int j = 0; j < fComponents.Count; j++)
            {
                ComponentStructure componentStructure = GetComponentStructure(j);
                if (!string.IsNullOrEmpty(componentStructure.GetSubProjectPath()))
                {
                    SafeAdd(componentStructure.GetSubProjectPath());
                }
            }
            if (recursive)
            {
                for (int k = 0; k < fSubStructures.Count; k++)
                {
                    GetSubStructure(k).GetOwnedProjects(aProjectList);
                }
            }
            // Local helper that captures aProjectList and skips any path already in it.
            void SafeAdd(string aProjectPath)
            {
                if (aProjectList.IndexOf(aProjectPath) < 0)
                {
                    aProjectList.Add(aProjectPath);
                }
            }
        }

        public SheetStructure GetSheet(int index)
        {
            return fSheets[index];
        }

        public int GetSheetCount()
        {
            return fSheets.Count;
        }

        public string GetSheetNumber()
        {
            return fSheetNumber;
        }

        /// <summary>
        /// Builds the complete recursive list on every call, then tests whether aProjectPath is in
        /// it.
        /// </summary>
        public bool OwnsProject(string aProjectPath)
        {
            TStringList ownedProjects = new TStringList();
            GetOwnedProjects(ownedProjects);
            return ownedProjects.IndexOf(aProjectPath) >= 0;
        }

        public int GetSubStructureCount()
        {
            return fSubStructures.Count;
        }

        public DocumentStructure GetSubStructure(int index)
        {
            return fSubStructures[index];
        }

        private string fDocName;

        private string fProjectPath;

        /// <summary>
        /// Sheet symbol, sheet component and diagram hierarchy entries, in record order.
        /// </summary>
        private List<SheetStructure> fSheets;

        private List<DiagramHierarchyStructure> fDiagramStructures;

        /// <summary>
        /// Every child built during import, one per accepted reference, including repeats of the
        /// same document.
        /// </summary>
        private List<DocumentStructure> fSubStructures;

        /// <summary>
        /// Document name mapped to the first child built for that name.
        /// </summary>
        private TStringList fLogicalSubStructures;

        private string fDesignItemId;

        private string fSourceLibraryName;

        /// <summary>
        /// Nodes from no-main-path records; they have no children of their own.
        /// </summary>
        private List<DocumentStructure> fNoMainPathStructures;

        /// <summary>
        /// The parts of fDocName split at ';', used by GetSourceDocument.
        /// </summary>
        private TStringList fSourceDocNames;

        private List<ComponentStructure> fComponents;

        private string fSheetNumber;
    }
}
