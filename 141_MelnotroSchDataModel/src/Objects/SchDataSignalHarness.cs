/*
 * A bus variant whose defaults use a medium line width and the harness-signal color from color
 * preferences.
 */
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataSignalHarness : SchDataBus, ISchDataSignalHarness, ISchDataWire, ISchDataPolygon, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject
{
    public SchDataSignalHarness(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
    {
    }

    public override void SetDefault(TUnitSystem argUnit)
    {
        // Base defaults run first so the width and color set after them take precedence.
        base.SetDefault(argUnit);
        SetLineWidth(TSize.eMedium);
        SetColor(SchDataColorPreferences.Instance.GetHarnessSignal());
    }
}
