/*
 * Backs the clearance options panel by listing the clearance constraint sets of the first data
 * object, tracking the one picked in the view and removing it through a command. It also exposes
 * three boolean display options that are read and written by name on the data objects through the
 * base helpers. ConstraintSets is rebuilt on each read, so after a removal the view model raises
 * PropertyChanged for it to make the bound list fetch a fresh copy. The boolean setters use the
 * same re-entrance flags as the inherited options.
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
    public class ClearanceViewModel : BaseCstrViewModel
    {
        #region Fields
        /// <summary>
        /// Held only by this view model; RemoveConstraint passes it on as is.
        /// </summary>
        private IClearanceConstraintSetWrapper selectedConstraintSet;
        private ICommand removeConstraintCommand;
        private bool supressShowDefaultValues;
        private bool supressIgnorePadToPadClearanceWithinFootprint;
        private bool supressIgnoreKeepoutPrimitivesClearance;
        #endregion

        #region Properties
        /// <summary>
        /// The first of possibly several data objects; the list and the removal use only this one,
        /// null when there is none.
        /// </summary>
        public ClearanceDataObject FirstDataObject => DataObjects?.FirstOrDefault();

        /// <summary>
        /// Each read builds a new ObservableCollection copied from the first object's sets, or an
        /// empty one when there is no object or its list is null; edits to the returned collection
        /// do not reach the data object.
        /// </summary>
        public ObservableCollection<IClearanceConstraintSetWrapper> ConstraintSets => new ObservableCollection<IClearanceConstraintSetWrapper>(FirstDataObject?.ConstraintSets ?? new List<IClearanceConstraintSetWrapper>());

        public IClearanceConstraintSetWrapper SelectedConstraintSet
        {
            get => selectedConstraintSet;
            set
            {
                selectedConstraintSet = value;
                // Raised on every assignment, even when the same set is assigned again.
                OnPropertyChanged(nameof(SelectedConstraintSet));
            }
        }

        public ICommand RemoveConstraintCommand
        {
            // CanRemoveConstraint is supplied as the command's can-execute predicate, tying the
            // command to there being a selection.
            get { return removeConstraintCommand ??= new SimpleCommand(RemoveConstraint, CanRemoveConstraint); }
        }

        private void RemoveConstraint()
        {
            // With no data object nothing is removed, yet the list notification below is still
            // raised.
            FirstDataObject?.RemoveConstraintSet(SelectedConstraintSet);
            // Needed because ConstraintSets is a copy: without this notification the view keeps
            // the collection it read before the removal.
            OnPropertyChanged(nameof(ConstraintSets));
        }

        private bool CanRemoveConstraint()
        {
            // Only null disables removal; whether the set still belongs to the first object is not
            // checked here.
            return SelectedConstraintSet != null;
        }
        #endregion

        #region Overrides - StrictlyTypedViewModel
        [ViewGeneratorIgnore]
        public override Type DataObjectType => typeof(ClearanceDataObject);

        /// <summary>
        /// Hides the base property with ClearanceDataObject elements; a stored object of another
        /// type makes Cast throw during enumeration.
        /// </summary>
        [ViewGeneratorIgnore]
        public new IEnumerable<ClearanceDataObject> DataObjects
        {
            get => DataObjectsInternal?.Cast<ClearanceDataObject>();
            set
            {
                if (DataObjectsInternal == value)
                    return;

                DataObjectsInternal = value;
                OnPropertyChanged(nameof(DataObjects));
            }
        }

        [ViewGeneratorIgnore]
        public override string DataObjectTypeDisplayName => "Clearance options";

        public bool ShowDefaultValues
        {
            get => GetShowDefaultValues();
            set
            {
                // As with the inherited options, a set arriving while this one is being written,
                // for example from the notification, is ignored.
                if (!supressShowDefaultValues)
                {
                    try
                    {
                        supressShowDefaultValues = true;
                        SetShowDefaultValues(value);

                    }
                    finally
                    {
                        // Reset in finally so a throwing write does not leave the option
                        // permanently ignoring sets.
                        supressShowDefaultValues = false;
                    }
                }
            }
        }

        public bool IgnorePadToPadClearanceWithinFootprint
        {
            get => GetIgnorePadToPadClearanceWithinFootprint();
            set
            {
                if (!supressIgnorePadToPadClearanceWithinFootprint)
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

        public bool IgnoreKeepoutPrimitivesClearance
        {
            get => GetIgnoreKeepoutPrimitivesClearance();
            set
            {
                if (!supressIgnoreKeepoutPrimitivesClearance)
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
        #endregion

        #region Backing methods
        private bool GetShowDefaultValues()
        {
            // Without data objects the option reads as false and the base lookup is skipped.
            if (DataObjectsInternal == null)
                return false;
            return (bool)GetDataObjectPropertyValue("ShowDefaultValues");
        }
        private void SetShowDefaultValues(bool newValue)
        {
            SetDataObjectPropertyValue("ShowDefaultValues", newValue);
            // Notifies after the write so listeners read the updated value.
            OnPropertyChanged("ShowDefaultValues");
        }
        private bool GetIgnorePadToPadClearanceWithinFootprint()
        {
            if (DataObjectsInternal == null)
                return false;
            return (bool)GetDataObjectPropertyValue("IgnorePadToPadClearanceWithinFootprint");
        }
        private void SetIgnorePadToPadClearanceWithinFootprint(bool newValue)
        {
            SetDataObjectPropertyValue("IgnorePadToPadClearanceWithinFootprint", newValue);
            OnPropertyChanged("IgnorePadToPadClearanceWithinFootprint");
        }
        /// <summary>
        /// Same pattern: false with no data objects, otherwise the looked-up value unboxed to bool,
        /// which throws for null.
        /// </summary>
        private bool GetIgnoreKeepoutPrimitivesClearance()
        {
            if (DataObjectsInternal == null)
                return false;
            return (bool)GetDataObjectPropertyValue("IgnoreKeepoutPrimitivesClearance");
        }
        private void SetIgnoreKeepoutPrimitivesClearance(bool newValue)
        {
            SetDataObjectPropertyValue("IgnoreKeepoutPrimitivesClearance", newValue);
            OnPropertyChanged("IgnoreKeepoutPrimitivesClearance");
        }
        #endregion
    }
}
