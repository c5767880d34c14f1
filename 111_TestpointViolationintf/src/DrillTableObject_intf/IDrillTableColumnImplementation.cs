/*
 * Declares the COM-visible, IUnknown-based interface for one column of a drill table, combining
 * the generic custom-table column contract with drill-specific members. It covers wrapper pairing
 * and disposal, getter and setter pairs for caption, alignment, width, visibility, checking and
 * sorting, default-value getters, movement and visibility queries, and parameter-list export and
 * import. GetColumnValue returns a BSTR for a hole-size entry, given a board, units, a secondary
 * flag and imperial and metric precisions. COM interop does not lay inherited interface members
 * into this interface's vtable, so every slot a native caller uses is declared here in order, and
 * editing that order breaks binary compatibility.
 */
#pragma warning disable CA1822
namespace DrillTableObject_intf;

/// <summary>
/// This GUID is the interface ID native code queries for and must stay fixed. IUnknown-based layout
/// means slots are bound by position, not by name.
/// </summary>
[System.Runtime.InteropServices.ComVisible (true)]
[System.Runtime.InteropServices.InterfaceType (System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid ("040c7430-bce6-5992-9e5a-6305bf6a0cbf")]
public interface IDrillTableColumnImplementation : SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation, BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// A pointer-sized integer carries no reference counting through the marshaller, unlike the
    /// interface-typed managed wrapper below.
    /// </summary>
    nint GetOrCreateNativeWrapper ();
    void SetNativeWrapper (nint argValue);
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]

    object GetOrCreateManagedWrapper ();
    void SetManagedWrapper (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        object argValue);

    void DoDispose ([System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]
        bool argDestroyNativeWrapper);

    /// <summary>
    /// This first initialiser takes only a name. The drill-specific initialisers further down take
    /// a column type and a parent table instead.
    /// </summary>
    void InitAfterCreation (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs
        (
            System.Runtime.InteropServices.UnmanagedType.BStr)]
            string argName);

    /// <summary>
    /// All bool results and arguments in this interface are marked I1 and so travel as one byte,
    /// not as the four-byte BOOL that default marshalling would use.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool GetProperty_Autosize ();
    void SetProperty_Autosize (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.BStr)]

    string GetProperty_Caption ();
    /// <summary>
    /// The caption is passed [In] as a BSTR, so the callee receives a copy and no change flows back
    /// to the managed string.
    /// </summary>
    void SetProperty_Caption (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs
        (
            System.Runtime.InteropServices.UnmanagedType.BStr)]
            string argValue);

    /// <summary>
    /// The alignment, column-type and unit enums carry no MarshalAs and cross as their underlying
    /// integer values, so native and managed definitions must agree value for value.
    /// </summary>
    RT_PCB.TTextAlignment GetProperty_CellAlignment ();
    void SetProperty_CellAlignment ([System.Runtime.InteropServices.In] RT_PCB.TTextAlignment argValue);
    RT_PCB.TTextAlignment GetProperty_HeaderAlignment ();
    void SetProperty_HeaderAlignment ([System.Runtime.InteropServices.In] RT_PCB.TTextAlignment argValue);
    int GetProperty_MinWidth ();
    void SetProperty_MinWidth ([System.Runtime.InteropServices.In] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.BStr)]

    string GetProperty_Name ();
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool GetProperty_Visible ();
    void SetProperty_Visible (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);

    int GetProperty_Width ();
    void SetProperty_Width ([System.Runtime.InteropServices.In] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool GetProperty_DoChecking ();
    void SetProperty_DoChecking (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);

    int GetIndex ();
    /// <summary>
    /// Owner is typed as the generic columns interface, not the drill-specific one, so a caller
    /// needing drill members has to query the returned pointer for
    /// IDrillTableColumnsImplementation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]
    SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnsImplementation GetProperty_Owner ();
    void SetProperty_Owner (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnsImplementation argValue);

    /// <summary>
    /// Export and Import exchange state through a parameter-list object passed as an interface
    /// pointer. Whatever Export writes therefore lands in the caller's own list object rather than
    /// in a returned copy.
    /// </summary>
    void Export_ToParameters (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// Each GetDefault_ member returns the same type, with the same marshalling, as the
    /// GetProperty_ member of the same suffix, so values from the two can be compared directly.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool GetDefault_Autosize ();
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.BStr)]

    string GetDefault_Caption ();
    RT_PCB.TTextAlignment GetDefault_CellAlignment ();
    RT_PCB.TTextAlignment GetDefault_HeaderAlignment ();
    int GetDefault_MinWidth ();
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool GetDefault_Visible ();
    int GetDefault_Width ();
    /// <summary>
    /// CanHide, CanMoveDown, CanMoveUp and CanShow take no argument and return one-byte bools.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool CanHide ();
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool CanMoveDown ();
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool CanMoveUp ();
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool CanShow ();
    void CopyTo (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);

    /// <summary>
    /// MoveDown, MoveUp and Reset take nothing and return nothing, so a caller sees any effect only
    /// by reading properties again.
    /// </summary>
    void MoveDown ();
    void MoveUp ();
    void Reset ();
    /// <summary>
    /// Two overloads share this name. COM has no overloading, so each gets its own vtable slot by
    /// position, with the one without a caption coming first.
    /// </summary>
    void InitAfterCreation_IDrillTableColumnImplementation (
        RT_PCB.TDrillTableColumnType argColumnType,
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        IDrillTableImplementation argParentTable);

    void InitAfterCreation_IDrillTableColumnImplementation (
        RT_PCB.TDrillTableColumnType argColumnType,
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs
        (
            System.Runtime.InteropServices.UnmanagedType.BStr)]
            string argCaption,
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        IDrillTableImplementation argParentTable);

    /// <summary>
    /// This setter and the getter below have the same signatures as SetProperty_Autosize and
    /// GetProperty_Autosize. C# cannot declare identical signatures twice under one name, so the
    /// suffix gives them separate names and separate slots.
    /// </summary>
    void SetProperty_Autosize_IDrillTableColumnImplementation (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool GetProperty_Autosize_IDrillTableColumnImplementation ();
    /// <summary>
    /// This setter has no [In] attribute, unlike the neighbouring setters. An enum passed by value
    /// is still an in-only argument.
    /// </summary>
    RT_PCB.TTextAlignment GetProperty_TextAlignment ();
    void SetProperty_TextAlignment (RT_PCB.TTextAlignment argValue);
    RT_PCB.TDrillTableColumnType GetProperty_ColumnType ();
    void SetProperty_ColumnType ([System.Runtime.InteropServices.In] RT_PCB.TDrillTableColumnType argValue);
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool GetProperty_Sorted ();
    void SetProperty_Sorted (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool GetProperty_SortAsc ();
    void SetProperty_SortAsc (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);

    /// <summary>
    /// The sort index is a plain int with no marshalling attribute. Together with Sorted and
    /// SortAsc, it makes up the column's sort settings.
    /// </summary>
    int GetProperty_SortIndex ();
    void SetProperty_SortIndex ([System.Runtime.InteropServices.In] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]
    DrillManager_intf.IHoleHashImplementation GetProperty_ValueHash ();
    void SetProperty_ValueHash (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        DrillManager_intf.IHoleHashImplementation argValue);

    /// <summary>
    /// This pair repeats the int signatures of GetProperty_MinWidth and SetProperty_MinWidth, so
    /// the suffix is what keeps them distinct members with distinct slots.
    /// </summary>
    int GetProperty_MinWidth_IDrillTableColumnImplementation ();
    void SetProperty_MinWidth_IDrillTableColumnImplementation ([System.Runtime.InteropServices.In] int argValue);
    /// <summary>
    /// ParentTable has a getter and no setter here. The only members that accept a parent table are
    /// the two drill-specific initialisers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]
    IDrillTableImplementation GetProperty_ParentTable ();
    /// <summary>
    /// The BSTR result is freed by the marshaller after copying. Units arrive as an integer enum
    /// and argUseSecondary as one byte. Both precision ints are always passed, whichever unit
    /// system is selected.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.BStr)]

    string GetColumnValue (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argBoard,
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBInterfaces.IHoleSizeInfo argHoleSizeInfo,
        RT_PCB.TUnit argUnits,
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argUseSecondary,
        int argImperialPrec,
        int argMetricPrec);
}
