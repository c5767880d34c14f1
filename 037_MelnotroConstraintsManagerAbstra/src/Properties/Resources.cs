namespace Melnotro.ConstraintsManager.Abstractions.Properties
{
    /// <summary>
    /// The labels of the scope group kinds (ScopeGroupType's Display names). No resource file came
    /// with this part: the English texts are written from the names.
    /// </summary>
    public class Resources
    {
        public static string ConstraintsGroup_Nets => "Nets";
        public static string ConstraintsGroup_DiffPairs => "Differential Pairs";
        public static string ConstraintsGroup_Xsignals => "xSignals";
        public static string ConstraintsGroup_Polygons => "Polygons";
        public static string ConstraintsGroup_Components => "Components";
        public static string ConstraintsGroup_Pads => "Pads";
    }
}
