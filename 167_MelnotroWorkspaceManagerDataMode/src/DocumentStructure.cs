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
    /// <summary>
    /// Tree of one project document and what it nests: sheets in the order their records appear,
    /// sub-documents, diagram links and documents kept off the main path. Built from the saved
    /// ProjectStructure records.
    /// </summary>
    internal class DocumentStructure : AbstractObject
    {
        /// <summary>
        /// aDocName may hold several names separated by ';'. BuildSourceDocuments splits them, so
        /// the name must be set before it runs.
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
        /// Scans every record and keeps only those whose SourceDocument matches this document,
        /// recursing into each child it finds. aUsedNames holds the names on the current descent
        /// path, so a document that refers back to an ancestor is not expanded again. Each name is
        /// removed after its recursion returns, so siblings may still share the same child.
        /// </summary>
        public void ImportFromProjectStructure(ProjectStructure aProjectStructure, TStringList aUsedNames)
        {
            for (int i = 0; i < aProjectStructure.ItemCount; i++)
            {
                StructureItem item = aProjectStructure.GetItem(i);
                // Diagram hierarchy records are read only when system level design is enabled.
                // Otherwise such a record falls through to the other branches, and none of them
                // matches its type.
                if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign() && (StringUtils.SameText(item.ItemType, "DiagramHierarchy")))
                {
                    if (StringUtils.SameText(fDocName, item.ParameterValueByName("SourceDocument")))
                    {
                        string text = item.ParameterValueByName("Source");
                        if (aUsedNames.IndexOf(text) < 0)
                        {
                            DiagramHierarchyStructure diagramHierarchyStructure = new DiagramHierarchyStructure();
                            diagramHierarchyStructure.Kind = WMBasicUtils.GetObjectKindFromString(item.ParameterValueByName("Kind"));
                            diagramHierarchyStructure.Designator = item.ParameterValueByName("Designator");
                            diagramHierarchyStructure.Source = text;
                            diagramHierarchyStructure.ParentDocPath = GetDocumentFullPath();
                            fSheets.Add(diagramHierarchyStructure);
                            fDiagramStructures.Add(diagramHierarchyStructure);
                            // A diagram whose source is a project is kept only as a sheet and
                            // diagram entry. It gets no child document, and GetOwnedProjects
                            // reports it instead.
                            if (!SystemDesignUtils.IsDiagramHierarchySourceProject(diagramHierarchyStructure.Source))
                            {
                                DocumentStructure documentStructure = new DocumentStructure(diagramHierarchyStructure.Source, fProjectPath);
                                // Added before recursing, so the child and its descendants will
                                // not expand this name again.
                                aUsedNames.Add(text);
                                documentStructure.ImportFromProjectStructure(aProjectStructure, aUsedNames);
                                // Looked up again rather than reusing an index, because the
                                // recursive call may have added and removed other names in
                                // between.
                                int num = aUsedNames.IndexOf(text);
                                if (num >= 0)
                                {
                                    aUsedNames.Delete(num);
                                }
                                fSubStructures.Add(documentStructure);
                                // The first structure created under a given name wins the logical
                                // lookup. Later duplicates are still kept in fSubStructures.
                                if (fLogicalSubStructures.IndexOf(diagramHierarchyStructure.Source) < 0)
                                {
                                    fLogicalSubStructures.AddObject(diagramHierarchyStructure.Source, documentStructure);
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
                        string aValue = item.ParameterValueByName("FileName");
                        sheetSymbolStructure.SetRefFileName(aValue);
                        string aSheetNumber = item.ParameterValueByName("SheetNumber");
                        sheetSymbolStructure.SetRefFileSheetNumber(aSheetNumber);
                        sheetSymbolStructure.FParentDocPath = GetDocumentFullPath();
                        sheetSymbolStructure.FSymbolObjectKind = item.ParameterValueByName("ObjectKind");
                        fSheets.Add(sheetSymbolStructure);
                        // One symbol can point to several files, e.g. "a.SchDoc;b.SchDoc" gives
                        // two children. Sheet numbers are paired with them by position, and a
                        // missing number becomes an empty string.
                        for (int j = 0; j < sheetSymbolStructure.GetRefDocNameCount(); j++)
                        {
                            string refDocName = sheetSymbolStructure.GetRefDocName(j);
                            // A symbol pointing to its own sheet, or to a document already on the
                            // descent path, is skipped to avoid endless recursion.
                            if (StringUtils.SameText(fDocName, refDocName) || aUsedNames.IndexOf(refDocName) >= 0)
                            {
                                continue;
                            }
                            DocumentStructure documentStructure2 = new DocumentStructure(refDocName, fProjectPath, sheetSymbolStructure.GetRefDocSheetNumber(j));
                            aUsedNames.Add(refDocName);
                            documentStructure2.ImportFromProjectStructure(aProjectStructure, aUsedNames);
                            int num2 = aUsedNames.IndexOf(refDocName);
                            if (num2 >= 0)
                            {
                                aUsedNames.Delete(num2);
                            }
                            // Copied from the symbol after the child is built, so only this direct
                            // child carries the symbol's design item and library.
                            documentStructure2.fDesignItemId = sheetSymbolStructure.FDesignItemId;
                            documentStructure2.fSourceLibraryName = sheetSymbolStructure.FSourceLibraryName;
                            fSubStructures.Add(documentStructure2);
                            if (fLogicalSubStructures.IndexOf(refDocName) < 0)
                            {
                                fLogicalSubStructures.AddObject(refDocName, documentStructure2);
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
                        string text2 = item.ParameterValueByName("FileName");
                        fSheets.Add(sheetComponentStructure);
                        // When the component is skipped, it stays in fSheets but its FDocPath and
                        // FParentDocPath remain empty.
                        if (!StringUtils.SameText(fDocName, text2) && aUsedNames.IndexOf(text2) < 0)
                        {
                            DocumentStructure documentStructure3 = new DocumentStructure(text2, fProjectPath);
                            aUsedNames.Add(text2);
                            documentStructure3.ImportFromProjectStructure(aProjectStructure, aUsedNames);
                            int num3 = aUsedNames.IndexOf(text2);
                            if (num3 >= 0)
                            {
                                aUsedNames.Delete(num3);
                            }
                            sheetComponentStructure.FDocPath = documentStructure3.GetDocumentFullPath();
                            sheetComponentStructure.FParentDocPath = GetDocumentFullPath();
                            fSubStructures.Add(documentStructure3);
                            if (fLogicalSubStructures.IndexOf(text2) < 0)
                            {
                                fLogicalSubStructures.AddObject(text2, documentStructure3);
                            }
                        }
                    }
                }
                else if (StringUtils.SameText(item.ItemType, "NoMainPathDocument") && StringUtils.SameText(fDocName, item.ParameterValueByName("SourceDocument")))
                {
                    // These documents are recorded but not recursed into, so they never get sheets
                    // or children of their own.
                    DocumentStructure documentStructure4 = new DocumentStructure(item.ParameterValueByName("FileName"), fProjectPath, item.ParameterValueByName("SheetNumber"));
                    fNoMainPathStructures.Add(documentStructure4);
                }
            }
        }

        /// <summary>
        /// Uses the project's full path when the document is found in the open project. Otherwise
        /// it falls back to the bare name, so comparisons against full paths then fail.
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
        /// Splits fDocName on ';' and trims each part. E.g. " a ; b;" gives "a" and "b", with no
        /// trailing empty entry. An empty or blank name gives an empty list.
        /// </summary>
        private void BuildSourceDocuments()
        {
            fSourceDocNames.Clear();
            string text = fDocName.Trim();
            while (!string.IsNullOrEmpty(text))
            {
                string text2 = text;
                int num = text.IndexOf(";");
                if (num >= 0)
                {
                    text2 = text2.Substring(0, num).Trim();
                    text = text.Substring(num + 1, text.Length - (num + 1)).Trim();
                }
                else
                {
                    text = string.Empty;
                }
                fSourceDocNames.Add(text2);
            }
        }

        /// <summary>
        /// Compares the whole of fDocName. A ';'-joined name therefore matches no document, and
        /// GetSourceDocument should be used per part instead.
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
        /// Depth-first search through the logical children only. Off-main-path documents are
        /// searched by GetNoMainPathDocStructureForPath.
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
        /// index must be below GetSourceDocumentCount. Returns null when the project is not open or
        /// no logical document has that name.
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

        public DocumentStructure GetLogicalSubStructureByName(string name)
        {
            int num = fLogicalSubStructures.IndexOf(name);
            if (num >= 0)
            {
                return (DocumentStructure)fLogicalSubStructures.Objects[num];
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
        /// Adds project paths without duplicates, into the caller's list. Recursive calls always
        /// use the default, so recursive is false only for this level.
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
        /// Rebuilds the whole owned list on every call, walking the full tree.
        /// </summary>
        public bool OwnsProject(string aProjectPath)
        {
            TStringList tStringList = new TStringList();
            GetOwnedProjects(tStringList);
            return tStringList.IndexOf(aProjectPath) >= 0;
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

        private List<SheetStructure> fSheets;

        private List<DiagramHierarchyStructure> fDiagramStructures;

        private List<DocumentStructure> fSubStructures;

        private TStringList fLogicalSubStructures;

        private string fDesignItemId;

        private string fSourceLibraryName;

        private List<DocumentStructure> fNoMainPathStructures;

        private TStringList fSourceDocNames;

        private List<ComponentStructure> fComponents;

        private string fSheetNumber;
    }
}
