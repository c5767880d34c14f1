/*
 * Mutable record for an impedance profile: its Id, names, type, target impedance and tolerance.
 */
using System;
using Melnotro.Data.Dimensional;

namespace Melnotro.LayerStackManager
{
	public class ImpedanceProfileData : IImpedanceProfileData
	{
		public Guid Id { get; set; }
		public string CustomName { get; set; }
		public string AutoName { get; set; }
		public ImpedanceProfileType Type { get; set; }
		public ElectricResistanceValue Impedance { get; set; }
		public RelativePercentValue Tolerance { get; set; }
	}
}
