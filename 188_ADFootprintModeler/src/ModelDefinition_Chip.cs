
/*
 * Holds the size and sub type of a two-terminal chip part, read from a parameter string in which
 * all four dimensions must parse before the sub type is read.
 */
namespace ADFootprintModeler
{
	class ModelDefinition_Chip: ModelDefinition_Base, IModelDefinition
	{
		#region Fields

		public double Height;
		public double BodyLength;
		public double BodyWidth;
		public double TerminationLength;
        /// <summary>
        /// Not read from the parameters, so it stays 0.05 unless set in code.
        /// </summary>
        public double Fillet = 0.05;

		public ChipType SubType;

		#endregion

		#region Methods

		public bool LoadModelParameters(string parameter)
		{
			bool bExecuteResult = true;
			DXP.CParameterList.SetState(parameter);

            bExecuteResult = bExecuteResult && GetParameterAsDouble("Height", out Height);
            bExecuteResult = bExecuteResult && GetParameterAsDouble("BodyWidth", out BodyWidth);
			bExecuteResult = bExecuteResult && GetParameterAsDouble("bodyLength", out BodyLength);
			bExecuteResult = bExecuteResult && GetParameterAsDouble("TerminationLength", out TerminationLength);

			int nSubtype = 0;
			if (bExecuteResult) bExecuteResult = bExecuteResult && GetParameterAsInt("SubType", out nSubtype);
			// The integer is cast without a range check, so a value with no matching ChipType
			// member still converts.
			if (bExecuteResult) SubType = (ChipType)nSubtype;

			return bExecuteResult;
		}

		#endregion
	}
}
