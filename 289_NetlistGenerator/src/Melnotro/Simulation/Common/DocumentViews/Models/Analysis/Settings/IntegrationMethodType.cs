/*
 * Lists the transient integration methods, labelled through Resources. SpiceOptionsGenerator
 * writes no method text for Trapezoidal and counts it as the default. Each Gear member yields "
 * METHOD=GEAR MAXORD=n", where n is the digit in its name and not its numeric value. For example,
 * Gear4 is 3 but writes MAXORD=4. A new member would need its own case there, or it would get
 * METHOD=GEAR with no MAXORD.
 */
using System.ComponentModel.DataAnnotations;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
    public enum IntegrationMethodType
    {
        [Display(Name = nameof(Resources.AnalysisStep_Settings_Advanced_IntMethod_Trapezoidal), ResourceType = typeof(Resources))]
        Trapezoidal = 0,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_Advanced_IntMethod_Gear2), ResourceType = typeof(Resources))]
        Gear2 = 1,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_Advanced_IntMethod_Gear3), ResourceType = typeof(Resources))]
        Gear3 = 2,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_Advanced_IntMethod_Gear4), ResourceType = typeof(Resources))]
        Gear4 = 3,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_Advanced_IntMethod_Gear5), ResourceType = typeof(Resources))]
        Gear5 = 4,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_Advanced_IntMethod_Gear6), ResourceType = typeof(Resources))]
        Gear6 = 5
    }
}
