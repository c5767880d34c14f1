/*
 * Processor that lets the container given at construction set ownership fields on each non-null
 * object it receives.
 */
namespace Melnotro.Sch.DataModel.Processors;

using Interfaces;
using Objects;
using RT_SchDataModel;

public class SchDataSetOwnerProcessor(SchDataContainer owner) : ISchDataObjectProcessor
{
    public void ProcessObject(ISchDataObject obj, ISchDataObjectFilter filter)
    {
        if (obj is not null)
        {
            owner.SetOwnershipFields(obj);
        }
    }
}
