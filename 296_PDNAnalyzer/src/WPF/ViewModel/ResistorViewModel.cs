/*
 * Shows a resistor-type load. The base class fills the common state first, then the value is
 * replaced by the resistance parameter in engineering notation with precision 4.
 */
#region

using System.Windows;
using System.Windows.Controls;
using PDNAnalyzer.WPF.Dialogs;
using PDNA.DataModel;
using PDNA.Common;

#endregion

namespace PDNAnalyzer.WPF.ViewModel;

public class ResistorViewModel : PowerGroundElementViewModel
{
    /// <summary>
    /// This is null when Model is any type other than ResisterLoadModel.
    /// </summary>
    public ResisterLoadModel ResistorModel => Model as ResisterLoadModel;

    public override void SetStateFromModel()
    {
        base.SetStateFromModel();

        ElementValue = StringUtils.ToEngineerResistanceString(ResistorModel.ResistanceParameter, 4);
    }

    protected override void UpdateElementResult(CompPinResult modelResult)
    {
        base.UpdateElementResult(modelResult);

        // Only load results replace the base result with the actual voltage. Any other result type
        // keeps whatever the base class set.
        if(modelResult is LoadResult pgCompPinResult)
        {
            ElementResult = StringUtils.ToEngineerVoltageString(pgCompPinResult.ActualVoltage, 4);
        }
    }
}
