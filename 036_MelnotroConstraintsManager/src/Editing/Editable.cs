/*
 * Supplies the generic editor that EditingService falls back on when no specialized editor matches
 * a type, plus the initializer EditingService passes to its ValidationService. The editor's
 * add/remove helper wraps the change in an AddOrRemoveCommand and runs it through the command
 * context, like other edits.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Validators;
using System;
using System.Linq.Expressions;

namespace Melnotro.ConstraintsManager.Editing;

public class Editor<T> : BaseEditor where T : class
{
    public Editor(IEditingService editingService) : base(editingService)
    {
    }

    protected T? EditingObject<TObject>(TObject obj) where TObject : class
    {
        // Returns null when obj is not a T, so callers can pass any object and test the result.
        return obj as T;
    }

    #region Actions Performing

    protected void AddOrRemoveItem<TItem>(T container, TItem item, AddOrRemoveOperation operation, Action<T, TItem> addAction, Action<T, TItem> removeAction, string propertyName, OperationTag? tag = null)
    {
        // The command takes both delegates plus the operation, so it can apply one and undo with
        // the other.
        ICommand command = new AddOrRemoveCommand<T, TItem>(container, item, operation, addAction, removeAction, propertyName, tag);
        CommandContext.Execute(command);
    }
    #endregion
}

public class ValidationServiceInitializer : ValidationServiceInitializerBase
{
    public ValidationServiceInitializer()
    {
    }

    public override void Run(ValidationService validationService, IPropertyAccessorProvider propertyAccessorProvider)
    {
    }
}
