/*
 * Wraps a RoutingViasTemplateData object as a UI model. Reads pass straight through to the source.
 * The one writable property, IsEnabled, is written through an editor from the editing service and
 * then runs the caller's callback. While the model is alive it listens on the document context for
 * property-change messages about the source and re-raises each changed name as its own
 * notification. Dispose removes that listener.
 */
using System;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.Infrastructure.Commands.Messages;
using Melnotro.ConstraintsManager.Implementation.Rules.Routing;
using Melnotro.ConstraintsManager.Infrastructure.Models;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    public class RoutingViasTemplate : EntityModel, IDisposable
    {
        private readonly RoutingViasTemplateData source;
        private readonly IEditingService editingService;
        private readonly Action callback;

        public RoutingViasTemplate(RoutingViasTemplateData source, IEditingService editingService, Action callback)
        {
            this.editingService = editingService;
            this.source = source;
            this.callback = callback;

            // The listener is registered at construction, so every instance stays registered until
            // Dispose runs.
            SubscribeOnSourceChangeEvents();
        }

        public void Dispose()
        {
            UnsubscribeFromSourceChangeEvents();
        }

        void SubscribeOnSourceChangeEvents()
        {
            editingService.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, source, SourceChangeHandler);
        }

        void UnsubscribeFromSourceChangeEvents()
        {
            editingService.DocumentContext.RemoveListener<IObjectPropertiesChangeMessage>(this, source, SourceChangeHandler);
        }

        /// <summary>
        /// Names are passed on unchanged, which works because this model's properties share their
        /// names with the source's.
        /// </summary>
        void SourceChangeHandler(IObjectPropertiesChangeMessage message)
        {
            foreach (var propertyName in message.GetChangedProperties())
            {
                RaisePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// The editor is requested on the first write and cached in the field below, so read-only
        /// use never requests one.
        /// </summary>
        IEditor Editor => editor ?? (editor = editingService.GetEditor<RoutingViasTemplateData>());

        void SetSourceProperty<TProperty>(TProperty value,
          System.Linq.Expressions.Expression<Func<RoutingViasTemplateData, TProperty>> expression) => Editor.SetProperty(source, value, expression);

        IEditor editor;

        public string TemplateId => source.TemplateId;

        public string Name => source.Name;

        public string Description => source.Description;

        public string Library => source.Library;

        public bool IsEnabled
        {
            get => source.IsEnabled;
            set
            {
                SetSourceProperty(value, o => o.IsEnabled);
                // Runs only after the edit has been submitted, and is skipped when no callback was
                // given.
                callback?.Invoke();
            }
        }
    }
}
