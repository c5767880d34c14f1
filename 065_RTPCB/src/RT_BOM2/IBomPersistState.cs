using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// A saved state of the BOM engine that can be put back.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomPersistState
    {
        void Restore();
    }
}
