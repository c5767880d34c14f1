/*
 * Lists the zero-suppression choices: keep both, or drop leading or trailing zeroes.
 */
namespace Melnotro.PCB.Dialogs.FabricationDialog.Models
{
    public enum LeadingTrailingZeroesOption
    {
        KeepBoth,
        SuppressLeadingZeroes,
        SuppressTrailingZeroes
    }
}
