/*
 * View model for the electrical nets options page. It reads and writes boolean options on
 * ElectricalNetsDataObject items by property name through the base class, and removes a selected
 * constraint set from the first item. The constraint set list is rebuilt from that item on each
 * read, so a ConstraintSets change notification makes the view pick up the current sets.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Designer.InteractiveProperties.Contracts.ViewModels;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;
using Melnotro.Designer.InteractiveProperties.Views;
using InteractiveProperties.Providers.CSTR.DataModel.Wrappers;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.Views
{
	[WarmUp]
	public class ElectricalNetsViewModel : BaseCstrViewModel
	{
		/// <summary>
		/// Null when DataObjects is null or empty; only this first item backs the constraint set
		/// list and the remove command.
		/// </summary>
		public ElectricalNetsDataObject FirstDataObject => DataObjects?.FirstOrDefault();

		/// <summary>
		/// A new ObservableCollection is built on every read, copying the first item's sets, or
		/// empty when there is none; edits to the copy do not reach the data object.
		/// </summary>
		public ObservableCollection<IElectricalNetsConstraintSetWrapper> ConstraintSets => new(FirstDataObject?.ConstraintSets ?? new List<IElectricalNetsConstraintSetWrapper>());

        private IElectricalNetsConstraintSetWrapper selectedConstraintSet;
        public IElectricalNetsConstraintSetWrapper SelectedConstraintSet
        {
            get => selectedConstraintSet;
            set
            {
                selectedConstraintSet = value;
                OnPropertyChanged(nameof(SelectedConstraintSet));
            }
        }

		private ICommand removeConstraintCommand;
		/// <summary>
		/// Created once on first access and reused; CanRemoveConstraint lets it run only while a
		/// constraint set is selected.
		/// </summary>
		public ICommand RemoveConstraintCommand => removeConstraintCommand ??= new SimpleCommand(RemoveConstraint, CanRemoveConstraint);

		private void RemoveConstraint()
		{
			FirstDataObject?.RemoveConstraintSet(SelectedConstraintSet);
			// Bindings read ConstraintSets again and get a fresh copy without the removed set,
			// e.g. 3 sets become 2.
			OnPropertyChanged(nameof(ConstraintSets));
		}

		private bool CanRemoveConstraint()
		{
			return (SelectedConstraintSet != null);
		}

        #region View generation

        [ViewGeneratorIgnoreAttribute]
        public override Type DataObjectType => typeof(ElectricalNetsDataObject);

        [ViewGeneratorIgnoreAttribute]
        public IEnumerable<ElectricalNetsDataObject> DataObjects
        {
            get => DataObjectsInternal?.Cast<ElectricalNetsDataObject>();
            set
            {
                // Reference comparison: assigning the same collection again raises no
                // notification.
                if (DataObjectsInternal != value)
                {
                    DataObjectsInternal = value;
                    OnPropertyChanged(nameof(DataObjects));
                }
            }
        }


        [ViewGeneratorIgnoreAttribute]
        public override string DataObjectTypeDisplayName => "Electrical nets options";

        private bool supressShowDefaultValues;
        public bool ShowDefaultValues
        {
            get => GetShowDefaultValues();
            set
            {
                // Re-entry guard: while SetShowDefaultValues runs, a nested assignment of this
                // property, such as one coming back through a binding after the notification, is
                // ignored; finally clears the flag even if the write throws.
                if (supressShowDefaultValues == false)
                {
                    try
                    {
                        supressShowDefaultValues = true;
                        SetShowDefaultValues(value);
                    }
                    finally
                    {
                        supressShowDefaultValues = false;
                    }
                }
            }
        }

        private bool supressShowOnlyCustomValues;
        public bool ShowOnlyCustomValues
        {
            get => GetShowOnlyCustomValues();
            set
            {
                if (supressShowOnlyCustomValues == false)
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

        /// <summary>
        /// Reports false when no data objects are assigned; otherwise the by-name value is unboxed,
        /// so the items must supply a bool under this name.
        /// </summary>
        private bool GetShowDefaultValues()
        {
            if (DataObjectsInternal == null)
            {
                return false;
            }
            return (bool)GetDataObjectPropertyValue(nameof(ShowDefaultValues));
        }

        /// <summary>
        /// Writes before notifying, so listeners reading ShowDefaultValues see the new value.
        /// </summary>
        private void SetShowDefaultValues(bool newValue)
        {
            SetDataObjectPropertyValue(nameof(ShowDefaultValues), newValue);
            OnPropertyChanged(nameof(ShowDefaultValues));
        }

        private bool GetShowOnlyCustomValues()
        {
            if (DataObjectsInternal == null)
            {
                return false;
            }
            return (bool)GetDataObjectPropertyValue(nameof(ShowOnlyCustomValues));
        }

        private void SetShowOnlyCustomValues(bool newValue)
        {
            SetDataObjectPropertyValue(nameof(ShowOnlyCustomValues), newValue);
            OnPropertyChanged(nameof(ShowOnlyCustomValues));
        }

        #endregion

    }
}
