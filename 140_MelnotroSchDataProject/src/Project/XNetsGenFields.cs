/*
 * Key strings for the two prefix lists, source-destination and discretes, in the XNets generation
 * settings.
 */
namespace Melnotro.Sch.Data.Project.Project
{
    public static class XNetsGenFields
    {
        public const string XNetsSourceDestinationPrefixes = "XNetsSourceDestinationPrefixes";
        
        public const string XNetsDiscretesPrefixes = "XNetsDiscretesPrefixes";
    }
}
