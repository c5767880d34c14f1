/*
 * Component-related check kinds shown by verification: missing, unsupported or syntactically
 * broken models, model file errors, pin mapping errors, and models assigned automatically in full
 * or in part. Each member's Display attribute gives a resource key for its label.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Verification
{
    /// <summary>
    /// Verification component-related checks.
    /// </summary>
    public enum ComponentCheckType
    {
        /// <summary>
        /// Unknown is 0, the value of an unset field.
        /// </summary>
        [Display(Name = "Verification_ComponentCheckType_Unknown" ,ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Unknown,

        /// <summary>
        /// MissingModels is 1 here but 111 in MessageGroup, so the two enums convert by name and
        /// not by cast.
        /// </summary>
        [Display(Name = "Verification_ComponentCheckType_MissingModels", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        MissingModels,

        [Display(Name = "Verification_ComponentCheckType_UnsupportedModels", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        UnsupportedModels,

        [Display(Name = "Verification_ComponentCheckType_ModelSyntaxErrors", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        ModelSyntaxErrors,

        [Display(Name = "Verification_ComponentCheckType_ModelFileErrors", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        ModelFileErrors,

        [Display(Name = "Verification_ComponentCheckType_ComponentPinMappingErrors", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        ComponentPinMappingErrors,

        /// <summary>
        /// The member is named AutoAssignedModels, but its resource key reads AssignedModels; the
        /// label comes from the attribute, not the name.
        /// </summary>
        [Display(Name = "Verification_ComponentCheckType_AssignedModels", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        AutoAssignedModels,

        [Display(Name = "Verification_ComponentCheckType_PartlyAssignedModels", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        PartlyAutoAssignedModels,
    }
}
