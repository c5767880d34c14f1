using System;
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing;

/// <summary>
/// The root of the drawing item editors: keeps the editing data from the start of an edit and
/// reports its end; the commands an edit makes are built and executed in the edited document.
/// </summary>
public abstract class DrawingItemEditorBase : IDrawingItemEditor
{
    /// <summary>
    /// Set by MEF composition.
    /// </summary>
    [Import]
    protected IComponentCompositionService ComponentCompositionService { get; set; }

    [Import]
    protected IPropertyCommandService PropertyCommandService { get; set; }

    public virtual int Priority => 0;

    public DrawingDocumentEditingData EditingData { get; protected set; }

    public event EventHandler<DrawingItemEditingEndedEventArgs> EditEnded;

    public virtual bool CanEdit(DrawingDocumentEditingData data)
    {
        return true;
    }

    public virtual void OnBeginEdit(DrawingDocumentEditingData data)
    {
        this.EditingData = data;
    }

    public virtual void OnEndEdit(bool cancel)
    {
        this.EditEnded?.Invoke(this, new DrawingItemEditingEndedEventArgs(cancel));
    }

    /// <summary>
    /// The edited items are no longer shown selected.
    /// </summary>
    protected void UnselectItems()
    {
        foreach (var itemData in this.EditingData.EditingItems)
        {
            itemData.Item.IsSelected = false;
        }
    }

    /// <summary>
    /// Builds the edit's commands in the edited document and executes them there as one command.
    /// </summary>
    protected void ExecuteInCurrentContext(Action<CommandBuilder, bool> createCommands, bool cancel)
    {
        var commandBuilder = new CommandBuilder(this.EditingData.Document);
        this.ComponentCompositionService.SatisfyImportsOnce(commandBuilder);

        createCommands(commandBuilder, cancel);

        this.EditingData.Document.CommandContext.Execute(commandBuilder.ToMultiCommand());
    }
}
