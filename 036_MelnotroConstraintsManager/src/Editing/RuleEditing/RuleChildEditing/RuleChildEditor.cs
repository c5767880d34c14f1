using System;
using System.Linq.Expressions;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.ConstraintsManager.Editing.RuleEditing.RuleChildEditing;

/// <summary>
/// Represents an editor for rule child data
/// </summary>
/// <typeparam name="T">The type of the rule child data</typeparam>
public abstract class RuleChildEditor<T> : Editor<T> where T : RuleChildData
{
    public RuleChildEditor(Abstractions.IEditingService editingService) : base(editingService)
    {
    }

    /// <summary>
    /// Called only after a successful change. Implementations must pass updateRelatedObjects: false
    /// when copying, or the copies would propagate again.
    /// </summary>
    protected abstract void UpdateRelatedObjects<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression) where TObject : class;

    protected bool SetProperty<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression, OperationTag tag, bool updateRelatedObjects) where TObject : class
    {
        // The transaction makes the edit and its copies roll back together if any copy throws.
        return EditingService.DoInTransaction(() =>
        {
            bool updated = base.SetProperty(obj, value, expression, tag);

            if (updated && updateRelatedObjects)
            {
                UpdateRelatedObjects(obj, value, expression);
            }

            return updated;
        });
    }

    #region Overrides of Editor<T>

    /// <summary>
    /// Sets a property of the specified object to the specified value and updates the related objects
    /// </summary>
    /// <typeparam name="TProperty">The type of the property</typeparam>
    /// <param name="obj">The object to update</param>
    /// <param name="value">The value the property is to be set to</param>
    /// <param name="expression">An expression to select the property</param>
    /// <returns>True if the property was updated</returns>
    public override bool SetProperty<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression, OperationTag tag = null)
    {
        // Public edits always propagate. Only the copies made internally turn propagation off.
        return SetProperty(obj, value, expression, tag, updateRelatedObjects: true);
    }

    #endregion
}
