namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled room and the component class it was made for.
    /// </summary>
    public interface IDDMRoom : IDDMObject, RT_Workspace.IRoom
    {
        bool HasComponentClass();

        string GetComponentClassId();
    }
}
