using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// A role of the schematic data model's objects: comment owner.
    /// </summary>
    public interface ISchDataCommentOwner
    {
        ISchDataParameter GetComment();
        void SetComment(ISchDataParameter argValue);
        void SetOwnerContainerForFieldObjects();
    }
}
