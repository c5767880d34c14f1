/*
 * Declares COM interop interfaces through which managed code calls native objects for PCB dialogs,
 * die-pad bond data and dielectric layers. Each interface is IUnknown-based, so the runtime maps
 * its members to vtable slots in declaration order, after the three IUnknown slots. The Guid is
 * the interface ID the runtime uses when it queries a native object. Derived interfaces redeclare
 * inherited members with new because only members declared in the interface itself form its
 * vtable. Member order and signatures must therefore match the native side exactly.
 */
using RT_Outputs;
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Redeclares all eight members of IPCB_DialogsManagerEntry in the same order, so both vtables
    /// begin with the same slots and a native object can be called through either type. Any member
    /// added here would take the next slot after these eight.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("4A232FF6-E344-4BEE-87A8-6A1F38CE41B3")]
    public interface IPCB_DialogsManager : IPCB_DialogsManagerEntry
    {
        /// <summary>
        /// Each dialog result is marshaled as a one-byte bool (I1) rather than the wider default
        /// bool form, so the native method must return a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ShowPrintPreviewDialog([MarshalAs(UnmanagedType.Interface)] IPrintSettings argSettings);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ShowPrintOutPropertiesDialog([MarshalAs(UnmanagedType.Interface)] IPrintSettings argSettings);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ShowGerberPropertiesDialog([MarshalAs(UnmanagedType.Interface)] IGerberSettingsInfoBase argSettings);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ShowBoardStackReportPropertiesDialog([In][MarshalAs(UnmanagedType.Interface)] IBoardStackReportSettings argSettings);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ShowHealthCheckIssuesDialog([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard, [MarshalAs(UnmanagedType.Interface)] IHealthCheckIssuesSettings argSettings);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ShowSilkScreenDialog([In][MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard, [In][MarshalAs(UnmanagedType.Interface)] IPCB_SilkscreenClipperSettings argSettings);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ShowReuseTopologyDialog([In][MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ShowFontsSubstitutionDialog([In][MarshalAs(UnmanagedType.Interface)] IPCB_WideStrings argUnavailableFonts, [In][MarshalAs(UnmanagedType.Interface)] IPCB_WideStrings argFontsToReplace, [In][MarshalAs(UnmanagedType.Interface)] IPCB_WideStrings argAllFonts, [MarshalAs(UnmanagedType.I1)] ref bool argApplyToAll);
    }

    /// <summary>
    /// Base dialog interface with its own IID; its eight members fill vtable slots 3 to 10 (0 to 2
    /// being IUnknown), the layout IPCB_DialogsManager repeats.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5D7B034F-B891-4087-A417-696ED0F6CF1C")]
    public interface IPCB_DialogsManagerEntry
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowPrintPreviewDialog([MarshalAs(UnmanagedType.Interface)] IPrintSettings argSettings);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowPrintOutPropertiesDialog([MarshalAs(UnmanagedType.Interface)] IPrintSettings argSettings);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowGerberPropertiesDialog([MarshalAs(UnmanagedType.Interface)] IGerberSettingsInfoBase argSettings);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowBoardStackReportPropertiesDialog([In][MarshalAs(UnmanagedType.Interface)] IBoardStackReportSettings argSettings);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowHealthCheckIssuesDialog([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard, [MarshalAs(UnmanagedType.Interface)] IHealthCheckIssuesSettings argSettings);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowSilkScreenDialog([In][MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard, [In][MarshalAs(UnmanagedType.Interface)] IPCB_SilkscreenClipperSettings argSettings);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowReuseTopologyDialog([In][MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowFontsSubstitutionDialog([In][MarshalAs(UnmanagedType.Interface)] IPCB_WideStrings argUnavailableFonts, [In][MarshalAs(UnmanagedType.Interface)] IPCB_WideStrings argFontsToReplace, [In][MarshalAs(UnmanagedType.Interface)] IPCB_WideStrings argAllFonts, [MarshalAs(UnmanagedType.I1)] ref bool argApplyToAll);
    }

    /// <summary>
    /// Each call identifies a die pad by its Guid, passed by value as a 16-byte struct.
    /// SetDiePadInfo sets a 3D body Guid, layer and Z offset in one call, while SetDiePad3DBody and
    /// SetDiePadZCoord each set one of those values.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("10E6A5C2-06EF-4619-BF59-ADD19BDB2BAC")]
    public interface IPCB_DiePadBondInfo
    {
        IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.I1)]
        bool FindDiePadInfo([In] Guid argDiePadGuid, out Guid arg3DBodyGuid, out global::Basic.TV7_Layer argLayer, out int argZOffset);
        void SetDiePadInfo([In] Guid argDiePadGuid, [In] Guid arg3DBodyGuid, global::Basic.TV7_Layer argLayer, int argZOffset);
        void SetDiePad3DBody([In] Guid argDiePadGuid, [In] Guid arg3DBodyGuid);
        void SetDiePadZCoord([In] Guid argDiePadGuid, int argZOffset);
    }

    /// <summary>
    /// Its vtable holds only the members listed here, in this order. I_ObjectAddress carries new
    /// because a base interface also declares it; the other members do not.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("22CD5756-65CD-41CB-96F1-0289DF5DE3BC")]
    public interface IPCB_DielectricLayer : IPCB_PhysicalLayer, IPCB_LayerObject
    {
        new IntPtr I_ObjectAddress();
        string GetState_LayerName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UsedByPrims();
        void SetState_LayerName(string argName);
        void SetState_UsedByPrims([MarshalAs(UnmanagedType.I1)] bool argValue);
        global::Basic.TV7_Layer V7_LayerID();
        TV6_Layer V6_LayerID();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStackBase LayerStack();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInLayerStack();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LayerDisplayName(TLayerNameDisplayMode argValue);
        string GetState_DielectricMaterial();
        TDielectricType GetState_DielectricType();
        double GetState_DielectricConstant();
        int GetState_DielectricHeight();
        void SetState_DielectricMaterial(string argValue);
        void SetState_DielectricType(TDielectricType argValue);
        void SetState_DielectricConstant(double argValue);
        void SetState_DielectricHeight(int argValue);
        double GetState_DielectricLossTangent();
        void SetState_DielectricLossTangent(double argValue);
        void SetState_IsStiffener([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsStiffener();
    }

    /// <summary>
    /// Repeats every IPCB_DielectricLayer member with new in the same order, giving this interface,
    /// under its own IID, the same vtable layout. Adding or moving a member in one interface and
    /// not the other breaks that match.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A7E0F697-790D-424E-9A67-CDC140D31917")]
    public interface IPCB_DielectricObject : IPCB_DielectricLayer, IPCB_PhysicalLayer, IPCB_LayerObject
    {
        new IntPtr I_ObjectAddress();
        new string GetState_LayerName();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_UsedByPrims();
        new void SetState_LayerName(string argName);
        new void SetState_UsedByPrims([MarshalAs(UnmanagedType.I1)] bool argValue);
        new global::Basic.TV7_Layer V7_LayerID();
        new TV6_Layer V6_LayerID();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_LayerStackBase LayerStack();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsInLayerStack();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_LayerDisplayName(TLayerNameDisplayMode argValue);
        new string GetState_DielectricMaterial();
        new TDielectricType GetState_DielectricType();
        new double GetState_DielectricConstant();
        new int GetState_DielectricHeight();
        new void SetState_DielectricMaterial(string argValue);
        new void SetState_DielectricType(TDielectricType argValue);
        new void SetState_DielectricConstant(double argValue);
        new void SetState_DielectricHeight(int argValue);
        new double GetState_DielectricLossTangent();
        new void SetState_DielectricLossTangent(double argValue);
        new void SetState_IsStiffener([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsStiffener();
    }


}
