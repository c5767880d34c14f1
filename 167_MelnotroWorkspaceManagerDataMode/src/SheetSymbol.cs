/*
 * Models a sheet symbol that holds its sheet entries, the child sheets it refers to, blanket
 * directives and entries taken out by RemoveSheetEntry, along with designator, file-name and
 * library identity fields. Its displayed designator is the calculated one when set and the logical
 * one otherwise, and that value feeds the tree, short and rule-scope strings. Replicate builds a
 * new symbol and CopyTo fills it, replicating sheet entries and blanket directives into the new
 * document and pointing each copied entry back at the copy. Further helpers split the
 * ';'-separated file name, parse a "Repeat(prefix,a,b)" designator, spread blanket directives to
 * other symbols or nets, and export to tree and list views.
 */
using Microsoft.VisualBasic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class SheetSymbol : Connective
{
#region interfaces

    public string LogicalDesignator { get; set; }

    /// <summary>
    /// Built with a compare function and duplicates accepted; CheckDuplicateSheetEntries compares
    /// only neighbouring items, so it relies on entries with equal IDs sitting next to each other.
    /// </summary>
    public ConnectiveList SheetEntrys { get; private set; }

    public ConnectiveList ChildSheets { get; private set; }

    public ConnectiveList BlanketDirectives { get; private set; }

    public string CalculatedDesignator { get; set; }

    public Rt_Schematic.TSheetSymbolType SymbolType { get; set; }

    public string RawSheetSymbolFileName { get; set; }

    public string DesignItemId { get; set; }

    public string RevisionGUID { get; set; }

    public string ItemGUID { get; set; }

    public string VaultGUID { get; set; }

    public string SourceLibraryName { get; set; }

    public string SheetSymbolFileName { get; set; }

    public string UniqueIdName { get; set; }

    public string ChildHDLEntity { get; set; }

    public int ChannelIndex { get; set; }

    public string ChannelPrefix { get; set; }

    public string OriginalDesignator { get; set; }

    public bool IsMultiChannelExpansion { get; set; }

    public bool ContainsNexusDevices { get; private set; }

    public bool ContainsNexusCores { get; private set; }

    public LibraryUpdatePartOptions LibUpdateOptions { get; private set; }

    /// <summary>
    /// Entries moved out by RemoveSheetEntry; CopyTo replicates these as well, so a copy keeps
    /// them.
    /// </summary>
    protected ConnectiveList fRemovedSheetEntries { get; private set; }

    public ConnectiveList RemovedSheetEntries => fRemovedSheetEntries;

    /// <summary>
    /// Lets a caller choose how sheet entries are compared; the public constructor passes
    /// BasicUtils.CompareNetItemsByObjectKind. Every string starts empty and the library options
    /// start at their default state.
    /// </summary>
    protected SheetSymbol(Connective aSourceDocument, DXP.Types.CompareFunction aSheetEntriesCompare) : base(
        aSourceDocument)
    {
        ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdSheetSymbol;
        SheetEntrys = new ConnectiveList(aSourceDocument, aSheetEntriesCompare, DXP.Types.TDuplicates.dupAccept, 10,
            50);
        ChildSheets = new ConnectiveList(aSourceDocument, DocumentUtils.CompareDocuments, DXP.Types.TDuplicates.dupAccept,
            10,
            50);
        BlanketDirectives = new ConnectiveList(
            aSourceDocument);
        fRemovedSheetEntries = new ConnectiveList(aSourceDocument);
        LogicalDesignator = string.Empty;
        CalculatedDesignator = string.Empty;
        SymbolType = 0;
        RawSheetSymbolFileName = string.Empty;
        DesignItemId = string.Empty;
        RevisionGUID = string.Empty;
        ItemGUID = string.Empty;
        VaultGUID = string.Empty;
        SourceLibraryName = string.Empty;
        SheetSymbolFileName = string.Empty;
        UniqueIdName = string.Empty;
        ChildHDLEntity = string.Empty;
        ChannelIndex = 0;
        ChannelPrefix = string.Empty;
        OriginalDesignator = string.Empty;
        IsMultiChannelExpansion = false;
        ContainsNexusDevices = false;
        ContainsNexusCores = false;
        LibUpdateOptions = new LibraryUpdatePartOptions();
        LibUpdateOptions.SetState_Default();
    }

    public SheetSymbol(Connective aSourceDocument) : this(aSourceDocument, BasicUtils.CompareNetItemsByObjectKind)
    {
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new SheetSymbolAdapter(this);
    }

    protected override AbstractObject CreateThis(Connective aDocument)
    {
        return new SheetSymbol(aDocument);
    }

    /// <summary>
    /// Clears the list, then splits the trimmed file name on ';'. "a.SchDoc;b.SchDoc" gives two
    /// names, a trailing ';' adds nothing, "a;;b" gives "a", an empty name and "b", and pieces are
    /// not trimmed one by one. Returns true when at least one name was added.
    /// </summary>
    public bool GetFilenameList(DXP.TStrings list)
    {
        list.Clear();
        var tmpFilename = SheetSymbolFileName.Trim();
        while (!(string.IsNullOrEmpty(tmpFilename)))
        {
            var filename = tmpFilename;
            var cLoc = tmpFilename.IndexOf(";");
            if (cLoc >= 0)
            {
                filename = filename.Substring(0, cLoc);
                tmpFilename = tmpFilename.Substring(cLoc + 1, tmpFilename.Length - (cLoc + 1));
            }
            else
            {
                tmpFilename = string.Empty;
            }

            list.Add(filename);
        }

        return list.Count > 0;
    }
#endregion
#region

    public virtual SheetSymbol Replicate(Connective aDocument)
    {
        var destSheetSymbol = new SheetSymbol(aDocument);
        CopyTo(destSheetSymbol, aDocument);
        return destSheetSymbol;
    }

    /// <summary>
    /// Parameters, location, designator, identity fields, sheet indexes and entities are assigned;
    /// CalculatedDesignator, OriginalDesignator and IsMultiChannelExpansion are not, so a replica
    /// keeps its constructor values for them. Child sheets are imported as they are, while
    /// directives and entries are replicated and each copied entry's SheetSymbol is set to the new
    /// symbol. A null target returns without copying.
    /// </summary>
    public virtual void CopyTo(SheetSymbol aSheetSymbol, Connective aDocument)
    {
        if (aSheetSymbol == null) return;
        aSheetSymbol.ReplicateParameterListFrom(this);
        aSheetSymbol.Location = Location;
        aSheetSymbol.LogicalDesignator = LogicalDesignator;
        aSheetSymbol.SymbolType = SymbolType;
        aSheetSymbol.RawSheetSymbolFileName = RawSheetSymbolFileName;
        aSheetSymbol.DesignItemId = DesignItemId;
        aSheetSymbol.VaultGUID = VaultGUID;
        aSheetSymbol.ItemGUID = ItemGUID;
        aSheetSymbol.RevisionGUID = RevisionGUID;
        aSheetSymbol.SourceLibraryName = SourceLibraryName;
        aSheetSymbol.SheetSymbolFileName = SheetSymbolFileName;
        aSheetSymbol.SheetIndex_Logical = SheetIndex_Logical;
        aSheetSymbol.SheetIndex_Physical = SheetIndex_Physical;
        aSheetSymbol.PCBEntity = PCBEntity;
        aSheetSymbol.SCHEntity = SCHEntity;
        aSheetSymbol.UniqueIdName = UniqueIdName;
        aSheetSymbol.ChildHDLEntity = ChildHDLEntity;
        aSheetSymbol.ChannelIndex = ChannelIndex;
        aSheetSymbol.ChannelPrefix = ChannelPrefix;
        aSheetSymbol.ChildSheets.ImportContentsFromAnotherList(ChildSheets);
        BlanketDirectives.ForEach(item =>
        {
            if (item is Directive directive) aSheetSymbol.AddBlanketDirective(directive);
        });
        SheetEntrys.ForEach(item =>
        {
            if (item is SheetEntry sheetEntry)
            {
                var destItem = (SheetEntry)sheetEntry.Replicate(aDocument);
                aSheetSymbol.SheetEntrys.Add(destItem);
                destItem.SheetSymbol = aSheetSymbol;
            }
        });
        fRemovedSheetEntries.ForEach(item =>
        {
            if (item is SheetEntry sheetEntry)
            {
                var destItem = (SheetEntry)sheetEntry.Replicate(aDocument);
                aSheetSymbol.fRemovedSheetEntries.Add(destItem);
                destItem.SheetSymbol = aSheetSymbol;
            }
        });
    }

    /// <summary>
    /// Stores a replica made in this symbol's own document, not the caller's directive.
    /// </summary>
    public void AddBlanketDirective(Directive directive)
    {
        var blanket = (Directive)directive.Replicate(OwnerDocument);
        BlanketDirectives.Add(blanket);
    }

    /// <summary>
    /// Returns at once unless the document is a SourceDocument; otherwise each blanket directive is
    /// added to every sheet symbol in it, as a replica through AddBlanketDirective.
    /// </summary>
    public void CopyBlanketDirectivesToSheetSymbols(Connective document)
    {
        if (document is not SourceDocument sourceDocument) return;
        BlanketDirectives.ForEach(item =>
        {
            if (item is not Directive blanketDirective) return;
            sourceDocument.SheetSymbols.ForEach(c =>
            {
                if (c is SheetSymbol sheetSymbol) sheetSymbol.AddBlanketDirective(blanketDirective);
            });
        });
    }

    /// <summary>
    /// Every Net and harness net in the document gets each blanket directive's parameters copied
    /// in, one directive after another in list order; documents that are not SourceDocuments are
    /// ignored.
    /// </summary>
    public void CopyParametersFromBlanketDirectivesToNets(Connective document)
    {
        if (document is not SourceDocument sourceDocument) return;
        BlanketDirectives.ForEach(item =>
        {
            if (item is not Directive blanketDirective) return;
            sourceDocument.Nets.ForEach(ReplicateParametersToNet);
            sourceDocument.HarnessNets.ForEach(ReplicateParametersToNet);

            void ReplicateParametersToNet(object netItem)
            {
                if (netItem is Net net) net.ReplicateParameterListFrom(blanketDirective);
            }
        });
    }

    /// <summary>
    /// Example: with CalculatedDesignator "" and LogicalDesignator "U_Sub", this returns "U_Sub".
    /// </summary>
    public string PhysicalDesignator()
    {
        if (!string.IsNullOrEmpty(CalculatedDesignator)) return CalculatedDesignator;
        return LogicalDesignator;
    }

    /// <summary>
    /// Checks only adjacent pairs (0 and 1, 1 and 2, and so on), comparing IDs case-insensitively;
    /// fewer than two entries means no pass of the loop.
    /// </summary>
    public void CheckDuplicateSheetEntries()
    {
        for (var i = 0; i <= SheetEntrys.Count - 2; i++)
        {
            var sheetEntry1 = (SheetEntry)SheetEntrys[i];
            var sheetEntry2 = (SheetEntry)SheetEntrys[i + 1];
            if (DXP.StringUtils.SameText(sheetEntry1.ID, sheetEntry2.ID))
                CreateViolations.CreateViolation_DuplicateSheetEntrysInSheetSymbol(OwnerDocument, sheetEntry1,
                    sheetEntry2);
        }
    }

    public bool IsHarnessConnector()
    {
        return string.Equals(SheetSymbolFileName, "{}");
    }

    /// <summary>
    /// Matching slots (by reference) are set to null rather than deleted, so the loop count stays
    /// valid, and Pack runs once after the loop.
    /// </summary>
    public void RemoveSheetEntry(Connective aSheetEntry)
    {
        for (int i = 0, iCnt = SheetEntrys.Count; i < iCnt; i++)
            if (SheetEntrys[i] == aSheetEntry)
            {
                SheetEntrys[i] = null;
                fRemovedSheetEntries.Add(aSheetEntry);
            }

        SheetEntrys.Pack();
    }

    /// <summary>
    /// All outputs are reset first, so a false result leaves both values -1. Example: "Repeat(S, 1,
    /// 4)" becomes "Repeat(S,1,4)", giving prefix "S", 1 and 4, and true. A negative or non-numeric
    /// bound, or a fourth field such as "Repeat(S,1,4,5)", where the second bound reads "4,5",
    /// returns false, though prefix may already be set.
    /// </summary>
    public bool GetExpansionPrefixAndRange(ref string prefix, ref int rangeValue1, ref int rangeValue2)
    {
        var s = LogicalDesignator;
        s = InstanceUtils.RemoveSpacesFrom(s);
        prefix = string.Empty;
        var s1 = string.Empty;
        var s2 = string.Empty;
        rangeValue1 = -1;
        rangeValue2 = -1;
        var openIndex = s.IndexOf("(");
        if (openIndex < 0) return false;
        var closeIndex = s.IndexOf(")");
        if (closeIndex < 0) return false;
        if (!DXP.StringUtils.SameText(s.Substring(0, openIndex), "Repeat")) return false;
        s = s.Substring(openIndex + 1, closeIndex - openIndex - 1);
        var cLoc = s.IndexOf(",");
        if (cLoc < 0) return false;
        prefix = s.Substring(0, cLoc);
        s = s.Substring(cLoc + 1, s.Length - (cLoc + 1));
        cLoc = s.IndexOf(",");
        if (cLoc < 0) return false;
        s1 = s.Substring(0, cLoc);
        s2 = s.Substring(cLoc + 1, s.Length - (cLoc + 1));
        if (int.TryParse(s1, out var value1) && value1 >= 0)
            rangeValue1 = value1;
        if (int.TryParse(s2, out var value2) && value2 >= 0)
            rangeValue2 = value2;
        return rangeValue1 >= 0 && rangeValue2 >= 0;
    }

    public virtual string GetFileNamesForStructure()
    {
        return SheetSymbolFileName;
    }

    public override string GetState_TreeDescriptorString()
    {
        return GetState_ObjectKindString() + " " + PhysicalDesignator();
    }

    public override string GetState_OrginalShortDescriptorString()
    {
        return OriginalDesignator;
    }

    public override string GetState_ShortDescriptorString()
    {
        return PhysicalDesignator();
    }

    /// <summary>
    /// Example: physical designator "U_Sub" gives "InComponentClass('U_Sub')".
    /// </summary>
    public override string GetState_RuleScope()
    {
        return "InComponentClass('" + PhysicalDesignator() + "')";
    }

    public override string GetState_PrimaryCrossProbeString()
    {
        return LogicalDesignator;
    }

    /// <summary>
    /// The base runs first, then each Connective in SheetEntrys is invalidated too.
    /// </summary>
    public override void InvalidateForNavigation()
    {
        void ProcessConnective(object item)
        {
            if (item is not Connective child) return;
            child.InvalidateForNavigation();
        }

        base.InvalidateForNavigation();
        SheetEntrys.ForEach(ProcessConnective);
    }

    public virtual string GetNexusDeviceID()
    {
        return string.Empty;
    }
#region IRTObjectSelection methods

    /// <summary>
    /// Adds a node for this symbol labelled with its physical designator, adds its parameters
    /// beneath it, then adds every sheet entry except inferred ones as children; the new node is
    /// returned.
    /// </summary>
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode)
    {
        //first the sheetsymbol
        var sheetSymbolNode = BasicUtils.AddTreeNode(treeView,
            treeNode, PhysicalDesignator(), ImageIndex(), this);
        Export_ToTreeViewParameters(treeView, sheetSymbolNode);
        //and then the other childs
        SheetEntrys.ForEach(item =>
        {
            if (item is SheetEntry entry && !entry.IsInferredObject) entry.Export_ToTreeView(treeView, sheetSymbolNode);
        });
        return sheetSymbolNode;
    }

    /// <summary>
    /// Only file-name parts are shown for the designators and the sheet file name; labels use
    /// source-file and code-entry wording when the object kind is eIdCamJob. Child sheets are
    /// numbered from 1, each cast to SourceDocument.
    /// </summary>
    public override void Export_ToListView(Rt_TreeListAdapter.ITree listView)
    {
        base.Export_ToListView(listView);
        BasicUtils.AddListViewParameter(listView, "Logical Designator", System.IO.Path.GetFileName(LogicalDesignator));
        BasicUtils.AddListViewParameter(listView, "Physical Designator", System.IO.Path.GetFileName(PhysicalDesignator()));
        string name;
        if (ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdCamJob)
            name = "Source Filename";
        else
            name = "Sheet Filename";
        BasicUtils.AddListViewParameter(listView, name, System.IO.Path.GetFileName(SheetSymbolFileName));
        if (ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdCamJob)
            name = "Code-Entry Count";
        else
            name = "Sheet-Entry Count";
        BasicUtils.AddListViewParameter(listView, name, GetState_SheetEntryCount().ToString());
        BasicUtils.AddListViewParameter(listView, "UniqueIdName", UniqueIdName);
        for (int i = 0, iCnt = ChildSheets.Count; i < iCnt; i++)
        {
            var childSheet = (SourceDocument)ChildSheets[i];
            if (ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdCamJob)
                name = "Source File ";
            else
                name = "Child Sheet ";
            BasicUtils.AddListViewParameter(listView, name + (i + 1), childSheet.GetState_TreeDescriptorString());
        }
    }

    public int GetState_SheetEntryCount()
    {
        return SheetEntrys.Count;
    }
#endregion
#endregion
}
