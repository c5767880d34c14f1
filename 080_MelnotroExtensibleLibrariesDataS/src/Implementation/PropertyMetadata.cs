/*
 * Holds the editable description of one property as an observable object. Every settable value
 * goes through SetAndNotify on its own field, while the id, the source and the two collections are
 * fixed at construction. Owners key it by the name inside its id, so PropertyName can change
 * without moving the property within its collection. Validators and the synchronizer read it
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Globalization;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>
    /// A property of a type or of a type extension. Its id keeps the name it was created with;
    /// a rename changes PropertyName only.
    /// </summary>
    public class PropertyMetadata : ObservableObject, IPropertyMetadata
    {
        private string propertyName;
        private LString displayName;
        private LString description;
        private int defaultOrdering;
        private Type propertyType;
        private bool isEnum, isCollection, isSet, isOptional, isReadOnly, allowFreeText, isMetadataReadOnly;
        private Guid? extensibleTypeId;
        private Dimension? dimension;
        private DimUnitPreferences dimUnitPreferences;
        private DimValue? minValue, maxValue;
        private object defaultValue;

        /// <summary>
        /// The name starts as the id's name. Source names the client the property came from and
        /// stays null when none is given.
        /// </summary>
        public PropertyMetadata(PropertyId id, string source = null)
        {
            Id = id;
            Source = source;
            propertyName = id.Name;
        }

        public PropertyId Id { get; }
        public string Source { get; }

        public string PropertyName { get => propertyName; set => SetAndNotify(ref propertyName, value); }
        public LString DisplayName { get => displayName; set => SetAndNotify(ref displayName, value); }
        /// <summary>
        /// Falls back to PropertyName when the display name is null or blank, and trims it
        /// otherwise. For example, " Wall thickness " gives "Wall thickness", and an empty display
        /// name gives PropertyName.
        /// </summary>
        public string ActualDisplayName => string.IsNullOrWhiteSpace(displayName?.ToString()) ? PropertyName : displayName.ToString().Trim();
        public LString Description { get => description; set => SetAndNotify(ref description, value); }
        public int DefaultOrdering { get => defaultOrdering; set => SetAndNotify(ref defaultOrdering, value); }
        public Type PropertyType { get => propertyType; set => SetAndNotify(ref propertyType, value); }
        public bool IsEnum { get => isEnum; set => SetAndNotify(ref isEnum, value); }
        /// <summary>
        /// Get-only and created once, so callers edit its contents rather than replace it. The
        /// synchronizer checks this collection's own tracked state apart from the property's.
        /// </summary>
        public ObservableCollection<DSEnumValue> EnumValues { get; } = new ObservableCollection<DSEnumValue>();
        public bool IsCollection { get => isCollection; set => SetAndNotify(ref isCollection, value); }
        public bool IsSet { get => isSet; set => SetAndNotify(ref isSet, value); }
        public bool IsOptional { get => isOptional; set => SetAndNotify(ref isOptional, value); }
        public bool IsReadOnly { get => isReadOnly; set => SetAndNotify(ref isReadOnly, value); }
        public bool AllowFreeText { get => allowFreeText; set => SetAndNotify(ref allowFreeText, value); }
        public bool IsMetadataReadOnly { get => isMetadataReadOnly; set => SetAndNotify(ref isMetadataReadOnly, value); }
        public Guid? ExtensibleTypeId { get => extensibleTypeId; set => SetAndNotify(ref extensibleTypeId, value); }
        public Dimension? Dimension { get => dimension; set => SetAndNotify(ref dimension, value); }
        public DimUnitPreferences DimUnitPreferences { get => dimUnitPreferences; set => SetAndNotify(ref dimUnitPreferences, value); }
        public DimValue? MinValue { get => minValue; set => SetAndNotify(ref minValue, value); }
        public DimValue? MaxValue { get => maxValue; set => SetAndNotify(ref maxValue, value); }
        public object DefaultValue { get => defaultValue; set => SetAndNotify(ref defaultValue, value); }
        /// <summary>
        /// Also filled in place, for example by the synchronizer copying provider entries over the
        /// same keys.
        /// </summary>
        public ObservableDictionary<string, object> LinkedObjects { get; } = new ObservableDictionary<string, object>();

        /// <summary>
        /// These interface views hand out the same collections typed as their interfaces, so
        /// interface users always see the current contents.
        /// </summary>
        IEnumerable<IEnumValue> IPropertyDefinition.EnumValues => EnumValues;
        IDimUnitPreferences IPropertyDefinition.DimUnitPreferences => DimUnitPreferences;
        IReadOnlyDictionary<string, object> IPropertyMetadata.LinkedObjects => LinkedObjects;

        /// <summary>
        /// Shows the id rather than the current name, so the text stays the same after a rename.
        /// </summary>
        public override string ToString() => Id.ToString();
    }
}
