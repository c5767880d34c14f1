/*
 * Fixed display strings for the group and property names of primitive defaults, shared through two
 * static instances and read as PrimitiveDefaultsResources.Groups.X or
 * PrimitiveDefaultsResources.Properties.X.
 */
namespace Melnotro.Designer.SystemDesign.UI.ViewModels.PrimitiveDefaults
{
    public static class PrimitiveDefaultsResources
    {
        public static readonly PrimitiveDefaultsGroupsNames Groups = new PrimitiveDefaultsGroupsNames();
        public static readonly PrimitiveDefaultsPropertiesNames Properties = new PrimitiveDefaultsPropertiesNames();
    }

    public class PrimitiveDefaultsGroupsNames
    {
        public readonly string Designator = "Designator";
        public readonly string Visualization = "Visualization";
    }

    public class PrimitiveDefaultsPropertiesNames
    {
        public readonly string Border = "Border";
        public readonly string Fill = "Fill";
        public readonly string Font = "Font";
        /// <summary>
        /// This value contains a space, so it differs from its field name, unlike the other values
        /// here.
        /// </summary>
        public readonly string LineStyle = "Line Style";
        public readonly string Pattern = "Pattern";
    }
}
