using System.Runtime.InteropServices;

namespace RT_CommonInterfaces
{
    /// <summary>
    /// Host interface IStrings2: a string list (IStrings) that strings can also be deleted from.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStrings2 : IStrings
    {
        void Delete([In] int argIndex);
    }
}
