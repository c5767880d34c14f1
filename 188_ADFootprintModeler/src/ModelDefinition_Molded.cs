/*
 * Holds the dimensions of a molded package read from a parameter string, plus fixed hole-geometry
 * helpers derived from the body width. LoadModelParameters must succeed before the fields are
 * read, because nothing else sets them.
 */
namespace ADFootprintModeler
{
    class ModelDefinition_Molded : ModelDefinition_Base, IModelDefinition
    {
        public double Height;
        public double StandoffHeight;
        public double BodyWidth;
        public double BodyLength;
        public double LeadWidth;
        public double LeadLength;
        public double LeadThickness;
        public int PolarityPin;

        public double GetHoleHeight()
        {
            return .10;
        }

        public double GetHoleRadius()
        {
            // Scales with body width: a BodyWidth of 3.2 gives a radius of 0.2, while
            // GetHoleToLeft gives about 0.533.
            return BodyWidth / 16;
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
            DXP.CParameterList.SetState(parameter);

            // Reads are chained with &&, so the first missing or unparsable parameter ends loading
            // and leaves every later field with its previous value.
            return bSuccess != 0
                && GetParameterAsDouble("Height", out Height)
                && GetParameterAsDouble("StandoffHeight", out StandoffHeight)
                && GetParameterAsDouble("BodyWidth", out BodyWidth)
                && GetParameterAsDouble("bodyLength", out BodyLength)
                && GetParameterAsDouble("LeadWidth", out LeadWidth)
                && GetParameterAsDouble("LeadLength", out LeadLength)
                && GetParameterAsDouble("LeadThickness", out LeadThickness)
                && GetParameterAsInt("PolarityPin", out PolarityPin);
        }
    }
}
