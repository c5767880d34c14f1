/*
 * Holds the body, thermal-pad, lead, pitch and pin-count dimensions of a QFN package.
 * LoadModelParameters fills them in one pass from a parameter string, and two helpers give a fixed
 * pin-one hole depth and a hole radius scaled to the body width.
 */
namespace ADFootprintModeler.Modeler
{
	internal class ModelDefinition_QFN : ModelDefinition_Base, IModelDefinition
	{
		public double Height;
		public double StandoffHeight;
		public double BodyWidth;
		public double BodyLength;
		public double ChamferCorner;
		public double ThermalWidth;
		public double ThermalLength;
		public double LeadWidth;
		public double LeadLength;
		public double PinHeight;
		public double PitchE;
		public double PitchD;
		public int PinCountE;
		public int PinCountD;
		public MarkLocation PinMarkLocation;

		public double GetHoleHeight() => 0.1;

	    /// <summary>
	    /// For example, a body width of 4.0 gives a hole radius of 0.25.
	    /// </summary>
	    public double GetHoleRadius() => BodyWidth / 16.0;

        public bool LoadModelParameters(string parameter)
		{
			// The string is handed to DXP.CParameterList before any named value is read.
			DXP.CParameterList.SetState(parameter);
			int markLocation = 0;
			// The reads are chained with &&, so the first read that returns false stops the chain,
			// and any fields after it keep their earlier values.
			bool loaded = GetParameterAsDouble("Height", out Height) && GetParameterAsDouble("StandoffHeight", out StandoffHeight) && GetParameterAsDouble("BodyWidth", out BodyWidth) && GetParameterAsDouble("bodyLength", out BodyLength) && GetParameterAsDouble("ChamferCorner", out ChamferCorner) && GetParameterAsDouble("ThermalWidth", out ThermalWidth) && GetParameterAsDouble("ThermalLength", out ThermalLength) && GetParameterAsDouble("LeadWidth", out LeadWidth) && GetParameterAsDouble("LeadLength", out LeadLength) && GetParameterAsDouble("PinHeight", out PinHeight) && GetParameterAsDouble("PitchE", out PitchE) && GetParameterAsDouble("PitchD", out PitchD) && GetParameterAsInt("PinCountE", out PinCountE) && GetParameterAsInt("PinCountD", out PinCountD) && GetParameterAsInt("MarkLocation", out markLocation);
		    // This line runs even when loading failed. If the chain stopped before the
		    // MarkLocation read, markLocation is still 0.
		    PinMarkLocation = (MarkLocation)markLocation;
		    return loaded;
		}
    }
}
