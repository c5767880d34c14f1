using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Validators
{
    /// <summary>
    /// Validates a stack: its layer ordering errors and, in a symmetric stack, its symmetry errors
    /// (annotated on the layers), then the validators of its layers, via spans and drill spans.
    /// </summary>
    public class LayerStackValidatorBase : ValidatorBase<ILayerStack, IStackupDocument>
    {
        public LayerStackValidatorBase(ILayerStack objectToValidate, IStackupDocument validationContext) : base(objectToValidate, validationContext)
        {
        }

        protected IStackup Stackup => ValidationContext.Stackup;
        protected IStackupDocumentInternal Document => ValidationContext as IStackupDocumentInternal;
        protected IValidatorProvider ValidatorProvider => Document?.DocumentServices?.StackupValidatorProvider;

        public override IValidationResult Validate()
        {
            var result = new ValidationResult();
            var stackInfo = ObjectToValidate.LayerStackInfo;
            if (stackInfo != null)
            {
                foreach (var error in stackInfo.GetLayerOrderingErrors())
                    result.Annotations.Add(new ValidationAnnotation((object)error.Layer ?? ObjectToValidate, nameof(ILayer.TypeId), error.Description, ValidationSeverity.Error));
                if (ObjectToValidate.IsSymmetric)
                    foreach (var error in stackInfo.GetLayerSymmetryErrors())
                        result.Annotations.Add(new ValidationAnnotation((object)error.Layer1 ?? (object)error.Layer2 ?? ObjectToValidate, nameof(ILayerStack.IsSymmetric), error.Description, ValidationSeverity.Error));
            }
            Merge(result, ObjectToValidate.Layers);
            Merge(result, ObjectToValidate.ViaSpans);
            Merge(result, ObjectToValidate.DrillSpans);
            return result;
        }

        /// <summary>Merges the results of the validators the provider has for the items; items without one are skipped.</summary>
        protected void Merge<T>(ValidationResult validationResult, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                var result = ValidatorProvider?.GetValidatorFor(item, ValidationContext)?.Validate();
                if (result != null)
                    validationResult.Merge(result);
            }
        }
    }
}
