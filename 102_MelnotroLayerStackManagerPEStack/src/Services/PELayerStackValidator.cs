/*
 * Validates a layer stack by keeping the base annotations and adding one error when the stack has
 * no PE layer.
 */
using System.Linq;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Implementation.Validators;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.PEStackup.Properties;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.PEStackup.Services
{
    public class PELayerStackValidator : LayerStackValidatorBase
    {
        public PELayerStackValidator(ILayerStack objectToValidate, IStackupDocument validationContext) : base(objectToValidate, validationContext)
        {
        }

        public override IValidationResult Validate()
        {
            // When the base returns null, the ?. operator passes null annotations to the new
            // result.
            var result = new ValidationResult(base.Validate()?.Annotations);

            // An empty stack also fails this check, because Any is false when there are no layers.
            if (!ObjectToValidate.Layers.Any(layer => layer.IsPELayer()))
                result.Annotations.Add(new ValidationAnnotation(ObjectToValidate, string.Empty,
                    Resources.Validation_Stack_MustBeAtLeastOnePELayer, ValidationSeverity.Error));

            return result;
        }
    }
}
