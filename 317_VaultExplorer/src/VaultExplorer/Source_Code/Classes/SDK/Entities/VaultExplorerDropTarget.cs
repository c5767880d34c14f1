/*
 * Exposes a COM drag-and-drop target that turns each host callback into a .NET event. The enter,
 * over, drop and leave handlers wrap the incoming object in a new DragDropEventArgs, casting it to
 * IDragDropObject (null when it is not one) and leaving TargetFolder unset for subscribers to fill
 * in or ignore. With no subscriber, nothing happens. Key presses always report true and paint
 * requests are ignored.
 */
namespace VaultExplorer.Source_Code.Classes.SDK.Entities;

using System;
using System.Runtime.InteropServices;
using DXP;
using VaultExplorer.Source_Code.Classes.EventArguments;

[ClassInterface(ClassInterfaceType.AutoDispatch)]
public partial class VaultExplorerDropTarget : SupportService, IDragDropTarget
{
    public event EventHandler<DragDropEventArgs>? OnDragEnter;

    public event EventHandler<DragDropEventArgs>? OnDragDrop;

    public event EventHandler<DragDropEventArgs>? OnDragOver;

    public event EventHandler<DragDropEventArgs>? OnDragLeave;

    [DispId(9)]
    public void HandleDragOver(object? argDragDropInfo)
    {
        // The as-cast never throws. An object of another type simply arrives as a null
        // DragDropObject.
        this.OnDragOver?.Invoke(this, new DragDropEventArgs { DragDropObject = argDragDropInfo as IDragDropObject });
    }

    [DispId(10)]
    public void HandleDragDrop(object? argDragDropInfo)
    {
        this.OnDragDrop?.Invoke(this, new DragDropEventArgs { DragDropObject = argDragDropInfo as IDragDropObject });
    }

    [DispId(11)]
    public void HandleDragEnter(object? argDragDropInfo)
    {
        this.OnDragEnter?.Invoke(this, new DragDropEventArgs { DragDropObject = argDragDropInfo as IDragDropObject });
    }

    [DispId(12)]
    public void HandleDragLeave(object? argDragDropInfo)
    {
        this.OnDragLeave?.Invoke(this, new DragDropEventArgs { DragDropObject = argDragDropInfo as IDragDropObject });
    }

    [DispId(13)]
    public bool HandleKeyPress(object? argDragDropInfo, int argKey, ITransportSet? argShift)
    {
        // Reports true for every key and shift state without raising any event.
        return true;
    }

    [DispId(2510)]
    public void HandleDragPaint(object? argDragDropInfo, TMsg argMsg)
    {
    }

    /// <summary>
    /// Adds "DragDropTarget" to the service names the base class accepts.
    /// </summary>
    protected override bool SupportsServiceImpl(string argServiceName) =>
        base.SupportsServiceImpl(argServiceName) || argServiceName == "DragDropTarget";
}
