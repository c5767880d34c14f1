using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Which primitives are checked, relative to the layer of the primitive being checked.
    /// </summary>
    public enum LayerCheckingType
    {
        /// <summary>
        ///     This option takes into account primitive that just have the same layer.
        /// </summary>
        [Display(Name = "Same Layer")]
        Same,

        /// <summary>
        ///     This option takes into account adjacent primitives and the same primitives.
        /// </summary>
        [Display(Name = "Adjacent Layer")]
        Adjacent,

        // Another version's names that 038 reads: aliases of the kinds they name.
        SameLayer = Same
    }
}
