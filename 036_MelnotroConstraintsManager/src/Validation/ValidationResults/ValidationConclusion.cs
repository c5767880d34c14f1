/*
 * Base result type for validation. It holds the kind, target object, description and validation
 * kind fixed at construction. It also holds a list of nested conclusions that can grow afterwards
 * through AddInternal.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Interfaces;

namespace Melnotro.ConstraintsManager.Validation.ValidationResults
{
    /// <summary>
    /// Basic conclusion for <see cref="ComparisonValidator{T}"/>. <br/>
    /// Represents single result of validation with ability to add more results as an internal conclusions.
    /// </summary>
    public class ValidationConclusion : IValidationConclusion
    {
        /// <summary>
        /// Stays null until the first AddInternal call, so conclusions without nested results never
        /// allocate a list.
        /// </summary>
        private List<IValidationConclusion>? internalConclusions;

        public ValidationConclusion(
            ConclusionKind kind,
            object obj, 
            string description,
            ValidationKind validationKind
            )
        {
            Kind = kind;
            Object = obj;
            Description = description;
            ValidationKind = validationKind;
        }

        public ConclusionKind Kind { get; }
        public object Object { get; }
        public string Description { get; }
        public ValidationKind ValidationKind { get; }

        /// <summary>
        /// Returns an empty sequence while nothing has been added, so callers never get null. After
        /// that it returns the stored list itself.
        /// </summary>
        public IEnumerable<IValidationConclusion> InternalConclusions => internalConclusions ??Enumerable.Empty<IValidationConclusion>();
        
        /// <summary>
        /// Appends in call order, and no check is made, so duplicates and null entries are stored
        /// as given.
        /// </summary>
        public void AddInternal(IValidationConclusion conclusion)
        {
            if (internalConclusions == null)
            {
                internalConclusions = new List<IValidationConclusion>();
            }
            internalConclusions.Add(conclusion);
        }
    }
}
