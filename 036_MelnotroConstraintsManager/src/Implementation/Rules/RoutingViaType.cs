using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Which via settings are preferred in routing.
    /// </summary>
    public enum RoutingViaType
    {
        [Display(Name = "Min/Max preferred")]
        MinMax,
        [Display(Name = "Template preferred")]
        Template,

        // Kinds that 038 reads and this enum lacked.
        Shape
    }
}
