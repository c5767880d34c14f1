/*
 * Declares the COM-visible, IUnknown-based interface for the collection of columns in a drill
 * table. It first carries the generic column-collection contract of indexing, counting, adding,
 * inserting, extracting, removing, moving and parameter-list persistence, all typed with the base
 * column interface. Drill-specific members follow, which return IDrillTableColumnImplementation
 * and find or create columns by column type. Slot order follows declaration order, so native
 * callers depend on the sequence exactly as written, and COM interop does not lay inherited
 * members into this vtable.
 */
#pragma warning disable CA1822
namespace DrillTableObject_intf;

/// <summary>
/// This GUID is the interface ID native callers query for. Changing it, or the member order below,
/// breaks existing binaries.
/// </summary>
[System.Runtime.InteropServices.ComVisible (true)]
[System.Runtime.InteropServices.InterfaceType (System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid ("d9735442-c359-595b-a8e0-a00f2aee0d6b")]
public interface IDrillTableColumnsImplementation : SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnsImplementation, BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// The native wrapper is a raw pointer-sized integer, not an interface pointer, so no AddRef or
    /// Release happens when it crosses the boundary.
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
    /// The parameterless InitAfterCreation and InitAfterCreation_IDrillTableColumnsImplementation
    /// are separate slots. Only the latter receives the owning drill table.
    /// </summary>
    void InitAfterCreation ();
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]
    SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation GetProperty_ColumnByIndex (int argIndex);
    int GetProperty_Count ();
    int GetProperty_VisibleColumnCount ();
    /// <summary>
    /// The parameter list is passed as an interface pointer, so export and import both work on the
    /// caller's own list object.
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

    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]
    SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation TryCreateColumnFromParameters (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// Add takes an existing column object and returns an int. Add_IDrillTableColumnsImplementation
    /// further down takes a column type and returns the column itself.
    /// </summary>
    int Add (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);

    /// <summary>
    /// CanAdd and CanRemove take the same column pointer that Add and Remove take, and answer with
    /// a one-byte bool.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool CanAdd (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);

    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool CanRemove (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);

    void Clear ();
    void Extract (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);

    /// <summary>
    /// This enumerator is typed with the generic column interface.
    /// GetEnumerator_IDrillTableColumnsImplementation below yields the drill-typed enumerator
    /// instead.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]
    SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementationEnumerator GetEnumerator ();
    int IndexOf (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);

    void Insert (
        int argIndex,
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);

    void Remove (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);

    /// <summary>
    /// These take an index, unlike the column's own parameterless MoveUp and MoveDown.
    /// </summary>
    void MoveUp (int argIndex);
    void MoveDown (int argIndex);
    void InitAfterCreation_IDrillTableColumnsImplementation (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        IDrillTableImplementation argDrillTable);

    /// <summary>
    /// GetItem and SetItem use the drill column type, while GetProperty_ColumnByIndex above returns
    /// the generic column interface for an int index.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]
    IDrillTableColumnImplementation GetItem (int argIndex);
    void SetItem (
        int argIndex,
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        IDrillTableColumnImplementation argColumn);

    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]
    IDrillTableImplementation GetProperty_DrillTable ();
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]
    IDrillTableColumnImplementation Add_IDrillTableColumnsImplementation (RT_PCB.TDrillTableColumnType argColumnType);
    /// <summary>
    /// CaptionByColumnType needs no column object, only a column type passed as its integer value,
    /// and returns a BSTR that the marshaller frees after copying.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.BStr)]

    string CaptionByColumnType (RT_PCB.TDrillTableColumnType argColumnType);
    /// <summary>
    /// FindByColumnType and GetByColumnType share one signature and one return type. At this level,
    /// only their names and slot positions tell them apart.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]
    IDrillTableColumnImplementation FindByColumnType (RT_PCB.TDrillTableColumnType argColumnType);
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]
    IDrillTableColumnImplementation GetByColumnType (RT_PCB.TDrillTableColumnType argColumnType);
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]
    IDrillTableColumnImplementationEnumerator GetEnumerator_IDrillTableColumnsImplementation ();
    void Pack ();
}
