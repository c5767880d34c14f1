/*
 * Declares a COM contract, derived only from IUnknown, for teardrop settings: paired getters and
 * setters for action, style, flags and per-object enable and size, plus export to and import from
 * a parameter list.
 */
using System.Runtime.InteropServices;
using RT_ParameterList;

namespace RT_PCB
{
    /// <summary>
    /// With an IUnknown-only interface, member order is the COM vtable order, so reordering or
    /// inserting members breaks binding to the unmanaged implementation.
    /// </summary>
    [ComVisible(true), Guid("F46B4F5E-3359-4CA8-875A-F063B92D3942")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITeardropOptions /* : IAdvanced_PCBCommand */
    {
        TTeardropActionEx GetState_Action();
        void SetState_Action(TTeardropActionEx argValue);
        TTeardropStyleEx GetState_Style();
        void SetState_Style(TTeardropStyleEx argValue);
        /// <summary>
        /// Every bool here is marshaled as a one-byte I1 rather than the default four-byte BOOL.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_ObjectEnabled(TTeardropObject argObject);
        void SetState_ObjectEnabled(TTeardropObject argObject, [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_ForceTeardrops();
        void SetState_ForceTeardrops([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_SelectedObjectsOnly();
        void SetState_SelectedObjectsOnly([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_CreateReport();
        void SetState_CreateReport([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_Adjust();
        void SetState_Adjust([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Keyed by TTeardropObject, like ObjectEnabled, so each object kind carries its own size
        /// setting.
        /// </summary>
        TTeardropObjectSize GetState_SizePercentArray(TTeardropObject argObject);
        void SetState_SizePercentArray(TTeardropObject argObject, TTeardropObjectSize argValue);

        void Export_ToParameters([MarshalAsAttribute(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// Counterpart of Export_ToParameters, taking the same IParameterList type and returning a
        /// one-byte bool.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool Import_FromParameters([MarshalAsAttribute(UnmanagedType.Interface)] IParameterList argParameters);
    }
}
