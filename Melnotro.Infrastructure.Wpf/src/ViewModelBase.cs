using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Settings;
using Melnotro.Infrastructure.Transactions;
using Melnotro.Infrastructure.UndoRedo;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// Base of the view models: takes its services (messenger, UI service) from the DI container of
    /// its view, keeps typed settings, and keeps the view in step with the source (the model).
    /// While an update-from-source scope is open, the values set from the source are not written
    /// back (SetAndNotify skips onChanged); when the outermost scope closes, UpdateFromSourceCore
    /// refreshes the view once, and the view model validates itself again (ExternalValidateCore,
    /// its errors reported through INotifyDataErrorInfo). The layout service, its own or its
    /// parent's, offers the view models of its layout groups (CreateLayoutViewModelsSource).
    /// </summary>
    public abstract class ViewModelBase : IViewModel, INotifyPropertyChanged, INotifyDataErrorInfo, IDisposable
    {
        private IViewLayoutService layoutService;
        private readonly IMessenger messenger;
        private readonly IUIService uiService;
        private readonly IUndoRecorder undoRecorder;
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
            updateFromSourceScopes = NewUpdateFromSourceScopeManager();
            ValidationManager = new ViewModelValidationManager(this);
            if (Parent != null)
                Parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// A view model that is given its services instead of a container (the rows and columns of
        /// a grid take those of their grid); Container is null.
        /// </summary>
        protected ViewModelBase(IUIService uiService, IMessenger messenger, IUndoRecorder undoRecorder)
        {
            this.uiService = uiService;
            this.messenger = messenger;
            this.undoRecorder = undoRecorder;
            updateFromSourceScopes = NewUpdateFromSourceScopeManager();
            ValidationManager = new ViewModelValidationManager(this);
        }

        private NestedScopeManager<NestedScope> NewUpdateFromSourceScopeManager() =>
            new NestedScopeManager<NestedScope>(
                onEndScope: _ => EndUpdateFromSourceScope(false),
                onEndNestedScope: _ => openUpdateFromSourceScopes--);

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected IDIContainer Container { get; }

        protected ViewModelBase Parent { get; }

        public virtual string ViewId => null;

        /// <summary>The view ids from the root view model down to this one ("Document/Stackup").</summary>
        public string FullViewPath => ViewModelPath.Combine(Parent?.FullViewPath, ViewId);

        /// <summary>The key under which the settings of this view and its parts are kept ("/Document/Stackup").</summary>
        public string FullSettingsPath => SettingsPath.Combine(Parent?.FullSettingsPath, ViewId);

        public IMessenger Messenger => Container != null ? Container.TryResolve<IMessenger>() : messenger;

        public IUIService UIService => Container != null ? Container.TryResolve<IUIService>() : uiService;

        /// <summary>The undo recorder of the document, when its container has one.</summary>
        public IUndoRecorder UndoRecorder => Container != null ? Container.TryResolve<IUndoRecorder>() : undoRecorder;

        /// <summary>The settings data source of the view's container, when it has one.</summary>
        protected ISettingsDataSource SettingsDataSource => Container?.TryResolve<ISettingsDataSource>();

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

        /// <summary>Adjusts the settings when the view model is initialized, before it is filled from the source.</summary>
        protected virtual void ConfigureSettings()
        {
        }

        /// <summary>
        /// True while an update-from-source scope of this view model or of a parent is open (a child
        /// may share its parent's scopes by overriding NewUpdateFromSourceScope).
        /// </summary>
        protected bool IsUpdatingFromSource => openUpdateFromSourceScopes > 0 || Parent?.IsUpdatingFromSource == true;

        /// <summary>True once Initialize has run.</summary>
        public bool IsInitialized => initialized;

        public void Initialize()
        {
            if (initialized)
                return;
            initialized = true;
            ConfigureSettings();
            InitializeCore();
            OnAfterInitialized();
        }

        /// <summary>Runs last in Initialize, once the view model is filled from the source.</summary>
        protected virtual void OnAfterInitialized()
        {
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
            Validate();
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
        public void UpdateFromSource()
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
            Validate();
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

        /// <summary>
        /// The form above with the source-writing action given by position; its parameter has its
        /// own name so that calls naming <c>onChanged:</c> bind to the form above alone.
        /// </summary>
        protected bool SetAndNotify<T>(ref T field, T value, Action writeToSource, [CallerMemberName] string propertyName = null)
        {
            return SetAndNotify(ref field, value, propertyName, writeToSource, null);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Raises PropertyChanged for the property the expression reads (<c>() =&gt; Name</c>).</summary>
        protected void NotifyPropertyChanged<T>(Expression<Func<T>> property)
        {
            var body = property.Body is UnaryExpression conversion ? conversion.Operand : property.Body;
            OnPropertyChanged(((MemberExpression)body).Member.Name);
        }

        #region Validation

        /// <summary>The validation state of the view model: the errors of its properties and its overall result.</summary>
        public ViewModelValidationManager ValidationManager { get; }

        public bool HasErrors => ValidationManager.HasErrors;

        public IEnumerable GetErrors(string propertyName) => ValidationManager.GetErrors(propertyName);

        /// <summary>
        /// Validates the view model again: the errors of ExternalValidateCore about the external
        /// validation target become the errors of the properties they name.
        /// </summary>
        public void Validate()
        {
            ValidationManager.Validate();
        }

        /// <summary>The findings about the model the view model shows; null when there are none to look for.</summary>
        protected virtual IValidationResult ExternalValidateCore() => null;

        /// <summary>The result shown for the view model as a whole: its own errors; overrides add summaries.</summary>
        protected virtual ValidationResult GetOverallValidationResult() => new ValidationResult(ValidationManager.Errors);

        internal IValidationResult RunExternalValidation() => ExternalValidateCore();

        internal ValidationResult RunOverallValidation() => GetOverallValidationResult();

        internal void RaiseErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        internal void RaiseHasErrorsChanged() => OnPropertyChanged(nameof(HasErrors));

        #endregion

        #region Layout

        /// <summary>
        /// The service that offers the view models of the layout groups under this view model; the
        /// parent's while none is set here.
        /// </summary>
        public IViewLayoutService LayoutService
        {
            get => layoutService ?? Parent?.LayoutService;
            set
            {
                if (ReferenceEquals(layoutService, value))
                    return;
                layoutService = value;
                OnLayoutServiceChanged();
                OnPropertyChanged(nameof(LayoutService));
            }
        }

        /// <summary>Runs when LayoutService, this view model's or the inherited one, changes.</summary>
        protected virtual void OnLayoutServiceChanged()
        {
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(LayoutService) && layoutService == null)
            {
                OnLayoutServiceChanged();
                OnPropertyChanged(nameof(LayoutService));
            }
        }

        /// <summary>
        /// The view models of the layout group under this view model, kept in step with the layout
        /// service; after each update the selection (<paramref name="getSelected"/>) is kept while
        /// the source holds it, else the first view model is selected (<paramref name="setSelected"/>).
        /// The source is filled by UpdateCollection.
        /// </summary>
        protected ViewModelsSource CreateLayoutViewModelsSource(string layoutGroup, Func<object> getSelected, Action<object> setSelected)
        {
            return new ViewModelsSource(Messenger, this, layoutGroup, getSelected, setSelected);
        }

        /// <summary>
        /// The one view model of the layout group under this view model, given to
        /// <paramref name="setViewModel"/> now and whenever the layout changes.
        /// </summary>
        protected SingleViewModelSource CreateSingleLayoutViewModelSource(string layoutGroup, Action<object> setViewModel)
        {
            return new SingleViewModelSource(Messenger, this, layoutGroup, setViewModel);
        }

        #endregion

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            if (Parent != null)
                Parent.PropertyChanged -= OnParentPropertyChanged;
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
