/*
 * Rule categories whose DataAnnotations Display attributes give each one a display name. None is
 * the default value, and its display name is Unknown.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    public enum RuleClassType
    {
        [Display(Name = "Unknown")]
        None,

        [Display(Name = "Placement")]
        Placement,

        [Display(Name = "Plane/Pad Connection")]
        PlanePadConnections,

        [Display(Name = "Routing")]
        Routing,

        [Display(Name = "High Speed")]
        HighSpeed,

        [Display(Name = "Clearance")]
        Clearance,

        [Display(Name = "Manufacturing")]
        Manufacturing,

        [Display(Name = "Options")]
        Options,

        /// <summary>
        /// The member after this one has no Display attribute, so any lookup of its display name
        /// finds none.
        /// </summary>
        [Display(Name = "Signal Integrity")]
        SignalIntegrity,

        // Kinds that 038 reads and this enum lacked.
        Differential
    }
}
