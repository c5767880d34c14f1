namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled part: the component that owns it, its unique id's name and path (set when its id is repaired).
    /// </summary>
    public interface IDDMPart : IDDMObject, RT_Workspace.IPart
    {
        IDDMComponent OwnerComponent();

        void SetUniqueIdName(string value);

        void SetUniqueIdPath(string value);
    }
}
