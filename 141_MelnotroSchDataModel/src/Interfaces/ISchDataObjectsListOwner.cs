using System.Collections.Generic;

using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Interfaces;

/// <summary>
/// Supplies the objects that a unique id generator scans; the list is read-only.
/// </summary>
public interface ISchDataObjectsListOwner
{
    /// <returns>Collection of sch data objects which will be used by the implementation of the unique id generator</returns>
    public IReadOnlyList<ISchDataObject> GetSchDataObjects();
}
