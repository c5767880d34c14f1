/*
 * Electrical check kinds reported by verification: duplicate designators, no reference node,
 * global parameter errors, no elements, voltage source–inductor loops and net name errors. Each
 * member has a Display resource key for its label.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Verification
{
    /// <summary>
    /// Verification electrical-related checks.
    /// </summary>
    public enum ElectricalCheckType
    {
        /// <summary>
        /// Unknown is 0, the value of an unset field.
        /// </summary>
        [Display(Name = "Verification_ElectricalCheckType_Unknown", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Unknown,

        /// <summary>
        /// DuplicateDesignators is 1 here but 0 in MessageGroup, so convert between these enums by
        /// name, not by cast.
        /// </summary>
        [Display(Name = "Verification_ElectricalCheckType_DuplicateDesignators", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        DuplicateDesignators,
        
        [Display(Name = "Verification_ElectricalCheckType_NoReferenceNode", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        NoReferenceNode,

        [Display(Name = "Verification_ElectricalCheckType_GlobalParamErrors", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        GlobalParamErrors,

        [Display(Name = "Verification_ElectricalCheckType_NoElements", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        NoElements,

        [Display(Name = "Verification_ElectricalCheckType_VoltageSourceInductorLoop", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        VoltageSourceInductorLoop,

        /// <summary>
        /// NetNameErrors is 6 here but 112 in MessageGroup.
        /// </summary>
        [Display(Name = "Verification_ElectricalCheckType_NetNameErrors", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        NetNameErrors,
    }
}
