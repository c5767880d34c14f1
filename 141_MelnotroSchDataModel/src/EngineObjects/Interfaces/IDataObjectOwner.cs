/*
 * Declares access to an object's schematic data object through a single getter.
 */
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.EngineObjects.Interfaces
{
    public interface IDataObjectOwner
    {
        ISchDataObject GetDataObject();
    }
}
