namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled component class and its room.
    /// </summary>
    public interface IDDMComponentClass : IDDMObject, RT_Workspace.IComponentClass
    {
        IDDMRoom GetRoom();
    }
}
