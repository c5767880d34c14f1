using System.Collections.Generic;
using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// A data object that owns a list of data objects (Melnotro.Sch.DataModel's SchDataObjectList).
    /// </summary>
    public interface ISchDataObjectsListOwner
    {
        IReadOnlyList<ISchDataObject> GetSchDataObjects();
    }
}
