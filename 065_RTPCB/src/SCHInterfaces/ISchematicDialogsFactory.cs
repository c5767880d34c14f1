using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The schematic dialogs plug-in's factory, which the schematic server module is: the data model
    /// asks it for the subcircuit chooser, the documents for the font chooser and the view-only and system design badges.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchematicDialogsFactory
    {
        ISelectSubcircuitDialog CreateSelectSubcircuitDialog();

        IFontDialog CreateFontDialog();

        /// <summary>The view-only badge over a document; the callback (may be null) runs when it is clicked.</summary>
        ISchematicWidgetView CreateViewOnlyIndicatorWidget(RT_ClientServerInterface.IServerDocument ownerDocument, TAction callback = null);

        /// <summary>The badge over a system design's document, linking to its editor in the workspace.</summary>
        ISchematicWidgetView CreateESDIndicatorWidget(RT_ClientServerInterface.IServerDocument ownerDocument, string vaultGuid, string projectGuid, string documentGuid, TAction callback);
    }
}
