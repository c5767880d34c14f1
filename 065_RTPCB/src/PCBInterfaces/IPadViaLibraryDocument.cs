using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_PCB;

namespace PCBInterfaces
{
    /// <summary>
    /// A pad and via template library document (PvLib): its library of templates, the one it shows and the units
    /// it shows them in.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPadViaLibraryDocument : IServerDocument
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaLibrary GetState_PadViaLibrary();

        TUnit GetState_DisplayUnits();

        void SetState_DisplayUnits(TUnit argValue);

        /// <summary>The template shown in the document's editor (null: none).</summary>
        void SetState_CurrentTemplate([MarshalAs(UnmanagedType.Interface)] IPCB_PadViaTemplate argTemplate);
    }
}
