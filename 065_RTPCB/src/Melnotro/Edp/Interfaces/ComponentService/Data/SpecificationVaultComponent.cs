/*
 * A SpecificationComponent naming a vault component by its vault guid and revision guid, both
 * fixed at construction.
 */
namespace Melnotro.Edp.Interfaces.ComponentService.Data
{
    public class SpecificationVaultComponent : SpecificationComponent
    {
        public SpecificationVaultComponent(string vaultGuid, string revisionGuid)
        {
            VaultGuid = vaultGuid;
            RevisionGuid = revisionGuid;
        }

        public string VaultGuid { get; private set; }

        public string RevisionGuid { get; private set; }
    }
}
