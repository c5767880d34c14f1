using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace Melnotro.Dxp.Classes.Wpf;

/// <summary>
/// A document's panel view whose form shows a WPF control: a panel of its owner document, with
/// nothing to zoom and no status bar of its own. The notifications the host sends it go on to the
/// view models registered with it, until it is disposed.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class WpfDocumentView : DXP.ServerPanelView, IServerDocumentView, IDisposable
{
    private readonly IServerDocument document;
    private readonly List<IServerViewNotificationHandler> notificationHandlers = new List<IServerViewNotificationHandler>();

    public WpfDocumentView(DXP.ServerPanelForm form, string name, IServerDocument document, string caption)
        : base(form, name, caption)
    {
        this.document = document;
    }

    public void RegisterServerViewNotificationHandler(IServerViewNotificationHandler handler)
    {
        if (handler != null && !notificationHandlers.Contains(handler))
        {
            notificationHandlers.Add(handler);
        }
    }

    protected override void ReceiveNotificationImpl(INotification argNotification)
    {
        foreach (var handler in notificationHandlers.ToArray())
        {
            handler.ReceiveNotification(argNotification);
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        notificationHandlers.Clear();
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
