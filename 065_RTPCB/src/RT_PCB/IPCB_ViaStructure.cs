/*
 * Describes a via structure by its type and an indexed list of features. It supports comparison,
 * replication, copying and conversion to and from a string.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ViaStructure
    {
        RT_PCB.TViaStructureType GetState_StructureType();

        void SetState_StructureType(RT_PCB.TViaStructureType argValue);

        int GetState_FeaturesCount();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsEqual([MarshalAs(UnmanagedType.Interface)] IPCB_ViaStructure argOther);

        /// <summary>
        /// Replicate hands back a structure reference, whereas CopyTo writes into a target the
        /// caller supplies.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ViaStructure Replicate();

        string Serialize();

        void Deserialize(string argValue);
        void CopyTo([MarshalAs(UnmanagedType.Interface)] IPCB_ViaStructure argTarget);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ViaStructureFeature GetState_Feature(int argIndex);
    }
}
