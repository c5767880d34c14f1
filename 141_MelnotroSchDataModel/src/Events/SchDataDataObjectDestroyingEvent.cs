/*
 * Holds the object being destroyed. Handlers may replace it through SetDataObject, and Update does
 * the same for code inside this assembly.
 */
using Melnotro.Sch.DataModel.Events.Interfaces;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Events;

public class SchDataDataObjectDestroyingEvent(ISchDataObject dataObject) : SchDataEvent, ISchDataDataObjectDestroyingEvent
{
    private ISchDataObject dataObject = dataObject;
    public ISchDataObject GetDataObject()
    {
        return this.dataObject;
    }
    public void SetDataObject(ISchDataObject argValue)
    {
        this.dataObject = argValue;
    }
    internal void Update(ISchDataObject dataObject)
    {
        this.dataObject = dataObject;
    }
}
