/*
 * Harness container type whose constructors only forward to SchDataContainer: one creates it for
 * an owner and object id, the other copies through the base copy constructor.
 */
using RT_SchDataModel;
using Rt_Schematic;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public class SchDataHarnessAssociatedParts : SchDataContainer, ISchDataHarnessAssociatedParts
    {
        public SchDataHarnessAssociatedParts(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
        }
        public SchDataHarnessAssociatedParts(SchDataHarnessAssociatedParts dataHarnessAssociatedPart)
            : base(dataHarnessAssociatedPart)
        {
        }
    }
}
