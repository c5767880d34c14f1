using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Transactions;
using Melnotro.Infrastructure.UndoRedo;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// Base of the view models: takes its services (messenger, UI service) from the DI container of
    /// its view, keeps typed settings, and keeps the view in step with the source (the model).
    /// While an update-from-source scope is open, the values set from the source are not written
    /// back (SetAndNotify skips onChanged); when the outermost scope closes, UpdateFromSourceCore
    /// refreshes the view once.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        private readonly NestedScopeManager<NestedScope> updateFromSourceScopes;
        private int openUpdateFromSourceScopes;
        private object settings;
        private bool initialized;
        private bool messengerSubscribed;
        private bool disposed;

        protected ViewModelBase(IDIContainer container)
            : this(container, null)
        {
        }

        protected ViewModelBase(IDIContainer container, ViewModelBase parent)
        {
            Container = container ?? throw new ArgumentNullException(nameof(container));
            Parent = parent;
            updateFromSourceScopes = new NestedScopeManager<NestedScope>(
                onEndScope: _ => EndUpdateFromSourceScope(false),
                onEndNestedScope: _ => openUpdateFromSourceScopes--);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected IDIContainer Container { get; }

        protected ViewModelBase Parent { get; }

        public virtual string ViewId => null;

        /// <summary>The view ids from the root view model down to this one ("Document/Stackup").</summary>
        public string FullViewPath => ViewModelPath.Combine(Parent?.FullViewPath, ViewId);

        /// <summary>The key under which the settings of this view and its parts are kept ("/Document/Stackup").</summary>
        public string FullSettingsPath => SettingsPath.Combine(Parent?.FullSettingsPath, ViewId);

        public IMessenger Messenger => Container.TryResolve<IMessenger>();

        public IUIService UIService => Container.TryResolve<IUIService>();

        /// <summary>The undo recorder of the document, when its container has one.</summary>
        public IUndoRecorder UndoRecorder => Container.TryResolve<IUndoRecorder>();

        /// <summary>
        /// The settings of the view; created by CreateDefaultSettings on first read. A value that is
        /// not a RequiredSettingsType is refused.
        /// </summary>
        public object Settings
        {
            get => settings ??= CreateDefaultSettings();
            set
            {
                if (value != null && !RequiredSettingsType.IsInstanceOfType(value))
                    throw new ArgumentException($"Settings of {GetType().Name} must be {RequiredSettingsType.Name}, not {value.GetType().Name}.", nameof(value));
                if (ReferenceEquals(settings, value))
                    return;
                settings = value;
                OnPropertyChanged(nameof(Settings));
            }
        }

        protected virtual Type RequiredSettingsType => typeof(object);

        protected virtual object CreateDefaultSettings() => null;

        /// <summary>True while an update-from-source scope is open.</summary>
        protected bool IsUpdatingFromSource => openUpdateFromSourceScopes > 0;

        public void Initialize()
        {
            if (initialized)
                return;
            initialized = true;
            InitializeCore();
        }

        /// <summary>Subscribes to the messenger and fills the view from the source.</summary>
        protected virtual void InitializeCore()
        {
            if (Messenger != null)
            {
                SubscribeMessenger();
                messengerSubscribed = true;
            }

            openUpdateFromSourceScopes++;
            try
            {
                UpdateFromSourceCore(true);
            }
            finally
            {
                openUpdateFromSourceScopes--;
            }
        }

        protected virtual void SubscribeMessenger()
        {
        }

        protected virtual void UnsubscribeMessenger()
        {
        }

        /// <summary>
        /// Opens an update-from-source scope; scopes nest, the view is refreshed when the outermost
        /// one is disposed.
        /// </summary>
        protected virtual NestedScope NewUpdateFromSourceScope()
        {
            openUpdateFromSourceScopes++;
            return updateFromSourceScopes.NewScope();
        }

        /// <summary>Refreshes the view from the source (at once, or when the open scope closes).</summary>
        protected void UpdateFromSource()
        {
            using (NewUpdateFromSourceScope())
            {
            }
        }

        /// <summary>Sets the view-model values from the source.</summary>
        protected virtual void UpdateFromSourceCore(bool initializing)
        {
        }

        /// <summary>
        /// Writes to the source: runs <paramref name="updateAction"/> inside an update-from-source
        /// scope, so the view is refreshed once afterwards, and inside an undo scope of the
        /// document's recorder named <paramref name="actionName"/> (unless
        /// <paramref name="skipUndoRecord"/>). An exception takes the change back and goes to
        /// <paramref name="onErrorAction"/> when given, else it propagates.
        /// </summary>
        protected virtual void UpdateSource(string actionName, Action updateAction, Action<Exception> onErrorAction = null,
            bool skipUndoRecord = false)
        {
            using (NewUpdateFromSourceScope())
            {
                try
                {
                    using (var undoScope = skipUndoRecord ? null : UndoRecorder?.BeginScope(actionName))
                    {
                        updateAction();
                        undoScope?.Complete();
                    }
                }
                catch (Exception ex) when (onErrorAction != null)
                {
                    onErrorAction(ex);
                }
            }
        }

        private void EndUpdateFromSourceScope(bool initializing)
        {
            try
            {
                UpdateFromSourceCore(initializing);
            }
            finally
            {
                openUpdateFromSourceScopes--;
            }
        }

        /// <summary>
        /// Stores <paramref name="value"/> and raises PropertyChanged when it differs from the stored
        /// value. Then <paramref name="onChangedMethod"/> runs always; <paramref name="onChanged"/>
        /// (writing the value to the source) runs only when the change does not come from the source.
        /// Returns whether the value changed.
        /// </summary>
        protected bool SetAndNotify<T>(ref T field, T value, [CallerMemberName] string propertyName = null,
            Action onChanged = null, Action onChangedMethod = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            onChangedMethod?.Invoke();
            if (!IsUpdatingFromSource)
                onChanged?.Invoke();
            return true;
        }

        protected bool SetAndNotify<T>(ref T field, T value, Action onChanged, [CallerMemberName] string propertyName = null)
        {
            return SetAndNotify(ref field, value, propertyName, onChanged, null);
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            DisposeCore();
        }

        protected virtual void DisposeCore()
        {
            if (messengerSubscribed)
            {
                messengerSubscribed = false;
                UnsubscribeMessenger();
            }
        }
    }
}
