using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The font chooser of the schematic dialogs plug-in: the font id is passed in and, when the
    /// dialog is accepted, replaced by the chosen font's id.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFontDialog
    {
        bool Run(ref int fontId);
    }
}
