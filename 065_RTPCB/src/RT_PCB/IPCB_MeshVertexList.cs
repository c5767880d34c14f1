/*
 * Gives COM callers an IUnknown-based TMeshVertex list; its six methods are bound by position, so
 * reordering them would misroute every call after.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RT_PCB
{
#nullable enable
    [Guid("1D19F2BA-A698-49D0-93C7-69329B5929FF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IPCB_MeshVertexList
    {
        int GetCount();

        void Add([In] TMeshVertex argValue);

        TMeshVertex Get(int argIndex);

        void Delete(int argIndex);

        void Clear();

        string GetAsString();
    }
}
