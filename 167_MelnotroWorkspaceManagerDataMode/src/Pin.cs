/*
 * Models a schematic pin as a net item whose pin values are held in a PinSharedData object rather
 * than on the instance. Each property backed by that object compares the new value with the
 * current one, calls UniqueSharedData only when they differ, and then writes through the typed
 * SharedData cast. The pin's designators, ID, pin number and electrical type are combined into
 * tree, short, cross-probe and rule-scope strings and into list-view rows. UniqueIdName is the one
 * value kept on the instance, so Assign and CopyTo carry it across themselves.
 */
namespace Melnotro.WorkspaceManager.DataModel;

internal class Pin:NetItem
{
    #region
    public Pin(Connective aSourceDocument) : base(aSourceDocument)
    {
        ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdPin;
    }

    public Pin(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
    {
        ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdPin;
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new PinAdapter(this);
    }

    protected override NetItem CreateInstance(Connective aSourceDocument, Connective aSource)
    {
        return new Pin(aSourceDocument, aSource);
    }

    /// <summary>
    /// Like every setter below, assigning an equal value returns early, so it neither calls
    /// UniqueSharedData nor writes. The static string.Equals is ordinal and case-sensitive:
    /// changing "a1" to "A1" counts as a change.
    /// </summary>
    public string PinNumber
    {
        get => SharedData.PinNumber;
        set
        {
            if (string.Equals(value, PinNumber)) return;
            UniqueSharedData();
            SharedData.PinNumber = value;
        }
    }

    public int PinPackageLength
    {
        get => SharedData.PinPackageLength;
        set
        {
            if (value == PinPackageLength) return;
            UniqueSharedData();
            SharedData.PinPackageLength = value;
        }
    }

    public string PinName
    {
        get => SharedData.PinName;
        set
        {
            if (string.Equals(value, PinName)) return;
            UniqueSharedData();
            SharedData.PinName = value;
        }
    }

    public double PropagationDelay
    {
        get => SharedData.PropagationDelay;
        set
        {
            if (value == PropagationDelay) return;
            UniqueSharedData();
            SharedData.PropagationDelay = value;
        }
    }

    /// <summary>
    /// Hides the base SharedData with a typed view; CreateSharedData below returns a PinSharedData,
    /// which is the type this cast expects.
    /// </summary>
    private PinSharedData SharedData => (PinSharedData)base.SharedData;

    protected override ConnectiveSharedData CreateSharedData()
    {
        return new PinSharedData();
    }

    #endregion

    #region interfaces

    public string GetState_PinNumber()
    {
        return PinNumber;
    }

    public bool IsJumperPin
    {
        get => SharedData.IsJumperPin;
        set
        {
            if (value == IsJumperPin) return;
            UniqueSharedData();
            SharedData.IsJumperPin = value;
        }
    }

    public string SearchID
    {
        get => SharedData.SearchID;
        set
        {
            if (string.Equals(value, SearchID)) return;
            UniqueSharedData();
            SharedData.SearchID = value;
        }
    }

    public int PartId
    {
        get => SharedData.PartId;
        set
        {
            if (value == PartId) return;
            UniqueSharedData();
            SharedData.PartId = value;
        }
    }

    public bool IsHidden
    {
        get => SharedData.IsHidden;
        set
        {
            if (value == IsHidden) return;
            UniqueSharedData();
            SharedData.IsHidden = value;
        }
    }

    public byte DisplayMode
    {
        get => SharedData.DisplayMode;
        set
        {
            if (value == DisplayMode) return;
            UniqueSharedData();
            SharedData.DisplayMode = value;
        }
    }

    public string HiddenNetName
    {
        get => SharedData.HiddenNetName;
        set
        {
            if (string.Equals(value, HiddenNetName)) return;
            UniqueSharedData();
            SharedData.HiddenNetName = value;
        }
    }

    /// <summary>
    /// Indexed by the pin's Electric value in GetState_ConnectionCode, so entry order matters:
    /// value 0 gives eCC_PinInput, 1 gives eCC_PinIO, 7 gives eCC_PinPower, and only values 0 to 7
    /// have an entry.
    /// </summary>
    private static readonly RT_Workspace.TConnectionCode[] GetConnectionCodeForPin = new[]
    {
        RT_Workspace.TConnectionCode.eCC_PinInput,
        RT_Workspace.TConnectionCode.eCC_PinIO,
        RT_Workspace.TConnectionCode.eCC_PinOutput,
        RT_Workspace.TConnectionCode.eCC_PinOpenCollector,
        RT_Workspace.TConnectionCode.eCC_PinPassive,
        RT_Workspace.TConnectionCode.eCC_PinHiZ,
        RT_Workspace.TConnectionCode.eCC_PinOpenEmitter,
        RT_Workspace.TConnectionCode.eCC_PinPower
    };

    public string PartSwapId
    {
        get => SharedData.PartSwapId;
        set
        {
            if (string.Equals(value, PartSwapId)) return;
            UniqueSharedData();
            SharedData.PartSwapId = value;
        }
    }

    public string PinSwapId
    {
        get => SharedData.PinSwapId;
        set
        {
            if (string.Equals(value, PinSwapId)) return;
            UniqueSharedData();
            SharedData.PinSwapId = value;
        }
    }

    /// <summary>
    /// A plain auto-property, not part of PinSharedData, so it belongs to this instance alone.
    /// </summary>
    public string UniqueIdName { get; set; }

    /// <summary>
    /// Base defaults are set first, then each pin value is reset through its setter, so only values
    /// that differ from the defaults reach UniqueSharedData.
    /// </summary>
    protected override void InitFields()
    {
        base.InitFields();
        UniqueIdName = string.Empty;
        IsHidden = false;
        IsJumperPin = false;
        PartId = 0;
        DisplayMode = 0;
        PinNumber = string.Empty;
        PinPackageLength = 0;
        PartSwapId = string.Empty;
        PinSwapId = string.Empty;
        PropagationDelay = 0.0;
    }

    public override void CreatePCBEntity(RT_PCB.IPCB_Primitive aPcbObject)
    {
        FPCBEntity = new PinPCBEntity(aPcbObject);
    }

    public override string GetState_TreeDescriptorString()
    {
        // Example: physical designator "U1" and ID "5" give "Pin U1-5", or "Pin U1-5 (Inferred)"
        // for an inferred pin.
        var s = "Pin " + GetState_PhysicalPartDesignator() + "-" + ID;
        if (IsInferredObject) s += " (Inferred)";
        return s;
    }

    public override string GetState_ShortDescriptorString()
    {
        return GetState_PhysicalPartDesignator() + "-" + ID;
    }

    /// <summary>
    /// Unlike the short descriptor, this uses the logical designator and the pin number, so "U1A"
    /// with pin number "5" gives "U1A-5".
    /// </summary>
    public override string GetState_PrimaryCrossProbeString()
    {
        return GetState_LogicalPartDesignator() + "-" + GetState_PinNumber();
    }

    public override string GetState_RuleScope()
    {
        // Wraps the short descriptor as a pad query, e.g. "HasPad('U1-5')".
        return "HasPad('" + GetState_ShortDescriptorString() + "')";
    }

    public override RT_Workspace.TConnectionCode GetState_ConnectionCode()
    {
        return GetConnectionCodeForPin[(int)Electric];
    }

    /// <summary>
    /// Pins owned by a CAM job or CAM output document get image 41; pins owned by any other
    /// document get 19.
    /// </summary>
    public override int ImageIndex()
    {
        var aSourceDocument = OwnerDocument;
        if (aSourceDocument.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdCamJob ||
            aSourceDocument.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdCamOutputDoc)
            return 41;
        return 19;
    }

    /// <summary>
    /// A jumper pin, or a pin whose part is not valid for comparison, is left out of comparisons.
    /// </summary>
    public override bool IsValidForComparision()
    {
        if (!Part.IsValidForComparision() || IsJumperPin) return false;
        return true;
    }

    /// <summary>
    /// Copies UniqueIdName only when the source is also a Pin; for any other object just the base
    /// assignment runs.
    /// </summary>
    public override void Assign(AbstractObject aObject)
    {
        base.Assign(aObject);
        if (aObject is Pin pin) UniqueIdName = pin.UniqueIdName;
    }

    public override void CopyTo(NetItem aOtherItem)
    {
        base.CopyTo(aOtherItem);
        if (aOtherItem is Pin pin) pin.UniqueIdName = UniqueIdName;
    }

    /// <summary>
    /// Produces the same text as GetState_ShortDescriptorString, e.g. "U1-5".
    /// </summary>
    public virtual string GetState_FullPinName()
    {
        return GetState_PhysicalPartDesignator() + "-" + ID;
    }
#region IRTObjectSelection methods

    /// <summary>
    /// Base rows come first, then the pin rows in a fixed order; the Electric row looks up its
    /// label in cElectricalStrings by the pin's electrical value.
    /// </summary>
    public override void Export_ToListView(Rt_TreeListAdapter.ITree listView)
    {
        base.Export_ToListView(listView);
        BasicUtils.AddListViewParameter(listView, "UniqueIdName", UniqueIdName);
        BasicUtils.AddListViewParameter(listView, "Pin-Name", PinName);
        BasicUtils.AddListViewParameter(listView, "Pin-Number", PinNumber);
        BasicUtils.AddListViewParameter(listView, "Pin Package Length", PinPackageLength.ToString());
        BasicUtils.AddListViewParameter(listView, "Is Hidden", IsHidden.ToString());
        BasicUtils.AddListViewParameter(listView, "Net-Name", GetState_FullNetName());
        BasicUtils.AddListViewParameter(listView, "Net-Number", GetState_NetNumber());
        BasicUtils.AddListViewParameter(listView, "SignalType", GetState_SignalType());
        BasicUtils.AddListViewParameter(listView, "Electric",
            RT_Workspace.Consts.cElectricalStrings[GetState_Electrical()]);
        BasicUtils.AddListViewParameter(listView, "Parents Logical Designator",
            GetState_LogicalPartDesignator());
        BasicUtils.AddListViewParameter(listView, "Parents Logical Full Designator",
            GetState_FullLogicalPartDesignator());
        BasicUtils.AddListViewParameter(listView, "Parents Physical Designator",
            GetState_PhysicalPartDesignator());
        BasicUtils.AddListViewParameter(listView, "Parents Physical Full Designator",
            GetState_FullPhysicalPartDesignator());
        BasicUtils.AddListViewParameter(listView, "Parents Part-Type", GetState_PartType());
        BasicUtils.AddListViewParameter(listView, "Parents Footprint", GetState_FootPrint());
        BasicUtils.AddListViewParameter(listView, "Propagation Delay",
            EDP.RtSchUtils.DelayToString(PropagationDelay));
    }
#endregion

#region most used methods

    public string GetState_PartSwapId()
    {
        return PartSwapId;
    }

    /// <summary>
    /// Returns ID as it stands, with no part prefix added.
    /// </summary>
    public string GetState_PinNameNoPartId()
    {
        return ID;
    }

    public string GetState_PinSwapId()
    {
        return PinSwapId;
    }

#endregion
#endregion
}
