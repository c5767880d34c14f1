using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's primitive, second version: the GUID that identifies it across saves.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Primitive2 : IPCB_Primitive
    {
        Guid GetGUID();

        void SetGUID(Guid argValue);

        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_PasteMaskExpansion(int argValue);

        void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);

        void SetState_SolderMaskExpansion(int argValue);

        void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);

        TMaskExpansionMode GetState_PasteMaskExpansionMode();

        TMaskExpansionMode GetState_SolderMaskExpansionMode();

        /// <summary>
        /// Gives the primitive a shared union (the group its linked primitives move with).
        /// </summary>
        void CreateSharedUnion();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SharedUnion GetState_SharedUnion();
    }
}
