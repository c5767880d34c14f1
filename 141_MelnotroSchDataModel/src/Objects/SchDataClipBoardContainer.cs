/*
 * A graphical object with no fields or overrides of its own, built on SchDataGraphicalObject and
 * marked with ISchDataClipBoardContainer.
 */
using Rt_Schematic;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataClipBoardContainer : SchDataGraphicalObject, ISchDataClipBoardContainer
    {
        public SchDataClipBoardContainer(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId) : base(owner, objectId)
        {
        }
    }
}
