/*
 * Holds the dimensions of a SOT143/343-style package, read from a parameter string, with
 * hole-geometry helpers tied to body width. Besides numeric sizes it keeps LargePins as raw text,
 * read through the parameter list's string getter rather than the numeric helpers.
 */
namespace ADFootprintModeler
{
    #region ModelDefinition_SOT143_343
    class ModelDefinition_SOT143_343 : ModelDefinition_Base, IModelDefinition
    {
        public double Height;
        public double StandoffHeight;
        public double BodyWidth;
        public double BodyLength;
        public double LeadSpan;
        public double LeadWidth;
        public double TabWidth;
        public double LeadLength;
        public double LeadThickness;
        public double Pitch;
        public double PitchE;
        /// <summary>
        /// Stored exactly as the parameter string holds it; this class does not interpret it.
        /// </summary>
        public string LargePins;

        public double GetHoleHeight()
        {
            return .10;
        }

        public double GetHoleRadius()
        {
            return BodyWidth /16;
        }

        public double GetHoleToLeft()
        {
            return BodyWidth / 6;
        }

        public double GetHoleToTop()
        {
            return GetHoleToLeft();
        }

        public bool LoadModelParameters(string parameter)
        {
            int bSuccess = 1;
            // Sets the parameter list's state before any read; the LargePins read below takes its
            // value from that state.
            DXP.CParameterList.SetState(parameter);

            // Stops at the first failed read, so later fields, LargePins included, keep their
            // earlier values.
            return bSuccess != 0
                && GetParameterAsDouble("Height", out Height)
                && GetParameterAsDouble("StandoffHeight", out StandoffHeight)
                && GetParameterAsDouble("BodyWidth", out BodyWidth)
                && GetParameterAsDouble("bodyLength", out BodyLength)
                && GetParameterAsDouble("LeadSpan", out LeadSpan)
                && GetParameterAsDouble("LeadWidth", out LeadWidth)
                && GetParameterAsDouble("TabWidth",out TabWidth)
                && GetParameterAsDouble("LeadLength", out LeadLength)
                && GetParameterAsDouble("LeadThickness", out LeadThickness)
                && GetParameterAsDouble("Pitch", out Pitch)
                && GetParameterAsDouble("PitchE", out PitchE)
                && DXP.CParameterList.GetStateParameterAsString("LargePins",out LargePins);
        }
    }
    #endregion
}
