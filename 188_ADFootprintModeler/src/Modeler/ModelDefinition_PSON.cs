/*
 * Holds a package's dimensions, read from a parameter string into public fields, plus fixed
 * formulas for a marker hole scaled from BodyWidth.
 */
using ADOCCWrapper;

namespace ADFootprintModeler.Modeler
{
    class ModelDefinition_PSON : ModelDefinition_Base, IModelDefinition
    {
        public double Height;
        public double StandoffHeight;
        public double BodyWidth;
        public double BodyLength;
        public double ThermalWidth;
        public double ThermalLength;
        public double LeadWidth;
        public double LeadLength;
        public double LeadPullBack;

        public double Pitch;

        public int PinCount;

        /// <summary>
        /// Depth is fixed at 0.1, the radius is BodyWidth / 16 and both insets are BodyWidth / 6.
        /// Example: BodyWidth 3 gives radius 0.1875, placed 0.5 from the left and 0.5 from the top.
        /// </summary>
        public double GetHoleHeight()
        {
            return 0.1;
        }

        public double GetHoleRadius()
        {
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

        /// <summary>
        /// Sets the parameter state first, then reads each value in order. The chain stops at the
        /// first read that returns false, leaving the later fields unchanged.
        /// </summary>
        public bool LoadModelParameters(string parameter)
        {

            var res = 1;
            DXP.CParameterList.SetState(parameter);
            return (res ==1) && this.GetParameterAsDouble("Height", out Height) &&
                   this.GetParameterAsDouble("StandoffHeight", out StandoffHeight) &&
                   this.GetParameterAsDouble("BodyWidth", out BodyWidth) &&
                   this.GetParameterAsDouble("bodyLength", out BodyLength) &&
                   this.GetParameterAsDouble("ThermalWidth", out ThermalWidth) &&
                   this.GetParameterAsDouble("ThermalLength", out ThermalLength) &&
                   this.GetParameterAsDouble("LeadWidth", out LeadWidth) &&
                   this.GetParameterAsDouble("LeadLength", out LeadLength) &&
                   this.GetParameterAsDouble("LeadPullBack", out LeadPullBack) &&
                   this.GetParameterAsDouble("Pitch", out Pitch) &&
                   this.GetParameterAsInt("PinCount", out PinCount);
        }
    }
}
