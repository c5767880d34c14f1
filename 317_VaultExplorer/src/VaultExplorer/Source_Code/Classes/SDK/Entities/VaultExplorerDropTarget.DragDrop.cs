namespace VaultExplorer.Source_Code.Classes.SDK.Entities;

using RT_DragDrop;
using rt_basic;

/// <summary>
/// The drop target as the host declares it (the other half of the class, whose members take
/// another version's untyped arguments): each call handed to the member of its name.
/// </summary>
public partial class VaultExplorerDropTarget
{
    void IDragDropTarget.HandleDragOver(IDragDropObject argDragDropInfo) => HandleDragOver(argDragDropInfo);

    void IDragDropTarget.HandleDragDrop(IDragDropObject argDragDropInfo) => HandleDragDrop(argDragDropInfo);

    void IDragDropTarget.HandleDragEnter(IDragDropObject argDragDropInfo) => HandleDragEnter(argDragDropInfo);

    void IDragDropTarget.HandleDragLeave(IDragDropObject argDragDropInfo) => HandleDragLeave(argDragDropInfo);

    bool IDragDropTarget.HandleKeyPress(IDragDropObject argDragDropInfo, int argKey, TShiftState argShift) => HandleKeyPress(argDragDropInfo, argKey, null);

    void IDragDropTarget.HandleDragPaint(IDragDropObject argDragDropInfo, TMsg argMsg) => HandleDragPaint(argDragDropInfo, argMsg);
}
