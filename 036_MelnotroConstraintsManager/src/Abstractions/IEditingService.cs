/*
 * Declares the editing surface for a constraint document: transactional wrappers, property setters
 * addressed by lambda expressions, actions deferred to commit, editor lookup and creation, and the
 * contexts and services behind them. Only signatures are declared here, so any call order or
 * transaction rules come from the implementations.
 */
using System;
using System.Linq.Expressions;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Interfaces;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.ConstraintsManager.Abstractions;

/// <summary>
/// Provides operations for updating objects in a document the project contains.
/// </summary>
public interface IEditingService
{
    /// <summary>
    /// Two overloads: the Action form returns nothing, while the Func&lt;bool&gt; form passes the
    /// delegate's bool through as its own result.
    /// </summary>
    void DoInTransaction(Action action);
    bool DoInTransaction(Func<bool> action);

    /// <summary>
    /// The expression picks the property of obj to set, and the result is a bool; the optional tag
    /// is passed along with the change.
    /// </summary>
    bool SetProperty<T, TProperty>(T obj, TProperty value, Expression<Func<T, TProperty>> expression, OperationTag tag = null)
        where T : class;

    /// <summary>
    /// Takes the same arguments as SetProperty except the tag, which it lacks.
    /// </summary>
    bool SetWeakProperty<T, TProperty>(T obj, TProperty value, Expression<Func<T, TProperty>> expression)
        where T : class;

    /// <summary>
    /// The rollback action is optional and defaults to null.
    /// </summary>
    void ExecuteWeakAction<T>(T obj, Action<T> executeAction, Action<T> rollbackAction = null)
        where T : class;

    /// <summary>
    /// The single-action overload has no rollback; the second overload below adds one.
    /// </summary>
    void ExecuteOnCommit<T>(T target, Action<T> action) where T : class;
    void ExecuteOnCommit<T>(T target, Action<T> executeAction, Action<T> rollbackAction) where T : class;
    /// <summary>
    /// These four methods, together with CurrentTransactionKind, expose transaction control
    /// directly, as an alternative to the DoInTransaction wrappers.
    /// </summary>
    void BeginTransaction();
    void CommitTransaction();
    void RollbackTransaction();
    void CheckTransaction();
    TransactionKind CurrentTransactionKind { get; }
    IConstraintDocument Document { get; }
    IDocumentContext DocumentContext { get; }
    ICommandContext CommandContext { get; }
    IPropertyCommandService PropertyCommandService { get; }
    IPropertyAccessorProvider PropertyAccessorProvider { get; }

    IEditor GetEditor<T>() where T : class;

    /// <summary>
    /// Creates <see cref="IEditor{T}"/> for the instance of <typeparamref name="T"/> and sets current context to the context of created <see cref="IEditor{T}"/>
    /// </summary>
    /// <typeparam name="T">Editing object type</typeparam>
    IEditor CreateEditor<T>() where T : class;

    /// <summary>
    /// The caller supplies the factory that builds the editor from obj, and the result must derive
    /// from BaseEditor.
    /// </summary>
    TEditor GetIndependentEditor<TObject, TEditor>(TObject obj, Func<TObject, TEditor> editorConstructor) where TEditor : BaseEditor;

    ConstraintDocumentEditor ConstraintDocumentEditor { get; }
    ConstraintDataEditor ConstraintDataEditor { get; }
}
