/*
 * Holds the variant field key string for overwriting the PCB footprint.
 */
namespace Melnotro.Sch.Data.Project.Project
{
    public static class ProjectVariantFields
    {
        public const string OverwritePcbFootprint = "OverwritePCBFootprint";
    }
}
