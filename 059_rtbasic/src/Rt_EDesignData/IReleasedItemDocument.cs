using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using Rt_EDMS;

namespace Rt_EDesignData
{
    /// <summary>
    /// The host's document of a released vault item (its history); shows the item it is set to.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReleasedItemDocument : IServerDocument
    {
        void SetState_Item([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.BStr)] string argItemGUID);
    }
}
