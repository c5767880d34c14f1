using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled design object as the compilation models it: the data object it was made from, its
    /// kind, its member objects (read by index up to their count) and whether comparisons take it.
    /// </summary>
    public interface IDDMObject : RT_Workspace.IDMObject
    {
        ISchDataObject GetSourceObject();

        TObjectId GetObjectId();

        int MemberCount();

        IDDMObject GetMemberObject(int index);

        bool IsValidForComparision();

        string GetRuleScope();
    }
}
