/*
 * Gives the stage reported by ISubmittedOrder.Stage; members are numbered in the order listed,
 * with None as zero.
 */
namespace Melnotro.Altimade.Contracts.Enums
{
    public enum ManufacturingStage
    {
        None,
        Quoting,
        PaymentProcessing,
        Placed,
        Processing,
        Manufacturing,
        Shipping,
        Cancelled,
        Complete
    }
}
