/*
 * Defines a workspace parameter object, a Connective whose name, value, kind and flags live in a
 * ParameterSharedData and are reached through the SharedData property. Every setter compares the
 * incoming value with the current one and returns early when they match; otherwise it calls
 * UniqueSharedData before writing. An unchanged assignment therefore never triggers that call.
 * EmptyValue, OriginalOwner, CalculatingFormula and VariedValues are held on the instance itself,
 * so Assign copies the first two and VariedValues explicitly after base.Assign.
 */
using System;
using Melnotro.Dxp.Interfaces;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Parameter : Connective
{
    public Parameter(Connective aDocument) : base(aDocument)
    {
    }

    public Parameter(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
    {
    }

    /// <summary>
    /// Chains to the single-document constructor, so Name is assigned only after base construction
    /// has finished.
    /// </summary>
    public Parameter(Connective aDocument, string aName)
        : this(aDocument)
    {
        Name = aName;
    }

    protected override IAdapter DoCreateAdapter()
    {
        return new ParameterAdapter(this);
    }

    /// <summary>
    /// Resets every shared field to a defined default: strings become empty rather than null, Kind
    /// becomes string, and both synchronize flags plus Autoposition are turned on. IsVisible is not
    /// touched here, so it keeps whatever ParameterSharedData starts with.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        ObjectKind = TWorkspaceObjectId.eIdParameter;
        Name = string.Empty;
        Value = string.Empty;
        ConfigurationName = string.Empty;
        RawText = string.Empty;
        UniqueId = string.Empty;
        Description = string.Empty;
        Kind = TParameterKind.eParameterKind_String;
        AllowLibrarySynchronize = true;
        AllowDatabaseSynchronize = true;
        Autoposition = true;
        NewName = string.Empty;
        NewValue = string.Empty;
        OriginalOwner = null;
        VirtualParameter = false;
        CalculatingFormula = false;
        VariedValues = new VariedValueList();
    }

    protected override AbstractObject CreateThis(Connective aDocument)
    {
        return new Parameter(aDocument);
    }

    public string Name
    {
        get => SharedData.Name;
        set
        {
            // string.Equals does an ordinal comparison, so a change in case alone still counts as
            // a change and reaches UniqueSharedData.
            if (string.Equals(value, Name))
            {
                return;
            }

            UniqueSharedData();
            SharedData.Name = value;
        }
    }

    public string Value
    {
        get
        {
            // EmptyValue masks the stored value without clearing it, so turning EmptyValue off
            // again makes the old text reappear.
            if (EmptyValue)
            {
                return string.Empty;
            }

            return SharedData.Value;
        }
        set
        {
            // The comparison is against the getter, not the stored field. While EmptyValue is
            // true, assigning "" is a no-op and the stored text survives, but assigning "10k"
            // writes it.
            if (string.Equals(value, Value))
            {
                return;
            }

            UniqueSharedData();
            SharedData.Value = value;
        }
    }

    /// <summary>
    /// Kept on the instance rather than in shared data, so Assign has to copy it by hand.
    /// </summary>
    public bool EmptyValue { get; set; }

    public Connective OriginalOwner { get; set; }

    public string ConfigurationName
    {
        get => SharedData.ConfigurationName;
        set
        {
            if (string.Equals(value, ConfigurationName))
            {
                return;
            }

            UniqueSharedData();
            SharedData.ConfigurationName = value;
        }
    }

    public string RawText
    {
        get => SharedData.RawText;
        set
        {
            if (string.Equals(value, RawText))
            {
                return;
            }

            UniqueSharedData();
            SharedData.RawText = value;
        }
    }


    public string UniqueId
    {
        get => SharedData.UniqueId;
        set
        {
            if (string.Equals(value, UniqueId))
            {
                return;
            }

            UniqueSharedData();
            SharedData.UniqueId = value;
        }
    }

    public string Description
    {
        get => SharedData.Description;
        set
        {
            if (string.Equals(value, Description))
            {
                return;
            }

            UniqueSharedData();
            SharedData.Description = value;
        }
    }

    public TParameterKind Kind
    {
        get => SharedData.Kind;
        set
        {
            if (value == Kind)
            {
                return;
            }

            UniqueSharedData();
            SharedData.Kind = value;
        }
    }

    public bool AllowLibrarySynchronize
    {
        get => GetFlag(ParameterSharedData.ParameterFlag.AllowLibrarySynchronize);
        set => SetFlag(ParameterSharedData.ParameterFlag.AllowLibrarySynchronize, value);
    }

    public bool AllowDatabaseSynchronize
    {
        get => GetFlag(ParameterSharedData.ParameterFlag.AllowDatabaseSynchronize);
        set => SetFlag(ParameterSharedData.ParameterFlag.AllowDatabaseSynchronize, value);
    }

    public bool Autoposition
    {
        get => GetFlag(ParameterSharedData.ParameterFlag.Autoposition);
        set => SetFlag(ParameterSharedData.ParameterFlag.Autoposition, value);
    }

    public bool VirtualParameter
    {
        get => GetFlag(ParameterSharedData.ParameterFlag.VirtualParameter);
        set => SetFlag(ParameterSharedData.ParameterFlag.VirtualParameter, value);
    }

    public bool IsVisible
    {
        get => GetFlag(ParameterSharedData.ParameterFlag.IsVisible);
        set => SetFlag(ParameterSharedData.ParameterFlag.IsVisible, value);
    }

    /// <summary>
    /// A plain instance field that is neither reset by Init nor copied by Assign.
    /// </summary>
    public bool CalculatingFormula { get; set; }

    private bool GetFlag(ParameterSharedData.ParameterFlag flag)
    {
        return SharedData.Flags.HasFlag(flag);
    }

    /// <summary>
    /// Builds the new mask first and writes only if it differs. For example, with
    /// AllowLibrarySynchronize already set, SetFlag(AllowLibrarySynchronize, true) produces the
    /// same mask and returns without calling UniqueSharedData.
    /// </summary>
    private void SetFlag(ParameterSharedData.ParameterFlag flag, bool value)
    {
        var newFlags = SharedData.Flags;
        if (value)
        {
            newFlags |= flag;
        }
        else
        {
            newFlags &= ~flag;
        }

        if (newFlags == SharedData.Flags)
        {
            return;
        }

        UniqueSharedData();
        SharedData.Flags = newFlags;
    }


    public string NewName
    {
        get => SharedData.NewName;
        set
        {
            if (string.Equals(value, NewName))
            {
                return;
            }

            UniqueSharedData();
            SharedData.NewName = value;
        }
    }

    public string NewValue
    {
        get => SharedData.NewValue;
        set
        {
            if (string.Equals(value, NewValue))
            {
                return;
            }

            UniqueSharedData();
            SharedData.NewValue = value;
        }
    }

    /// <summary>
    /// Clones into this object's own OwnerDocument and casts the result back, relying on CreateThis
    /// producing a Parameter.
    /// </summary>
    public Parameter Replicate()
    {
        return (Parameter) Clone(OwnerDocument);
    }

    /// <summary>
    /// The casts throw InvalidCastException if aObject is not a Parameter. base.Assign runs first,
    /// and then the instance-only members are copied on top.
    /// </summary>
    public override void Assign(AbstractObject aObject)
    {
        base.Assign(aObject);
        OriginalOwner = ((Parameter) aObject).OriginalOwner;
        EmptyValue = ((Parameter) aObject).EmptyValue;
        VariedValues.Assign(((Parameter) aObject).VariedValues);
    }

    /// <summary>
    /// Hides the base SharedData with a cast. This holds because CreateSharedData always supplies a
    /// ParameterSharedData.
    /// </summary>
    protected ParameterSharedData SharedData => (ParameterSharedData) base.SharedData;

    public VariedValueList VariedValues { get; private set; }

    public override bool DoEditProperties()
    {
        return DoEditPropertiesEx2(null, 0, 0);
    }

    /// <summary>
    /// DoEditProperties passes a null validator and zero maximum lengths. The &amp;&amp;
    /// short-circuits, so the dialog is opened only when this object exposes IParameter.
    /// </summary>
    public bool DoEditPropertiesEx2(IWSM_ParameterValidator aValidator, int aMaxLengthName, int aMaxLengthValue)
    {
        DialogManager.Interfaces.IWSM_DialogManager2 dialogManager =
            EDP.GlobalVars.EDPWorkspace.DM_GetDialogManager() as DialogManager.Interfaces.IWSM_DialogManager2;

        return BasicUtils.ObjectSupports<RT_Workspace.IParameter>(this, out var param) && 
               dialogManager.DoEditParameterProperties2(param, aValidator, aMaxLengthName, aMaxLengthValue);
    }

    public override string GetState_TreeDescriptorString()
    {
        // For Name "R" and Value "10k" this yields "R=10k UniqueID:" followed by the id.
        return $"{Name}={Value} UniqueID:{UniqueId}";
    }

    public override string GetState_ShortDescriptorString()
    {
        return Name + "=" + Value;
    }

    protected override ConnectiveSharedData CreateSharedData()
    {
        return new ParameterSharedData();
    }

    public override void Export_ToListView(Rt_TreeListAdapter.ITree listView)
    {
        base.Export_ToListView(listView);
        BasicUtils.AddListViewParameter(listView, "Name", Name);
        BasicUtils.AddListViewParameter(listView, "Value", Value);
        BasicUtils.AddListViewParameter(listView, "UniqueId", UniqueId);
        BasicUtils.AddListViewParameter(listView, "Description", Description);
        // Kind is used as the key into cParameterKindStrings to get the type label.
        BasicUtils.AddListViewParameter(listView, "Type", Edp.Interfaces.WorkspaceManager.Consts.cParameterKindStrings[Kind]);
    }

    public override void Export_ToTreeListItem(Rt_TreeListAdapter.ITree treeList, Rt_TreeListAdapter.ITreeNode grid)
    {
        // Columns 0 to 2 hold name, value and kind label. The node's data points back at this
        // object.
        grid.SetString(0, Name);
        grid.SetString(1, Value);
        grid.SetString(2, Edp.Interfaces.WorkspaceManager.Consts.cParameterKindStrings[Kind]);
        grid.SetImageIndex(ImageIndex());
        grid.SetSelectedIndex(ImageIndex());
        grid.SetData(this);
    }


    /// <summary>
    /// Counts are compared first, then keys index by index, so equal sets in a different order
    /// count as unequal.
    /// </summary>
    public bool AreVariedValuesEqual(RT_Workspace.IParameter other)
    {
        if (VariedValues.Count != other.DM_VariedValueItemCount())
        {
            return false;
        }

        for (int i = 0, endIndex = VariedValues.Keys.Count; i < endIndex; i++)
        {
            if (VariedValues.Keys[i].IsEqualTo(other.DM_VariedValueItems(i)) == false)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// A null source is ignored. Otherwise the interface is mapped to its Parameter class and
    /// copied onto this object through CopyTo and Assign.
    /// </summary>
    public void CopyFrom(RT_Workspace.IParameter aSource)
    {
        if (aSource == null)
        {
            return;
        }

        var thisParam = Adapters.ToClass<Parameter>(aSource);
        thisParam.CopyTo(this);
    }


    /// <summary>
    /// A null target is silently ignored. The method is virtual so subclasses can copy extra state.
    /// </summary>
    public virtual void CopyTo(Parameter anotherParameter)
    {
        anotherParameter?.Assign(this);
    }

    /// <summary>
    /// A parameter counts as a system parameter if it is flagged virtual or if its name passes the
    /// WMBasicUtils check.
    /// </summary>
    public bool IsSystemParameter()
    {
        return VirtualParameter || Core.WMBasicUtils.IsStringSystemParameter(Name);
    }
}
