/*
 * Reports a single floating net label, naming it by its text and location.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Nets;

public class FloatingNetLabel : SchViolation
{
    private readonly NetLabel netLabel;

    public FloatingNetLabel(NetLabel netLabel) : base(TErrorKind.eErrKind_FloatingNetLabel, TConnectionCode.CC_NoReport,
        TConnectionCode.CC_NoReport)
    {
        this.netLabel = netLabel;
    }

    public override string Description()
    {
        // The location is formatted in the display system of the label's own schematic.
        string locationInCorrectForm = GetLocationInCorrectForm(netLabel.Location, netLabel.GetSchematicDisplaySystem());
        return $"Floating Net Label {netLabel.Text} at ({locationInCorrectForm})";
    }

    public override string DocumentPath() => netLabel.GetSchematicFilePath();

    /// <summary>
    /// Yields only the label itself.
    /// </summary>
    public override IEnumerable<ICoreObject> AffectedObjects
    {
        get { yield return netLabel; }
    }

    /// <summary>
    /// Sorts by the label's name, while the message shows its Text.
    /// </summary>
    protected override string OrderByValue => netLabel.GetName();
}
