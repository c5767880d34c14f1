/*
 * Collects auto-junction points for a document. Each event starts with its own empty vertex list,
 * and GetList returns that same instance, so handlers add points to it directly.
 */
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Events;

public class SchDataFillAutoJunctionListEvent : SchDataEvent, ISchDataFillAutoJunctionListEvent
{
    private ISchDataVertices list;
    private ISchDataDocument documentObject;
    public SchDataFillAutoJunctionListEvent(ISchDataDocument documentObject)
    {
        this.documentObject = documentObject;
        this.list = new SchDataVertices();
    }
    public ISchDataVertices GetList()
    {
        return list;
    }

    public ISchDataDocument GetDocumentObject()
    {
        return documentObject;
    }
}
