namespace Melnotro.Sch.Core.Design.Project
{
    /// <summary>
    /// The manager of a project's data that ProjectData's file imports (the tree calls nothing on it).
    /// </summary>
    public interface IProjectDataManager
    {
    }
}
