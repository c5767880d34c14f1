/*
 * Represents a template by its file name. It copies the name to other templates, and its defaults
 * make it inaccessible with a wildcard pattern as the file name.
 */
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataTemplate : SchDataGraphicalObject, ISchDataTemplate, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject
{
    private string fileName;

    public SchDataTemplate(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
    {
    }

    public string GetFileName() => fileName;

    public void SetFileName(string argValue) => fileName = argValue;

    public override void CopyFieldsTo(ISchDataObject argDataObject)
    {
        base.CopyFieldsTo(argDataObject);
        if (argDataObject is not ISchDataTemplate argDataObject2)
        {
            return;
        }
        argDataObject2.SetFileName(fileName);
    }

    public override void SetDefault(TUnitSystem argUnit)
    {
        base.SetDefault(argUnit);
        // Base defaults are applied first, then accessibility is switched off and the file name
        // set, overriding anything the base set.
        SetIsAccessible(false);
        fileName = "*.dot";
    }
}
