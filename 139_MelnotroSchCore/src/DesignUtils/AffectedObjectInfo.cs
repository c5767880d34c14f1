/*
 * Pairs an object id, fixed at construction, with a settable source describing what affected it.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.DesignUtils
{
    public class AffectedObjectInfo
    {
        public Layer2Id Id { get; }

        public AffectionSource AffectedBy { get; set; }

        public AffectedObjectInfo(Layer2Id id)
        {
            Id = id;
        }
    }
}
