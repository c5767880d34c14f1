using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using rt_basic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's CommentThreadNote object (implemented by Melnotro.Sch.DataModel's SchDataCommentThreadNote).
    /// </summary>
    public interface ISchDataCommentThreadNote : ISchDataGraphicalObject
    {
        TLocation GetCorner();
        void SetCorner(TLocation value);
    }
}
