/*
 * Passes a component list and its document to handlers. Both are fixed at construction, and the
 * list is returned as is, not copied.
 */
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Events;

public class SchDataUpdateComponentListEvent(ISchDataObjectList componentList, ISchDataDocument document) : SchDataEvent, ISchDataUpdateComponentListEvent
{
    private ISchDataObjectList componentList = componentList;
    private ISchDataDocument document = document;
    public ISchDataObjectList GetComponentList()
    {
        return componentList;
    }

    public ISchDataDocument GetDocument()
    {
        return document;
    }
}
