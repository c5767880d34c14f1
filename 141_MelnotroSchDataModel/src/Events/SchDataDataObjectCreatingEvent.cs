/*
 * Carries a bin code, unit system and optional data object for object creation. A handler may
 * supply the object through SetDataObject, and Update lets one instance be reused for several
 * creations.
 */
using Melnotro.Sch.DataModel.Events.Interfaces;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Events;

public class SchDataDataObjectCreatingEvent(int binCode, TUnitSystem unitSystem, ISchDataObject? dataObject = null) : SchDataEvent, ISchDataDataObjectCreatingEvent
{
    private int binCode = binCode;
    private ISchDataObject? dataObject = dataObject;
    private TUnitSystem unitSystem = unitSystem;
    public int GetBinCode()
    {
        return this.binCode;
    }
    public ISchDataObject? GetDataObject()
    {
        return this.dataObject;
    }
    public TUnitSystem GetUnitSystem()
    {
        return this.unitSystem;
    }
    public void SetDataObject(ISchDataObject argValue)
    {
        this.dataObject = argValue;
    }
    /// <summary>
    /// Update resets all three values. Because dataObject defaults to null, calling it without that
    /// argument clears any object set earlier.
    /// </summary>
    public void Update(int binCode, TUnitSystem unitSystem, ISchDataObject? dataObject = null)
    {
        this.binCode = binCode;
        this.unitSystem = unitSystem;
        this.dataObject = dataObject;
    }
}
