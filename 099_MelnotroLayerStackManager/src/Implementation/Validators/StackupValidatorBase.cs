using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Validators
{
    /// <summary>
    /// Validates a stackup by rolling up the validators of its stacks, impedance profiles,
    /// transmission lines and branches.
    /// </summary>
    public class StackupValidatorBase : ValidatorBase<IStackup, IStackupDocument>
    {
        public StackupValidatorBase(IStackup objectToValidate, IStackupDocument validationContext) : base(objectToValidate, validationContext)
        {
        }

        protected IStackup Stackup => ValidationContext.Stackup;
        protected IStackupDocumentInternal Document => ValidationContext as IStackupDocumentInternal;
        protected IValidatorProvider ValidatorProvider => Document?.DocumentServices?.StackupValidatorProvider;

        public override IValidationResult Validate()
        {
            var result = new ValidationResult();
            Merge(result, ObjectToValidate.Stacks);
            Merge(result, ObjectToValidate.ImpedanceProfiles);
            Merge(result, ObjectToValidate.TransmissionLines);
            Merge(result, ObjectToValidate.Branches);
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
