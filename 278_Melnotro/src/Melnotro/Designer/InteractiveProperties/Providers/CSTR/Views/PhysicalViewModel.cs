/*
 * View model for the physical options page. It exposes four boolean options stored by property
 * name on PhysicalDataObject items through the base class, and removes the selected constraint set
 * from the first item. Each option setter runs a private Set method under its own guard flag, and
 * each Set method writes the value and then raises PropertyChanged. The constraint set list is
 * rebuilt from the first item on every read, so a removal is shown by raising PropertyChanged for
 * ConstraintSets and then clearing the selection.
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
	public class PhysicalViewModel : BaseCstrViewModel
	{
		/// <summary>
		/// Null when DataObjects is null or empty; then the list is empty and a removal changes no
		/// data.
		/// </summary>
		public PhysicalDataObject FirstDataObject => DataObjects?.FirstOrDefault();

		/// <summary>
		/// A new ObservableCollection copied from the first item's sets on each read, or empty when
		/// there is no first item.
		/// </summary>
		public ObservableCollection<IPhysicalConstraintSetWrapper> ConstraintSets => new(FirstDataObject?.ConstraintSets ?? new List<IPhysicalConstraintSetWrapper>());

        /// <summary>
        /// Cleared after the set is removed, so the remove action is not enabled for a stale entry.
        /// </summary>
        private IPhysicalConstraintSetWrapper selectedConstraintSet;
        public IPhysicalConstraintSetWrapper SelectedConstraintSet
        {
            get => selectedConstraintSet;
            // Raises PropertyChanged on every assignment, even when the value is unchanged or
            // null.
            set
            {
                selectedConstraintSet = value;
                OnPropertyChanged(nameof(SelectedConstraintSet));
            }
        }

		private ICommand removeConstraintCommand;
		/// <summary>
		/// Built once on first access; CanRemoveConstraint allows it only while a set is selected.
		/// </summary>
		public ICommand RemoveConstraintCommand => removeConstraintCommand ??= new SimpleCommand(RemoveConstraint, CanRemoveConstraint);

		private void RemoveConstraint()
		{
			// The list notification comes first so the view reads the shortened list, e.g. 4 sets
			// become 3; clearing the selection afterwards raises its own notification.
			FirstDataObject?.RemoveConstraintSet(SelectedConstraintSet);
			OnPropertyChanged(nameof(ConstraintSets));
			SelectedConstraintSet = null;
		}

		private bool CanRemoveConstraint()
		{
			return (SelectedConstraintSet != null);
		}

        #region View generation

        [ViewGeneratorIgnoreAttribute]
        public override Type DataObjectType => typeof(PhysicalDataObject);

        [ViewGeneratorIgnoreAttribute]
        public IEnumerable<PhysicalDataObject> DataObjects
        {
            // Lazy cast: an item that is not a PhysicalDataObject fails only when enumerated.
            get => DataObjectsInternal?.Cast<PhysicalDataObject>();
            set
            {
                // Reference comparison; the same collection assigned again is not announced.
                if (DataObjectsInternal != value)
                {
                    DataObjectsInternal = value;
                    OnPropertyChanged(nameof(DataObjects));
                }
            }
        }


        [ViewGeneratorIgnoreAttribute]
        public override string DataObjectTypeDisplayName => "Physical options";

        private bool supressShowDefaultValues;
        public bool ShowDefaultValues
        {
            get => GetShowDefaultValues();
            set
            {
                // Re-entry guard: while SetShowDefaultValues runs, a nested assignment of this
                // property is ignored; finally resets the flag even if the write throws.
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
        /// Each option has its own flag, so a guard on one property never blocks a write to
        /// another.
        /// </summary>
        private bool supressIgnorePadToPadClearanceWithinFootprint;
        public bool IgnorePadToPadClearanceWithinFootprint
        {
            get => GetIgnorePadToPadClearanceWithinFootprint();
            set
            {
                if (supressIgnorePadToPadClearanceWithinFootprint == false)
                {
                    try
                    {
                        supressIgnorePadToPadClearanceWithinFootprint = true;
                        SetIgnorePadToPadClearanceWithinFootprint(value);
                    }
                    finally
                    {
                        supressIgnorePadToPadClearanceWithinFootprint = false;
                    }
                }
            }
        }

        private bool supressIgnoreKeepoutPrimitivesClearance;
        public bool IgnoreKeepoutPrimitivesClearance
        {
            get => GetIgnoreKeepoutPrimitivesClearance();
            set
            {
                if (supressIgnoreKeepoutPrimitivesClearance == false)
                {
                    try
                    {
                        supressIgnoreKeepoutPrimitivesClearance = true;
                        SetIgnoreKeepoutPrimitivesClearance(value);
                    }
                    finally
                    {
                        supressIgnoreKeepoutPrimitivesClearance = false;
                    }
                }
            }
        }

        /// <summary>
        /// False with no data objects; otherwise the by-name value is unboxed and must be a bool.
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
        /// The notification follows the write so listeners reading ShowDefaultValues get the stored
        /// value.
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

        /// <summary>
        /// Same null rule as the other getters, reading the IgnorePadToPadClearanceWithinFootprint
        /// entry by name.
        /// </summary>
        private bool GetIgnorePadToPadClearanceWithinFootprint()
        {
            if (DataObjectsInternal == null)
            {
                return false;
            }
            return (bool)GetDataObjectPropertyValue(nameof(IgnorePadToPadClearanceWithinFootprint));
        }

        private void SetIgnorePadToPadClearanceWithinFootprint(bool newValue)
        {
            SetDataObjectPropertyValue(nameof(IgnorePadToPadClearanceWithinFootprint), newValue);
            OnPropertyChanged(nameof(IgnorePadToPadClearanceWithinFootprint));
        }

        private bool GetIgnoreKeepoutPrimitivesClearance()
        {
            if (DataObjectsInternal == null)
            {
                return false;
            }
            return (bool)GetDataObjectPropertyValue(nameof(IgnoreKeepoutPrimitivesClearance));
        }

        /// <summary>
        /// Writes first, then notifies, like the other Set methods.
        /// </summary>
        private void SetIgnoreKeepoutPrimitivesClearance(bool newValue)
        {
            SetDataObjectPropertyValue(nameof(IgnoreKeepoutPrimitivesClearance), newValue);
            OnPropertyChanged(nameof(IgnoreKeepoutPrimitivesClearance));
        }

        #endregion

    }
}
