/*
 * Carries a data object with the unit system and minor version used for its import or export. Only
 * the data object can be replaced; the unit system and version stay as constructed.
 */
using Melnotro.Sch.DataModel.Events.Interfaces;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Events;

public class SchDataDataObjectImportExportEvent(ISchDataObject dataObject, TUnitSystem unitSystem, int minorVersion) : SchDataEvent, ISchDataDataObjectImportExportEvent
{
    private ISchDataObject dataObject = dataObject;
    private int minorVersion = minorVersion;
    private TUnitSystem unitSystem = unitSystem;
    public ISchDataObject GetDataObject()
    {
        return this.dataObject;
    }
    public TUnitSystem GetUnitSystem()
    {
        return this.unitSystem;
    }
    public int GetMinorVersion()
    {
        return this.minorVersion;
    }
    public void SetDataObject(ISchDataObject argValue)
    {
        this.dataObject = argValue;
    }
}
