/*
 * Builds a list of linkers that pair each sheet symbol with the schematic documents its file names
 * point to, then runs each linker's default matching of sheet entries to ports. The three public
 * Synchronize methods set the scope: every SCH document in the project, the source document, or
 * the one symbol hit at a location. Each gathers pairs under a wait cursor and returns false when
 * no linker exists. Otherwise it sets Description and runs the matching. The linker list is never
 * cleared, so calling several Synchronize methods on one instance adds to the same list.
 */
namespace Melnotro.Sch.DataModel.HierarchySynchronization;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Edp.Interfaces.Extensions;
using Edp.Interfaces.Utils.CursorManager;

using Workspace = RT_Workspace;
using ClientServer = RT_ClientServerInterface;
using SchDataModel = RT_SchDataModel;
using Schematic = Rt_Schematic;
using Interfaces = SCHInterfaces;
using EngineObjects;
using EngineObjects.Iterator;
using EngineObjects.Utils;

public class HierarchySynchronizer : Interfaces.IHierarchySynchronizer
{
    private readonly ClientServer.IClient client;
    private readonly ICursorManager cursorManager;
    private readonly SchDataModel.ISchDataModelHelper schDataModelHelper;
    private readonly Interfaces.IRobotManager robotManager;
    private readonly Interfaces.ISchematicUtils schematicUtils;
    private readonly Workspace.IWorkspace workspace;
    /// <summary>
    /// One linker per distinct sheet symbol; a symbol that resolves to several documents gets its
    /// extra documents added to its existing linker.
    /// </summary>
    public List<SheetAndSymbolLinker> SheetAndSymbolLinkers { get; }

    public HierarchySynchronizer(Interfaces.ISchDocument sourceDocument, ClientServer.IClient client, Workspace.IWorkspace workspace, 
        Interfaces.ISchematicUtils schematicUtils, Interfaces.IRobotManager robotManager, ICursorManager cursorManager, SchDataModel.ISchDataModelHelper schDataModelHelper)
    {
        SourceDocument = sourceDocument;
        SheetAndSymbolLinkers =  [];
        Description = string.Empty;
        this.client = client;
        this.workspace = workspace;
        this.schematicUtils = schematicUtils;
        this.robotManager = robotManager;
        this.cursorManager = cursorManager;
        this.schDataModelHelper = schDataModelHelper;
    }
    public string GetDescription()
    {
        return Description;
    }

    /// <summary>
    /// The index goes straight to the list, so an out-of-range value throws the List's
    /// ArgumentOutOfRangeException.
    /// </summary>
    public Interfaces.ISheetAndSymbolLinker GetSheetAndSymbolLinker(int argValue)
    {
        return SheetAndSymbolLinkers[argValue];
    }

    public int GetSheetAndSymbolLinkersCount()
    {
         return SheetAndSymbolLinkers.Count;
    }

    public Interfaces.ISchDocument SourceDocument { get; }
    public string Description { get; private set; }

    /// <summary>
    /// The project is found from the source document's name, and returns false if none is found.
    /// Documents that the client cannot open as an SCH document interface are skipped, and so is
    /// every document when the client is null.
    /// </summary>
    public bool SynchronizeWholeProject()
    {
        using var projectWrapper = DocumentUtils.GetProjectFromDocumentPath(SourceDocument.GetState_DocumentName(), workspace);
        if (projectWrapper.Value == null)
        {
            return false;
        }
        var project = projectWrapper.Value;
        using (cursorManager.ShowWaitCursor())
        {
             foreach (var sheetPath in DocumentUtils.GetListOfDocumentInProject("SCH", project, client))
            {
                if (client?.OpenDocument("SCH", sheetPath) is Interfaces.ISCH_DocumentInterface sheet)
                {
                    GatherSheetAndSymbolsPairs(sheet.GetIData());
                }
            }
        }
        // The count also includes linkers left from earlier calls on this instance.
        if (SheetAndSymbolLinkers.Count <= 0)
        {
            return false;
        }
        // Only the project file's name goes into the description, so a project file at
        // "work/Board.PrjPcb" gives "Board.PrjPcb".
        var projectFileName = Path.GetFileName(project.DM_ProjectFileName());
        Description = "Synchronize Ports To Sheet Entries In " + projectFileName; 
        DefaultMatchSheetEntriesAndPorts();
        return true;
    }

    /// <summary>
    /// Only sheet symbols placed directly on the source document are gathered, because the lookup
    /// is first-level only.
    /// </summary>
    public bool SynchronizeWholeDocument()
    {
        using (cursorManager.ShowWaitCursor())
        {
            GatherSheetAndSymbolsPairs(SourceDocument);
        }
        if (SheetAndSymbolLinkers.Count <= 0)
        {
            return false;
        }
        var documentName = Path.GetFileName(SourceDocument.ServerDocumentBasic().GetFileName());
        Description = "Synchronize Ports To Sheet Entries On " + documentName;
        DefaultMatchSheetEntriesAndPorts();
        return true;
    }
    /// <summary>
    /// Returning false from inside the using block still disposes the wait cursor. The description
    /// names the sheet file the symbol refers to, not the source document.
    /// </summary>
    public bool SynchronizeSheetSymbol(rt_basic.TLocation location)
    {
        string documentName;
        using (cursorManager.ShowWaitCursor())
        {
            var sheetSymbol = GetSheetSymbolAtLocation(location);
            if (sheetSymbol == null)
            {
                return false;
            }
            AddPairSheetAndSymbol(sheetSymbol);
            documentName = Path.GetFileName(sheetSymbol.GetState_SheetName().GetState_Text());
        }
        if (SheetAndSymbolLinkers.Count <= 0)
        {
            return false;
        }
        Description = "Synchronize Ports To Sheet Entries On " + documentName;
        DefaultMatchSheetEntriesAndPorts();
        return true;
    }

    /// <summary>
    /// Symbols are compared with == on an interface type, which is a reference comparison. A second
    /// document for the same symbol joins its existing linker instead of creating a duplicate.
    /// </summary>
    private void CreateSheetAndSymbolLinkers(Interfaces.ISchSheetSymbol sheetSymbol, ClientServer.IServerDocument associatedDocument)
    {
        var sheetAndSymbolLinker = SheetAndSymbolLinkers.FirstOrDefault(linker => linker.SheetSymbol == sheetSymbol);
        if (sheetAndSymbolLinker != null)
        {
            sheetAndSymbolLinker.AddSheet(associatedDocument);
            return;
        }
        var linker = new SheetAndSymbolLinker(associatedDocument, sheetSymbol, robotManager, workspace, client, schDataModelHelper);
        SheetAndSymbolLinkers.Add(linker);
    }

    /// <summary>
    /// Uses the source document's project for every symbol, including symbols gathered from other
    /// sheets of the project. Project SCH documents are kept when their file name alone is in the
    /// associated set. An already-open document is preferred; otherwise it is opened.
    /// </summary>
    private void AddPairSheetAndSymbol(Interfaces.ISchSheetSymbol sheetSymbol)
    {
        if (client == null)
        {
            return;
        }
        using var projectWrapper = DocumentUtils.GetProjectFromDocumentPath(SourceDocument.GetState_DocumentName(), workspace);
        if (projectWrapper.Value == null)
        {
            return;
        }
        var project = projectWrapper.Value;
        var associatedFileNames = GetAssociatedFileNames(project, sheetSymbol);
        foreach (var sheetPath in DocumentUtils.GetListOfDocumentInProject("SCH", project, client))
        {
            var sheetName = Path.GetFileName(sheetPath);
            if (!associatedFileNames.Contains(sheetName))
            {
                continue;
            }
            var sheetDocument = client.GetDocumentByPath(sheetPath) ?? client.OpenDocument("SCH", sheetPath);
            CreateSheetAndSymbolLinkers(sheetSymbol, sheetDocument);
        }
    }

    /// <summary>
    /// The set ignores case, so "Amp.SchDoc" and "amp.schdoc" count as one name.
    /// </summary>
    private HashSet<string> GetAssociatedFileNames(Workspace.IProject project, Interfaces.ISchSheetSymbol sheetSymbol)
    {
        var associatedFileNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var allSheetNames = sheetSymbol.GetState_SheetFileNamesAsText();
        if (sheetSymbol.IsDeviceSheetSymbol())
        {
            // A device sheet name without an extension gets "SchDoc", so "Amp" becomes
            // "Amp.SchDoc".
            if (string.IsNullOrEmpty(Path.GetExtension(allSheetNames)))
            {
                allSheetNames = Path.ChangeExtension(allSheetNames, "SchDoc");
            }
            // This catches a symbol with no file name text, which leaves the set empty.
            if (string.IsNullOrEmpty(allSheetNames))
            {
                return associatedFileNames;
            }
            associatedFileNames.Add(allSheetNames);
        }
        else
        {
            // Other symbols have their names resolved against the project through the client, and
            // every resolved name is added.
            var resolvedSheetNames = RtSchematicExt.GetResolvedSheetFileNames(allSheetNames, project, client);
            associatedFileNames.UnionWith(resolvedSheetNames);
        }
        return associatedFileNames;
    }

    private void GatherSheetAndSymbolsPairs(Interfaces.ISchDocument document)
    {
        var sheetSymbols = SchIterator.GetObjects<Interfaces.ISchSheetSymbol>(document, SchDataModel.TLookupDepth.eLookupFirstLevel, Schematic.Consts.SheetSymbolObjectsArray);
        // Compilation-masked symbols are skipped here, as they are in the location hit test.
        foreach (Interfaces.ISchSheetSymbol sheetSymbol in sheetSymbols.Where(s => !s.GetState_CompilationMasked()))
        {
            AddPairSheetAndSymbol(sheetSymbol);
        }
    }

    private Interfaces.ISchSheetSymbol? GetSheetSymbolAtLocation(rt_basic.TLocation location)
    {
        var filterObjs = new Schematic.TObjectSet(Schematic.Consts.SheetSymbolObjectsArray);
        var selectMore = default(Schematic.TObjectSet);
        // The hit test is filtered to sheet-symbol object kinds, and the bottom object of the
        // result is taken as the candidate.
        var editObj = schematicUtils.CreateAccessibleObjectsHitTest_Filtered((Interfaces.IGraphicalObject)SourceDocument, location, ref filterObjs, ref selectMore);
        if (editObj.GetBottomObject() is not Interfaces.ISchSheetSymbol sheetSymbol || sheetSymbol.GetState_CompilationMasked())
        {
            return null;
        }
        return sheetSymbol;
    }

    /// <summary>
    /// Runs only after all pairs are gathered, so each linker matches against its full set of
    /// documents.
    /// </summary>
    private void DefaultMatchSheetEntriesAndPorts()
    {
        foreach (var linker in SheetAndSymbolLinkers)
        {
            linker.DefaultMatchSheetEntriesAndPorts();
        }
    }
}
