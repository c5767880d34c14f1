using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Corner shape used in routing.
    /// </summary>
    public enum RoutingCornerType
    {
        [Display(Name = "90 Degrees")]
        Corner90,
        [Display(Name = "45 Degrees")]
        Corner45,
        [Display(Name = "Rounded")]
        CornerRound,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        Arc,
        Chamfered45 = Corner45,
        Round = CornerRound
    }
}
