
/*
 * Holds the dimensions of a ball grid array package, filled from a parameter string, and derives
 * the size and position of the top recess from the body width.
 */
namespace ADFootprintModeler
{
	class ModelDefinition_BGA : ModelDefinition_Base, IModelDefinition
	{
		#region Fields

        public double Height;
        public double StandoffHeight;

		public double BodyWidth;
		public double BodyLength;

		public double PitchD;
		public double PitchE;

		public double ColumnWidth;
		public double RowWidth;

		public int ColumnCount;
		public int RowCount;

        public double BallDiameter;
        public string TrimmedPins;

		#endregion

		#region Methods

        /// <summary>
        /// The recess depth is fixed, while the other hole values scale with BodyWidth: BodyWidth
        /// 12 gives radius 0.75 and a centre 2 from the left and 2 from the top edge.
        /// </summary>
        public double GetHoleHeight()
        {
            return 0.1;
        }

        public double GetHoleRadius()
        {
            return 1.0 * this.BodyWidth / 16.0;
        }

        public double GetHoleToLeft()
        {
            return 1.0 * BodyWidth / 6.0;
        }

        public double GetHoleToTop()
        {
            return GetHoleToLeft();
        }

		/// <summary>
		/// Reads the named values in order and stops at the first one that is missing or fails to
		/// parse; fields after it keep their previous values. Some key names differ from field
		/// names: "bodyLength" is lower-case, and the grid widths come from "ColumnGridWidth" and
		/// "RowGridWidth".
		/// </summary>
		public bool LoadModelParameters(string parameter)
		{
			bool bExecuteResult = true;
			DXP.CParameterList.SetState(parameter);

            bExecuteResult = bExecuteResult && GetParameterAsDouble("Height", out Height);
            bExecuteResult = bExecuteResult && GetParameterAsDouble("StandoffHeight", out StandoffHeight);
			bExecuteResult = bExecuteResult && GetParameterAsDouble("BodyWidth", out BodyWidth);
			bExecuteResult = bExecuteResult && GetParameterAsDouble("bodyLength", out BodyLength);
			bExecuteResult = bExecuteResult && GetParameterAsDouble("PitchD", out PitchD);
			bExecuteResult = bExecuteResult && GetParameterAsDouble("PitchE", out PitchE);
			bExecuteResult = bExecuteResult && GetParameterAsDouble("ColumnGridWidth", out ColumnWidth);
			bExecuteResult = bExecuteResult && GetParameterAsDouble("RowGridWidth", out RowWidth);
			bExecuteResult = bExecuteResult && GetParameterAsInt("RowCount", out RowCount);
			bExecuteResult = bExecuteResult && GetParameterAsInt("ColumnCount", out ColumnCount);
            bExecuteResult = bExecuteResult && GetParameterAsDouble("BallDiameter", out BallDiameter);
            // TrimmedPins stays raw text here; the BGA modeler splits it on commas.
            bExecuteResult = bExecuteResult && DXP.CParameterList.GetStateParameterAsString("TrimmedPins", out TrimmedPins);

            return bExecuteResult;
		}

		#endregion
	}
}
