/*
 * View model for the "Freehand Drawing" property panel. It reads and writes Color and LineSize on
 * the bound data objects by property name, and offers delete, undo and redo commands that act only
 * on the first bound data object. After each command and on reload, all three commands re-query
 * their availability, so the UI reflects the carrier's current state.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Designer.InteractiveProperties.Views;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.IppIntegration;

public class CommentPolylineDrawingItemViewModel : StrictlyTypedViewModel
{
    public override Type DataObjectType => typeof(CommentPolylineDrawingItemDataObject);

    [ViewGeneratorIgnore]
    public override String DataObjectTypeDisplayName => "Freehand Drawing";

    [ViewGeneratorIgnore]
    public override String DefaultFocusedPropertyName => nameof(LineSize);

    public UInt32 Color
    {
        // With no bound data objects the getter returns 0 instead of casting a missing value.
        get => DataObjectsInternal != null ? (UInt32)GetDataObjectPropertyValue(nameof(Color)) : default;
        set
        {
            SetDataObjectPropertyValue(nameof(Color), value);
            OnPropertyChanged(nameof(Color));
        }
    }

    public TDrawingLineSize LineSize
    {
        get => DataObjectsInternal != null ? (TDrawingLineSize)GetDataObjectPropertyValue(nameof(LineSize)) : default;
        set
        {
            SetDataObjectPropertyValue(nameof(LineSize), value);
            OnPropertyChanged(nameof(LineSize));
        }
    }

    /// <summary>
    /// If the first bound object is not a polyline data object this is null, so the commands become
    /// disabled and their actions do nothing.
    /// </summary>
    CommentPolylineDrawingItemDataObject DataObject => DataObjectsInternal?.FirstOrDefault() as
                                                       CommentPolylineDrawingItemDataObject;

    protected override void OnReload()
    {
        base.OnReload();

        // A reload may bind a different object, so command availability is recomputed after the
        // base reload.
        RaiseCanExecuteChanged();
    }

    void RaiseCanExecuteChanged()
    {
        this.DeleteDrawingCommand.RaiseCanExecuteChanged();
        this.UndoAddLineCommand.RaiseCanExecuteChanged();
        this.RedoAddLineCommand.RaiseCanExecuteChanged();
    }

    RelayCommand<Object> deleteDrawingCommand;

    /// <summary>
    /// The command is created on first access and then reused, so handlers attached to it stay
    /// valid.
    /// </summary>
    public RelayCommand<Object> DeleteDrawingCommand =>
        this.deleteDrawingCommand ??= new RelayCommand<Object>(DeleteDrawing, CanDeleteDrawing);

    void DeleteDrawing(Object obj)
    {
        DataObject?.RemoveDrawingItems();
        // Removing drawings also changes what undo and redo can do, so all three commands are
        // refreshed, not only delete.
        RaiseCanExecuteChanged();
    }

    Boolean CanDeleteDrawing(Object obj) => DataObject?.CanRemoveDrawingItems() ?? false;

    RelayCommand<Object> undoAddLineCommand;

    public RelayCommand<Object> UndoAddLineCommand =>
        this.undoAddLineCommand ??= new RelayCommand<Object>(UndoAddLine, CanUndoAddLine);

    void UndoAddLine(Object obj)
    {
        DataObject?.Undo();
        RaiseCanExecuteChanged();
    }

    bool CanUndoAddLine(Object obj) => DataObject?.CanUndo() ?? false;

    RelayCommand<Object> redoAddLineCommand;

    public RelayCommand<Object> RedoAddLineCommand =>
        this.redoAddLineCommand ??= new RelayCommand<Object>(RedoAddLine, CanRedoAddLine);

    void RedoAddLine(Object obj)
    {
        DataObject?.Redo();
        RaiseCanExecuteChanged();
    }

    Boolean CanRedoAddLine(Object obj) => DataObject?.CanRedo() ?? false;
}
