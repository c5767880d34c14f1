using System;
using System.Linq.Expressions;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Interfaces;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.ConstraintsManager.Editing;

/// <summary>
/// Base of the editors: sets a property through an undoable property command in the document's
/// command context, then lets the editor update the objects that follow the changed one.
/// </summary>
public abstract class BaseEditor : IEditor
{
    protected BaseEditor(IEditingService editingService)
    {
        EditingService = editingService;
    }

    public IEditingService EditingService { get; }

    public IDocumentContext DocumentContext => EditingService.DocumentContext;

    protected IConstraintDocument Document => EditingService.Document;

    protected ICommandContext CommandContext => EditingService.CommandContext;

    protected IPropertyAccessorProvider PropertyAccessorProvider => EditingService.PropertyAccessorProvider;

    /// <summary>
    /// Returns false, recording nothing, when the property already holds the value.
    /// </summary>
    public virtual bool SetProperty<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression, OperationTag tag = null)
        where TObject : class
    {
        return EditingService.DoInTransaction(() =>
        {
            if (!EditingService.PropertyCommandService.SetProperty(obj, value, expression, CommandContext, tag))
                return false;

            UpdateRelatedObjects(obj, value, expression);
            return true;
        });
    }

    public virtual bool IsPropertyEqualsTo<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression)
        where TObject : class
    {
        return PropertyAccessorProvider.GetAccessor(expression).PropertyEquals(obj, value);
    }

    protected virtual void UpdateRelatedObjects<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression)
        where TObject : class
    {
    }
}
