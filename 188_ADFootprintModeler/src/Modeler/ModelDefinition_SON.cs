/*
 * Holds the dimensions of a no-lead small-outline package, read from a parameter string, including
 * a thermal pad, pitch and pin count. The pin-1 mark has a fixed depth of 0.1, and its radius and
 * inset are derived from the body width.
 */
namespace ADFootprintModeler.Modeler
{
    class ModelDefinition_SON : ModelDefinition_Base, IModelDefinition
    {
        public double Height, StandoffHeight, BodyWidth, BodyLength,
            ThermalWidth, ThermalLength, LeadWidth, LeadLength, PinHeight, Pitch;
        public int PinCount;

        public double GetHoleHeight()
        {
            return 0.1;
        }

        public double GetHoleRadius()
        {
            // For BodyWidth 2.0 the radius is 0.125, and the inset from the left edge, which is
            // reused for the top edge, is about 0.333.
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
        /// The &amp;&amp; chain stops at the first failed read, so later fields keep their earlier
        /// values; PinCount is the only value read as an integer.
        /// </summary>
        public bool LoadModelParameters(string parameter)
        {
            bool loaded = true;

            DXP.CParameterList.SetState(parameter);

            loaded = loaded && GetParameterAsDouble("Height", out Height);
            loaded = loaded && GetParameterAsDouble("StandoffHeight", out StandoffHeight);
            loaded = loaded && GetParameterAsDouble("BodyWidth", out BodyWidth);
            loaded = loaded && GetParameterAsDouble("bodyLength", out BodyLength);

            loaded = loaded && GetParameterAsDouble("ThermalWidth", out ThermalWidth);
            loaded = loaded && GetParameterAsDouble("ThermalLength", out ThermalLength);

            loaded = loaded && GetParameterAsDouble("LeadWidth", out LeadWidth);
            loaded = loaded && GetParameterAsDouble("LeadLength", out LeadLength);
            loaded = loaded && GetParameterAsDouble("PinHeight", out PinHeight);
            loaded = loaded && GetParameterAsDouble("Pitch", out Pitch);
            loaded = loaded && GetParameterAsInt("PinCount", out PinCount);

            return loaded;
        }
    }
}
