using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Validators
{
    /// <summary>
    /// Base of the validators of a layer: the shared checks hold no rule of their own; a stackup
    /// technology's validator adds its rules.
    /// </summary>
    public class LayerValidatorBase : ValidatorBase<ILayer, IStackupDocument>
    {
        public LayerValidatorBase(ILayer objectToValidate, IStackupDocument validationContext) : base(objectToValidate, validationContext)
        {
        }

        protected IStackup Stackup => ValidationContext.Stackup;
        protected IStackupDocumentInternal Document => ValidationContext as IStackupDocumentInternal;
        protected IValidatorProvider ValidatorProvider => Document?.DocumentServices?.StackupValidatorProvider;
    }
}
