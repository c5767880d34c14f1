/*
 * Saves and restores a Pin: its parameters plus PinId, Name and Number. ToObject gives the new Pin
 * the stored Id. This matters because module records look pins up by that Id when they rebuild
 * their entry-pin maps.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1
{
    [LogicalItemTypeSerialization("Pin")]
    internal class PinData : ParametrizedObjectData
    {
        public string? PinId { get; set; }
        public string? Name { get; set; }
        public string? Number { get; set; }

        internal static PinData FromObject(Pin obj)
        {
            var data = new PinData();
            data.GetDataFromObject(obj);
            return data;
        }

        internal Pin ToObject()
        {
            var obj = new Pin(Id);
            SetDataToObject(obj);
            return obj;
        }

        protected void GetDataFromObject(Pin obj)
        {
            base.GetDataFromObject(obj);
            PinId = obj.PinId;
            Name = obj.Name;
            Number = obj.Number;
        }

        protected void SetDataToObject(Pin obj)
        {
            base.SetDataToObject(obj);
            // All three strings may be null and are copied as they are.
            obj.PinId = PinId;
            obj.Name = Name;
            obj.Number = Number;
        }
    }
}
