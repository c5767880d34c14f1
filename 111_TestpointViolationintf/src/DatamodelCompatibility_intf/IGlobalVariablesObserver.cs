using System.Runtime.InteropServices;

namespace DatamodelCompatibility_intf
{
    /// <summary>
    /// The observer of the data model's global variables.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGlobalVariablesObserver
    {
    }
}
