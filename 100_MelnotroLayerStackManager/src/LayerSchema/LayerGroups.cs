/*
 * Group path constants, written as slash-separated strings in which each child begins with its
 * parent's value and a slash; for example Usage_Electric_Plane is Usage/Electric/Plane under
 * Usage/Electric under Usage. The top-level roots are Usage, Layout, Conductivity, Visibility and
 * Compatibility.
 */
namespace Melnotro.LayerStackManager.LayerSchema
{
    public static class LayerGroups
    {
        public const string Usage = "Usage";
        public const string Usage_Prepreg = "Usage/Prepreg";
        public const string Usage_Core = "Usage/Core";
        public const string Usage_Independent = "Usage/Independent";
        public const string Usage_Electric = "Usage/Electric";
        public const string Usage_Plating = "Usage/Plating";
        public const string Usage_Adhesive = "Usage/Adhesive";
        /// <summary>
        /// Usage/Electric/Plane and Usage/Electric/Signals are the only third-level entries under
        /// Usage/Electric, so a prefix test on Usage/Electric/ matches exactly these two.
        /// </summary>
        public const string Usage_Electric_Plane = "Usage/Electric/Plane";
        public const string Usage_Electric_Signals = "Usage/Electric/Signals";
        public const string Usage_Impedance = "Usage/Impedance";
        public const string Usage_Misc = "Usage/Misc";

        /// <summary>
        /// Five third-level entries share the prefix Usage/Impedance/, so a prefix test on
        /// Usage_Impedance plus a slash catches them without matching Usage/Electric entries.
        /// </summary>
        public const string Usage_Impedance_Trace = "Usage/Impedance/Trace";
        public const string Usage_Impedance_Coating = "Usage/Impedance/Coating";
        public const string Usage_Impedance_Dielectric = "Usage/Impedance/Dielectric";
        public const string Usage_Impedance_Plane = "Usage/Impedance/Plane";
        public const string Usage_Impedance_Plating = "Usage/Impedance/Plating";

        public const string Usage_Mechanical = "Usage/Mechanical";
        public const string Usage_BikiniCoverlay = "Usage/BikiniCoverlay";
        public const string Usage_Stiffener = "Usage/Stiffener";
        public const string Usage_SurfaceFinish = "Usage/SurfaceFinish";
        public const string Usage_Marking = "Usage/Marking";
        public const string Usage_LayerNumbering = "Usage/LayerNumbering";
        public const string Usage_Isolation = "Usage/Isolation";
        public const string Usage_Components = "Usage/Components";
        public const string Usage_Overlay = "Usage/Overlay";
        public const string Usage_PasteMask = "Usage/PasteMask";
        public const string Usage_SolderMask = "Usage/SolderMask";

        /// <summary>
        /// Layout has two children, Main and Outer.
        /// </summary>
        public const string Layout = "Layout";
        public const string Layout_Main = "Layout/Main";
        public const string Layout_Outer = "Layout/Outer";

        /// <summary>
        /// Conductivity/Conductive is not a prefix of Conductivity/NonConductive, so the two never
        /// overlap under prefix matching.
        /// </summary>
        public const string Conductivity = "Conductivity";
        public const string Conductivity_Conductive = "Conductivity/Conductive";
        public const string Conductivity_NonConductive = "Conductivity/NonConductive";

        public const string Visibility = "Visibility";
        public const string Visibility_Hidden = "Visibility/Hidden";

        /// <summary>
        /// Every Compatibility child is second-level, from Foil through Overlay.
        /// </summary>
        public const string Compatibility = "Compatibility";
        public const string Compatibility_Foil = "Compatibility/Foil";
        public const string Compatibility_Dielectric = "Compatibility/Dielectric";
        public const string Compatibility_PELayer = "Compatibility/PELayer";

        public const string Compatibility_Mechanical = "Compatibility/Mechanical";
        public const string Compatibility_BikiniCoverlay = "Compatibility/BikiniCoverlay";
        public const string Compatibility_PasteMask = "Compatibility/PasteMask";
        public const string Compatibility_SolderMask = "Compatibility/SolderMask";
        public const string Compatibility_SurfaceFinish = "Compatibility/SurfaceFinish";
        public const string Compatibility_Overlay = "Compatibility/Overlay";
    }
}
