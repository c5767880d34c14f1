using System;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Text;
using Melnotro.Designer.SdDrawing.Interfaces.UI;
using RT_ClientServerInterface;

namespace Melnotro.Designer.SdDrawing.Implementation.UI;

// The system designer's UI service, which no file of the tree held: written from its callers (the module
// initializes it and hands it the host's notifications, the document actions show the properties panel, the
// parameter service asks whether there is a UI). The panel is shown as the other plug-ins show it, by the
// interactive properties' process; the notifications go to the open documents' UIs.
[Export(typeof(IUiService))]
public class UiService : IUiService
{
    private const int WM_SETREDRAW = 0x000B;

    [Import]
    private IDrawingDocumentUiService drawingDocumentUiService;

    public DXP.ServerModule DxpServerModule { get; private set; }

    public bool NoUiMode { get; private set; }

    public void Initialize(DXP.ServerModule dxpServerModule, bool noUiMode)
    {
        DxpServerModule = dxpServerModule;
        NoUiMode = noUiMode;
    }

    public void SuspendWindowPainting(IntPtr handle) => SendMessage(handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);

    public void ResumeWindowPainting(IntPtr handle) => SendMessage(handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);

    /// <summary>
    /// Shows the host's interactive properties panel, the focus staying in the editor.
    /// </summary>
    public void DisplayPropertiesPanel()
    {
        var client = DXP.GlobalVars.Client;
        (client as IProcessLauncher)?.SendMessage(new StringBuilder("InteractiveProperties:DisplayInteractivePropertiesPanel"),
            new StringBuilder("Action=Show|SetFocus=False"), 10000, client?.GetCurrentView());
    }

    public void PropagateDxpNotification(INotification notification)
    {
        drawingDocumentUiService.PropagateDxpNotification(notification);
    }

    [DllImport("user32.dll")]
    private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
}
