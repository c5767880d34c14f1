using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// The answer of the part catalog whether the part choices of a component may be changed. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICanChangePartChoicesResult
    {
    }
}
