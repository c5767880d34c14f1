/*
 * Backs the electrical diff pairs options panel by listing the constraint sets of the first data
 * object, keeping the set the view picked and removing it through a command. Two boolean display
 * options are read and written by name on the data objects through the base helpers, each guarded
 * by its own re-entrance flag. ConstraintSets is a fresh copy on every read, so RemoveConstraint
 * raises PropertyChanged for it to make the bound list read again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using InteractiveProperties.Providers.CSTR.DataModel.Wrappers;
using Melnotro.Designer.InteractiveProperties.Contracts.ViewModels;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;
using Melnotro.Designer.InteractiveProperties.Views;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.Views
{
    [WarmUp]
    public class ElectricalDiffPairsViewModel : BaseCstrViewModel
    {
        #region Fields
        /// <summary>
        /// Kept only in this view model and passed as is to RemoveConstraintSet.
        /// </summary>
        private IElectricalDiffPairsConstraintSetWrapper selectedConstraintSet;
        private ICommand removeConstraintCommand;
        private bool supressShowDefaultValues;
        private bool supressShowOnlyCustomValues;
        #endregion

        #region Properties
        /// <summary>
        /// Null when DataObjects is null or empty; the constraint list and removal ignore every
        /// object after the first.
        /// </summary>
        public ElectricalDiffPairsDataObject FirstDataObject => DataObjects?.FirstOrDefault();

        /// <summary>
        /// A new ObservableCollection copied from the first object's sets on each read, or empty
        /// when there is no object or its list is null; changing the returned collection does not
        /// change the data object.
        /// </summary>
        public ObservableCollection<IElectricalDiffPairsConstraintSetWrapper> ConstraintSets => new ObservableCollection<IElectricalDiffPairsConstraintSetWrapper>(FirstDataObject?.ConstraintSets ?? new List<IElectricalDiffPairsConstraintSetWrapper>());

        public IElectricalDiffPairsConstraintSetWrapper SelectedConstraintSet
        {
            get => selectedConstraintSet;
            set
            {
                selectedConstraintSet = value;
                // Raised on every assignment, including when the same set is assigned twice.
                OnPropertyChanged(nameof(SelectedConstraintSet));
            }
        }

        public ICommand RemoveConstraintCommand
        {
            // Built once with CanRemoveConstraint as its can-execute predicate, so enabling
            // depends on there being a selection.
            get { return removeConstraintCommand ??= new SimpleCommand(RemoveConstraint, CanRemoveConstraint); }
        }

        private void RemoveConstraint()
        {
            // With no data object nothing is removed, but the notification below is still raised.
            FirstDataObject?.RemoveConstraintSet(SelectedConstraintSet);
            // Without this the view would keep the collection copy it read before the removal.
            OnPropertyChanged(nameof(ConstraintSets));
        }

        private bool CanRemoveConstraint()
        {
            // Only a null selection disables removal.
            return SelectedConstraintSet != null;
        }
        #endregion

        #region Overrides - StrictlyTypedViewModel
        [ViewGeneratorIgnore]
        public override Type DataObjectType => typeof(ElectricalDiffPairsDataObject);

        /// <summary>
        /// Hides the base property with ElectricalDiffPairsDataObject elements; Cast throws during
        /// enumeration on an object of another type.
        /// </summary>
        [ViewGeneratorIgnore]
        public new IEnumerable<ElectricalDiffPairsDataObject> DataObjects
        {
            get => DataObjectsInternal?.Cast<ElectricalDiffPairsDataObject>();
            set
            {
                // Reference comparison, so reassigning the same sequence raises no notification.
                if (DataObjectsInternal == value)
                    return;

                DataObjectsInternal = value;
                OnPropertyChanged(nameof(DataObjects));
            }
        }

        [ViewGeneratorIgnore]
        public override string DataObjectTypeDisplayName => "Electrical diff pairs options";

        public bool ShowDefaultValues
        {
            get => GetShowDefaultValues();
            set
            {
                // A set arriving while this option is being written, such as one triggered by the
                // notification, is dropped.
                if (!supressShowDefaultValues)
                {
                    try
                    {
                        supressShowDefaultValues = true;
                        SetShowDefaultValues(value);

                    }
                    finally
                    {
                        // Reset in finally so a throwing write does not leave later sets ignored.
                        supressShowDefaultValues = false;
                    }
                }
            }
        }

        public bool ShowOnlyCustomValues
        {
            get => GetShowOnlyCustomValues();
            set
            {
                if (!supressShowOnlyCustomValues)
                {
                    try
                    {
                        supressShowOnlyCustomValues = true;
                        SetShowOnlyCustomValues(value);

                    }
                    finally
                    {
                        supressShowOnlyCustomValues = false;
                    }
                }
            }
        }
        #endregion

        #region Backing methods
        private bool GetShowDefaultValues()
        {
            // Reads as false with no data objects; otherwise the looked-up value is unboxed and
            // throws if null.
            if (DataObjectsInternal == null)
                return false;
            return (bool)GetDataObjectPropertyValue("ShowDefaultValues");
        }
        private void SetShowDefaultValues(bool newValue)
        {
            SetDataObjectPropertyValue("ShowDefaultValues", newValue);
            // Notifies after the write so handlers see the new value.
            OnPropertyChanged("ShowDefaultValues");
        }
        private bool GetShowOnlyCustomValues()
        {
            if (DataObjectsInternal == null)
                return false;
            // Same fallback and unboxing rule as ShowDefaultValues.
            return (bool)GetDataObjectPropertyValue("ShowOnlyCustomValues");
        }
        private void SetShowOnlyCustomValues(bool newValue)
        {
            SetDataObjectPropertyValue("ShowOnlyCustomValues", newValue);
            OnPropertyChanged("ShowOnlyCustomValues");
        }
        #endregion
    }
}
