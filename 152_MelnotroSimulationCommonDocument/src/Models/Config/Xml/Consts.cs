/*
 * Internal string constants naming the two scopes a setting can affect: document or project.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models.Config.Xml
{
    /// <summary>
    /// Constant values
    /// </summary>
    internal static class Consts
    {
        public const string AffectDocument = "Document";

        public const string AffectProject = "Project";
    }
}
