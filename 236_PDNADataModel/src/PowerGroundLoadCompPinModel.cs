/*
 * Adds minimum and maximum voltage limits shared by load models. ResisterLoadModel also carries a
 * resistance and turns it into a per-pin value.
 */
using PDNA.Common;
using System;
using System.ComponentModel;
using System.Linq;

namespace PDNA.DataModel
{
    public abstract class PowerGroundLoadCompPinModel: PowerGroundCompPinModel
    {
		private double minVoltageCriteria;
		[DisplayName("Min Voltage")]
		[ParameterType(ParameterType.Voltage)]
		[ParameterCategory(ParameterCategory.SimulationLimit)]
		public double MinVoltageCriteria
		{
			get { return minVoltageCriteria; }
			set { SetProperty(ref minVoltageCriteria, value); }
		}

		private double maxVoltageCriteria;
		[DisplayName("Max Voltage")]
		[ParameterType(ParameterType.Voltage)]
		[ParameterCategory(ParameterCategory.SimulationLimit)]
		public double MaxVoltageCriteria
		{
			get { return maxVoltageCriteria; }
			set { SetProperty(ref maxVoltageCriteria, value); }
		}

		protected PowerGroundLoadCompPinModel() { }
	}

    public class ResisterLoadModel: PowerGroundLoadCompPinModel
    {
        public ResisterLoadModel()
        {

        }

		public override DeviceType DeviceType => DeviceType.Resistor;
		private double resistanceParameter;
		[DisplayName("Resistance")]
		[ParameterType(ParameterType.Resistance)]
		[ParameterCategory(ParameterCategory.SimulationInput)]
		public double ResistanceParameter
		{
			get { return resistanceParameter; }
			set { SetProperty(ref resistanceParameter, value); }
		}

		/// <summary>
		/// Raises a resistance whose magnitude is below the minimum to that minimum, so a tiny
		/// negative value becomes a small positive one. It then divides by (1/powerPins +
		/// 1/groundPins): R = 1 with two pins on each side gives 1 / (0.5 + 0.5) = 1.
		/// </summary>
		public override double CalculateRPinValue()
		{
			var calcR = ResistanceParameter;
			var minResistanceValue = Common.SimulationConsts.MinAbsResistanceValue;
			if(Math.Abs(calcR) < minResistanceValue)
			{
				calcR = minResistanceValue;
			}
            return  calcR / ((1.0 / PowerPins.Count()) + (1.0 / GroundPins.Count()));
        }
    }
}
