/*
 * Serves named texts from the assembly's embedded resource set. One ResourceManager is built on
 * first use, from the base name and this assembly, and then reused. Each text property passes its
 * own name to Get, which looks the string up for the Culture set here.
 */
using System.Globalization;
using System.Resources;

namespace Melnotro.PCB.DocumentViews.Properties
{
    /// <summary>
    /// The PCB document views' texts (Resources.resx; the first commit held neither it nor its
    /// designer class, so the texts are plain ones made from their names).
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Stays null until ResourceManager is first read.
        /// </summary>
        private static ResourceManager resourceManager;

        /// <summary>
        /// ??= builds the manager on the first read and returns that same instance on later reads.
        /// </summary>
        public static ResourceManager ResourceManager => resourceManager ??= new ResourceManager("Melnotro.PCB.DocumentViews.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// When null, ResourceManager.GetString uses the current thread's UI culture, so set it
        /// before reading texts to force a language.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null when the resource set holds no entry of this name.
        /// </summary>
        private static string Get(string name) => ResourceManager.GetString(name, Culture);

        /// <summary>
        /// Each key is its property's own name through nameof, so renaming a property changes the
        /// resource entry it reads.
        /// </summary>
        public static string Caption_RuleClasses => Get(nameof(Caption_RuleClasses));
        public static string Caption_Rules => Get(nameof(Caption_Rules));
        public static string Caption_Violations => Get(nameof(Caption_Violations));
        public static string Caption_WaivedViolations => Get(nameof(Caption_WaivedViolations));
        public static string Command_ClearViolationForRule => Get(nameof(Command_ClearViolationForRule));
        public static string Command_ClearViolationForRuleClass => Get(nameof(Command_ClearViolationForRuleClass));
        public static string Command_ClearViolationForRuleClasses => Get(nameof(Command_ClearViolationForRuleClasses));
        public static string Command_ClearViolationForRules => Get(nameof(Command_ClearViolationForRules));
        public static string Command_RunDRCRule => Get(nameof(Command_RunDRCRule));
        public static string Command_RunDRCRuleClass => Get(nameof(Command_RunDRCRuleClass));
        public static string Command_RunDRCRuleClasses => Get(nameof(Command_RunDRCRuleClasses));
        public static string Command_RunDRCRules => Get(nameof(Command_RunDRCRules));
        public static string PCBGlossPanel_GlossParameters => Get(nameof(PCBGlossPanel_GlossParameters));
        public static string PCBGlossPanel_LengthCurrent => Get(nameof(PCBGlossPanel_LengthCurrent));
        public static string PCBGlossPanel_LengthMax => Get(nameof(PCBGlossPanel_LengthMax));
        public static string PCBGlossPanel_LengthMin => Get(nameof(PCBGlossPanel_LengthMin));
        public static string PCBGlossPanel_LengthPreferred => Get(nameof(PCBGlossPanel_LengthPreferred));
        public static string PanelCaption_Pcb3DMovieEditor => Get(nameof(PanelCaption_Pcb3DMovieEditor));
        public static string Panel_PCBRulesAndViolationsPanel => Get(nameof(Panel_PCBRulesAndViolationsPanel));
    }
}
