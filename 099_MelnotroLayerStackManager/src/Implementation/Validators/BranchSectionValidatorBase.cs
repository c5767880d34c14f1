/*
 * Validates a branch section by running the validator for each of its section stacks and merging
 * their results into one. Each validator is looked up through the document's
 * StackupValidatorProvider, with the same document as context.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Implementation.Validators;
using Melnotro.LayerStackManager.Properties;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Validators
{
    public class BranchSectionValidatorBase : ValidatorBase<IBranchSection, IStackupDocument>
    {
        public BranchSectionValidatorBase(IBranchSection objectToValidate, IStackupDocument validationContext) : base(objectToValidate, validationContext)
        {
        }

        protected IStackup Stackup => ValidationContext.Stackup;
        protected  IStackupDocumentInternal Document => ValidationContext as IStackupDocumentInternal;
        protected IValidatorProvider ValidatorProvider => Document?.DocumentServices?.StackupValidatorProvider;

        public override IValidationResult Validate()
        {
            var result = new ValidationResult();
            ValidateBranchSectionStack(result);
            return result;
        }

        private void ValidateBranchSectionStack(ValidationResult validationResult)
        {
            //roll up validators of each section stack
            foreach (var s in ObjectToValidate.Stacks)
            {
                // A stack with no registered validator gives null and is skipped; a section with
                // no stacks gives an empty result.
                var validator = ValidatorProvider.GetValidatorFor(s, ValidationContext);
                var result = validator?.Validate();
                if (result != null)
                {
                    validationResult.Merge(result);
                }
            }
        }
    }
}
