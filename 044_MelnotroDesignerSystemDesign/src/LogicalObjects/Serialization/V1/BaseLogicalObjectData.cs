/*
 * Holds the Id shared by every serialized logical object record; loading writes nothing back here,
 * since derived records pass Id to the constructors they call.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Services.Serialization;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;


namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

[LogicalItemTypeSerialization("LogicalObject")]
abstract internal class BaseLogicalObjectData
{
    public int Id { get; set; }

    protected void GetDataFromObject(BaseLogicalObject obj)
    {
        Id = obj.Id;
    }
    protected void SetDataToObject(BaseLogicalObject obj)
    {
    }
}
