namespace ADFootprintModeler.Modeler
{
    /// <summary>
    /// Parameters for a J-lead small-outline package with leads on the two long sides.
    /// </summary>
    class ModelDefinition_SOJ : ModelDefinition_Base, IModelDefinition
    {
        public double LeadSpan, // the distance between pin point to point
            Height, // the distance between top and buttom
            StandoffHeight,
            BodyWidth, // the width of the case
            BodyLength, // the length of the case
            LeadWidth, // width of the pin
            LeadLength, //length of the pin
            LeadThickness, //thickness of the pin
            Pitch; // the distance between two pins

        public int PinCount;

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
            // The hole sits the same distance from the left and top edges, both scaled by the body
            // width.
            return BodyWidth / 6;
        }

        public bool LoadModelParameters(string parameter)
        {
            bool loaded = true;

            DXP.CParameterList.SetState(parameter);

            loaded = loaded && GetParameterAsDouble("LeadSpan", out LeadSpan);
            loaded = loaded && GetParameterAsDouble("Height", out Height);
            loaded = loaded && GetParameterAsDouble("StandoffHeight", out StandoffHeight);
            loaded = loaded && GetParameterAsDouble("BodyWidth", out BodyWidth);
            // The key is "bodyLength" with a lower-case b, and it must match the stored parameter
            // name.
            loaded = loaded && GetParameterAsDouble("bodyLength", out BodyLength);

            loaded = loaded && GetParameterAsDouble("LeadWidth", out LeadWidth);
            loaded = loaded && GetParameterAsDouble("LeadLength", out LeadLength);
            loaded = loaded && GetParameterAsDouble("LeadThickness", out LeadThickness);

            loaded = loaded && GetParameterAsDouble("Pitch", out Pitch);
            // PinCount is the total over both sides; the modeler splits it between them.
            loaded = loaded && GetParameterAsInt("PinCount", out PinCount);

            return loaded;
        }
    }
}
