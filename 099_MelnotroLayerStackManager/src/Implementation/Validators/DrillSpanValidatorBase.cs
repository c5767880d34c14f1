using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Validators
{
    /// <summary>
    /// Base of the validators of a drill span: the shared checks hold no rule of their own; a stackup
    /// technology's validator adds its rules.
    /// </summary>
    public class DrillSpanValidatorBase : ValidatorBase<IDrillSpan, IStackupDocument>
    {
        public DrillSpanValidatorBase(IDrillSpan objectToValidate, IStackupDocument validationContext) : base(objectToValidate, validationContext)
        {
        }

        protected IStackup Stackup => ValidationContext.Stackup;
        protected IStackupDocumentInternal Document => ValidationContext as IStackupDocumentInternal;
        protected IValidatorProvider ValidatorProvider => Document?.DocumentServices?.StackupValidatorProvider;
    }
}
