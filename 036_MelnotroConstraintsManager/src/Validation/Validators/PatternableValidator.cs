/*
 * Base types for validators that check an object against a pattern. The non-generic base holds the
 * shared config, reports the pattern and object types, and offers an object-typed Validate. The
 * generic subclass fixes those types and forwards the untyped call to its typed Validate by
 * casting. ValidationConfig holds the two kinds that validators copy onto their conclusions.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using System;
using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Validation.Validators
{
    public abstract class PatternableValidator
    {
        protected ValidationConfig Config { get; }

        public PatternableValidator(ValidationConfig config)
        {
            Config = config;
        }

        public abstract Type PatternType { get; }
        public abstract Type VerifiableType { get; }

        public abstract IEnumerable<IValidationConclusion> Validate(object verifiableObject, object pattern, ConclusionFactory? conclusionFactory = null);
    }

    public abstract class PatternableValidatorOfT<TPattern, TObject> : PatternableValidator
    {
        public PatternableValidatorOfT(ValidationConfig config):base(config) { }
     
        public override Type PatternType => typeof(TPattern);

        public override Type VerifiableType => typeof(TObject);

        public abstract IEnumerable<IValidationConclusion> Validate(TObject verifiableObject, TPattern pattern, ConclusionFactory? conclusionFactory = null);

        /// <summary>
        /// Casts both arguments, so a wrong runtime type throws InvalidCastException. Null passes
        /// only when the type argument is a reference or nullable type.
        /// </summary>
        public override IEnumerable<IValidationConclusion> Validate(object verifiableObject, object pattern, ConclusionFactory? conclusionFactory = null)
        {
            return Validate((TObject)verifiableObject, (TPattern)pattern, conclusionFactory);
        }
    }

    /// <summary>
    /// Immutable pair of kinds fixed at construction.
    /// </summary>
    public class ValidationConfig
    {
        public ValidationConfig(ValidationKind validationKind, ConclusionKind conclusionKind)
        {
            ValidationKind = validationKind;
            ConclusionKind = conclusionKind;
        }

        public ValidationKind ValidationKind { get; }
        public ConclusionKind ConclusionKind { get; }
    }
}
