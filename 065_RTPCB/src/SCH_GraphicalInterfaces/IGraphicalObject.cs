using System.Runtime.InteropServices;

namespace SCH_GraphicalInterfaces
{
    /// <summary>
    /// The graphical object as the interactive process factory takes it
    /// (IDelphiInteractiveProcessFactory.GetProcessGraphicallyChooseHitObjectByRollOverCmd). No member
    /// is called through this name; SCHInterfaces.IGraphicalObject derives from it, so every schematic
    /// object can be passed where it is asked for.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGraphicalObject
    {
    }
}
