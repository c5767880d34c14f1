/*
 * Displays a series element, which has an in terminal and an out terminal. The In terminal serves
 * as the power terminal and the Out terminal as the reference terminal, and the terminal data
 * lists them in that order. SetStateFromModel clears the value and result, then chooses what to
 * show based on which of the voltage and resistance parameters are nonzero.
 */
#region

using System.Collections.Generic;
using PDNAnalyzer.WPF.Dialogs;
using PDNA.DataModel;
using PDNA.Services;
using PDNA.Common;

#endregion

namespace PDNAnalyzer.WPF.ViewModel;

public class SeriesElementViewModel : ElementViewModel
{
    /// <summary>
    /// This is null when Model is not a SeriesElementModel.
    /// </summary>
    public SeriesElementModel SeriesElement => Model as SeriesElementModel;

    protected override TerminalModel GetPwrTerminal()
    {
        return SeriesElement.InTerminal;
    }

    protected override TerminalModel GetRefTerminal()
    {
        return SeriesElement.OutTerminal;
    }

    public override void SetStateFromModel()
    {
        base.SetStateFromModel();

        // Both are cleared first so that a valid element whose voltage and resistance are both
        // zero ends up showing nothing.
        ElementValue = "";
        ElementResult = "";
        if (SeriesElement != null && SeriesElement.IsValid())
        {
            // When both parameters are nonzero, the voltage goes in the value slot and the
            // resistance goes in the result slot.
            if (SeriesElement.VoltageParameter != 0 && SeriesElement.ResistanceParameter != 0)
            {
                ElementValue = StringUtils.ToEngineerVoltageString(SeriesElement.VoltageParameter, 4);
                ElementResult = StringUtils.ToEngineerResistanceString(SeriesElement.ResistanceParameter, 4);
            }
            else if (SeriesElement.VoltageParameter != 0)
            {
                ElementValue =
                    StringUtils.ToEngineerVoltageString(SeriesElement.VoltageParameter, 4);
                ElementResult = "";
            }
            else if (SeriesElement.ResistanceParameter != 0)
            {
                ElementValue =
                    StringUtils.ToEngineerResistanceString(SeriesElement.ResistanceParameter, 4);
                ElementResult = "";
            }
        }
        else
        {
            // A missing or invalid element overrides the name set by the base class with "?".
            ElementName =  "?";
            ElementValue = "";
        }
    }

    protected override List<TerminalDataItem> GenerateTerminalsData()
    {
        return new List<TerminalDataItem>()
        {
            new TerminalDataItem(TerminalKind.In, SeriesElement.InTerminal),
            new TerminalDataItem(TerminalKind.Out, SeriesElement.OutTerminal),
        };
    }
}
