using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Net topology used in routing. Shortest is value 0 and the default. Display names shorten the
    /// daisy-chain values.
    /// </summary>
    public enum RoutingTopologyType
    {
        [Display(Name = "Shortest")]
        Shortest,
        [Display(Name = "Horizontal")]
        Horizontal,
        [Display(Name = "Vertical")]
        Vertical,
        [Display(Name = "Daisy-Simple")]
        DaisyChain_Simple,
        [Display(Name = "Daisy-MidDriven")]
        DaisyChain_MidDriven,
        [Display(Name = "Daisy-Balanced")]
        DaisyChain_Balanced,
        [Display(Name = "Starburst")]
        Starburst,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        HDaisy,
        VDaisy,
        Steiner,
        TeeType1,
        TeeType2,
        StarBurst = Starburst
    }
}
