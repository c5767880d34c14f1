/*
 * Turns a pin's electrical type into text via RT_Workspace.Consts.cElectricalStrings, ignoring the
 * context.
 */
using TeldeZa.Contracts;
using RT_Workspace;

namespace TeldeZa.Sch.Converters
{
    internal class SchPinElectricalConverter : IValueConverter<TPinElectrical>
    {
        string IValueConverter<TPinElectrical>.ToString(TPinElectrical value, IComparisonContext context)
        {
            // Fully qualified so the table comes from RT_Workspace.Consts.
            return RT_Workspace.Consts.cElectricalStrings[value];
        }
    }
}
