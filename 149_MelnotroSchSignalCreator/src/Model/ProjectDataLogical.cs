using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ProjectUtils;

namespace Melnotro.Sch.SignalCreator.Model
{
    /// <summary>
    /// project data copied without removing logical parts
    /// </summary>
    public class ProjectDataLogical : ProjectData
    {
        /// <summary>
        /// Init
        /// </summary>
        public ProjectDataLogical(SchematicData schematic, ProjectData project) 
            : base(schematic, project, new ProjectCopyOptions{RemoveGraphicalParts = false})
        {
        }
    }
}
