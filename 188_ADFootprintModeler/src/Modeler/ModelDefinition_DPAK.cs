/*
 * Holds the tab package parameters as public fields for DPAKModeler; LoadModelParameters fills
 * them from the CParameterList state. Hole size and placement are derived from BodyWidth alone.
 */
using DXP;

namespace ADFootprintModeler.Modeler
{
    internal class ModelDefinition_DPAK : ModelDefinition_Base, IModelDefinition
    {
        public double LeadSpan;
        public double Height;
        public double StandoffHeight;
        public double BodyWidth;
        public double BodyLength;
        public double ChamferCorner;
        public double LeadWidth;
        public double LeadLength;
        public double LeadThickness;
        public double Pitch;
        public int PinCount;
        public string TrimmedPins;
        public double TabOverhang;
        public double TabWidth;
        public double TabLength;
        public double TabHeight;

        public double GetHoleHeight()
        {
            // Fixed depth, independent of every loaded parameter.
            return 0.1;
        }
        public double GetHoleRadius()
        {
            // BodyWidth is a double, so this is floating-point division; e.g. 6.4 gives 0.4.
            return BodyWidth / 16;
        }
        public double GetHoleToLeft()
        {
            // E.g. BodyWidth 6 gives 1.
            return BodyWidth / 6.0;
        }
        public double GetHoleToTop()
        {
            // E.g. BodyWidth 6 gives 3, so DPAKModeler places the hole at the middle of the width.
            return BodyWidth / 2;
        }
        public bool LoadModelParameters(string parameter)
        {
            CParameterList.SetState(parameter);
            // Every key is required, ChamferCorner included; the first key that fails returns
            // false, leaving earlier fields updated and later ones as they were.
            if (!(GetParameterAsDouble("LeadSpan", out LeadSpan) &&
                  GetParameterAsDouble("Height", out Height) &&
                  GetParameterAsDouble("StandoffHeight", out StandoffHeight) &&
                  GetParameterAsDouble("BodyWidth", out BodyWidth) &&
                  GetParameterAsDouble("bodyLength", out BodyLength) &&
                  GetParameterAsDouble("LeadWidth", out LeadWidth) &&
                  GetParameterAsDouble("LeadLength", out LeadLength) &&
                  GetParameterAsDouble("LeadThickness", out LeadThickness) &&
                  GetParameterAsDouble("Pitch", out Pitch) &&
                  GetParameterAsInt("PinCount", out PinCount) &&
                  CParameterList.GetStateParameterAsString("TrimmedPins", out TrimmedPins) &&
                  GetParameterAsDouble("TabOverhang", out TabOverhang) &&
                  GetParameterAsDouble("TabWidth", out TabWidth) &&
                  GetParameterAsDouble("TabLength", out TabLength) &&
                  GetParameterAsDouble("TabHeight", out TabHeight) &&
                  GetParameterAsDouble("ChamferCorner", out ChamferCorner)))
            {
                return false;
            }
            return true;
        }
    }
}
