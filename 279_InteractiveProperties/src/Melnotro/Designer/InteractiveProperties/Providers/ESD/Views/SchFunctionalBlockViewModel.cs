namespace Melnotro.Designer.InteractiveProperties.Providers.ESD.Views
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;

    using Melnotro.Controls.Wpf;
    using Melnotro.Designer.InteractiveProperties.Contracts.ViewModels;
    using Melnotro.Designer.InteractiveProperties.Providers.ESD.DataModel;
    using Melnotro.Designer.InteractiveProperties.Providers.SCH.Contract;
    using Melnotro.Designer.InteractiveProperties.Providers.SCH.DataModel;
    using Melnotro.Designer.InteractiveProperties.Providers.SCH.DataModel.Services;
    using Melnotro.Designer.InteractiveProperties.Providers.SCH.Views;
    using Melnotro.Designer.InteractiveProperties.Views;
    using global::InteractiveProperties.Providers.ESD.DataModel.Contracts;
    using global::InteractiveProperties.Providers.ESD.DataModel.Wrappers;

    /// <summary>
    /// An view model to edit or update functional block.
    /// </summary>
    [WarmUp]
    public class SchFunctionalBlockViewModel : SchRectangleViewModel, INavigableViewModel
    {
        /// <summary>
        /// Sheet file names are stored joined by ';' but shown joined by ", ". For example,
        /// "A.SchDoc;B.SchDoc" is shown as "A.SchDoc, B.SchDoc".
        /// </summary>
        private const char SchematicFileNameDelimiter = ';';
        private const string VisualFileNameDelimiter = ", ";

        private readonly INavigationSchService navigationSchService;
        private ObservableItemsCollection<FunctionalBlockSheetWrapper> availableSheets;
        private ICommand navigateToObjectCommand;
        private ICommand selectedSheetComboClosedCommand;
        private bool supressName;

        /// <summary>
        /// Initializes a new instance of the <see cref="SchFunctionalBlockViewModel"/> class.
        /// </summary>
        /// <param name="navigationSchService">instance of navigation service.</param>
        public SchFunctionalBlockViewModel(INavigationSchService navigationSchService)
        {
            this.navigationSchService = navigationSchService;
        }

        /// <summary>
        /// Called on reloading.
        /// </summary>
        protected override void OnReload()
        {
            base.OnReload();

            // Raising this makes the view read AvailableSheets again, which builds a fresh
            // collection from the reloaded data objects.
            OnPropertyChanged(nameof(AvailableSheets));
        }

        /// <summary>
        /// Key components.
        /// </summary>
        public IReadOnlyList<IKeyComponentDataObject> KeyComponents
        {
            get => (IReadOnlyList<IKeyComponentDataObject>)GetDataObjectPropertyValue(nameof(KeyComponents));
        }

        /// <summary>
        /// Command to navigate to the referenced object.
        /// </summary>
        [ViewGeneratorIgnore]
        public ICommand NavigateToObjectCommand => navigateToObjectCommand ?? (navigateToObjectCommand = new RelayCommand<object>(this.NavigateToProperty));

        /// <summary>
        /// Gets a value indicating whether is able or not to navigate to the referenced object.
        /// </summary>
        public bool CanNavigateToObject => true;

        private void NavigateToProperty(object parameter)
        {
            // Only parameters that are INavigableDataObject navigate; any other parameter is
            // ignored.
            if (parameter is INavigableDataObject dataObject)
            { 
                navigationSchService.NavigateToObjects(Enumerable.Repeat(dataObject, 1), makeLast: true, needFocus: true);
            }
        }

        /// <summary>
        /// Gets or sets a file name of the block.
        /// </summary>
        public string SchematicFileName
        {
            // A null stored value stays null; otherwise every ';' becomes ", " for display.
            get => ((string)GetDataObjectPropertyValue(nameof(SchematicFileName)))?.Replace(SchematicFileNameDelimiter.ToString(), VisualFileNameDelimiter);
            set
            {
                // The comparison uses the displayed form, so setting the same text that is already
                // shown writes nothing.
                if (!Equals(SchematicFileName, value))
                {
                    // Each ", " is turned back into ';' before storing. A value already joined by
                    // ';' passes through unchanged.
                    SetDataObjectPropertyValue(nameof(SchematicFileName), value?.Replace(VisualFileNameDelimiter, SchematicFileNameDelimiter.ToString()), false);
                    OnPropertyChanged(nameof(SchematicFileName));
                }
            }
        }

        /// <summary>
        /// Gets a collection of avaiable sheets.
        /// </summary>
        public ObservableItemsCollection<FunctionalBlockSheetWrapper> AvailableSheets => CollectSheets();

        private ObservableItemsCollection<FunctionalBlockSheetWrapper> CollectSheets()
        {
            // Only the first selected block supplies the sheet list, even when several blocks are
            // selected. The result is null when there are no data objects or no list.
            var dataSetSheets = DataObjects?.FirstOrDefault()?.AvailableSheets;
            if (dataSetSheets == null)
            {
                return null;
            }

            // Every read of AvailableSheets replaces this field. The combo-closed handler
            // therefore inspects the collection handed out most recently.
            availableSheets = new ObservableItemsCollection<FunctionalBlockSheetWrapper>(dataSetSheets);
            return availableSheets;
        }

        /// <summary>
        /// Gets a command to notify that a sheets combo box was closed.
        /// </summary>
        public ICommand SelectedSheetComboClosedCommand => selectedSheetComboClosedCommand ?? (selectedSheetComboClosedCommand = new SimpleCommand(this.SelectedSheetComboClosed));

        // NOTE: Use this clone of an observable collection for a correct works with history and undo, because
        // in the case of old version with ObservableCollection binded directly to the shape data object, the collection has
        // constant reference for all objects and undo/redo cause the property change.
        private void SelectedSheetComboClosed()
        {
            // Nothing is written unless at least one sheet was toggled.
            if (!availableSheets.Any(sheet => sheet.IsChanged))
            {
                return;
            }

            // Checked sheets keep list order. The comparison below depends on order, so the same
            // set in a different order is still written.
            var newSheets = availableSheets.Where(sheet => sheet.IsChecked).Select(sheet => sheet.FileName).ToList();
            // An empty stored value splits into one empty entry. Unchecking every sheet therefore
            // gives an empty list that differs from it, and "" is written.
            var oldSheets = (((string)GetDataObjectPropertyValue(nameof(SchematicFileName))) ?? string.Empty).Split(SchematicFileNameDelimiter);
            if (newSheets.SequenceEqual(oldSheets))
            {
                return;
            }

            // This goes through the property setter, so the change is stored and notified like a
            // user edit.
            SchematicFileName = string.Join(SchematicFileNameDelimiter.ToString(), newSheets);
        }

        /// <summary>
        /// Gets data object type handling by this view model.
        /// </summary>
        [ViewGeneratorIgnore]
        public override Type DataObjectType => typeof(SchFunctionalBlockDataObject);

        /// <summary>
        /// Gets data set (collection of data objects).
        /// </summary>
        [ViewGeneratorIgnore]
        public IEnumerable<SchFunctionalBlockDataObject> DataObjects
        {
            // Cast is lazy: an element of another type throws InvalidCastException only when
            // enumerated.
            get => DataObjectsInternal?.Cast<SchFunctionalBlockDataObject>();
            set
            {
                // Reference comparison: assigning the same instance again raises no notification.
                if (DataObjectsInternal == value)
                {
                    return;
                }

                DataObjectsInternal = value;
                OnPropertyChanged(nameof(DataObjects));
            }
        }

        /// <summary>
        /// Gets the "types" of the displayed data object.
        /// </summary>
        [ViewGeneratorIgnore]
        public override string DataObjectTypeDisplayName => "Functional Block";

        /// <summary>
        /// Gets or sets a schematic block name.
        /// </summary>
        public string Name
        {
            get => GetName();
            set
            {
                // This guard ignores a nested set of Name that arrives while a set is still
                // running. The finally block clears the guard even when the write throws.
                if (!supressName)
                {
                    try
                    {
                        supressName = true;
                        SetName(value);
                    }
                    finally
                    {
                        supressName = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gets font.
        /// </summary>
        public SchFontWrapper Font => GetFont();

        private string GetName()
        {
            // Without data objects nothing is queried, and the name reads as null.
            if (DataObjectsInternal == null)
            {
                return null;
            }

            return (string)GetDataObjectPropertyValue(nameof(Name));
        }

        private void SetName(string newValue)
        {
            SetDataObjectPropertyValue(nameof(Name), newValue);
            OnPropertyChanged(nameof(Name));
        }

        private SchFontWrapper GetFont()
        {
            if (DataObjectsInternal == null)
            {
                return null;
            }

            return (SchFontWrapper)this.GetDataObjectPropertyValue(nameof(this.Font));
        }
    }
}
