/*
 * Reports a single floating power object. The caller supplies the error kind, so it decides which
 * kind is reported.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Nets;

public class FloatingPowerObject : SchViolation
{
    private readonly PowerObject powerObject;

    public FloatingPowerObject(TErrorKind errorKind, PowerObject powerObject) : base(errorKind, TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
    {
        this.powerObject = powerObject;
    }

    public override string Description()
    {
        // The location is formatted in the display system of the object's own schematic.
        string locationInCorrectForm = GetLocationInCorrectForm(powerObject.Location, powerObject.GetSchematicDisplaySystem());
        return $"Floating Power Object {powerObject.GetName()} at ({locationInCorrectForm})";
    }

    public override string DocumentPath() => powerObject.GetSchematicFilePath();

    public override IEnumerable<ICoreObject> AffectedObjects
    {
        get { yield return powerObject; }
    }

    /// <summary>
    /// The name shown in the message also serves as the sort key.
    /// </summary>
    protected override string OrderByValue => powerObject.GetName();
}
