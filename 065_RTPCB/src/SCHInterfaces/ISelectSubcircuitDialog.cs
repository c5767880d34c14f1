using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Lets the user choose a subcircuit for a component placed on a sheet; true when one was chosen.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISelectSubcircuitDialog
    {
        bool Run(ISchComponent component, ISubcircuitManager subcircuitMngr, ISCH_GraphicalViewInterface graphicalInterface, ISheet sheet);
    }
}
