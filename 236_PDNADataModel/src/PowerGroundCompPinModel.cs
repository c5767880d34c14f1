/*
 * Base for models that have a Power terminal and a Ground terminal, stored and read by terminal
 * kind through GetTerminal and SetTerminal. The getters expose each terminal's component, net or
 * pins, and return null when that terminal is unset. IsValid asks for both terminals to be present
 * and valid.
 */
using PDNA.Common;
using System.Collections.Generic;
using System.ComponentModel;

namespace PDNA.DataModel
{
	/// <summary>
	/// Abstract comp pin model with power pins and ground pins.
	/// It connects to power net and ground net respectively.
	/// </summary>
	public abstract class PowerGroundCompPinModel: CompPinModel
	{
		public PowerGroundCompPinModel() { }

		[ParameterCategory(ParameterCategory.SimulationInput)]
		public TerminalModel PowerTerminal
		{
			get { return GetTerminal(TerminalKind.Power); }
			set { SetTerminal(TerminalKind.Power, value, "PowerTerminal"); }
		}

		[ParameterCategory(ParameterCategory.SimulationInput)]
		public TerminalModel GroundTerminal
		{
			get { return GetTerminal(TerminalKind.Ground); }
			set { SetTerminal(TerminalKind.Ground, value, "GroundTerminal"); }
		}

		/// <summary>
		/// Each getter guards against an unset terminal, so callers get null rather than an
		/// exception.
		/// </summary>
		public ComponentObject PwrComponent { get {
				if (PowerTerminal != null)
					return PowerTerminal.Component;
				return null;
			} }
		public ComponentObject RefComponent { get {
				if (GroundTerminal != null)
					return GroundTerminal.Component;
				return null;
			} }
		public NetObject PowerNet { get {
				if (PowerTerminal != null)
					return PowerTerminal.Net;
				return null;
			} }
		public NetObject GroundNet { get {
				if (GroundTerminal != null)
					return GroundTerminal.Net;
				return null;
			} }
		public IEnumerable<PinObject> PowerPins { get {
				if (PowerTerminal != null)
					return PowerTerminal.Pins;
				return null;
			} }
		public IEnumerable<PinObject> GroundPins { get {
				if (GroundTerminal != null)
					return GroundTerminal.Pins;
				return null;
			} }

		/// <summary>
		/// Returns false when either terminal is missing, before the terminal's own IsValid check
		/// runs.
		/// </summary>
		public override bool IsValid()
		{
			return PowerTerminal != null && PowerTerminal.IsValid() && 
				GroundTerminal != null && GroundTerminal.IsValid();
		}
	}
}
