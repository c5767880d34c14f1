/*
 * Serialized form of a conflict, keeping its resolved flag and its related objects as ids.
 * FromObject picks the concrete data class by the conflict's runtime type; only ConflictPinNetName
 * is handled, and any other type throws NotImplementedException. Loading goes through the
 * subclass's ToObject, which creates the conflict and passes a lookup used to turn the stored ids
 * back into objects.
 */
using Melnotro.Designer.SystemDesign.Eco.ConflictManage;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.ConflictManage
{
    [LogicalItemTypeSerialization("Conflict")]
    internal abstract class ConflictBaseData : BaseLogicalObjectData
    {
        public bool IsResolved { get; set; }

        public int[] RelatedObjects { get; set; }

        internal static ConflictBaseData FromObject(ConflictBase obj)
        {
            return obj switch
            {
                ConflictPinNetName conflictPinNetName => ConflictPinNetNameData.FromObject(conflictPinNetName),
                _ => throw new NotImplementedException($"{nameof(FromObject)} for {obj.GetType()}.")
            };
        }

        internal abstract ConflictBase ToObject(Func<int, BaseLogicalObject> getObject);

        protected void GetDataFromObject(ConflictBase obj)
        {
            base.GetDataFromObject(obj);

            IsResolved = obj.IsResolved;
            // Only ids are stored, so the related objects must exist again at load time for
            // getObject to find them.
            RelatedObjects = obj.RelatedObjects.Select(item => item.Id).ToArray();
        }

        protected void SetDataToObject(ConflictBase obj, Func<int, BaseLogicalObject> getObject)
        {
            // The one-argument base overload runs first, so the common fields are set before the
            // conflict-specific ones.
            SetDataToObject(obj);

            obj.IsResolved = IsResolved;
            // When RelatedObjects is null, for example because it was missing in the stored data,
            // null is passed on instead of a sequence.
            obj.AddRelatedObjects(RelatedObjects?.Select(id => getObject(id)));
        }
    }
}
