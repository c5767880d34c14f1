/*
 * Tells which via value has an error: None is 0, diameter min, preferred and max are 1 to 3, and
 * hole size min to max are 4 to 6.
 */
namespace Melnotro.ConstraintsManager.Validation.ValidationResults
{
    public enum RoutingViasObjectHasError
    {
        None                = 0,
        ViaDiameterMin      = 1,
        ViaDiameterPreferred= 2,
        ViaDiameterMax      = 3,
        ViaHoleSizeMin      = 4,
        ViaHoleSizePreferred= 5,
        ViaHoleSizeMax      = 6
    }
}
