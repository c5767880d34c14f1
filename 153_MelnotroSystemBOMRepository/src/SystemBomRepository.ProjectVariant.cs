using Melnotro.Dxp.Classes;
using RT_Workspace;

namespace Melnotro.SystemBOM.Repository
{
    public partial class SystemBomRepository
    {
        /// <summary>
        /// The project's variant of that name (case does not matter); null for a blank name or
        /// without a project.
        /// </summary>
        private IProjectVariant? GetProjectVariant(string? variantName)
        {
            var project = Project;
            if (project == null || string.IsNullOrWhiteSpace(variantName))
            {
                return null;
            }

            return project.DM_ProjectVariantCount().GetEnumerable<IProjectVariant>(project.DM_ProjectVariants)
                .FirstOrDefault(variant => string.Equals(variant.DM_Description(), variantName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
