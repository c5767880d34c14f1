using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ExpressionManager
    {
        void HighlightByExpression(string argExpression, [MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard, RT_Workspace.THighlightMethodSet argHighlightMethodSet);
    }
}
