using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    /// <summary>
    /// Container whose copy constructor copies through the base; AssociatedObjectType is copied
    /// beside it.
    /// </summary>
    public class SchDataAssociatedObjects : SchDataContainer, ISchDataAssociatedObjects
    {
        public SchDataAssociatedObjects(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
        }
        public SchDataAssociatedObjects(SchDataAssociatedObjects dataHarnessPlugs)
            : base(dataHarnessPlugs)
        {
            AssociatedObjectType = dataHarnessPlugs.AssociatedObjectType;
        }
        public AssociatedObjectType AssociatedObjectType { get; set; }
    }
}
