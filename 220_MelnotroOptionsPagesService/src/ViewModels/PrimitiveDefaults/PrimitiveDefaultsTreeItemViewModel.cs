/*
 * Tree item view model for one primitive's defaults on the classic path, which wraps a
 * property-panel view model and view obtained from the injected services. The panel is built
 * lazily on the first read of PropertiesContent. The data object is fetched from the primitive and
 * a view model is created for it. The parent's provider then adds behaviors and sets the initial
 * state, and a compact view is configured and reloaded. After that, property-change events on the
 * view model and on its nested notifying properties set IsModified, which stays true until
 * ClearModified or ApplyChanges runs.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Helpers;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Contracts.Common;
using Melnotro.Designer.InteractiveProperties.Views;
using RT_ClientServerInterface;
using TextBox = Melnotro.Controls.Wpf.TextBox;

namespace Melnotro.OptionsPages.Service.ViewModels.PrimitiveDefaults
{
    public class PrimitiveDefaultsTreeItemViewModel : ViewModelBase, IPrimitiveDefaultsTreeItemViewModel
    {
        private readonly PrimitivesDefaultsViewModel parent;
        private readonly IContentManagementService contentManagementService;
        private readonly IViewManagementService viewManagementService;
        private readonly IViewModelService viewModelService;

        /// <summary>
        /// Holds the names of the properties the view model reports through GetPropertyList; only
        /// changes to these names mark the item modified, and the set must be filled before
        /// subscribing.
        /// </summary>
        private HashSet<string> viewModelProperties;
        private UserControl propertiesContent;
        private bool isModified;

        private IViewModel viewModel;

        public string PrimitiveCaption { get; }
        public string PrimitiveImageSource { get; }
        public string PrimitiveGroup { get; }
        public object PrimitiveDataModel { get; }
        public MeasurementSystem UnitSystem { get; }
        public bool IsModified
        {
            get => isModified;
            private set
            {
                // There is no equality check, so every assignment raises PropertyChanged,
                // including setting true when the value is already true.
                isModified = value;
                OnPropertyChanged();
            }
        }

        public PrimitiveDefaultsTreeItemViewModel(RT_ClientServerInterface.IPrimitiveDefaultsItem item,
            MeasurementSystem unitSystem,
            PrimitivesDefaultsViewModel parent,
            IContentManagementService contentManagementService,
            IViewManagementService viewManagementService,
            IViewModelService viewModelService)
        {
            this.parent = parent;
            this.contentManagementService = contentManagementService;
            this.viewManagementService = viewManagementService;
            this.viewModelService = viewModelService;

            PrimitiveCaption = item.GetCaption();
            PrimitiveImageSource = item.GetImageSource();
            PrimitiveDataModel = item.GetPrimitive();
            PrimitiveGroup = item.GetGroupName();
            UnitSystem = unitSystem;
        }

        public FrameworkElement PropertiesContent
        {
            get
            {
                // After a caught exception the field holds the error text box, so later reads
                // return that error view instead of retrying. After an early return on a null
                // primitive or data object the field stays null, and the next read retries.
                if (propertiesContent is null)
                    UpdatePropertiesContent();

                return propertiesContent;
            }
        }

        private void UpdateViewModelProperties()
        {
            viewModelProperties = new HashSet<string>(this.viewModel.GetPropertyList().Select(c => c.Name));
        }

        private void UpdatePropertiesContent()
        {
            try
            {
                if (PrimitiveDataModel is null)
                    return;

                var dataObject = contentManagementService.GetDataObjectFromPrimitive(this.PrimitiveDataModel);
                if (dataObject is null)
                    return;

                this.viewModel = viewModelService.GetViewModelByDataObject(dataObject);
                this.viewModel.HideSingleTab = true;

                // Behaviors are added before DataObjects is assigned. The cast yields null when
                // the view model is not a BaseViewModel, and that null is passed to GetBehaviors
                // as it is.
                foreach (var behavior in this.parent.Provider.GetBehaviors(this.viewModel as BaseViewModel))
                    this.viewModel.AddBehavior(behavior);

                this.viewModel.DataObjects = new[] { dataObject };
                this.viewModel.DisplayMode = Melnotro.Designer.InteractiveProperties.Contracts.DataObjects.PropertiesPanelDisplayMode.Defaults;

                // Runs here because viewModel has just been set; SetInitialState does nothing
                // while viewModel is null.
                SetInitialState();

                if (parent.NeedSelectUnitSystem && dataObject is IMeasurementSystemProvider measurementSystemProvider)
                    measurementSystemProvider.ActualizeMeasurementSystem(this.UnitSystem);

                this.propertiesContent = this.viewManagementService.GetViewForViewModel(viewModel, Melnotro.Designer.InteractiveProperties.Contracts.Common.DisplayMode.Compact, false);
                // If the content is anything other than PanelProperties, this cast throws and
                // control goes to the catch below.
                var panel = (PanelProperties)this.propertiesContent.Content;
                panel.IsObjectCountShown = false;
                panel.IsTitleShown = false;
                panel.MultiDocumentSelectionMode = false;
                panel.IsPanelSearchVisible = false;
                panel.UsePanelSearch = false;
                panel.BorderThickness = new Thickness(0);
                panel.ContentBorderBrush = Brushes.Transparent;
                panel.ContentBorderThickness = new Thickness(0);

                this.viewModel.Reload();

                // Must come before SubscribePropertyChange, which reads viewModelProperties.
                // Subscribing only after Reload also keeps changes raised by the reload from
                // marking the item modified.
                UpdateViewModelProperties();

                SubscribePropertyChange(this.viewModel);
            }
            catch (Exception ex)
            {
                this.propertiesContent = new UserControl
                {
                    Content = new TextBox()
                    {
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        Foreground = ResourceHelper.GetSolidBrushByKey("ContentControlBrush"),
                        IsReadOnly = true,
                        TextWrapping = TextWrapping.Wrap,
                        Text = ex.ToString()
                    }
                };
                // The error view is stored before rethrowing, so the caller still gets the
                // exception.
                throw;
            }
        }

        private void SubscribePropertyChange(IViewModel viewModel)
        {
            SubscribePropertyChange(viewModel, viewModelProperties);

            // Second level: each view model property whose name is in viewModelProperties and
            // whose type implements INotifyPropertyChanged is read. If its value is not null, it
            // is watched for changes to any public property declared on that property type.
            foreach (var prop in EnumPropertiesSupportsInterface<INotifyPropertyChanged>(viewModel))
            {
                if (viewModelProperties.Contains(prop.Name))
                {
                    var propValue = (INotifyPropertyChanged)prop.GetValue(viewModel);
                    if (propValue != null)
                    {
                        SubscribePropertyChange(propValue,
                            new HashSet<string>(prop.PropertyType.GetProperties()
                                .Select(p => p.Name)));
                    }
                }
            }
        }

        private void SubscribePropertyChange(INotifyPropertyChanged viewModel, HashSet<string> observePropertyNames)
        {
            viewModel.PropertyChanged += (s, e) =>
            {
                // Once true, the flag stays true, since later events cannot clear it; a null name
                // set yields false for that event.
                this.IsModified = this.IsModified || (observePropertyNames?.Contains(e.PropertyName) ?? false);
            };
        }

        private IEnumerable<PropertyInfo> EnumPropertiesSupportsInterface<T>(object obj)
        {
            foreach (var prop in obj.GetType().GetProperties())
            {
                if (viewModelProperties.Contains(prop.Name))
                {
                    if (prop.PropertyType.GetInterfaces().Contains(typeof(T)))
                        yield return prop;
                }
            }
        }

        public void ClearModified()
        {
            IsModified = false;
        }

        public void ResetContent()
        {
            // Both fields are cleared so the next PropertiesContent read rebuilds the view model
            // and the view; handlers attached to the old view model are not removed.
            this.viewModel = null;
            this.propertiesContent = null;
        }

        public void Invalidate()
        {
            this.viewModel?.Reload();
        }

        public void SetInitialState()
        {
            if (this.viewModel is not null)
                this.parent.Provider.SetInitialState(this.viewModel);
        }

        public void ApplyChanges()
        {
            if (this.viewModel is not null)
                this.parent.Provider.ApplyChanges(this.viewModel);
            // The flag is cleared even when viewModel is null and nothing was applied.
            IsModified = false;
        }
    }
}
