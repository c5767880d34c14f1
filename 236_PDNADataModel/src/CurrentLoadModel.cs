/*
 * Models a load that draws a set current between power and ground pins, and turns that current and
 * the pin counts into one value.
 */
using System;
using System.ComponentModel;
using System.Linq;
using PDNA.Common;

namespace PDNA.DataModel;

public class CurrentLoadModel : PowerGroundLoadCompPinModel
{
    private double loadCurrentParameter;

    public CurrentLoadModel()
    {
    }

    [DisplayName("Load Current")]
    [ParameterType(ParameterType.Current)]
    [ParameterCategory(ParameterCategory.SimulationInput)]
    public double LoadCurrentParameter
    {
        get
        {
            return loadCurrentParameter;
        }
        set
        {
            SetProperty(ref loadCurrentParameter, value, "LoadCurrentParameter");
        }
    }

    public override DeviceType DeviceType => DeviceType.ICCurrent;

    public override double CalculateRPinValue()
    {
        double num = LoadCurrentParameter;
        // Currents whose magnitude is below the minimum are replaced by the positive minimum,
        // which keeps the division finite. For example, 2 A with 2 power and 2 ground pins gives
        // 0.2 / 2 / 1 = 0.1.
        if (Math.Abs(num) < SimulationConsts.MinAbsCurrentValue)
        {
            num = SimulationConsts.MinAbsCurrentValue;
        }

        return 0.2 / num / (1.0 / Enumerable.Count(PowerPins) + 1.0 / Enumerable.Count(GroundPins));
    }
}
