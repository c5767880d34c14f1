/*
 * Lists the fabrication file subject choices, from None to Other.
 */
namespace Melnotro.PCB.Dialogs.FabricationDialog.Models
{
    public enum FileSubject
    {
        None,
        Autodetect,
        Single,
        CustomerPanel,
        ProductionPanel,
        Coupon,
        Other
    }
}
