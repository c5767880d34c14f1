using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The host's interface of a parameter of an object outside the project's documents (written from 167, which implements it).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExternalParameter
    {
    }
}
