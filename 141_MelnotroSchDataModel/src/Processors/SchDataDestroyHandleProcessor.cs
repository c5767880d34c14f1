/*
 * Processor that asks each non-null data object it receives to destroy its handle; nulls are
 * skipped.
 */
using Melnotro.Sch.DataModel.Interfaces;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Processors;

public class SchDataDestroyHandleProcessor : ISchDataObjectProcessor
{
    public void ProcessObject(ISchDataObject obj, ISchDataObjectFilter filter)
    {
        if (obj is not null)
        {
            obj.DestroyHandle();
        }
    }
}
