/*
 * Declares a COM contract, reached through IUnknown, for reading and writing via shielding
 * settings on a board: nets, template via, step, rows, clearances and flags. Most settings come as
 * a GetState_/SetState_ pair, but the template via and the object count can only be read. Settings
 * can also be moved in bulk through an options reader/writer or a wide parameter list, and
 * primitives are added with AddObject.
 */
using System.Runtime.InteropServices;
using RT_ParameterList;

namespace RT_PCB;

/// <summary>
/// Callers of an IUnknown-only interface bind by vtable slot, so the member order here must match
/// the native layout; reordering or inserting members shifts every later call.
/// </summary>
[ComVisible(true)]
[Guid("194603BA-3F83-47EE-914F-5AC0C4636801")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ViaShieldingOptions
{
        nint I_ObjectAddress();
        IPCB_Board GetState_Board();
        IPCB_Net GetState_Net();
        IPCB_Net GetState_ViaNet();
        string GetState_NetName();
        string GetState_ViaNetName();
        IPCB_Via GetState_TemplateVia();
        int GetState_Step();
        /// <summary>
        /// I1 marshals the bool as one byte rather than the default four-byte Win32 BOOL, here and
        /// on every flag below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Stagger();
        int GetState_ViaPadClearance();
        int GetState_Pullback();
        int GetState_RowStep();
        int GetState_RowCount();
        int GetState_Distance();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MultipleObjects();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AddCopper();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AddPolyCutout();
        int GetState_ObjectCount();
        IPCB_Primitive GetState_Objects([In] int argIndex);

        void SetState_Board([In] IPCB_Board argValue);
        void SetState_Net([In] IPCB_Net argValue);
        void SetState_ViaNet([In] IPCB_Net argValue);
        void SetState_NetName([In] string argValue);
        void SetState_ViaNetName([In] string argValue);
        void SetState_Step(int argValue);
        void SetState_Stagger([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ViaPadClearance(int argValue);
        void SetState_Pullback(int argValue);
        void SetState_RowStep(int argValue);
        void SetState_RowCount(int argValue);
        void SetState_Distance(int argValue);
        void SetState_MultipleObjects([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_AddCopper([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_AddPolyCutout([MarshalAs(UnmanagedType.I1)] bool argValue);
        void Import_FromOptionsReader();
        void Export_ToOptionsWriter();
        void Import_FromParameters([In] IWideParameterList argParameters);
        void Export_ToParameters([In] IWideParameterList argParameters);
        void Export_ToParameters_SelectedObjects([In] IWideParameterList argParameters);
        void AddObject([In] IPCB_Primitive argPrimitive);
}
