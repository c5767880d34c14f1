/*
 * Binds a constraint document to its command context and builds the property accessor, validation
 * and property-command services, the accessor provider first because both other services take it.
 * Transaction calls are delegated to the document's command context. Editors are built per generic
 * type by CreateEditor and cached once per type by GetEditor, which SetProperty and the
 * specialized editor properties go through. Editors tied to individual objects are kept under weak
 * references and rebuilt when collected.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Editing.RuleEditing;
using Melnotro.ConstraintsManager.Editing.RuleEditing.RuleChildEditing;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Implementation.Document;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.Routing;
using Melnotro.ConstraintsManager.Messaging;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using Melnotro.Infrastructure.Interfaces;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Validators;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Melnotro.ConstraintsManager.Editing;

public class EditingService : IEditingService
{
    /// <summary>
    /// Keyed by the compile-time T passed to GetEditor, not by the runtime type of the edited
    /// object, so one object can reach different editors through different type arguments.
    /// </summary>
    private readonly Dictionary<Type, IEditor> editors = new();
    /// <summary>
    /// Keys are held strongly and values weakly; entries are not removed here, and a dead reference
    /// is refilled by GetIndependentEditor.
    /// </summary>
    private readonly Dictionary<object, WeakReference<BaseEditor>> independentEditors = new();

    public EditingService(IConstraintDocument document)
    {
        Document = document;
        PropertyAccessorProvider = new PropertyAccessorProvider();
        ValidationService = new ValidationService(PropertyAccessorProvider);
        // Validation must be initialized before PropertyCommandService is built, since that
        // service receives it.
        ValidationService.Initialize(new ValidationServiceInitializer());
        PropertyCommandService = new PropertyCommandService(PropertyAccessorProvider, ValidationService);
    }

    public IConstraintDocument Document { get; }

    public IDocumentContext DocumentContext => Document.DocumentContext;

    /// <summary>
    /// Resolved through Document on every access rather than cached, so it follows whatever command
    /// context the document exposes.
    /// </summary>
    public ICommandContext CommandContext => DocumentContext.CommandContext;

    public IPropertyAccessorProvider PropertyAccessorProvider { get; }

    public IPropertyCommandService PropertyCommandService { get; }

    public IValidationService ValidationService { get; }

    public void BeginTransaction()
    {
        CommandContext.BeginTransaction();
    }

    public void CommitTransaction()
    {
        CommandContext.CommitTransaction();
    }

    public void RollbackTransaction()
    {
        CommandContext.RollbackTransaction();
    }

    public void CheckTransaction()
    {
        // Only checks that some transaction is open; the kind is available separately through
        // CurrentTransactionKind.
        if (!CommandContext.InTransaction)
            throw new Exception("Transaction is not started.");
    }

    public TransactionKind CurrentTransactionKind => CommandContext.TransactionKind;

    public void DoInTransaction(Action action)
    {
        CommandHelper.DoInTransaction(CommandContext, action);
    }

    public bool DoInTransaction(Func<bool> action)
    {
        return CommandHelper.DoInTransaction(CommandContext, action);
    }

    public bool SetProperty<T, TProperty>(T obj, TProperty value, Expression<Func<T, TProperty>> expression, OperationTag tag = null) where T : class
    {
        // The first call for a given T creates and caches that type's editor, so later calls reuse
        // it.
        return GetEditor<T>().SetProperty(obj, value, expression, tag);
    }

    public bool SetWeakProperty<T, TProperty>(T obj, TProperty value, Expression<Func<T, TProperty>> expression) where T : class
    {
        PropertyAccessor<T, TProperty> accessor = PropertyAccessorProvider.GetAccessor(expression);
        // Equal values issue no command and return false, keeping the undo history free of no-op
        // changes.
        if (accessor.PropertyEquals(obj, value))
            return false;

        // The old value is captured before executing so the rollback delegate can restore it; e.g.
        // setting 5 over 3 runs SetValue(5) and rolls back with SetValue(3).
        TProperty oldValue = accessor.GetValue(obj);
        ExecuteWeakAction(obj, o => accessor.SetValue(o, value), o => accessor.SetValue(o, oldValue));
        return true;
    }

    public void ExecuteWeakAction<T>(T obj, Action<T> executeAction, Action<T> rollbackAction = null) where T : class
    {
        // rollbackAction may be null, in which case nothing is supplied for undo.
        CommandContext.Execute(new SimpleWeakCommand<T>(obj, executeAction, rollbackAction));
    }

    public void ExecuteOnCommit<T>(T target, Action<T> action) where T : class
    {
        ExecuteOnCommit(target, action, null);
    }

    public void ExecuteOnCommit<T>(T target, Action<T> executeAction, Action<T> rollbackAction) where T : class
    {
        // Both actions are wrapped in an AfterCommitCommand and executed through the command
        // context like any other command.
        CommandContext.Execute(new AfterCommitCommand<T>(target, executeAction, rollbackAction));
    }

    #region Specialized editors

    /// <summary>
    /// The cast holds because CreateEditor returns a ConstraintDocumentEditor for any
    /// ConstraintDocument type.
    /// </summary>
    public ConstraintDocumentEditor ConstraintDocumentEditor => (ConstraintDocumentEditor) GetEditor<ConstraintDocument>();

    public ConstraintDataEditor ConstraintDataEditor => (ConstraintDataEditor) GetEditor<ConstraintData>();

    #endregion

    /// <summary>
    /// Checks run in order and the first match wins, so subtypes must come before their base types:
    /// ClearanceData derives from BinaryRuleData, so a ClearanceData gets ClearanceEditor rather
    /// than the generic BinaryRuleEditor. Types matching no check get a plain Editor&lt;T&gt;.
    /// </summary>
    public IEditor CreateEditor<T>() where T : class
    {
        Type type = typeof(T);
        if (typeof(ConstraintDocument).IsAssignableFrom(type))
            return new ConstraintDocumentEditor(this);
        if (typeof(ConstraintData).IsAssignableFrom(type))
            return new ConstraintDataEditor(this);
        if (typeof(WidthData).IsAssignableFrom(type))
            return new WidthEditor(this);
        if (typeof(DiffPairsRoutingData).IsAssignableFrom(type))
            return new DiffPairsRoutingEditor(this);
        if (typeof(ClearanceData).IsAssignableFrom(type))
            return new ClearanceEditor(this);
        if (typeof(BinaryRuleData).IsAssignableFrom(type))
            return new BinaryRuleEditor<BinaryRuleData>(this);
        if (typeof(BaseRuleData).IsAssignableFrom(type))
            return new RuleEditor<BaseRuleData>(this);
        if (typeof(ClearanceByTypeData).IsAssignableFrom(type))
            return new ClearanceByTypeEditor(this);
        if (typeof(PolygonConnectStyleByTypeData).IsAssignableFrom(type))
            return new PolygonConnectStyleByTypeEditor(this);
        if (typeof(PowerPlaneConnectStyleByTypeData).IsAssignableFrom(type))
            return new PowerPlaneConnectStyleByTypeEditor(this);
        if (typeof(RoutingByLayerData).IsAssignableFrom(type))
            return new RoutingByLayerEditor(this);
        if (typeof(DiffPairsRoutingByLayerData).IsAssignableFrom(type))
            return new DiffPairsRoutingByLayerEditor(this);
        if (typeof(RoutingViasTemplateData).IsAssignableFrom(type))
            return new RoutingViasTemplateEditor(this);
        if (typeof(WidthByLayerData).IsAssignableFrom(type))
            return new WidthByLayerEditor(this);
        return new Editor<T>(this);
    }
    
    /// <summary>
    /// Creation is lazy: an editor is built only on the first request for a type, then the same
    /// instance is returned.
    /// </summary>
    public IEditor GetEditor<T>() where T : class
    {
        Type type = typeof(T);
        if (!this.editors.TryGetValue(type, out IEditor editor))
        {
            editor = CreateEditor<T>();
            editors.Add(type, editor);
        }
        return editor;
    }

    /// <summary>
    /// Three cases: a live editor is returned as is; a collected one is rebuilt and stored into the
    /// existing reference; an unknown object gets a new editor and entry. The casts to TEditor
    /// require callers to ask for the same editor type for a given object, or they throw
    /// InvalidCastException; a null obj throws from the dictionary.
    /// </summary>
    public TEditor GetIndependentEditor<TObject, TEditor>(TObject obj, Func<TObject, TEditor> editorConstructor) where TEditor: BaseEditor
    {
        if (independentEditors.TryGetValue(obj, out WeakReference<BaseEditor> reference))
        {
            if (reference.TryGetTarget(out BaseEditor editor))
                return (TEditor) editor;

            editor = (BaseEditor) editorConstructor(obj);
            reference.SetTarget(editor);
            return (TEditor) editor;
        }

        TEditor result = editorConstructor(obj);
        independentEditors.Add(obj, new WeakReference<BaseEditor>(result));
        return result;
    }
}
