/*
 * Saves and restores a PowerPort, which keeps no state beyond the base logical-object fields.
 * FromObject and ToObject only create the instance, with ToObject reusing the stored Id. The Get
 * and Set helpers forward straight to BaseLogicalObjectData.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1
{
    [LogicalItemTypeSerialization("PowerPort")]
    internal class PowerPortData : BaseLogicalObjectData
    {
        internal static PowerPortData FromObject(PowerPort obj)
        {
            var data = new PowerPortData();
            data.GetDataFromObject(obj);
            return data;
        }

        internal PowerPort ToObject()
        {
            var obj = new PowerPort(Id);
            SetDataToObject(obj);
            return obj;
        }

        internal void GetDataFromObject(PowerPort obj)
        {
            base.GetDataFromObject(obj);
        }

        internal void SetDataToObject(PowerPort obj)
        {
            base.SetDataToObject(obj);
        }
    }
}
