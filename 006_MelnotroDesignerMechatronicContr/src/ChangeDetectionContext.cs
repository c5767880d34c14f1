/*
 * An immutable set of options for a change-detection run: whether to update the current variant,
 * the variant's name and unique id, and whether the vault supports MCAD advanced history. The
 * constructor fixes all four.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class ChangeDetectionContext
    {
        public bool UpdateCurrentVariant { get; }

        public string VariantName { get; }

        public string VariantUniqueId { get; }

        public bool DoesVaultSupportMcadAdvancedHistory { get; }

        public ChangeDetectionContext(
            bool updateCurrentVariant,
            string variantName,
            string variantUniqueId,
            bool doesVaultSupportMcadAdvancedHistory)
        {
            UpdateCurrentVariant = updateCurrentVariant;
            VariantName = variantName;
            VariantUniqueId = variantUniqueId;
            DoesVaultSupportMcadAdvancedHistory = doesVaultSupportMcadAdvancedHistory;
        }
    }
}
