using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Settings;
using Melnotro.Infrastructure.Transactions;
using Melnotro.Infrastructure.UndoRedo;

namespace Melnotro.Infrastructure.Wpf.Controls
{
    /// <summary>
    /// Base of the controls that work on the services of the DI container of their element tree
    /// (<see cref="UIContainer"/>). A control runs while it is loaded, has a container and its
    /// dependencies are satisfied (CheckDependenciesSatisfiedCore); whenever that environment
    /// changes (OnEnvironmentChanged) it stops and starts again. Starting takes the services from
    /// the container, subscribes to the messenger, attaches the externals (OnAttachExternals),
    /// runs OnStartRunning and fills the control from the source; stopping does the reverse.
    /// Properties marked with <see cref="DependencyInjectionAttribute"/> are taken from the
    /// container while nobody else sets them.
    /// Settings: an object of RequiredSettingsType, read from the settings data source under
    /// SettingsSectionId by UpdateSettingsFromSource and written back to it when a settings update
    /// scope closes.
    /// </summary>
    public class DIControl : Control
    {
        private static readonly Dictionary<Type, InjectedProperty[]> injectedPropertiesByType = new Dictionary<Type, InjectedProperty[]>();

        private readonly NestedScopeManager<NestedScope> updateFromSourceScopes;
        private readonly NestedScopeManager<NestedScope> updateSettingsScopes;
        private readonly Dictionary<InjectedProperty, object> injectedValues = new Dictionary<InjectedProperty, object>();
        private int openUpdateFromSourceScopes;
        private bool settingsScopeOpen;
        private bool isLoaded;
        private bool updatingEnvironment;
        private bool messengerSubscribed;
        private object settings;
        private ObjectGraphTracker settingsTracker;
        private IMessenger runningMessenger;
        private IUIService runningUIService;
        private IUndoRecorder runningUndoRecorder;
        private ISettingsDataSource runningSettingsDataSource;

        public DIControl()
        {
            updateFromSourceScopes = new NestedScopeManager<NestedScope>(
                onEndScope: _ => openUpdateFromSourceScopes--,
                onEndNestedScope: _ => openUpdateFromSourceScopes--);
            updateSettingsScopes = new NestedScopeManager<NestedScope>(
                onEndScope: _ =>
                {
                    settingsScopeOpen = false;
                    WriteSettingsToSource();
                },
                onInitializeScope: _ => settingsScopeOpen = true);
            Loaded += (sender, e) =>
            {
                isLoaded = true;
                OnEnvironmentChanged();
            };
            Unloaded += (sender, e) =>
            {
                isLoaded = false;
                OnEnvironmentChanged();
            };
        }

        /// <summary>The DI container of the element tree the control is in.</summary>
        protected IDIContainer Container => UIContainer.GetDIContainer(this);

        /// <summary>
        /// The services below are those of the container; while the control runs, the ones it
        /// started with (so it unsubscribes from the messenger it subscribed to).
        /// </summary>
        public IMessenger Messenger => IsRunning ? runningMessenger : Container?.TryResolve<IMessenger>();

        public IUIService UIService => IsRunning ? runningUIService : Container?.TryResolve<IUIService>();

        public IUndoRecorder UndoRecorder => IsRunning ? runningUndoRecorder : Container?.TryResolve<IUndoRecorder>();

        protected ISettingsDataSource SettingsDataSource => IsRunning ? runningSettingsDataSource : Container?.TryResolve<ISettingsDataSource>();

        public bool IsRunning { get; private set; }

        /// <summary>True while an update-from-source scope is open; UpdateSource writes nothing then.</summary>
        protected bool IsUpdatingFromSource => openUpdateFromSourceScopes > 0;

        #region Environment

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == UIContainer.DIContainerProperty)
                OnEnvironmentChanged();
        }

        /// <summary>
        /// Stops the control when it runs, takes the injected properties from the container, and
        /// starts it again when it is loaded and its dependencies are satisfied. Changes the control
        /// makes to its environment meanwhile are not followed.
        /// </summary>
        protected void OnEnvironmentChanged()
        {
            if (updatingEnvironment)
                return;
            updatingEnvironment = true;
            try
            {
                if (IsRunning)
                    StopRunning();
                if (!isLoaded)
                    return;
                InjectDependencies();
                if (CheckDependenciesSatisfiedCore())
                    StartRunning();
            }
            finally
            {
                updatingEnvironment = false;
            }
        }

        /// <summary>
        /// Whether the control can run: it has a container and every required injected property
        /// has a value. Overrides add their own conditions to the base's.
        /// </summary>
        protected virtual bool CheckDependenciesSatisfiedCore()
        {
            return Container != null
                && GetInjectedProperties(GetType()).Where(p => p.Required).All(p => p.GetValue(this) != null);
        }

        private void StartRunning()
        {
            var container = Container;
            runningMessenger = container.TryResolve<IMessenger>();
            runningUIService = container.TryResolve<IUIService>();
            runningUndoRecorder = container.TryResolve<IUndoRecorder>();
            runningSettingsDataSource = container.TryResolve<ISettingsDataSource>();
            IsRunning = true;
            if (runningMessenger != null)
            {
                SubscribeMessenger();
                messengerSubscribed = true;
            }
            OnAttachExternals();
            OnStartRunning();
            UpdateFromSource();
        }

        private void StopRunning()
        {
            try
            {
                OnStopRunning();
                OnDetachExternals();
                if (messengerSubscribed)
                {
                    messengerSubscribed = false;
                    UnsubscribeMessenger();
                }
            }
            finally
            {
                IsRunning = false;
                settingsTracker?.Dispose();
                settingsTracker = null;
                runningMessenger = null;
                runningUIService = null;
                runningUndoRecorder = null;
                runningSettingsDataSource = null;
            }
        }

        protected virtual void SubscribeMessenger()
        {
        }

        protected virtual void UnsubscribeMessenger()
        {
        }

        /// <summary>Attaches to what the control observes outside the container (after the messenger).</summary>
        protected virtual void OnAttachExternals()
        {
        }

        protected virtual void OnDetachExternals()
        {
        }

        /// <summary>Runs when the control starts, before it is filled from the source.</summary>
        protected virtual void OnStartRunning()
        {
        }

        /// <summary>Runs first when the control stops.</summary>
        protected virtual void OnStopRunning()
        {
        }

        #endregion

        #region Dependency injection

        /// <summary>
        /// Sets each injected property that is unset, or still holds the value injected before, to
        /// the container's service of its type; without a container or service an injected value
        /// is cleared again.
        /// </summary>
        private void InjectDependencies()
        {
            var container = Container;
            foreach (var property in GetInjectedProperties(GetType()))
            {
                bool injectedBefore = injectedValues.TryGetValue(property, out var injected);
                if (!property.IsUnset(this) && !(injectedBefore && ReferenceEquals(property.GetValue(this), injected)))
                    continue;
                var value = container?.TryResolve(property.Type);
                if (value == null)
                {
                    if (injectedBefore)
                    {
                        injectedValues.Remove(property);
                        property.Clear(this);
                    }
                    continue;
                }
                injectedValues[property] = value;
                property.SetValue(this, value);
            }
        }

        private static InjectedProperty[] GetInjectedProperties(Type type)
        {
            lock (injectedPropertiesByType)
            {
                if (!injectedPropertiesByType.TryGetValue(type, out var properties))
                {
                    properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Select(p => (Property: p, Attribute: p.GetCustomAttribute<DependencyInjectionAttribute>(true)))
                        .Where(p => p.Attribute != null && p.Property.CanRead)
                        .Select(p => new InjectedProperty(p.Property, p.Attribute.Required,
                            DependencyPropertyDescriptor.FromName(p.Property.Name, p.Property.DeclaringType, type)?.DependencyProperty))
                        .ToArray();
                    injectedPropertiesByType[type] = properties;
                }
                return properties;
            }
        }

        /// <summary>An injected property: a dependency property, or a plain property with a setter.</summary>
        private sealed class InjectedProperty
        {
            private readonly PropertyInfo property;
            private readonly DependencyProperty dependencyProperty;

            public InjectedProperty(PropertyInfo property, bool required, DependencyProperty dependencyProperty)
            {
                this.property = property;
                this.dependencyProperty = dependencyProperty;
                Required = required;
            }

            public bool Required { get; }

            public Type Type => property.PropertyType;

            public object GetValue(DIControl control) => property.GetValue(control);

            /// <summary>Not set or bound on the control (a plain property: null).</summary>
            public bool IsUnset(DIControl control) => dependencyProperty != null
                ? control.ReadLocalValue(dependencyProperty) == DependencyProperty.UnsetValue
                : property.GetValue(control) == null;

            public void SetValue(DIControl control, object value)
            {
                if (dependencyProperty != null)
                    control.SetValue(dependencyProperty, value);
                else
                    property.SetValue(control, value);
            }

            public void Clear(DIControl control)
            {
                if (dependencyProperty != null)
                    control.ClearValue(dependencyProperty);
                else
                    property.SetValue(control, null);
            }
        }

        #endregion

        #region Source -> target, target -> source

        /// <summary>Opens an update-from-source scope; scopes nest.</summary>
        protected NestedScope NewUpdateFromSourceScope()
        {
            openUpdateFromSourceScopes++;
            return updateFromSourceScopes.NewScope();
        }

        /// <summary>Fills the control from the source, inside an update-from-source scope; nothing while it does not run.</summary>
        protected void UpdateFromSource()
        {
            if (!IsRunning)
                return;
            using (NewUpdateFromSourceScope())
            {
                UpdateFromSourceCore();
            }
        }

        protected virtual void UpdateFromSourceCore()
        {
        }

        /// <summary>
        /// Writes to the source: runs <paramref name="updateAction"/> in an undo scope of the
        /// document's recorder named <paramref name="actionName"/>, behind the UI service's
        /// exception barrier (an exception takes the change back and is shown). Nothing is written
        /// while the control is being filled from the source.
        /// </summary>
        protected void UpdateSource(string actionName, Action updateAction)
        {
            if (IsUpdatingFromSource)
                return;
            var undoRecorder = UndoRecorder;
            Action write = () =>
            {
                using (var undoScope = undoRecorder?.BeginScope(actionName))
                {
                    updateAction();
                    undoScope?.Complete();
                }
            };
            using (NewUpdateFromSourceScope())
            {
                var uiService = UIService;
                if (uiService != null)
                    uiService.ExceptionBarrier(write, actionName, this);
                else
                    write();
            }
        }

        #endregion

        #region Settings

        protected virtual Type RequiredSettingsType => typeof(object);

        protected virtual object CreateDefaultSettings() => null;

        /// <summary>The section the settings are kept in; null keeps them only in the control.</summary>
        protected virtual SettingsSectionId SettingsSectionId => null;

        /// <summary>Watches the current settings object; null watches nothing.</summary>
        protected virtual ObjectGraphTracker CreateSettingsTracker() => null;

        /// <summary>Runs when Settings holds another object.</summary>
        protected virtual void OnSettingsInstanceChanged()
        {
        }

        /// <summary>The settings; created by CreateDefaultSettings on first read.</summary>
        public object Settings
        {
            get
            {
                if (settings == null)
                    SetSettings(CreateDefaultSettings());
                return settings;
            }
        }

        /// <summary>
        /// Reads the settings from the settings data source (the section SettingsSectionId); the
        /// defaults when there is no such section.
        /// </summary>
        protected void UpdateSettingsFromSource()
        {
            var sectionId = SettingsSectionId;
            var dataSource = SettingsDataSource;
            object stored = sectionId != null && dataSource != null
                ? InvokeForSettingsType(nameof(ReadSection), dataSource, sectionId, null)
                : null;
            SetSettings(stored ?? CreateDefaultSettings());
        }

        /// <summary>
        /// Opens a scope for changes of the settings; when the outermost one closes the settings are
        /// written to the settings data source (committed with the data source's CommitChanges).
        /// </summary>
        protected NestedScope NewUpdateSettingsScope() => updateSettingsScopes.NewScope();

        private void SetSettings(object value)
        {
            if (ReferenceEquals(settings, value))
                return;
            if (value != null && !RequiredSettingsType.IsInstanceOfType(value))
                throw new ArgumentException($"Settings of {GetType().Name} must be {RequiredSettingsType.Name}, not {value.GetType().Name}.", nameof(value));
            settings = value;
            if (settingsTracker != null)
            {
                settingsTracker.Changed -= OnTrackedSettingsChanged;
                settingsTracker.Dispose();
            }
            settingsTracker = value != null ? CreateSettingsTracker() : null;
            if (settingsTracker != null)
                settingsTracker.Changed += OnTrackedSettingsChanged;
            OnSettingsInstanceChanged();
        }

        /// <summary>
        /// A change of the tracked settings is written at once; inside an update-settings scope the
        /// scope's end writes it.
        /// </summary>
        private void OnTrackedSettingsChanged(object sender, EventArgs e)
        {
            if (!settingsScopeOpen)
                WriteSettingsToSource();
        }

        private void WriteSettingsToSource()
        {
            var sectionId = SettingsSectionId;
            var dataSource = SettingsDataSource;
            if (sectionId == null || dataSource == null || settings == null)
                return;
            InvokeForSettingsType(nameof(WriteSection), dataSource, sectionId, settings);
        }

        private object InvokeForSettingsType(string method, ISettingsDataSource dataSource, SettingsSectionId sectionId, object data) =>
            typeof(DIControl).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static)
                .MakeGenericMethod(RequiredSettingsType)
                .Invoke(null, new[] { dataSource, sectionId, data });

        private static object ReadSection<T>(ISettingsDataSource dataSource, SettingsSectionId sectionId, object data)
        {
            var section = dataSource.GetSection<T>(sectionId);
            return section != null ? (object)section.Data : null;
        }

        private static object WriteSection<T>(ISettingsDataSource dataSource, SettingsSectionId sectionId, object data)
        {
            var section = dataSource.GetSection<T>(sectionId) ?? new SettingsSection<T>(sectionId);
            section.Data = (T)data;
            dataSource.UpdateSection(section);
            return null;
        }

        #endregion
    }
}
