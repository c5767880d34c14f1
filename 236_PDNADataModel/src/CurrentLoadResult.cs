/*
 * Result for a current load, labelled "Current". AnalyzeResult runs the base Calculate on the
 * power and ground terminals, then stores the actual voltage across the load as the absolute
 * difference between the average power-pin voltage and the average ground-pin voltage. The limit
 * and value getters read straight from the wrapped model.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNA.DataModel
{
	public class CurrentLoadResult : LoadResult
	{
		public CurrentLoadResult(CurrentLoadModel currentLoad)
		{
			this.PinModel = currentLoad;
			this.ModelType = "Current";
		}

		/// <summary>
		/// The cast holds only while PinModel is still the CurrentLoadModel set by the constructor.
		/// </summary>
		private CurrentLoadModel CurrentLoad => (CurrentLoadModel)this.PinModel;
		public double ActualAverageVoltage { get; set; }

		public override void AnalyzeResult(IEnumerable<VirtualPinResult> pinResults)
		{
			Calculate(pinResults, CurrentLoad.PowerTerminal, CurrentLoad.GroundTerminal);
			var powerPinResults = GetPinsResult(pinResults, CurrentLoad.PowerTerminal.Pins);
			var groundPinResults = GetPinsResult(pinResults, CurrentLoad.GroundTerminal.Pins);
			var avePowerVoltage = powerPinResults.Select(x => x.Voltage).Average();
			var aveGroundVoltage = groundPinResults.Select(x => x.Voltage).Average();
			// Example: power pins average 1.00 V and ground pins 0.05 V, giving 0.95; Abs keeps it
			// positive whichever side is higher.
			ActualAverageVoltage = Math.Abs(avePowerVoltage - aveGroundVoltage);
		}

		public override double GetMaxVoltage()
		{
			return CurrentLoad.MaxVoltageCriteria;
		}

		public override double GetMinVoltage()
		{
			return CurrentLoad.MinVoltageCriteria;
		}

		public override string GetRefDes()
		{
			return GetRefDes(CurrentLoad.PwrComponent.Designator, CurrentLoad.RefComponent.Designator);
		}

		public override double GetValue()
		{
			return CurrentLoad.LoadCurrentParameter;
		}

		/// <summary>
		/// A negative load current parameter marks the load as negative.
		/// </summary>
		public bool IsNegativeCurrentLoad()
		{
			return CurrentLoad.LoadCurrentParameter < 0.0;
		}
	}
}
