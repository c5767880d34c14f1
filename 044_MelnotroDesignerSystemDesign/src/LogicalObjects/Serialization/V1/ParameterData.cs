/*
 * Stores a Parameter as a name and value pair plus the base logical-object fields, and rebuilds it
 * with the same Id. FromObject and ToObject only create the instance and leave the copying to
 * GetDataFromObject and SetDataToObject, which handle the two fields in matching order.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1
{
    [LogicalItemTypeSerialization("Parameter")]
    internal class ParameterData : BaseLogicalObjectData
    {
        public string? Name { get; set; }
        public string? Value { get; set; }

        internal static ParameterData FromObject(Parameter obj)
        {
            var data = new ParameterData();
            data.GetDataFromObject(obj);
            return data;
        }

        internal Parameter ToObject()
        {
            var obj = new Parameter(Id);
            SetDataToObject(obj);
            return obj;
        }

        internal void GetDataFromObject(Parameter obj)
        {
            base.GetDataFromObject(obj);
            Name = obj.Name;
            Value = obj.Value;
        }

        internal void SetDataToObject(Parameter obj)
        {
            // A null Name or Value is written through as null, with no default substituted.
            base.SetDataToObject(obj);
            obj.Name = Name;
            obj.Value = Value;
        }
    }
}
