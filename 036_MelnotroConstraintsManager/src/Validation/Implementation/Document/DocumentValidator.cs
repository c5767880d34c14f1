/*
 * Base class for validators that inspect a whole constraint document: it keeps the document, an
 * Enabled switch that defaults to true, and a helper for building grouped conclusions. Subclasses
 * supply ValidationKind, ConclusionKind and Validate.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Validation.ValidationResults;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Document
{
    public abstract class DocumentValidator : IValidator
    {
        public bool Enabled { get; set; } = true;

        public abstract ValidationKind ValidationKind { get; }

        protected IConstraintDocument Document { get; }

        public DocumentValidator(IConstraintDocument document)
        {
            Document = document;
        }

        /// <summary>
        /// Reads the abstract ConclusionKind and ValidationKind, so each conclusion carries the
        /// subclass's values. A null child list yields a conclusion with no internal entries.
        /// </summary>
        protected IValidationConclusion CreateConclusion(object obj, string description, IEnumerable<IValidationConclusion> internalConclusions = null)
        {
            var validatioConclusion = new ValidationConclusion(ConclusionKind, obj, description, ValidationKind);

            if (internalConclusions is not null)
            {
                foreach (var internalConclusion in internalConclusions)
                {
                    validatioConclusion.AddInternal(internalConclusion);
                }
            }

            return validatioConclusion;
        }

        protected abstract ConclusionKind ConclusionKind { get; }

        public abstract IEnumerable<IValidationConclusion> Validate();
    }
}
