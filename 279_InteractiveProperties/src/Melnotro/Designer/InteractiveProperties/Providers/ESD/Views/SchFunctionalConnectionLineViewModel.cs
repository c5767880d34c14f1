/*
 * Presents one or more functional connection lines as an editable view model: each property reads
 * and writes a named value through the base class's GetDataObjectPropertyValue and
 * SetDataObjectPropertyValue, then raises PropertyChanged with the same name. Designator and
 * Comment write only when the new value differs from the current one, while the visibility, lock
 * and instance-label properties are guarded by per-property suppress flags that drop a nested set
 * of the same property. Navigation is exposed as a command whose handler picks the navigation call
 * by the runtime type of its parameter.
 */
namespace Melnotro.Designer.InteractiveProperties.Providers.ESD.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;

    using Melnotro.Controls.Wpf;
    using Melnotro.Designer.InteractiveProperties.Contracts;
    using Melnotro.Designer.InteractiveProperties.Contracts.ViewModels;
    using Melnotro.Designer.InteractiveProperties.Providers.ESD.DataModel;
    using Melnotro.Designer.InteractiveProperties.Providers.SCH.Contract;
    using Melnotro.Designer.InteractiveProperties.Providers.SCH.DataModel.Services;
    using Melnotro.Designer.InteractiveProperties.Providers.SCH.Views;
    using Melnotro.Designer.InteractiveProperties.Views;
    using global::InteractiveProperties.Providers.ESD.DataModel.Contracts;

    /// <summary>
    /// An view model to edit or update functional connection line.
    /// </summary>
    public class SchFunctionalConnectionLineViewModel : SchWireWithParamsViewModel, INavigableViewModel
    {
        /// <summary>
        /// Held here for the navigation handler; the same instance is also passed to the base
        /// constructor.
        /// </summary>
        private readonly INavigationSchService navigationSchService;
        private ICommand navigateToObjectCommand;
        /// <summary>
        /// Each flag is true only while its property's setter runs; the setter checks it first, so
        /// a nested set of the same property during the write or its PropertyChanged handlers is
        /// ignored rather than re-entered.
        /// </summary>
        private bool supressDesignatorVisible;
        private bool supressDesignatorLocked;
        private bool supressCommentVisible;
        private bool supressCommentLocked;
        private bool supressInstanceLabel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SchFunctionalConnectionLineViewModel"/> class.
        /// </summary>
        /// <param name="navigationSchService">Navigation service.</param>
        /// <param name="analyticsService">Analytics service.</param>
        /// <param name="settingsService">Settings service.</param>
        public SchFunctionalConnectionLineViewModel(INavigationSchService navigationSchService, IAnalyticsService analyticsService, ISettingsService settingsService)
            : base(navigationSchService, analyticsService, settingsService)
        {
            this.navigationSchService = navigationSchService;
        }

        /// <summary>
        /// Gets or sets designator.
        /// </summary>
        public string Designator
        {
            get => (string)GetDataObjectPropertyValue(nameof(Designator));
            set
            {
                // object.Equals treats two nulls as equal, so clearing an already empty designator
                // writes nothing; likewise setting "U1" over "U1" causes no data-object write and
                // no notification.
                if (!Equals(Designator, value))
                {
                    // The data object is updated before PropertyChanged fires, so bound controls
                    // that re-read Designator get the new value.
                    SetDataObjectPropertyValue(nameof(Designator), value);
                    OnPropertyChanged(nameof(Designator));
                }
            }
        }

        /// <summary>
        /// Gets or sets comment.
        /// </summary>
        public string Comment
        {
            get => (string)GetDataObjectPropertyValue(nameof(Comment));
            set
            {
                if (!Equals(Comment, value))
                {
                    SetDataObjectPropertyValue(nameof(Comment), value);
                    OnPropertyChanged(nameof(Comment));
                }
            }
        }

        /// <summary>
        /// List of signals.
        /// </summary>
        public IReadOnlyList<ISignalDataObject> Signals
        {
            // Read-only here: the list comes from the data objects and this view model offers no
            // setter to replace it.
            get => (IReadOnlyList<ISignalDataObject>)GetDataObjectPropertyValue(nameof(Signals));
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

        /// <summary>
        /// Handles NavigateToObjectCommand: a data-object parameter navigates to that single
        /// object, a string parameter navigates across all shown lines using that name, and any
        /// other parameter, including null, does nothing.
        /// </summary>
        private void NavigateToProperty(object parameter)
        {
            if (parameter is INavigableDataObject dataObject)
            {
                // The single object is wrapped in a one-element array because the service takes a
                // sequence; makeLast and needFocus are both passed as true.
                navigationSchService.NavigateToObjects(new INavigableDataObject[] { dataObject }, makeLast: true, needFocus: true);
            }
            else if (parameter is string parameterName)
            {
                // DataObjects is null when no set is assigned, and the service receives it as it
                // is.
                navigationSchService.NavigateToObjectsWithParameter(DataObjects, parameterName);
            }
        }

        /// <summary>
        /// Gets data object type handling by this view model.
        /// </summary>
        [ViewGeneratorIgnore]
        public override Type DataObjectType => typeof(SchFunctionalConnectionLineDataObject);

        /// <summary>
        /// Gets data set (collection of data objects).
        /// </summary>
        [ViewGeneratorIgnore]
        public IEnumerable<SchFunctionalConnectionLineDataObject> DataObjects
        {
            // Cast is deferred, so an element of another type throws only when the sequence is
            // enumerated, not when this getter runs.
            get => DataObjectsInternal?.Cast<SchFunctionalConnectionLineDataObject>();
            set
            {
                // Assigning the same set again returns early, so no redundant DataObjects
                // notification is raised.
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
        public override string DataObjectTypeDisplayName => "Functional Connection Line";

        /// <summary>
        /// Gets or sets a designator visibility.
        /// </summary>
        public bool DesignatorVisible
        {
            get => GetDesignatorVisible();
            set
            {
                // Example: setting true sets the flag, writes and notifies; if a listener sets
                // DesignatorVisible again during that notification, this check sees the flag and
                // the inner set is dropped.
                if (!supressDesignatorVisible)
                {
                    try
                    {
                        supressDesignatorVisible = true;
                        SetDesignatorVisible(value);
                    }
                    finally
                    {
                        // Cleared in finally so a write that throws does not leave the property
                        // ignoring every later set.
                        supressDesignatorVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a designator lock state.
        /// </summary>
        public bool DesignatorLocked
        {
            get => GetDesignatorLocked();
            set
            {
                if (!supressDesignatorLocked)
                {
                    try
                    {
                        supressDesignatorLocked = true;
                        SetDesignatorLocked(value);
                    }
                    finally
                    {
                        supressDesignatorLocked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a comment visibility.
        /// </summary>
        public bool CommentVisible
        {
            get => GetCommentVisible();
            set
            {
                if (!supressCommentVisible)
                {
                    try
                    {
                        supressCommentVisible = true;
                        SetCommentVisible(value);
                    }
                    finally
                    {
                        supressCommentVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a comment lock state.
        /// </summary>
        public bool CommentLocked
        {
            get => GetCommentLocked();
            set
            {
                if (!supressCommentLocked)
                {
                    try
                    {
                        supressCommentLocked = true;
                        SetCommentLocked(value);
                    }
                    finally
                    {
                        supressCommentLocked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets an instance label.
        /// </summary>
        [EditorAvailable(Rt_Schematic.TObjectAttribute.Text)]
        public string InstanceLabel
        {
            get => GetInstanceLabel();
            set
            {
                if (!supressInstanceLabel)
                {
                    try
                    {
                        supressInstanceLabel = true;
                        SetInstanceLabel(value);
                    }
                    finally
                    {
                        supressInstanceLabel = false;
                    }
                }
            }
        }

        private bool GetDesignatorVisible()
        {
            // With no data objects assigned, the property reports false instead of querying, so
            // the control shows unchecked when nothing is selected.
            if (DataObjectsInternal == null)
            {
                return false;
            }

            // The stored value is unboxed straight to bool, so the data object is expected to
            // supply a bool under this name.
            return (bool)GetDataObjectPropertyValue(nameof(DesignatorVisible));
        }

        private void SetDesignatorVisible(bool newValue)
        {
            // Unlike Designator and Comment, no equality check precedes this write, so setting the
            // current value still writes and notifies; only the suppress flag limits repeats.
            SetDataObjectPropertyValue(nameof(DesignatorVisible), newValue);
            OnPropertyChanged(nameof(DesignatorVisible));
        }

        private bool GetDesignatorLocked()
        {
            if (DataObjectsInternal == null)
            {
                return false;
            }

            return (bool)GetDataObjectPropertyValue(nameof(DesignatorLocked));
        }

        private void SetDesignatorLocked(bool newValue)
        {
            SetDataObjectPropertyValue(nameof(DesignatorLocked), newValue);
            OnPropertyChanged(nameof(DesignatorLocked));
        }

        private bool GetCommentVisible()
        {
            if (DataObjectsInternal == null)
            {
                return false;
            }

            return (bool)GetDataObjectPropertyValue(nameof(CommentVisible));
        }

        private void SetCommentVisible(bool newValue)
        {
            SetDataObjectPropertyValue(nameof(CommentVisible), newValue);
            OnPropertyChanged(nameof(CommentVisible));
        }

        private bool GetCommentLocked()
        {
            if (DataObjectsInternal == null)
            {
                return false;
            }

            return (bool)GetDataObjectPropertyValue(nameof(CommentLocked));
        }

        private void SetCommentLocked(bool newValue)
        {
            SetDataObjectPropertyValue(nameof(CommentLocked), newValue);
            OnPropertyChanged(nameof(CommentLocked));
        }

        private string GetInstanceLabel()
        {
            // With no data objects the label is null rather than a read from an empty set.
            if (DataObjectsInternal == null)
            {
                return null;
            }

            return (string)GetDataObjectPropertyValue(nameof(InstanceLabel));
        }

        private void SetInstanceLabel(string newValue)
        {
            // The name passed is InstanceLabel, the same key the getter reads, so a write is seen
            // by the next read.
            SetDataObjectPropertyValue(nameof(InstanceLabel), newValue);
            OnPropertyChanged(nameof(InstanceLabel));
        }
    }
}
