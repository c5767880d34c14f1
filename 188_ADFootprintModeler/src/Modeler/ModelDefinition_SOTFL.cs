/*
 * Holds the dimensions of a flat-lead small-outline package and fills them from a parameter
 * string. LoadModelParameters loads the string into CParameterList and then reads each named value
 * in turn. The two hole helpers derive small sizes from the loaded values, so they mean something
 * only after a successful load.
 */
using ADOCCWrapper;
using DXP;

namespace ADFootprintModeler.Modeler
{
    class ModelDefinition_SOTFL : ModelDefinition_Base, IModelDefinition
    {
        public double Height;
        public double StandoffHeight;
        public double BodyWidth;
        public double BodyLength;
        public double LeadSpan;
        public double LeadWidth;
        public double LeadLength;
        public double LeadThickness;
        public double Pitch;
        public int PinCount;
        public MarkLocation PinMarkLocation;

        /// <summary>
        /// Example: Height 1.1 and StandoffHeight 0.1 give a hole height of (1.1 - 0.1) / 20 =
        /// 0.05.
        /// </summary>
        public double GetHoleHeight() => (Height - StandoffHeight) / 20;

        public double GetHoleRadius() => BodyWidth / 16;

        public bool LoadModelParameters(string parameter)
        {
            CParameterList.SetState(parameter);
            // The && chain stops at the first value that cannot be read, and every field after it
            // keeps its previous value.
            var result = GetParameterAsDouble("Height", out Height) &&
            GetParameterAsDouble("StandoffHeight", out StandoffHeight) &&
            GetParameterAsDouble("BodyWidth", out BodyWidth) &&
            GetParameterAsDouble("bodyLength", out BodyLength) &&
            GetParameterAsDouble("LeadSpan", out LeadSpan) &&
            GetParameterAsDouble("LeadWidth", out LeadWidth) &&
            GetParameterAsDouble("LeadLength", out LeadLength) &&
            GetParameterAsDouble("LeadThickness", out LeadThickness) &&
            GetParameterAsDouble("Pitch", out Pitch) &&
            GetParameterAsInt("PinCount", out PinCount);
            // markLocation starts at 0 so that, when an earlier read failed and && skips this one,
            // PinMarkLocation is still set, to the MarkLocation value 0.
            int markLocation = 0;
            result = result && GetParameterAsInt("MarkLocation", out markLocation);
            PinMarkLocation = (MarkLocation)markLocation;
            return result;
        }
    }
}
