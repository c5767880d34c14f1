namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled board project.
    /// </summary>
    public interface IDDMBoardProjectExt : IDDMProjectBaseExt, RT_Workspace.IDDMBoardProject
    {
    }
}
