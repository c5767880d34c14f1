/*
 * Data objects that expose a comment drawing item's color and line size to the interactive
 * property system. Reads and writes go through the wrapped carrier, and remove, undo and redo
 * requests go to the carrier's command executor. The base class places each object in the
 * documentation domain, and the polyline subclass supplies its object id.
 */
using System;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.DataModel;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.IppIntegration;

internal abstract class BaseCommentsDataObject<T> : BaseDataObject
{
    public BaseCommentsDataObject(T parentObject) : base() => ParentObject = parentObject;

    public override DataObjectDomain GetDomain() => DataObjectDomain.Documentation;

    protected T ParentObject { get; }
}

internal abstract class CommentDrawingItemDataObject<T> : BaseCommentsDataObject<T> where T : ICommentDrawingItemCarrier
{
    public CommentDrawingItemDataObject(T parentObject) : base(parentObject)
    { }

    public uint Color
    {
        get => ParentObject.GetColor();
        set => ParentObject.SetColor(value);
    }

    public TDrawingLineSize LineSize
    {
        get => ParentObject.GetLineSize();
        set => ParentObject.SetLineSize(value);

    }

    /// <summary>
    /// Null when there is no parent object or the carrier returns no executor. In that case every
    /// Can method yields false and every action does nothing.
    /// </summary>
    protected ICommentCarrierCommandExecutor CommandExecutor => ParentObject?.GetCommandExecutor();

    /// <summary>
    /// Each check and its matching action pass the same command code and no argument, so
    /// availability and execution refer to the same command.
    /// </summary>
    public Boolean CanRemoveDrawingItems() => CommandExecutor?.CanExecuteCommand(1, null) ?? false;

    public void RemoveDrawingItems() => CommandExecutor?.ExecuteCommand(1, null);

    public Boolean CanUndo() => CommandExecutor?.CanExecuteCommand(2, null) ?? false;

    public void Undo() => CommandExecutor?.ExecuteCommand(2, null);

    public Boolean CanRedo() => CommandExecutor?.CanExecuteCommand(3, null) ?? false;

    public void Redo() => CommandExecutor?.ExecuteCommand(3, null);
}

internal class CommentPolylineDrawingItemDataObject : CommentDrawingItemDataObject<ICommentPolylineDrawingItemCarrier>
{
    public CommentPolylineDrawingItemDataObject(ICommentPolylineDrawingItemCarrier parentObject) : base(parentObject)
    { }

    public override Int32 ObjectId => 1;
}
