/*
 * Shared base for the constraint-manager option view models, narrowing the data objects to
 * BaseCstrDataObject and exposing display unit, zoom, primitive selection, overlay kind and
 * read-only state as bindable properties. Each property reads and writes the data objects by
 * property name through the base class helpers, and each getter falls back to a zero value when no
 * data objects are set. Every setter passes through its own flag, so a set issued while that
 * property is already being written is dropped. Each Set method writes first and then raises
 * PropertyChanged itself.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;
using Melnotro.Designer.InteractiveProperties.Views;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.Views
{
    public abstract class BaseCstrViewModel : StrictlyTypedViewModel
    {
        #region Fields
        /// <summary>
        /// One re-entrance flag per writable property, true only while that property's setter is
        /// running.
        /// </summary>
        private bool supressDisplayUnit;
        private bool supressZoomSelected;
        private bool supressSelectPrimitives;
        private bool supressDeselectOverlayKind;
        #endregion

        #region Properties

        /// <summary>
        /// Hides the base property with the narrower element type; Cast throws during enumeration
        /// if a stored object is not a BaseCstrDataObject.
        /// </summary>
        [ViewGeneratorIgnore]
        public new IEnumerable<BaseCstrDataObject> DataObjects
        {
            get => DataObjectsInternal?.Cast<BaseCstrDataObject>();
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
        public override string DataObjectTypeDisplayName => "Constraints Manager";

        public UnitSystem DisplayUnit
        {
            get => GetDisplayUnit();
            set
            {
                // If the change notification raised inside SetDisplayUnit makes a binding write
                // the property back, the nested call sees the flag and returns instead of writing
                // again.
                if (!supressDisplayUnit)
                {
                    try
                    {
                        supressDisplayUnit = true;
                        SetDisplayUnit(value);

                    }
                    finally
                    {
                        // Resetting in finally keeps the property usable after a failed write; a
                        // flag left true would make every later set a no-op.
                        supressDisplayUnit = false;
                    }
                }
            }
        }

        public bool ZoomSelected
        {
            get => GetZoomSelected();
            set
            {
                if (!supressZoomSelected)
                {
                    try
                    {
                        supressZoomSelected = true;
                        SetZoomSelected(value);

                    }
                    finally
                    {
                        supressZoomSelected = false;
                    }
                }
            }
        }

        public bool SelectPrimitives
        {
            get => GetSelectPrimitives();
            set
            {
                if (!supressSelectPrimitives)
                {
                    try
                    {
                        supressSelectPrimitives = true;
                        SetSelectPrimitives(value);

                    }
                    finally
                    {
                        supressSelectPrimitives = false;
                    }
                }
            }
        }

        /// <summary>
        /// Fixed choices for a selector, in this order; the current choice comes from
        /// DeselectOverlayKind.
        /// </summary>
        public DeselectOverlayKind[] AvailableOverlayKinds { get; } = new[]
        {
            DeselectOverlayKind.Normal, DeselectOverlayKind.Mask, DeselectOverlayKind.Dim
        };

        public DeselectOverlayKind DeselectOverlayKind
        {
            get => GetDeselectOverlayKind();
            set
            {
                if (!supressDeselectOverlayKind)
                {
                    try
                    {
                        supressDeselectOverlayKind = true;
                        SetDeselectOverlayKind(value);

                    }
                    finally
                    {
                        supressDeselectOverlayKind = false;
                    }
                }
            }
        }

        /// <summary>
        /// Not settable and never notified from this class; it is recomputed on each read.
        /// </summary>
        public bool IsReadOnly => GetIsReadOnly();
        #endregion

        #region Backing methods
        private UnitSystem GetDisplayUnit()
        {
            // With no data objects the enum value 0 is returned without touching the base lookup.
            if (DataObjectsInternal == null)
                return 0;
            return (UnitSystem)GetDataObjectPropertyValue("DisplayUnit");
        }
        private void SetDisplayUnit(UnitSystem newValue)
        {
            // Writing before notifying lets handlers that read DisplayUnit see the new value.
            SetDataObjectPropertyValue("DisplayUnit", newValue);
            OnPropertyChanged("DisplayUnit");
        }
        private bool GetZoomSelected()
        {
            if (DataObjectsInternal == null)
                return false;
            // Unboxing throws if the looked-up value is null or not a bool.
            return (bool)GetDataObjectPropertyValue("ZoomSelected");
        }
        private void SetZoomSelected(bool newValue)
        {
            SetDataObjectPropertyValue("ZoomSelected", newValue);
            OnPropertyChanged("ZoomSelected");
        }
        private bool GetSelectPrimitives()
        {
            if (DataObjectsInternal == null)
                return false;
            return (bool)GetDataObjectPropertyValue("SelectPrimitives");
        }
        private void SetSelectPrimitives(bool newValue)
        {
            SetDataObjectPropertyValue("SelectPrimitives", newValue);
            OnPropertyChanged("SelectPrimitives");
        }
        private DeselectOverlayKind GetDeselectOverlayKind()
        {
            if (DataObjectsInternal == null)
                return 0;
            // A boxed null throws on unboxing here, whereas a boxed value of the enum's underlying
            // type is accepted.
            return (DeselectOverlayKind)GetDataObjectPropertyValue("DeselectOverlayKind");
        }
        private void SetDeselectOverlayKind(DeselectOverlayKind newValue)
        {
            SetDataObjectPropertyValue("DeselectOverlayKind", newValue);
            OnPropertyChanged("DeselectOverlayKind");
        }
        private bool GetIsReadOnly()
        {
            if (DataObjectsInternal == null)
                return false;
            // Same zero fallback and unboxing rule as the other getters, giving false with no data
            // objects.
            return (bool)GetDataObjectPropertyValue("IsReadOnly");
        }
        #endregion
    }
}
