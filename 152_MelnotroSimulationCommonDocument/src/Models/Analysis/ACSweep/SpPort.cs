namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep
{
	/// <summary>
	/// One port of the S-parameter analysis: its 1-based number, the voltage source it sits on and
	/// its reference impedance (50 ohms unless the user enters another).
	/// </summary>
	public class SpPort
	{
		public SpPort(int number)
		{
			Number = number;
			Impedance = new DefValueString(string.Empty, "50");
		}

		public int Number { get; set; }
		public string Name { get; set; }
		public DefValueString Impedance { get; set; }
	}
}
