/*
 * Exposes a TMeshTriangle list over COM through IUnknown; callers bind by vtable slot, so the six
 * methods must keep their declared order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RT_PCB
{
#nullable enable
    [Guid("DD75371B-EE25-4B25-B346-A3BD204AC3BB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IPCB_MeshTriangleList
    {
        int GetCount();

        void Add([In] TMeshTriangle argValue);

        TMeshTriangle Get(int argIndex);

        void Delete(int argIndex);

        void Clear();

        string GetAsString();
    }
}
