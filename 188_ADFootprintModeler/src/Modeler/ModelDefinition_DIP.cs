/*
 * Holds the DIP parameters as public fields for DIPModeler; LoadModelParameters fills them from
 * the CParameterList state. Hole sizes are derived from these fields, and the fields hold
 * meaningful values only after a load that returns true.
 */
using DXP;
using ObjectKit;

namespace ADFootprintModeler.Modeler
{
    internal class ModelDefinition_DIP : ModelDefinition_Base, IModelDefinition
    {
        public double LeadSpan;
        public double Height;
        public double StandoffHeight;
        public double BodyWidth;
        public double BodyLength;
        public double FilletRadius;
        public double DraftAngle;
        public double LeadWidth;
        public double LeadWidth1;
        public double LeadWidth2;
        public double LeadLength;
        public double LeadThickness;
        public double Pitch;
        public int PinCount;
        public MarkLocation PinMarkLocation;

        /// <summary>
        /// 返回孔的高度
        /// </summary>
        public double GetHoleHeight()
        {
            // Fixed depth, independent of every loaded parameter.
            return 0.1;
        }


        public double GetHoleRadius()
        {
            // E.g. BodyWidth 6.4 gives a radius of 0.4.
            return BodyWidth / 16.0;
        }


        /// <summary>
        /// 加载模型参数
        /// </summary>
        public bool LoadModelParameters(string parameter)
        {
            CParameterList.SetState(parameter);
            // The chain stops at the first key that fails, and later fields keep the values they
            // held before.
            bool loaded = GetParameterAsDouble("LeadSpan", out LeadSpan) &&
                  GetParameterAsDouble("Height", out Height) &&
                  GetParameterAsDouble("StandoffHeight", out StandoffHeight) &&
                  GetParameterAsDouble("BodyWidth", out BodyWidth) &&
                  GetParameterAsDouble("BodyWidth", out BodyWidth) &&
                  GetParameterAsDouble("bodyLength", out BodyLength) &&
                  GetParameterAsDouble("FilletRadius", out FilletRadius) &&
                  GetParameterAsDouble("DraftAngle", out DraftAngle) &&
                  GetParameterAsDouble("LeadWidth", out LeadWidth) &&
                  GetParameterAsDouble("LeadWidth1", out LeadWidth1) &&
                  GetParameterAsDouble("LeadWidth2", out LeadWidth2) &&
                  GetParameterAsDouble("LeadLength", out LeadLength) &&
                  GetParameterAsDouble("LeadThickness", out LeadThickness) &&
                  GetParameterAsDouble("Pitch", out Pitch) &&
                  GetParameterAsInt("PinCount", out PinCount);
            int markLocation = 0;
            // MarkLocation is read only when everything else has loaded; otherwise markLocation
            // stays 0, and that 0 is cast to PinMarkLocation without any range check.
            bool result = loaded && GetParameterAsInt("MarkLocation", out markLocation);
            PinMarkLocation = (MarkLocation)markLocation;
            return result;
        }
    }
}
