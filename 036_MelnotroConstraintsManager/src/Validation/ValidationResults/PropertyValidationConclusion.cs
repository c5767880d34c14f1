using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Interfaces;

namespace Melnotro.ConstraintsManager.Validation.ValidationResults
{
    /// <summary>
    /// Conclusion for basic <see cref="ComparisonValidator{T}"/>. <br/>
    /// Provides access to the property name of the validation conclusion. <br/>
    /// Property will be <c>null</c> if a conclusion of other type was created.
    /// </summary>
    public class PropertyValidationConclusion : ValidationConclusion
    {
        public PropertyValidationConclusion(
            ConclusionKind kind, 
            object obj, 
            string description, 
            string propertyName, 
            ValidationKind validationKind)
        : base(kind, obj, description, validationKind)
        {
           PropertyName = propertyName;
        }


        public string PropertyName { get; }
    }
}
