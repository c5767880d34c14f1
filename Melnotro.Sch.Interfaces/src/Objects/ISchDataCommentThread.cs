using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using rt_basic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's CommentThread object (implemented by Melnotro.Sch.DataModel's SchDataCommentThread).
    /// </summary>
    public interface ISchDataCommentThread : ISchDataGraphicalObject
    {
        TLocation GetCorner();
        void SetCorner(TLocation value);
    }
}
