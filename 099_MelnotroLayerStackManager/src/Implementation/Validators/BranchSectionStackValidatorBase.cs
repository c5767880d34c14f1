/*
 * Validates one section stack of a rigid-flex branch section against its document. Only documents
 * flagged IsRigidFlex2 are checked. A stack that has a layer stack assigned but lacks a parent
 * layer or a layer link is reported as unconnected when its branch section has a parent section.
 * The result holds at most one error annotation, on the Name property.
 */
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Implementation.Validators;
using Melnotro.LayerStackManager.Properties;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Validators
{
    public class BranchSectionStackValidatorBase : ValidatorBase<IBranchSectionStack, IStackupDocument>
    {
        public BranchSectionStackValidatorBase(IBranchSectionStack objectToValidate, IStackupDocument validationContext) : base(objectToValidate, validationContext)
        {
        }

        protected IStackup Stackup => ValidationContext.Stackup;
        /// <summary>
        /// Null when the validation context does not implement IStackupDocumentInternal.
        /// </summary>
        protected  IStackupDocumentInternal Document => ValidationContext as IStackupDocumentInternal;
        protected IValidatorProvider ValidatorProvider => Document?.DocumentServices?.StackupValidatorProvider;

        public override IValidationResult Validate()
        {
            var result = new ValidationResult();
            ValidateStackConnection(result);
            return result;
        }

        private void ValidateStackConnection(ValidationResult validationResult)
        {
            if(!Document.IsRigidFlex2)
            {
                return;
            }

            if(ObjectToValidate.LayerStackId != null)
            {
                // each stack should have connection with the stackup layer or layer from the parent section
                // if not, it means the section is not connected to the rest of the stackup

                if (ObjectToValidate.ParentLayerId == null || ObjectToValidate.LayerId == null)
                {
                    // Finds the owning branch section by searching every branch's sections for the
                    // id in BranchSectionStackId; if none matches, the result is null and the
                    // check below is skipped.
                    var parentBranchSection = Stackup.Branches.SelectMany(x => x.BranchSections).FirstOrDefault(x => x.Id == ObjectToValidate.BranchSectionStackId.BranchSectionId);
                    // Sections without a parent section are not reported; only sections attached
                    // to another section are.
                    if (parentBranchSection?.ParentSectionId != null)
                    {
                        // section stack doesn't have connection while stock is assigned
                        var stack = Stackup.Stacks.GetByKey(ObjectToValidate.LayerStackId.Value);
                        // The annotation is attached to the stack object's Name property with
                        // Error severity and uses the resource text.
                        validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, "Name", 
                                            Resources.Validation_Stack_Unconnected, ValidationSeverity.Error));
                    }
                }
            }
        }
    }
}
