/*
 * Presents one RoutingByLayerData record as a bindable model whose reads pass straight through to
 * the record. The constructor registers a listener with the document context for property-change
 * messages on that record, and Dispose removes it, so every instance must be disposed to drop the
 * listener. Each incoming message is turned into one property-changed notification per changed
 * property name. Writes to IsEnabled first raise PropertyChangingEvent, where handlers may cancel
 * or attach actions. If the write is not cancelled, those actions and the editor's SetProperty
 * call run together in one editing transaction.
 */
namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using Melnotro.ConstraintsManager.Abstractions;
    using Melnotro.ConstraintsManager.Abstractions.DataModel;
    using Melnotro.ConstraintsManager.Editing;
    using Melnotro.ConstraintsManager.Implementation.Rules;
    using Melnotro.ConstraintsManager.Infrastructure;
    using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
    using Melnotro.ConstraintsManager.Infrastructure.Models;
    using Melnotro.Infrastructure.Commands.Implementation;
    using Melnotro.Infrastructure.Commands.Messages;


    public class RoutingByLayer : EntityModel, IDisposable
    {
        private readonly RoutingByLayerData source;
        private readonly IEditingService editingService;
        /// <summary>
        /// Stays null until the first write, when the Editor property fetches and caches it.
        /// </summary>
        private IEditor editor;

        public RoutingByLayer(RoutingByLayerData source, IEditingService editingService)
        {
            this.editingService = editingService;
            this.source = source;
            SubscribeOnSourceChangeEvents();
        }

        public void Dispose()
        {
            UnsubscribeFromSourceChangeEvents();
        }

        private void SubscribeOnSourceChangeEvents()
        {
            // The listener is keyed by this model, the source record and the handler, so
            // RemoveListener must be called with the same three arguments.
            editingService.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, source, SourceChangeHandler);
        }

        private void UnsubscribeFromSourceChangeEvents()
        {
            editingService.DocumentContext.RemoveListener<IObjectPropertiesChangeMessage>(this, source, SourceChangeHandler);
        }

        private void SourceChangeHandler(IObjectPropertiesChangeMessage message)
        {
            // Property names are forwarded as they appear in the message, so they must match this
            // model's pass-through property names for bindings to refresh.
            IEnumerable<string> changedProps = ObjectPropertiesChangeMessageHelper.GetChangedProperties(message);
            foreach (string property in changedProps)
            {
                RaisePropertyChanged(property);
            }
        }
        #region Source Properties

        public int Order => source.Order;
        public uint Identity => source.Identity;
        public string Name => source.Name;

        public bool IsEnabled
        {
            get => source.IsEnabled;
            set
            {
                // An unchanged value returns early, so no changing event, transaction or editor
                // call happens.
                if (source.IsEnabled != value)
                {
                    SetSourceProperty(value, obj => obj.IsEnabled);
                }
            }
        }


        #endregion


        #region Change Event Handlers


        public event EventHandler<PropertyChangingEventArgsEx> PropertyChangingEvent;

        /// <summary>
        /// Returns false when any handler set Cancel; the actions that handlers added to the args
        /// are handed back for the caller to run.
        /// </summary>
        bool RaisePropertyChanging(string propertyName, object newValue, out IEnumerable<Action> changingActions)
        {
            var args = new PropertyChangingEventArgsEx(new PropertyChanging(propertyName, newValue));
            PropertyChangingEvent?.Invoke(this, args);
            changingActions = args.Actions;
            return !args.Cancel;
        }

        /// <summary>
        /// Resolved from the editing service on first use, then reused for all later writes.
        /// </summary>
        private IEditor Editor => editor ??= editingService.GetEditor<RoutingByLayerData>();

        /// <summary>
        /// propertyName is filled in from the calling member, so a call from the IsEnabled setter
        /// reports "IsEnabled".
        /// </summary>
        private void SetSourceProperty<TProperty>(TProperty value, Expression<Func<RoutingByLayerData, TProperty>> expression, [CallerMemberName] string propertyName = null)
        {
            if (!RaisePropertyChanging(propertyName, value, out var changingActions))
            {
                return;
            }

            // The changing actions run before the editor write inside the same transaction, so
            // they commit or roll back together with it.
            editingService.DoInTransaction(() =>
            {
                foreach (var changingAction in changingActions)
                {
                    changingAction();
                }

                Editor.SetProperty(source, value, expression, null);
            });
        }

        #endregion
    }
}
