using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The schematic dialogs plug-in's factory, which the schematic server module is: the data model
    /// asks it for the subcircuit chooser.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchematicDialogsFactory
    {
        ISelectSubcircuitDialog CreateSelectSubcircuitDialog();
    }
}
