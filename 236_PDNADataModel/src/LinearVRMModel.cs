/*
 * Linear regulator model with In, Out and Ref terminals, a bias current input and a maximum power
 * dissipation limit. A non-zero set voltage makes it iterative. ResetIterateStatus seeds the
 * history with an input voltage taken from the network. After each simulation,
 * UpdateIterateStatusFromSimulation appends the measured Vin and VRef, V2 = Vin − set point −
 * VRef, and a step limit Sm. AdjustIterateStatusForNextSimulation clamps the newest V2 by Sm, and
 * IsStablelized and GetChangeRatio compare the last two Vin values. ResetIterateStatus must run
 * first, since IterStatusHistory is null until then.
 */
using PDNA.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;



namespace PDNA.DataModel
{
    public class LinearVRMModel: VoltageRegulatorModel
    {
		[ParameterCategory(ParameterCategory.SimulationInput)]
        public TerminalModel InTerminal
        {
            get { return GetTerminal(TerminalKind.In); }
            set { SetTerminal(TerminalKind.In, value, "InTerminal"); }
        }

		[ParameterCategory(ParameterCategory.SimulationInput)]
        public TerminalModel OutTerminal
        {
            get { return GetTerminal(TerminalKind.Out); }
            set { SetTerminal(TerminalKind.Out, value, "OutTerminal"); }
        }

		[ParameterCategory(ParameterCategory.SimulationInput)]
        public TerminalModel RefTerminal
        {
            get { return GetTerminal(TerminalKind.Ref); }
            set { SetTerminal(TerminalKind.Ref, value, "RefTerminal"); }
        }

		private double quiescentCurrentParameter;
		[DisplayName("Bias Current")]
		[ParameterType(ParameterType.Current)]
		[ParameterCategory(ParameterCategory.SimulationInput)]
		public double QuiescentCurrentParameter
		{
			get { return quiescentCurrentParameter; }
			set { SetProperty(ref quiescentCurrentParameter, value); }
		}

		private double maxPowerDissipationCriteria;
		[DisplayName("Max Power Dissipation")]
		[ParameterType(ParameterType.Power)]
		[ParameterCategory(ParameterCategory.SimulationLimit)]
		public double MaxPowerDissipationCriteria
		{
			get { return maxPowerDissipationCriteria; }
			set { SetProperty(ref maxPowerDissipationCriteria, value); }
		}

        public override double CalculateRPinValue()
        {
			// Divides the resistance by (1/inPins + 1/outPins); with R = 0.01, 2 in pins and 4 out
			// pins this gives 0.01 / 0.75 ≈ 0.0133. A terminal with no pins makes its term
			// infinite, so the result is 0.
			return ResistanceParameter / ((1.0 / InTerminal.Pins.Count()) + (1.0 / OutTerminal.Pins.Count()));
        }

        /// <summary>
        /// Holds one seeded entry after reset, then one more entry per simulation.
        /// </summary>
        public IList<LinearVRMStatusValues> IterStatusHistory { get; private set; }
		public override DeviceType DeviceType => DeviceType.LinearVRM;

		public override bool IsIterative()
        {
            return VoltageParameter != 0.0;
        }

        /// <summary>
        /// A zero set voltage counts as stable at once; fewer than two entries leave nothing to
        /// compare, so the result is false.
        /// </summary>
        public override bool IsStablelized()
        {
			if (VoltageParameter == 0.0)
			{
				return true;
			}
			if (IterStatusHistory.Count <= 1)
			{
				return false;
			}
			var currentVals = IterStatusHistory[IterStatusHistory.Count - 1];
			var prevVals = IterStatusHistory[IterStatusHistory.Count - 2];
			// Relative Vin change: 4.9 V then 5.0 V gives 0.1 / 5.0 = 0.02, compared with the
			// iteration limit; a current Vin of 0 makes the ratio infinite or NaN, so this returns
			// false.
			return (Math.Abs(currentVals.Vin - prevVals.Vin) / Math.Abs(currentVals.Vin)) < SimulationConsts.VRMIterationChangeRatioLimit;
		}

        /// <summary>
        /// Same ratio as IsStablelized, but a non-iterative model reports 0 and a history of under
        /// two entries reports double.MaxValue.
        /// </summary>
        public override double GetChangeRatio()
        {
			if (VoltageParameter == 0.0)
			{
				return 0.0;
			}
			if (IterStatusHistory.Count <= 1)
			{
				return double.MaxValue;
			}
			var currentVals = IterStatusHistory[IterStatusHistory.Count - 1];
			var prevVals = IterStatusHistory[IterStatusHistory.Count - 2];
			return Math.Abs(currentVals.Vin - prevVals.Vin) / Math.Abs(currentVals.Vin);
		}

        /// <summary>
        /// Clears any earlier history and seeds one entry with VRef 0 and V2 = Vin − set point; Vin
        /// 5.0 and set point 3.3 give V2 1.7.
        /// </summary>
        public override void ResetIterateStatus(IEnumerable<Tuple<string, double>> netNorminalVoltage, IEnumerable<VoltageRegulatorModel> vrms)
        {
            if (IterStatusHistory == null)
            {
                IterStatusHistory = new List<LinearVRMStatusValues>();
            }
            IterStatusHistory.Clear();

			var watchVals = new LinearVRMStatusValues();
			var setPoint = VoltageParameter;
			watchVals.Vin = GetDefaultVinFromNetwork(vrms);
			watchVals.VRef = 0.0;
			watchVals.V2 = watchVals.Vin - setPoint - watchVals.VRef;
			watchVals.VSet = setPoint;

			IterStatusHistory.Add(watchVals);
        }

		/// <summary>
		/// The first battery source in InNetwork supplies Vin; otherwise the first regulator whose
		/// OutNetwork is InNetwork supplies its set voltage. vrms may be null, and if neither
		/// source is found the method throws.
		/// </summary>
		private double GetDefaultVinFromNetwork(IEnumerable<VoltageRegulatorModel> vrms)
		{
			var batSourcesInNet = InNetwork.PinModels.Where(x => x is BatterySourceModel).Cast<BatterySourceModel>();
			if(batSourcesInNet.Count() > 0)
			{
				return batSourcesInNet.First().VoltageParameter;
			}

			if (vrms != null)
			{
				var vrmsConnected2CurNet = vrms.Where(x => x.OutNetwork == InNetwork);
				if (vrmsConnected2CurNet.Count() > 0)
				{
					return vrmsConnected2CurNet.First().VoltageParameter;
				}
			}

			throw new Exception("Can not find the default VIN value for the Linear VRM");
		}

        /// <summary>
        /// Needs at least one history entry, since Last throws on an empty list. Vin and VRef are
        /// averages over the In and Ref pin voltages.
        /// </summary>
        public override void UpdateIterateStatusFromSimulation(IEnumerable<VirtualPinResult> pinsResult)
        {
			var setPoint = VoltageParameter;
			var prev = IterStatusHistory.Last();
			var current = new LinearVRMStatusValues();
			current.Vin = GetPinsResult(pinsResult, InTerminal.Pins).Select(x => x.Voltage).Average();
			current.VRef = GetPinsResult(pinsResult, RefTerminal.Pins).Select(x => x.Voltage).Average();
			current.V2 = current.Vin - setPoint - current.VRef;
			current.VSet = setPoint;

			// The second entry sets Sm to the first Vin step. Later, Sm halves when Vin changes
			// direction: 5.0 to 4.6 gives Sm 0.4, then 4.6 to 4.8 reverses, so Sm becomes 0.2.
			if(IterStatusHistory.Count == 1)
			{
				current.Sm = Math.Abs(current.Vin - prev.Vin);
			}
			else if(IterStatusHistory.Count > 1)
			{
                var prev2 = IterStatusHistory[IterStatusHistory.Count - 2];
                if ((current.Vin - prev.Vin) / (prev.Vin - prev2.Vin) < 0.0)
                {
                    current.Sm = prev.Sm / 2;
                }
                else
                {
                    current.Sm = prev.Sm;
                }
			}

			IterStatusHistory.Add(current);
        }
		/// <summary>
		/// Clamps the newest V2 so it moves at most Sm from the previous one, in the direction V2
		/// moved; this edits the stored entry in place.
		/// </summary>
		public override void AdjustIterateStatusForNextSimulation()
		{
			// A single entry has no earlier V2 to clamp against.
			if(IterStatusHistory.Count <= 1)
			{
				return;
			}

            var current = IterStatusHistory[IterStatusHistory.Count - 1];
            var prev = IterStatusHistory[IterStatusHistory.Count - 2];
            // Example: previous V2 1.7, new V2 2.5 and Sm 0.4 give 1.7 + 0.4 = 2.1.
            if (Math.Abs(current.V2 - prev.V2) > current.Sm)
            {
                current.V2 = prev.V2 + current.Sm * Math.Sign(current.V2 - prev.V2);
            }
        }

        /// <summary>
        /// As a source the regulator drives Out against Ref; as a load it draws from In against the
        /// same Ref terminal.
        /// </summary>
        public override TerminalModel GetSourceOut()
        {
            return OutTerminal;
        }

        public override TerminalModel GetSourceRef()
        {
            return RefTerminal;
        }

        public override TerminalModel GetLoadIn()
        {
            return InTerminal;
        }

        public override TerminalModel GetLoadRef()
        {
            return RefTerminal;
        }


    }
}
