using System;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Utils;
using Rt_Schematic;

namespace Melnotro.Sch.Core.DesignUtils;

/// <summary>
/// Tidies a freshly imported sheet in place; each method walks every matching object on the sheet
/// it was built with.
/// </summary>
public class PostImportModelRepairer
{
    private readonly ISchDataSheet sheet;

    public PostImportModelRepairer(ISchDataSheet sheet)
    {
        this.sheet = sheet;
    }

    /// <summary>
    /// Hides every parameter on the sheet, whatever its current visibility.
    /// </summary>
    public void HideParametersOnSheet()
    {
        foreach (var paramObject in sheet.GetObjects<ISchDataParameter>())
        {
            paramObject.SetIsHidden(true);
        }
    }

    public void FixStyleOfPorts()
    {
        foreach (var port in sheet.GetObjects<ISchDataPort>())
        {
            switch (port.GetStyle())
            {
                case TPortArrowStyle.Left_Right:
                case TPortArrowStyle.Top:
                case TPortArrowStyle.Bottom:
                    // If port was using old style, with arrowhead pointing in
                    // and one fixed connectivity - convert it to simple port.
                    port.SetStyle(TPortArrowStyle.Simple);
                    break;
                case TPortArrowStyle.Left_Right_Cross:
                case TPortArrowStyle.Top_Cross:
                case TPortArrowStyle.Bottom_Cross:
                    // Style with added cross type connectivity- always converted to cross type,
                    // because those wanted connectivity types are not possible with other port styles.
                    port.SetStyle(TPortArrowStyle.Cross);
                    break;
                default:
                    // Simple and Cross are already target styles and are left as they are; any
                    // other value throws, so a newly added enum member fails loudly here until it
                    // gets a case.
                    if (port.GetStyle() != TPortArrowStyle.Simple &&
                        port.GetStyle() != TPortArrowStyle.Cross)
                    {
                        throw new ArgumentOutOfRangeException($"Unhandled TPortArrowStyle value: {port.GetStyle()}.");
                    }

                    break;
            }
        }
    }
}
