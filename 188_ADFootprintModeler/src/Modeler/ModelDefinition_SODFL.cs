namespace ADFootprintModeler.Modeler
{
    /// <summary>
    /// Parameters for a flat-lead small-outline diode with one lead at each end.
    /// </summary>
    class ModelDefinition_SODFL : ModelDefinition_Base, IModelDefinition
    {
        public double Height, StandoffHeight, BodyWidth, BodyLength,
            LeadSpan, LeadWidth, LeadLength, LeadThickness;

        public double GetHoleHeight()
        {
            // The pin-one dimple has a fixed depth of 0.1 and scales with the body width
            // otherwise.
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

        public bool LoadModelParameters(string parameter)
        {
            bool b = true;

            DXP.CParameterList.SetState(parameter);

            b = b && GetParameterAsDouble("Height", out Height);
            b = b && GetParameterAsDouble("StandoffHeight", out StandoffHeight);
            b = b && GetParameterAsDouble("BodyWidth", out BodyWidth);
            // The key is "bodyLength" with a lower-case b, and it must match the stored parameter
            // name.
            b = b && GetParameterAsDouble("bodyLength", out BodyLength);

            b = b && GetParameterAsDouble("LeadSpan", out LeadSpan);
            b = b && GetParameterAsDouble("LeadWidth", out LeadWidth);
            b = b && GetParameterAsDouble("LeadLength", out LeadLength);
            b = b && GetParameterAsDouble("LeadThickness", out LeadThickness);
            // Reading stops at the first parameter that fails, and the method then returns false.
            return b;
        }
    }
}
