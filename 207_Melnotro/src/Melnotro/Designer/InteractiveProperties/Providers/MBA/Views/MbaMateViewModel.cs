/*
 * Exposes a selected mate's ID, the names of its two objects, mate type, X, Y and Z offsets,
 * orientation and rotation to the properties panel. Getters read through
 * GetDataObjectPropertyValue; setters write through SetDataObjectPropertyValue and then raise a
 * change notification. A per-property flag stops a setter from running again while its own write
 * is in progress. Offsets use the MBA unit converter registered by MbaPropertyProvider, and
 * MbaIsLinkedPropertyEditableBehavior controls visibility and editability.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.InteractiveProperties.Common;
using Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel;
using Melnotro.Designer.InteractiveProperties.Providers.MBA.Converters;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Contracts.Common;
using Melnotro.Designer.InteractiveProperties.Views;
using InteractiveProperties.Providers.MBA.Views.Behaviors;
using RT_MBA.Types;

namespace Melnotro.Designer.InteractiveProperties.Providers.MBA.Views
{
    public class MbaMateViewModel : MbaPrimitiveViewModel<MbaMateDataObject>
    {
        #region DataObjectType, DataObjects
        
        [ViewGeneratorIgnore]
        public override Type DataObjectType
        {
            get { return typeof(MbaMateDataObject); }
        }

        /// <summary>
        /// Hides the base DataObjects with one typed to MbaMateDataObject; the getter casts items
        /// lazily, so a non-mate item throws only when the sequence is enumerated.
        /// </summary>
        [ViewGeneratorIgnore]
        public IEnumerable<MbaMateDataObject> DataObjects
        {
            get { return DataObjectsInternal?.Cast<MbaMateDataObject>(); }
            set
            {
                // Reference comparison: assigning the same sequence instance again raises no
                // notification; the value is stored as given, without the cast the base setter
                // applies.
                if(DataObjectsInternal == value) 
                    return;
                
                DataObjectsInternal = value;
                OnPropertyChanged(nameof(DataObjects));
            }
        }

        [ViewGeneratorIgnore]
        public override string DataObjectTypeDisplayName => "Mate";

        #endregion
        
        #region Auxiliary functions
        /// <summary>
        /// Reentry guards, one per property: while a setter runs, its flag is true, so a nested set
        /// of the same property, for example from a binding reacting to the change notification,
        /// returns at once instead of writing again.
        /// </summary>
        private bool supressMateID = false;
        private bool supressObject1Name = false;
        private bool supressObject2Name = false;
        private bool supressMateType = false;
        private bool supressXOffset = false;
        private bool supressYOffset = false;
        private bool supressZOffset = false;
        private bool supressMateOrientation = false;
        private bool supressRotation = false;
        #endregion

        public int MateID
        {
            get { return this.GetMateID(); }
            set
            {
                if (supressMateID) return;
                
                // The finally block clears the flag even when the write throws, so a failed set
                // does not leave the property ignoring all later input.
                try
                {
                    supressMateID = true;
                    this.SetMateID(value);
                }
                finally { supressMateID = false; }
                
            }
        }

        public string Object1Name
        {
            get { return this.GetObject1Name(); }
            set
            {
                if (supressObject1Name) return;
                
                try
                {
                    supressObject1Name = true;
                    this.SetObject1Name(value);
                }
                finally { supressObject1Name = false; }
            }
        }

        public string Object2Name
        {
            get { return this.GetObject2Name(); }
            set
            {
                if (supressObject2Name) return;
                
                try
                {
                    supressObject2Name = true;
                    this.SetObject2Name(value);
                }
                finally { supressObject2Name = false; }
            }
        }
                
        /// <summary>
        /// MbaIsLinkedPropertyEditableBehavior re-evaluates offset and rotation visibility when a
        /// change named MateType is reported.
        /// </summary>
        public TMBAMateType MateType
        {
            get { return this.GetMateType(); }
            set
            {
                if (supressMateType) return;
        
                try
                {
                    supressMateType = true;
                    this.SetMateType(value);
                }
                finally { supressMateType = false; }
                
            }
        }
        
        /// <summary>
        /// The converter name is looked up in the registry built by MbaPropertyProvider, so the
        /// value displays and parses through MBAUnitValueConverter in the document's measurement
        /// system.
        /// </summary>
        [ConverterType("MbaUnitValueConverter")]
        [HiddenWhenPlacing]
        public SmartNumericValue<int> XOffset
        {
            get
            {
                return this.GetXOffset();
            }
            set
            {
                if (supressXOffset) return;
        
                try
                {
                    supressXOffset = true;
                    this.SetXOffset(value);
                }
                finally { supressXOffset = false; }
                
            }
        }
        
        [ConverterType("MbaUnitValueConverter")]
        [HiddenWhenPlacing]
        public SmartNumericValue<int> YOffset
        {
            get
            {
                return this.GetYOffset();
            }
            set
            {
                if (supressYOffset) return;
        
                try
                {
                    supressYOffset = true;
                    this.SetYOffset(value);
                }
                finally { supressYOffset = false; }
                
            }
        }
        
        [ConverterType("MbaUnitValueConverter")]
        [HiddenWhenPlacing]
        public SmartNumericValue<int> ZOffset
        {
            get
            {
                return this.GetZOffset();
            }
            set
            {
                if (supressZOffset) return;
        
                try
                {
                    supressZOffset = true;
                    this.SetZOffset(value);
                }
                finally { supressZOffset = false; }
                
            }
        }

        public TMBAMateOrientation MateOrientation
        {
            get { return this.GetMateOrientation(); }
            set
            {
                if (supressMateOrientation) return;
        
                try
                {
                    supressMateOrientation = true;
                    this.SetMateOrientation(value);
                }
                finally { supressMateOrientation = false; }
                
            }
        }

        /// <summary>
        /// Rotation is stored as a double, unlike the integer offsets, and is not handled by the
        /// MBA unit converter.
        /// </summary>
        [ConverterType("SmartNumericDoubleConverter")]
        [HiddenWhenPlacing]
        public SmartNumericValue<double> Rotation
        {
            get
            {
                return this.GetRotation();
            }
            set
            {
                if (supressRotation) return;
        
                try
                {
                    supressRotation = true;
                    this.SetRotation(value);
                }
                finally { supressRotation = false; }
                
            }
        }

        /// <summary>
        /// With no data objects this returns 0; otherwise the stored value is unboxed, which needs
        /// a boxed int exactly.
        /// </summary>
        private int GetMateID()
        {
            if (DataObjectsInternal == null) return 0;
            return (int)GetDataObjectPropertyValue(nameof(MbaMateDataObject.MateID));
        }

        private void SetMateID(int newValue)
        {
            SetDataObjectPropertyValue(nameof(MbaMateDataObject.MateID), newValue);
            // nameof(MbaMateDataObject.MateID) yields "MateID", the same as this view model's
            // property name, so bindings on MateID are notified; every other setter relies on the
            // same name match.
            OnPropertyChanged(nameof(MbaMateDataObject.MateID));
        }

        private string GetObject1Name()
        {
            // No data objects gives null, not an empty string.
            if (DataObjectsInternal == null) return null;
            return (string)GetDataObjectPropertyValue(nameof(MbaMateDataObject.Object1Name));
        }

        private void SetObject1Name(string newValue)
        {
            SetDataObjectPropertyValue(nameof(MbaMateDataObject.Object1Name), newValue);
            OnPropertyChanged(nameof(MbaMateDataObject.Object1Name));
        }

        private string GetObject2Name()
        {
            if (DataObjectsInternal == null) return null;
            return (string)GetDataObjectPropertyValue(nameof(MbaMateDataObject.Object2Name));
        }

        private void SetObject2Name(string newValue)
        {
            SetDataObjectPropertyValue(nameof(MbaMateDataObject.Object2Name), newValue);
            OnPropertyChanged(nameof(MbaMateDataObject.Object2Name));
        }

        private TMBAMateType GetMateType()
        {
            // No data objects gives the enum's default, its member numbered 0.
            if (DataObjectsInternal == null) return default;
            return (TMBAMateType)GetDataObjectPropertyValue(nameof(MbaMateDataObject.MateType));
        }

        private void SetMateType(TMBAMateType newValue)
        {
            SetDataObjectPropertyValue(nameof(MbaMateDataObject.MateType), newValue);
            OnPropertyChanged(nameof(MbaMateDataObject.MateType));
        }

        private SmartNumericValue<int> GetXOffset()
        {
            if (DataObjectsInternal == null) return null;
            // Unboxes to int first, then converts to SmartNumericValue<int>; a stored value of
            // another numeric type, such as a boxed long, would throw InvalidCastException at the
            // unboxing.
            return (SmartNumericValue<int>)(int)GetDataObjectPropertyValue(nameof(MbaMateDataObject.XOffset));
        }

        private void SetXOffset(SmartNumericValue<int> newValue)
        {
            // The SmartNumericValue is passed as is, not unwrapped to a plain int.
            SetDataObjectPropertyValue(nameof(MbaMateDataObject.XOffset), newValue);
            OnPropertyChanged(nameof(MbaMateDataObject.XOffset));
        }
        
        private SmartNumericValue<int> GetYOffset()
        {
            if (DataObjectsInternal == null) return null;
            return (SmartNumericValue<int>)(int)GetDataObjectPropertyValue(nameof(MbaMateDataObject.YOffset));
        }

        private void SetYOffset(SmartNumericValue<int> newValue)
        {
            SetDataObjectPropertyValue(nameof(MbaMateDataObject.YOffset), newValue);
            OnPropertyChanged(nameof(MbaMateDataObject.YOffset));
        }
        
        private SmartNumericValue<int> GetZOffset()
        {
            if (DataObjectsInternal == null) return null;
            return (SmartNumericValue<int>)(int)GetDataObjectPropertyValue(nameof(MbaMateDataObject.ZOffset));
        }

        private void SetZOffset(SmartNumericValue<int> newValue)
        {
            SetDataObjectPropertyValue(nameof(MbaMateDataObject.ZOffset), newValue);
            OnPropertyChanged(nameof(MbaMateDataObject.ZOffset));
        }
        
        private TMBAMateOrientation GetMateOrientation()
        {
            // No data objects gives the enum's default, its member numbered 0.
            if (DataObjectsInternal == null) return default;
            return (TMBAMateOrientation)GetDataObjectPropertyValue(nameof(MbaMateDataObject.MateOrientation));
        }

        private void SetMateOrientation(TMBAMateOrientation newValue)
        {
            SetDataObjectPropertyValue(nameof(MbaMateDataObject.MateOrientation), newValue);
            OnPropertyChanged(nameof(MbaMateDataObject.MateOrientation));
        }
        
        private SmartNumericValue<double> GetRotation()
        {
            if (DataObjectsInternal == null) return null;
            // Same unboxing rule as the offsets, but the stored value must be a boxed double.
            return (SmartNumericValue<double>)(double)GetDataObjectPropertyValue(nameof(MbaMateDataObject.Rotation));
        }

        private void SetRotation(SmartNumericValue<double> newValue)
        {
            SetDataObjectPropertyValue(nameof(MbaMateDataObject.Rotation), newValue);
            OnPropertyChanged(nameof(MbaMateDataObject.Rotation));
        }
        
        public override IEnumerable<Type> GetAssociatedBehaviorTypes()
        {
            // A single behavior type is attached, the one that sets visibility and editability of
            // the offsets and rotation.
            return new List<Type>()
            {
                typeof(MbaIsLinkedPropertyEditableBehavior),
            };
        }
    }
}
