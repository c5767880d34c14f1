/*
 * Base for board objects, carrying a unique ID that is fixed at construction.
 */
using PDNA.Common;

namespace PDNA.DataModel;

public class PdnaObjectBase : ObservableObject
{
    public string UniqueID { get; private set; }

    public PdnaObjectBase(string uniqueID)
    {
        UniqueID = uniqueID;
    }
}
