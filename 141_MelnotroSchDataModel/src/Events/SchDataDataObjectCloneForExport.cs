/*
 * Asks handlers for an export copy of a source object. The destination stays null until a handler
 * calls SetDestinationDataObject, so readers must check for null.
 */
using Melnotro.Sch.DataModel.Events.Interfaces;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Events;

public class SchDataDataObjectCloneForExport(ISchDataObject sourceDataObject) : SchDataEvent, ISchDataDataObjectCloneForExportEvent
{
    private ISchDataObject destinationDataObject;
    private ISchDataObject sourceDataObject = sourceDataObject;
    public ISchDataObject GetDestinationDataObject()
    {
        return this.destinationDataObject;
    }
    public ISchDataObject GetSourceDataObject()
    {
        return this.sourceDataObject;
    }
    public void SetDestinationDataObject(ISchDataObject argValue)
    {
        this.destinationDataObject = argValue;
    }
}
