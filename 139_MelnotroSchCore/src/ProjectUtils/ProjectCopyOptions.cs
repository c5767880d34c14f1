/*
 * Options for copying a project; graphical parts are removed by default.
 */
namespace Melnotro.Sch.Core.ProjectUtils
{
    public class ProjectCopyOptions
    {
      public bool RemoveGraphicalParts { get; set; } = true;
    }
}
