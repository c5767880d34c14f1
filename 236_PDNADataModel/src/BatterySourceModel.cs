/*
 * Describes a voltage source that has output voltage and resistance as simulation inputs, plus
 * current limits for the whole source and for its power pins. Each tracked setter passes its own
 * property name to SetProperty. CalculateRPinValue combines the output resistance with the power
 * and ground pin counts kept by the base class.
 */
using System;
using System.ComponentModel;
using System.Linq;
using PDNA.Common;

namespace PDNA.DataModel;

public class BatterySourceModel : PowerGroundCompPinModel
{
    private double voltageParameter;

    private double resistanceParameter;

    private double maxCurrentCriteria;

    private double maxPowerPinsCurrentCriteria;

    public BatterySourceModel()
    {
    }

    [DisplayName("Vout")]
    [ParameterType(ParameterType.Voltage)]
    [ParameterCategory(ParameterCategory.SimulationInput)]
    public double VoltageParameter
    {
        get
        {
            return voltageParameter;
        }
        set
        {
            SetProperty(ref voltageParameter, value, "VoltageParameter");
        }
    }

    [DisplayName("Rout")]
    [ParameterType(ParameterType.Resistance)]
    [ParameterCategory(ParameterCategory.SimulationInput)]
    public double ResistanceParameter
    {
        get
        {
            return resistanceParameter;
        }
        set
        {
            SetProperty(ref resistanceParameter, value, "ResistanceParameter");
        }
    }

    [DisplayName("Iout(Max)")]
    [ParameterType(ParameterType.Current)]
    [ParameterCategory(ParameterCategory.SimulationLimit)]
    public double MaxCurrentCriteria
    {
        get
        {
            return maxCurrentCriteria;
        }
        set
        {
            SetProperty(ref maxCurrentCriteria, value, "MaxCurrentCriteria");
        }
    }

    [DisplayName("Max Pin Current")]
    [ParameterType(ParameterType.Current)]
    [ParameterCategory(ParameterCategory.SimulationLimit)]
    public double MaxPowerPinsCurrentCriteria
    {
        get
        {
            return maxPowerPinsCurrentCriteria;
        }
        set
        {
            SetProperty(ref maxPowerPinsCurrentCriteria, value, "MaxPowerPinsCurrentCriteria");
        }
    }

    /// <summary>
    /// This limit is an auto-property, unlike the others, so assigning it never goes through
    /// SetProperty.
    /// </summary>
    public double MaxGndPinsCurrentCriteria { get; set; }

    public override DeviceType DeviceType => DeviceType.VoltageSource;

    public override double CalculateRPinValue()
    {
        // Divides Rout by 1/Np + 1/Ng. With Rout 0.01, 4 power pins and 1 ground pin, the divisor
        // is 0.25 + 1 = 1.25, which gives 0.008. With 2 and 2 the divisor is 1, so Rout is
        // returned unchanged. If a side has zero pins, its term is infinite and the result becomes
        // 0.
        return ResistanceParameter / (1.0 / Enumerable.Count(PowerPins) + 1.0 / Enumerable.Count(GroundPins));
    }
}
