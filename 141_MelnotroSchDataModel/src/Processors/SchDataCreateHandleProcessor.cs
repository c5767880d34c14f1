/*
 * Processor that asks each non-null data object it receives to create its handle.
 */
namespace Melnotro.Sch.DataModel.Processors;

using Interfaces;
using RT_SchDataModel;

public class SchDataCreateHandleProcessor : ISchDataObjectProcessor
{
    public void ProcessObject(ISchDataObject obj, ISchDataObjectFilter filter)
    {
        if (obj is not null)
        {
            obj.CreateHandle();
        }
    }
}
