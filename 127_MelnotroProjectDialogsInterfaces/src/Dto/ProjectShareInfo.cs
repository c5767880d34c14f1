/*
 * Pairs one project record with the share entries listed for it.
 */
namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
    public class ProjectShareInfo
    {
        public Project  ProjectData { get; set; }
        public ProjectShareItem[] Shares { get; set; }
    }
}
