/*
 * Lets a sheet-name text object attach itself to a sheet symbol found in an object list, replacing
 * whatever name object that symbol held before.
 */
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using rt_basic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataSheetName : SchDataComplexText, ISchDataSheetName, ISchDataComplexText, ISchDataLabel, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject
{
    public SchDataSheetName(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
    {
    }

    public override void UpdateOwner(ISchDataObjectList argList)
    {
        // Only an object without an owner container is attached; once it has one, calls here do
        // nothing.
        if (GetOwnerContainer() is null)
        {
            ISchDataObject ownerFromList = GetOwnerFromList(argList);
            if (ownerFromList is ISchDataSheetSymbol sheetSymbol)
            {
                // The old name object's handle is destroyed before the swap because SetSheetName
                // drops the symbol's last reference to it here; SetOwnerContainerForFieldObjects
                // runs after the new name is in place so it covers this object.
                sheetSymbol.GetSheetName()?.DestroyHandle();
                sheetSymbol.SetSheetName(this);
                sheetSymbol.SetOwnerContainerForFieldObjects();
            }
        }
    }
}
