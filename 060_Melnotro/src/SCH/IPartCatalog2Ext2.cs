using System.Runtime.InteropServices;

namespace SCH
{
    /// <summary>
    /// The part catalog's latest calls, reached through dispatch as IPartCatalog2's are.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPartCatalog2Ext2
    {
    }
}
