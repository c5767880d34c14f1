/*
 * View model for the electrical options page over ElectricalDataObject items, exposing
 * ShowDefaultValues and ShowOnlyCustomValues as booleans stored on those items by property name
 * through the base class. Setters route through private Set methods that write first and then
 * raise PropertyChanged, each under its own guard flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;
using Melnotro.Designer.InteractiveProperties.Views;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.Views
{
	public class ElectricalViewModel : BaseCstrViewModel
	{
        #region View generation

		[ViewGeneratorIgnoreAttribute]
		public override Type DataObjectType => typeof(ElectricalDataObject);

		[ViewGeneratorIgnoreAttribute]
        public IEnumerable<ElectricalDataObject> DataObjects
        {
            // Null when no data objects are assigned; the cast to ElectricalDataObject is applied
            // lazily as the sequence is enumerated.
            get => DataObjectsInternal?.Cast<ElectricalDataObject>();
            set
            {
                // Reference check, so reassigning the same collection raises no DataObjects
                // notification.
                if (DataObjectsInternal != value)
                {
                    DataObjectsInternal = value;
                    OnPropertyChanged(nameof(DataObjects));
                }
            }
        }


        [ViewGeneratorIgnoreAttribute]
        public override string DataObjectTypeDisplayName => "Electrical options";

        private bool supressShowDefaultValues;
        public bool ShowDefaultValues
        {
            get => GetShowDefaultValues();
            set
            {
                // Re-entry guard: a nested set of this property during SetShowDefaultValues is
                // dropped, and finally clears the flag even when the write throws.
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
        /// With no data objects this reports false; otherwise the by-name value is unboxed and must
        /// be a bool.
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

        /// <summary>
        /// Same rule as GetShowDefaultValues, for the ShowOnlyCustomValues entry.
        /// </summary>
        private bool GetShowOnlyCustomValues()
        {
            if (DataObjectsInternal == null)
            {
                return false;
            }
            return (bool)GetDataObjectPropertyValue(nameof(ShowOnlyCustomValues));
        }

        /// <summary>
        /// The write happens before the notification so listeners see the new value.
        /// </summary>
        private void SetShowOnlyCustomValues(bool newValue)
        {
            SetDataObjectPropertyValue(nameof(ShowOnlyCustomValues), newValue);
            OnPropertyChanged(nameof(ShowOnlyCustomValues));
        }

        #endregion

    }
}
