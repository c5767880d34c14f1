using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces;

/// <summary>
/// A comment object the host's editor carries while the user edits it (a drawing item being
/// placed), with the editor's command executor.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICommentCarrier
{
    ICommentCarrierCommandExecutor GetCommandExecutor();
    void SetCommandExecutor(ICommentCarrierCommandExecutor value);
}

/// <summary>The editor's commands on a carried comment object, by number.</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICommentCarrierCommandExecutor
{
    [return: MarshalAs(UnmanagedType.I1)]
    bool CanExecuteCommand(int commandId, [MarshalAs(UnmanagedType.IUnknown)] object parameter);
    void ExecuteCommand(int commandId, [MarshalAs(UnmanagedType.IUnknown)] object parameter);
}

/// <summary>A carried drawing item's colour and line size.</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICommentDrawingItemCarrier : ICommentCarrier
{
    uint GetColor();
    void SetColor(uint value);
    TDrawingLineSize GetLineSize();
    void SetLineSize(TDrawingLineSize value);
}

/// <summary>A carried polyline drawing item.</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICommentPolylineDrawingItemCarrier : ICommentDrawingItemCarrier
{
}

/// <summary>A comment object whose properties the interactive properties panel shows (its data object).</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IIppSupportingCommentObject
{
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object GetDataObject();
}
