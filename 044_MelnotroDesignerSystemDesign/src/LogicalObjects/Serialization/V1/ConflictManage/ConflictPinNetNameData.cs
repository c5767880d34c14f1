/*
 * Serialized form of a pin net-name conflict: besides the common conflict fields it stores the
 * affected pin as an id and the previous value as text. FromObject and ToObject each create the
 * target and then call the matching fill method. That method runs the base conflict step first and
 * the pin-specific fields second.
 */
using Melnotro.Designer.SystemDesign.Eco.ConflictManage;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.ConflictManage
{
    [LogicalItemTypeSerialization(nameof(ConflictPinNetName))]
    internal class ConflictPinNetNameData : ConflictBaseData
    {
        /// <summary>
        /// Id of the pin the conflict refers to; it is turned back into a Pin through getObject on
        /// load.
        /// </summary>
        public int Object { get; set; }
        public string OldValue { get; set; }

        internal static ConflictPinNetNameData FromObject(ConflictPinNetName obj)
        {
            var item = new ConflictPinNetNameData();
            item.GetDataFromObject(obj);
            return item;
        }

        internal override ConflictBase ToObject(Func<int, BaseLogicalObject> getObject)
        {
            // The conflict gets the Id stored in this data, not a newly generated one.
            var obj = new ConflictPinNetName(Id);
            SetDataToObject(obj, getObject);
            return obj;
        }

        protected void GetDataFromObject(ConflictPinNetName obj)
        {
            base.GetDataFromObject(obj);
            // Reads obj.Obj.Id without a null check, so the conflict must refer to a pin when it
            // is saved.
            Object = obj.Obj.Id;
            OldValue = obj.OldValue;
        }

        protected void SetDataToObject(ConflictPinNetName obj, Func<int, BaseLogicalObject> getObject)
        {
            base.SetDataToObject(obj, getObject);
            // The looked-up object is cast to Pin, so an id that resolves to another kind of item
            // throws InvalidCastException.
            obj.Obj = (Pin)getObject(Object);
            obj.OldValue = OldValue;
        }
    }
}
