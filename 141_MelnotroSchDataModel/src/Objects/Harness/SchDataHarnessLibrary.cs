/*
 * Harness library object that adds no members beyond its constructor; it differs from
 * SchDataLibrary only by type and by implementing ISchDataHarnessLibrary.
 */
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public class SchDataHarnessLibrary : SchDataLibrary, ISchDataHarnessLibrary
    {
        public SchDataHarnessLibrary(ISch_BasicContainer owner, TObjectId objectId) :
            base(owner, objectId)
        {
        }
    }
}
