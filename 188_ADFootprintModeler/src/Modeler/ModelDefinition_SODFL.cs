/*
 * Holds the dimensions of a flat-lead small-outline package, read from a parameter string, and
 * derives the pin-1 mark from the body width.
 */
namespace ADFootprintModeler.Modeler
{
    class ModelDefinition_SODFL : ModelDefinition_Base, IModelDefinition
    {
        public double Height, StandoffHeight, BodyWidth, BodyLength,
            LeadSpan, LeadWidth, LeadLength, LeadThickness;

        public double GetHoleHeight()
        {
            return 0.1;
        }

        /// <summary>
        /// For BodyWidth 3.0 the mark radius is 0.1875, and the centre sits 0.5 in from both the
        /// left and top edges.
        /// </summary>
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

        public bool LoadModelParameters(string parameter)
        {
            bool loaded = true;

            // Each read is chained with &&, so the first failed read skips all later ones, leaving
            // those fields at their earlier values, and false is returned.
            DXP.CParameterList.SetState(parameter);

            loaded = loaded && GetParameterAsDouble("Height", out Height);
            loaded = loaded && GetParameterAsDouble("StandoffHeight", out StandoffHeight);
            loaded = loaded && GetParameterAsDouble("BodyWidth", out BodyWidth);
            loaded = loaded && GetParameterAsDouble("bodyLength", out BodyLength);

            loaded = loaded && GetParameterAsDouble("LeadSpan", out LeadSpan);
            loaded = loaded && GetParameterAsDouble("LeadWidth", out LeadWidth);
            loaded = loaded && GetParameterAsDouble("LeadLength", out LeadLength);
            loaded = loaded && GetParameterAsDouble("LeadThickness", out LeadThickness);
            return loaded;
        }
    }
}
