namespace ADFootprintModeler.Modeler
{
    /// <summary>
    /// Parameters for a small-outline no-lead package with an optional thermal pad.
    /// </summary>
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
            // The pin-one hole radius and offset scale with the body width; a width of 3.2 gives a
            // radius of 0.2.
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

            b = b && GetParameterAsDouble("ThermalWidth", out ThermalWidth);
            b = b && GetParameterAsDouble("ThermalLength", out ThermalLength);

            b = b && GetParameterAsDouble("LeadWidth", out LeadWidth);
            b = b && GetParameterAsDouble("LeadLength", out LeadLength);
            b = b && GetParameterAsDouble("PinHeight", out PinHeight);
            b = b && GetParameterAsDouble("Pitch", out Pitch);
            // Any parameter that fails to read makes the whole load fail, and later parameters are
            // not read.
            b = b && GetParameterAsInt("PinCount", out PinCount);

            return b;
        }
    }
}
