/*
 * Generators fill one property of an object with a generated value, and they do so only when the
 * current value fails validation. BaseGenerator runs a per-object routine over a sequence.
 * PropertyValueGenerator resolves a property accessor and its validator from a projection
 * expression, then builds a value from a prefix and a suffix supplied by overridable hooks.
 * StringPropertyGenerator counts an index upward from a start value until prefix+index+suffix
 * passes validation. The designator subclasses pick the prefix from settings or from the
 * connection type, and the entry generator first tries the joined designators of the entry's
 * parts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.Interfaces.Preferences;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connectors;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Common;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Validators;
using System;

namespace Melnotro.Designer.SystemDesign.Assistants.LogicalAssistants.Generators
{
    /// <summary>
    /// Root of the generator hierarchy; subclasses decide how a single object receives its value.
    /// </summary>
    internal abstract class BaseGenerator<TObject>
    {
        internal abstract void GenerateAndSetValue(TObject obj);

        /// <summary>
        /// Objects are handled one at a time in enumeration order; a null sequence throws as soon
        /// as it is enumerated.
        /// </summary>
        internal void GenerateAndSetValues(IEnumerable<TObject> objects)
        {
            foreach (var obj in objects) {
                GenerateAndSetValue(obj);
            }
        }
    }

    internal abstract class PropertyValueGenerator<TObject, TProperty> : BaseGenerator<TObject>
    {
        /// <summary>
        /// Number used for the first candidate value; subclasses can replace it per object through
        /// GetStartIndex.
        /// </summary>
        internal int StartIndex { get; set; } = 1;

        private readonly PropertyAccessor<TObject, TProperty> propertyAccessor;
        private readonly BasePropertyValidator<TObject, TProperty> propertyValidator;

        /// <summary>
        /// Accessor and validator are resolved once here from the projection; a null validator is
        /// tolerated, and IsValidValue then treats every value as valid.
        /// </summary>
        internal PropertyValueGenerator(Expression<Func<TObject, TProperty>> projection,
                                        IPropertyAccessorProvider propertyAccessorProvider,
                                        IValidationService validationService)
        {
            propertyAccessor = propertyAccessorProvider.GetAccessor(projection);
            propertyValidator = validationService.GetValidator(propertyAccessor);
        }

        /// <summary>
        /// The default prefix and suffix are the type default (null for strings), and a null
        /// contributes nothing when interpolated into a candidate string.
        /// </summary>
        protected virtual TProperty GetDefaultPrefix(TObject obj) => default;

        protected virtual TProperty GetDefaultSuffix(TObject obj) => default;

        internal abstract TProperty GenerateValue(TObject obj, TProperty prefix, TProperty suffix);

        protected virtual int GetStartIndex(TObject obj) => StartIndex;

        internal TProperty GetPropertyValue(TObject obj) => propertyAccessor.GetValue(obj);

        internal void SetPropertyValue(TObject obj, TProperty value) => propertyAccessor.SetValue(obj, value);

        /// <summary>
        /// Without a validator every value is accepted, so GenerateAndSetValue never overwrites and
        /// the string loop stops at its first candidate.
        /// </summary>
        internal bool IsValidValue(TObject obj, TProperty value) => propertyValidator?.CanSetValue(obj, value, false) ?? true;

        /// <summary>
        /// Gathers the prefix and suffix hooks, then delegates to the abstract overload so
        /// subclasses can vary either part independently.
        /// </summary>
        internal TProperty GenerateValue(TObject obj)
        {
            var prefix = GetDefaultPrefix(obj);
            var suffix = GetDefaultSuffix(obj);

            return GenerateValue(obj, prefix, suffix);
        }

        /// <summary>
        /// A current value that already validates is kept; only an invalid current value is
        /// replaced with a generated one.
        /// </summary>
        internal override void GenerateAndSetValue(TObject obj)
        {
            var currentValue = GetPropertyValue(obj);
            if (IsValidValue(obj, currentValue)) {
                return;
            }

            var generatedValue = GenerateValue(obj);
            SetPropertyValue(obj, generatedValue);
        }
    }

    internal class StringPropertyGenerator<TObject> : PropertyValueGenerator<TObject, string>
    {
        internal StringPropertyGenerator(Expression<Func<TObject, string>> projection,
                                         IPropertyAccessorProvider propertyAccessorProvider,
                                         IValidationService validationService) :
            base(projection, propertyAccessorProvider, validationService)
        {
        }

        /// <summary>
        /// Example: prefix "X", null suffix, start index 1 yields candidates "X1", "X2", "X3"… and
        /// returns the first one the validator accepts; the loop keeps running until that happens.
        /// </summary>
        internal override string GenerateValue(TObject obj,
                                               string prefix,
                                               string suffix)
        {
            var index = GetStartIndex(obj);
            var generatedValue = $"{prefix}{index}{suffix}";
            while (!IsValidValue(obj, generatedValue)) {
                generatedValue = $"{prefix}{++index}{suffix}";
            }

            return generatedValue;
        }
    }

    internal class LogicalDesignatorGenerator<TObject> : StringPropertyGenerator<TObject>
        where TObject : BaseLogicalObject
    {
        internal LogicalDesignatorGenerator(Expression<Func<TObject, string>> projection,
                                            IPropertyAccessorProvider propertyAccessorProvider,
                                            IValidationService validationService,
                                            IPrimitivesDefaultsSettingsService primitivesDefaultsSettings) :
                 base(projection, propertyAccessorProvider, validationService)
        {
            PrimitivesDefaultsSettings = primitivesDefaultsSettings;
        }

        protected IPrimitivesDefaultsSettingsService PrimitivesDefaultsSettings { get; }

        /// <summary>
        /// Objects owned by a VirtualModule use the virtual-module-entry designator pattern instead
        /// of the pattern for their own kind.
        /// </summary>
        protected override string GetDefaultPrefix(TObject obj)
        {
            return PrimitivesDefaultsSettings
                .GetDesignatorPattern(obj.Owner is VirtualModule ?
                                      LogicalObjectKind.VirtualModuleEntry : obj.Kind);
        }
    }

    internal class LogicalConnectionDesignatorGenerator : LogicalDesignatorGenerator<LogicalConnection>
    {
        internal LogicalConnectionDesignatorGenerator(IPropertyAccessorProvider propertyAccessorProvider,
                                                      IValidationService validationService,
                                                      IPrimitivesDefaultsSettingsService primitivesDefaultsSettings) :
             base(c => c.Designator, propertyAccessorProvider, validationService, primitivesDefaultsSettings)
        {
        }

        /// <summary>
        /// Connections take their prefix from the pattern for their connection type, so the owner
        /// check of the base class is bypassed here.
        /// </summary>
        protected override string GetDefaultPrefix(LogicalConnection obj)
            => PrimitivesDefaultsSettings.GetConnectionDesignatorPattern(obj.ConnectionType);
    }

    internal class PhysicalConnectionDesignatorGenerator : LogicalDesignatorGenerator<PhysicalConnection>
    {
        internal PhysicalConnectionDesignatorGenerator(IPropertyAccessorProvider propertyAccessorProvider,
                                                       IValidationService validationService,
                                                       IPrimitivesDefaultsSettingsService primitivesDefaultsSettings) :
             base(c => c.Designator, propertyAccessorProvider, validationService, primitivesDefaultsSettings)
        {
        }

        /// <summary>
        /// Wires get the prefix "W" (candidates "W1", "W2"…); every other connection type gets an
        /// empty prefix, so candidates are bare numbers.
        /// </summary>
        protected override string GetDefaultPrefix(PhysicalConnection obj)
            => obj.ConnectionType == PhysicalConnectionType.Wire ?
                "W" : string.Empty;
    }

    internal class EntryDesignatorGenerator<TEntry> : LogicalDesignatorGenerator<TEntry>
    where TEntry : BaseEntry
    {
        /// <summary>
        /// The generated value goes into CalculatedDesignator; setDefinedDesignatorToo additionally
        /// copies the result into an empty DefinedDesignator.
        /// </summary>
        internal EntryDesignatorGenerator(IPropertyAccessorProvider propertyAccessorProvider,
                                          IValidationService validationService,
                                          IPrimitivesDefaultsSettingsService primitivesDefaultsSettings,
                                          Boolean setDefinedDesignatorToo = false) :
             base(e => e.CalculatedDesignator, propertyAccessorProvider, validationService, primitivesDefaultsSettings)
        {
            SetDefinedDesignatorToo = setDefinedDesignatorToo;
        }

        private Boolean SetDefinedDesignatorToo { get; }

        /// <summary>
        /// Example: parts with designators "A", null and "B" give "A;B"; if "A;B" is invalid,
        /// candidates become "A;B (1)", "A;B (2)"… In that branch the passed prefix and suffix are
        /// not used; they are used only when no part has a designator.
        /// </summary>
        internal override string GenerateValue(TEntry obj, string prefix, string suffix)
        {
            string[] designators = EntryHelper.GetParts(obj)
                                              .Select(part => part?.Designator)
                                              .Where(designator => !string.IsNullOrEmpty(designator))
                                              .ToArray();
            if (designators.IsNullOrEmpty()) {
                return base.GenerateValue(obj, prefix, suffix);
            } else {
                var designatorsStr = string.Join(";", designators);
                if (IsValidValue(obj, designatorsStr)) {
                    return designatorsStr;
                } else {
                    return base.GenerateValue(obj, $"{designatorsStr} (", ")");
                }
            }
        }

        /// <summary>
        /// The copy runs after base processing, so DefinedDesignator receives the
        /// CalculatedDesignator whether it was just generated or was already valid, and only when
        /// DefinedDesignator is null or empty.
        /// </summary>
        internal override void GenerateAndSetValue(TEntry obj)
        {
            base.GenerateAndSetValue(obj);
            if (SetDefinedDesignatorToo && string.IsNullOrEmpty(obj.DefinedDesignator)) {
                obj.DefinedDesignator = GetPropertyValue(obj);
            }
        }
    }
}
