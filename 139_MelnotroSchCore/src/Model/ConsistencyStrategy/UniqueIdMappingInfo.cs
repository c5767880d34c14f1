/*
 * An immutable record of one unique id replacement: the old id, the new id, and the type of object
 * it applied to.
 */
namespace Melnotro.Sch.Core.Model.ConsistencyStrategy
{
    public class UniqueIdMappingInfo
    {
        public string OldUniqueId { get; }
        public string NewUniqueId { get; }
        public Rt_Schematic.TObjectId ObjectType { get; }

        public UniqueIdMappingInfo(string oldUniqueId, string newUniqueId, Rt_Schematic.TObjectId objectType)
        {
            OldUniqueId = oldUniqueId;
            NewUniqueId = newUniqueId;
            ObjectType = objectType;
        }
    }
}
