/*
 * Editable copy of an expression scope's Name and Expression, kept in local fields so edits can be
 * staged and then applied or dropped. A document listener copies source changes into the fields.
 * ApplyChanges writes both fields back in one transaction through a lazily fetched editor, and
 * RevertChanges reloads them from the source. IsDirty compares source and local values through one
 * state object per property. Two instances are equal when they wrap the same source, whatever text
 * they have staged.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.ConstraintsManager.Infrastructure.Models;
using Melnotro.Infrastructure.Commands.Messages;

namespace Melnotro.ConstraintsManager.UI.Models.Advanced
{
    public class AdvancedScopeExpressionModel : EntityModel
    {
        /// <summary>
        /// One entry per tracked property, each built from a getter for the source value and a
        /// getter for the local value. IsDirty is true when any entry reports IsChanged.
        /// </summary>
        private Dictionary<string, Implementation.StateObject> ModelStates { get; } = new();

        public AdvancedScopeExpressionModel(IExpressionScopeData source, IEditingService editingService)
        {
            EditingService = editingService;
            Source = source;
            name = source.Name;
            expression = source.Expression;
            SubscribeOnSourceChangedEvents();
            ModelStates.Add(nameof(Name),
                new Implementation.StateObject<string>(() => source.Name, () => Name));
            ModelStates.Add(nameof(Expression),
                new Implementation.StateObject<string>(() => source.Expression, () => Expression));
        }
        
        private IEditingService EditingService { get; }
        
        private IEditor editor;
        /// <summary>
        /// Fetched from the editing service on first use and reused after that.
        /// </summary>
        private IEditor Editor => editor ??= EditingService.GetEditor<IExpressionScopeData>();

        private IExpressionScopeData Source { get; }

        public IExpressionScopeData Data => Source;

        private void SubscribeOnSourceChangedEvents()
        {
            EditingService.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, Source, SourceChangedHandler);
        }

        /// <summary>
        /// Source changes go through the public setters, so they raise change notifications like
        /// user edits and overwrite any staged value for that property.
        /// </summary>
        private void SourceChangedHandler(IObjectPropertiesChangeMessage message)
        {
            IExpressionScopeData ChangedObject() => (IExpressionScopeData)message.Object;
            if (message.IsPropertyChanged(nameof(Name)))
                Name = ChangedObject().Name;
            if (message.IsPropertyChanged(nameof(Expression)))
                Expression = ChangedObject().Expression;
        }

        /// <summary>
        /// Default takes precedence over usage, so a default scope is grouped as "Default" even
        /// when Used is false.
        /// </summary>
        public string Group
        {
            get {
                if (IsDefault)
                    return "Default";
                if (!Used)
                    return "Not Used";
                return "Used";
            }
        }
        
        private string name;

        public string Name
        {
            get => name;
            set => Set(ref name, value);
        }

        private string expression;

        public string Expression
        {
            get => expression;
            set => Set(ref expression, value);
        }

        private bool used;

        public bool Used
        {
            get => used;
            // Group depends on Used, so Group's change notification is raised alongside it.
            set => this.SetAndRun(ref used, value, () => OnPropertyChanged(nameof(Group)));
        }

        /// <summary>
        /// Equal values are ignored using EqualityComparer&lt;T&gt;.Default. Otherwise it raises
        /// PropertyChanging, assigns the field, runs the optional action, then raises
        /// PropertyChanged, with the property name supplied by CallerMemberName.
        /// </summary>
        protected void Set<T>(ref T field, T value, System.Action modifiedAction = null, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                OnPropertyChanging(propertyName);
                field = value;
                modifiedAction?.Invoke();
                OnPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Pulls the current source values into the local fields through the setters, leaving the
        /// state objects as they are.
        /// </summary>
        public void SynchronizeChanges()
        {
            Name = Source.Name;
            Expression = Source.Expression;
        }

        /// <summary>
        /// Writes the fields rather than the properties, with both writes grouped in a single
        /// transaction.
        /// </summary>
        public void ApplyChanges()
        {
            EditingService.DoInTransaction(() =>
            {
                Editor.SetProperty(Source, name, obj => obj.Name);
                Editor.SetProperty(Source, expression, obj => obj.Expression);
            });
        }

        public void RevertChanges()
        {
            // The states are rebuilt so IsDirty keeps tracking later edits.
            ModelStates.Clear();
            ModelStates.Add(nameof(Name),
                new Implementation.StateObject<string>(() => Source.Name, () => Name));
            ModelStates.Add(nameof(Expression),
                new Implementation.StateObject<string>(() => Source.Expression, () => Expression));
            // Resetting goes through the setters, so bindings see the reverted values.
            Name = Source.Name;
            Expression = Source.Expression;
        }

        public bool IsDirty => ModelStates.Any(x => x.Value.IsChanged);
        
        public bool IsDefault => Source.IsDefault;

        public bool IsContextDependent => Source.IsContextDependent;

        public bool IsNamedExpression => Source.IsNamedExpression;

        public override string ToString() => Name;

        public override bool Equals(object obj) => Equals(obj as AdvancedScopeExpressionModel);

        private bool Equals(AdvancedScopeExpressionModel other)
        {
            if (other == null)
                return false;

            return Equals(Source, other.Source);
        }

        /// <summary>
        /// Hashes the same source that Equals compares, using 0 when the source is null.
        /// </summary>
        public override int GetHashCode() => Source?.GetHashCode() ?? 0;
    }
}
