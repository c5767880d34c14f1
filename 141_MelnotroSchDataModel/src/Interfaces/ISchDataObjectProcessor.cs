using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Interfaces;

/// <summary>
/// Does its work on each data object a container walk hands it.
/// </summary>
public interface ISchDataObjectProcessor
{
    void ProcessObject(ISchDataObject obj, ISchDataObjectFilter filter);
}
