/*
 * Hosts a WPF child and answers the drop-target query message with a COM IDispatch pointer to the
 * given drag-drop target. It does this by hooking the window procedure of the child's HwndSource
 * once this control's handle has been created.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Forms.Integration;

namespace Melnotro.Designer.SystemDesign.Implementation.UI.ServerEditorForm;

public class SdElementHost : ElementHost
{
    public const int WmQueryDropTarget = 0x8064;

    private RT_DragDrop.IDragDropTarget target;

    private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam, ref bool handled)
    {
        if (msg == WmQueryDropTarget)
        {
            IntPtr iDispatch = Marshal.GetIDispatchForObject(target);
            Marshal.AddRef(iDispatch);
            handled = true;
            // The dispatch pointer becomes the message's result, and setting handled stops any
            // further processing of the message.
            return iDispatch;
        }
        else
        {
            // Handled stays false here, so WPF goes on processing every other message.
            return IntPtr.Zero;
        }
    }
    
    public SdElementHost(RT_DragDrop.IDragDropTarget target)
    {
        this.target = target;
        HandleCreated += SdElementHost_HandleCreated;
    }

    private void SdElementHost_HandleCreated(object sender, EventArgs e)
    {
        // The hook is added only if the child is already inside an HwndSource when the handle is
        // created; otherwise drop queries get no answer.
        if (PresentationSource.FromVisual(Child) is HwndSource source)
            source.AddHook(WndProc);
    }
    
}
