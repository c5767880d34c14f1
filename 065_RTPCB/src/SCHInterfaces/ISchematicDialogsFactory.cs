using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The schematic dialogs plug-in's factory, which the schematic server module is: the data model
    /// asks it for the subcircuit chooser, the documents for the font chooser and the view-only badge.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchematicDialogsFactory
    {
        ISelectSubcircuitDialog CreateSelectSubcircuitDialog();

        IFontDialog CreateFontDialog();

        /// <summary>The view-only badge over a document; the callback (may be null) runs when it is clicked.</summary>
        ISchematicWidgetView CreateViewOnlyIndicatorWidget(RT_ClientServerInterface.IServerDocument ownerDocument, TAction callback = null);
    }
}
