using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Lets the user edit a text of several lines under a prompt; the text changes only when accepted.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMultipleLineTextEditorDialog
    {
        bool Run(string prompt, ref string text);
    }
}
