using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace Melnotro.Dxp.Classes.Wpf;

/// <summary>
/// A document's panel view whose form shows a WPF control: a panel of its owner document, with
/// nothing to zoom and no status bar of its own.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class WpfDocumentView : DXP.ServerPanelView, IServerDocumentView
{
    private readonly IServerDocument document;

    public WpfDocumentView(WpfServerPanelForm form, string name, IServerDocument document, string caption)
        : base(form, name, caption)
    {
        this.document = document;
    }

    public IServerDocument GetOwnerDocument() => document;

    public bool GetIsPanel() => true;

    public virtual void PerformAutoZoom()
    {
    }

    public virtual void UpdateStatusBar()
    {
    }

    /// <summary>The window handle of the view's panel form.</summary>
    public int GetHandle() => (int)Frm.Handle;
}
