/*
 * Models a battery as a voltage source with a default resistance of 1e-3 and current limits of 10,
 * and derives a pin resistance from its pin counts.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.DataModel.Interfaces;

namespace PDNAnalyzer.DataModel
{
	internal class BatterySourceDataModel : PowerGroundComponentPinDataModel, IBatterySourceDataModel, IVoltageSource, IResistanceSource, IMaxCurrentCriteriaSource, IMaxPowerPinsCurrentCriteriaSource
	{
		public double Voltage { get; set; }

		public double Resistance { get; set; } = 1e-3;

		public double MaxGndPinsCurrentCriteria { get; set; }

		public double MaxCurrentCriteria { get; set; } = 10.0;

		public double MaxPowerPinsCurrentCriteria { get; set; } = 10.0;

		public override DeviceType DeviceType => DeviceType.VoltageSource;

		/// <summary>
		/// Computes Resistance / (1/P + 1/G). With 1e-3, one power pin and one ground pin, that is
		/// 1e-3 / 2 = 5e-4. Zero pins of either kind makes the divisor infinite and the result 0.
		/// </summary>
		public override double ResistPinValue =>
			Resistance /
			(1.0 / PowerPins.Count() +
			 1.0 / GroundPins.Count());
	}
}
