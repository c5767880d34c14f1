/*
 * A variant-integrity violation raised when an alternate item cannot be added for a component. Its
 * kind comes from the GetErrorKind override rather than a constructor argument. The text names the
 * component and variant and ends with the caller's detail string.
 */
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_AlternateItemFail : Violation_VariantIntegrity
    {
        private string fDetails;

        public Violation_AlternateItemFail(Connective aDocument, FullComponent aComponent, string aVariantName, string aDetails) : base(aDocument, aComponent, aVariantName)
        {
            fDetails = aDetails;
        }

        protected override TErrorKind GetErrorKind()
        {
            return TErrorKind.eAlternateItemsFail;
        }

        public override string GetState_ErrorDetails()
        {
            return $"Fail to add alternate item for \"{Component.GetState_TreeDescriptorString()}\" in variant \"{VariantDescription}\". {fDetails}";
        }
    }
}
