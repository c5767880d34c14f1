/*
 * Holds an instance name, name color, process and text for a task holder object, and copies the
 * first three onto another task holder.
 */
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataTaskHolder : SchDataGraphicalObject, ISchDataTaskHolder, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject
{
    /// <summary>
    /// These strings get no defaults in this class and stay null until a setter runs.
    /// </summary>
    private string instanceName;

    /// <summary>
    /// The name color is a raw 32-bit value, passed through unchanged.
    /// </summary>
    private uint nameColor;

    private string process;

    private string text;

    public SchDataTaskHolder(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
    {
    }

    public string GetInstanceName() => instanceName;

    public uint GetNameColor() => nameColor;

    public string GetProcess() => process;

    public string GetText() => text;

    public void SetInstanceName(string argValue) => instanceName = argValue;

    public void SetNameColor(uint argValue) => nameColor = argValue;

    public void SetProcess(string argValue) => process = argValue;

    public void SetText(string argValue) => text = argValue;

    public override void CopyFieldsTo(ISchDataObject argDataObject)
    {
        base.CopyFieldsTo(argDataObject);
        // Targets that are not task holders receive only the base class fields.
        if (argDataObject is not ISchDataTaskHolder argDataObject2)
        {
            return;
        }
        argDataObject2.SetInstanceName(instanceName);
        argDataObject2.SetNameColor(nameColor);
        argDataObject2.SetProcess(process);
    }
}
