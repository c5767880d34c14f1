/*
 * Test point requirement kinds: Require through RequireAtLeafs are 0 to 3 and have display names,
 * then Any, Top, Bottom and No follow as 4 to 7.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public enum TestpointValidKind
    {
        [Display(Name = "Required")]
        Require,
        [Display(Name = "Prohibited")]
        Invalid,
        [Display(Name = "Don't Care")]
        Ignore,
        [Display(Name = "At Each Leaf Node")]
        RequireAtLeafs,

        // Kinds that 038 reads and this enum lacked.
        Any,
        Top,
        Bottom,
        No
    }
}
