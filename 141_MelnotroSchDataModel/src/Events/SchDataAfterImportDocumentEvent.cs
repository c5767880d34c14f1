/*
 * Reports a document together with two object lists after an import. The getters return the
 * primary constructor parameters directly, with no copies and no setters.
 */
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Events;

public class SchDataAfterImportDocumentEvent(ISchDataDocument document, ISchDataObjectList baseDataObjectList, ISchDataObjectList additionalDataObjectList) : SchDataEvent, ISchDataAfterImportDocumentEvent
{
    public ISchDataObjectList GetAdditionalDataObjectList()
    {
        return additionalDataObjectList;
    }

    public ISchDataObjectList GetBaseDataObjectList()
    {
        return baseDataObjectList;
    }

    public ISchDataDocument GetDocument()
    {
        return document;
    }
}
