/*
 * View model for the electrical xSignals options page over ElectricalPinPairsDataObject items,
 * exposing two boolean options that are read and written on those items by property name through
 * the base class. Each option setter runs its private Set method under a per-property guard flag,
 * and the Set method writes the value before raising PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Designer.InteractiveProperties.Contracts.ViewModels;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;
using Melnotro.Designer.InteractiveProperties.Views;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.Views
{
	[WarmUp]
	public class ElectricalPinPairsViewModel : BaseCstrViewModel
	{
		/// <summary>
		/// Null when DataObjects is null or has no items.
		/// </summary>
		public ElectricalPinPairsDataObject FirstDataObject => DataObjects?.FirstOrDefault();

        #region View generation

        [ViewGeneratorIgnoreAttribute]
        public override Type DataObjectType => typeof(ElectricalPinPairsDataObject);

        [ViewGeneratorIgnoreAttribute]
        public IEnumerable<ElectricalPinPairsDataObject> DataObjects
        {
            // Cast is lazy, so an item of another type fails only when the sequence is enumerated.
            get => DataObjectsInternal?.Cast<ElectricalPinPairsDataObject>();
            set
            {
                // Only a different reference is stored and announced.
                if (DataObjectsInternal != value)
                {
                    DataObjectsInternal = value;
                    OnPropertyChanged(nameof(DataObjects));
                }
            }
        }


        [ViewGeneratorIgnoreAttribute]
        public override string DataObjectTypeDisplayName => "Electrical xSignals options";

        private bool supressShowDefaultValues;
        public bool ShowDefaultValues
        {
            get => GetShowDefaultValues();
            set
            {
                // Skips the write while one is already in progress for this property; finally
                // resets the flag even if the write throws.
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

        /// <summary>
        /// Same re-entry guard as supressShowDefaultValues, kept separately for
        /// ShowOnlyCustomValues.
        /// </summary>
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
        /// Returns false with no data objects assigned; otherwise the by-name value must be a bool
        /// to unbox.
        /// </summary>
        private bool GetShowDefaultValues()
        {
            if (DataObjectsInternal == null)
            {
                return false;
            }
            return (bool)GetDataObjectPropertyValue(nameof(ShowDefaultValues));
        }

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

        /// <summary>
        /// The notification follows the write so bound controls read the stored value.
        /// </summary>
        private void SetShowOnlyCustomValues(bool newValue)
        {
            SetDataObjectPropertyValue(nameof(ShowOnlyCustomValues), newValue);
            OnPropertyChanged(nameof(ShowOnlyCustomValues));
        }

        #endregion

    }
}
