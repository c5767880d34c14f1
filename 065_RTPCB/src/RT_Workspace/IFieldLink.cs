using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// A field link of a database table link. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFieldLink
    {
    }
}
