using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// What a WPF options page edits, as its actions hand it out (IOptionPageActions.GetOptionPageParams);
    /// each page reads it as its own kind (primitive defaults, harness general options).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOptionPageParams
    {
    }

    /// <summary>
    /// The primitive defaults page's values: its entries, whether the defaults are permanent and
    /// whether they changed.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDefaultPrimitivesOptionsPageParams : IOptionPageParams
    {
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveDefaultsItem GetItem(int index);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsPermanent();
        void SetIsPermanent([MarshalAs(UnmanagedType.I1)] bool isPermanent);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        void SetIsModified([MarshalAs(UnmanagedType.I1)] bool isModified);
    }

    /// <summary>
    /// The harness general page's values: the length unit and the sheet style, as numbers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHarnessGeneralOptionsPageParams : IOptionPageParams
    {
        int GetLengthUnit();
        void SetLengthUnit(int value);
        int GetSheetStyle();
        void SetSheetStyle(int value);
    }
}
