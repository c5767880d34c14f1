/*
 * Pairs a data object with its owner for an align notification. Both are set once in the
 * constructor and are read-only afterwards.
 */
using Melnotro.Sch.DataModel.Events.Interfaces;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Events;

public class SchDataDataObjectAlignEvent : SchDataEvent, ISchDataDataObjectAlignEvent
{
    private ISchDataObject dataObject;
    private ISchDataObject dataObjectOwner;
    public SchDataDataObjectAlignEvent(ISchDataObject dataObject, ISchDataObject dataObjectOwner) : base()
    {
        this.dataObject = dataObject;
        this.dataObjectOwner = dataObjectOwner;
    }
    public ISchDataObject GetDataObject()
    {
        return this.dataObject;
    }
    public ISchDataObject GetDataObjectOwner()
    {
        return this.dataObjectOwner;
    }
}
