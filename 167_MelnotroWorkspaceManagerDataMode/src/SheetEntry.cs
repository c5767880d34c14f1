/*
 * Models an entry on a sheet symbol as a net item. It can be a plain sheet entry, a harness entry
 * when its parent sheet symbol is a harness connector, or a code entry when IsCodeEntry is set,
 * and that classification picks its kind text, image and list-view label. Its electrical type
 * chooses the connection code, and a "Repeat(...)" ID can be parsed for multichannel expansion.
 */
namespace Melnotro.WorkspaceManager.DataModel;

internal class SheetEntry : NetItem
{
#region interfaces

    public string Name { get; set; }

    public bool IsCodeEntry { get; set; }

    public Rt_Schematic.TPortIO IOType { get; set; }

    public Rt_Schematic.THighLevelCodeEntryType EntryType { get; set; }

    public Rt_Schematic.THighLevelCodeEntryRole Role { get; set; }

    public string DataIdentifier { get; set; }

    public string ParentRoutine { get; set; }

    public string DataTypeString { get; set; }

    /// <summary>
    /// Indexed by Electric in GetState_ConnectionCode: 0 is unspecified, 1 bidirectional, 2 input,
    /// and 3 to 7 all map to eCC_SheetEntryOutput.
    /// </summary>
    public static readonly RT_Workspace.TConnectionCode[] GetConnectionCodeForSheetEntry = new[]
    {
        RT_Workspace.TConnectionCode.eCC_SheetEntryUnspecified,
        RT_Workspace.TConnectionCode.eCC_SheetEntryBidirectional,
        RT_Workspace.TConnectionCode.eCC_SheetEntryInput,
        RT_Workspace.TConnectionCode.eCC_SheetEntryOutput,
        RT_Workspace.TConnectionCode.eCC_SheetEntryOutput,
        RT_Workspace.TConnectionCode.eCC_SheetEntryOutput,
        RT_Workspace.TConnectionCode.eCC_SheetEntryOutput,
        RT_Workspace.TConnectionCode.eCC_SheetEntryOutput
    };
    public SheetEntry(Connective aSourceDocument) : base(aSourceDocument)
    {
        ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdSheetEntry;
    }

    public SheetEntry(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
    {
        ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdSheetEntry;
    }

    public bool IsHighLevelCodeEntry()
    {
        return IsCodeEntry;
    }

    /// <summary>
    /// Needs a parent: with SheetSymbol null this is false; otherwise it is true when that symbol's
    /// file name is exactly "{}".
    /// </summary>
    public bool IsHarnessEntry()
    {
        return SheetSymbol != null && ((SheetSymbol)SheetSymbol).IsHarnessConnector();
    }

    /// <summary>
    /// Spaces are removed and realId cleared first, so realId is empty whenever this returns false.
    /// Example: ID "Repeat( DATA )" becomes "Repeat(DATA)", the prefix matches case-insensitively,
    /// and realId is "DATA". An ID with no parentheses, or with a prefix other than "Repeat",
    /// returns false.
    /// </summary>
    public bool GetExpansionId(ref string realId)
    {
        var codedId = ID;
        codedId = InstanceUtils.RemoveSpacesFrom(codedId);
        realId = string.Empty;
        var openIndex = codedId.IndexOf("(");
        if (openIndex < 0) return false;
        var closeIndex = codedId.IndexOf(")");
        if (closeIndex < 0) return false;
        if (!DXP.StringUtils.SameText(codedId.Substring(0, openIndex), "Repeat")) return false;
        realId = codedId.Substring(openIndex + 1, closeIndex - openIndex - 1);
        return true;
    }

    /// <summary>
    /// Harness entries get no electrical suffix; others read e.g. "Sheet Entry U_Sub-CLK(Input)",
    /// with " (Inferred)" appended when inferred.
    /// </summary>
    public override string GetState_TreeDescriptorString()
    {
        var s = GetState_ObjectKindString() + " " + GetState_ParentSheetSymbolName() + "-" + GetState_Id();
        if (!IsHarnessEntry())
            s = s + "(" + RT_Workspace.Consts.cElectricalStrings[GetState_Electrical()] + ")";

        if (IsInferredObject) s += " (Inferred)";
        return s;
    }

    public override string GetState_ShortDescriptorString()
    {
        return GetState_ParentSheetSymbolName() + "-" + GetState_Id();
    }

    public override string GetState_PrimaryCrossProbeString()
    {
        return GetState_ParentSheetSymbolSheetName() + "-" + GetState_Id();
    }

    public override RT_Workspace.TConnectionCode GetState_ConnectionCode()
    {
        return GetConnectionCodeForSheetEntry[(int)Electric];
    }

    /// <summary>
    /// Harness is checked before code entry, so an entry that is both gets the harness image.
    /// </summary>
    public override int ImageIndex()
    {
        if (IsHarnessEntry()) return 149;
        if (IsHighLevelCodeEntry()) return 153;
        return base.ImageIndex();
    }

    public override string GetState_ObjectKindString()
    {
        if (IsHarnessEntry()) return "Harness Entry";
        if (IsHighLevelCodeEntry()) return "Code Entry";
        return base.GetState_ObjectKindString();
    }

    protected override NetItem CreateInstance(Connective aSourceDocument, Connective aSource)
    {
        return new SheetEntry(aSourceDocument, aSource);
    }

    /// <summary>
    /// The base rows come first; the label of the parent row depends on whether this is a code
    /// entry.
    /// </summary>
    public override void Export_ToListView(Rt_TreeListAdapter.ITree listView)
    {
        base.Export_ToListView(listView);
        string s;

        if (IsHighLevelCodeEntry())
            s = "Parent Source File NetItem";
        else
            s = "Parent-Sheet NetItem";

        BasicUtils.AddListViewParameter(listView, s, GetState_ParentSheetSymbolSheetName());
    }
#endregion
}
