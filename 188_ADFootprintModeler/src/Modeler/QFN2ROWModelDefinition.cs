/*
 * Reads the dimensions of a two-row QFN package from a parameter string and exposes them as
 * read-only properties for the modeler. LoadModelParameters is the only code that writes the
 * backing fields.
 */
namespace ADFootprintModeler.Modeler
{
    internal class QFN2ROWModelDefinition : ModelDefinition_Base, IModelDefinition
    {
        private double _bodyLength;
        private double _standoffHeight;
        private double _height;
        private double _pitch;
        private int _pinCountE;
        private int _pinCountD;
        private int _pinCountE2;
        private int _pinCountD2;
        private double _leadWidth;
        private double _leadLength;
        private double _thermalWidth;
        private double _rowSpacing;

        public int PinCountE => this._pinCountE;

        public int PinCountD => this._pinCountD;

        public int PinCountE2 => this._pinCountE2;

        public int PinCountD2 => this._pinCountD2;

        public double RowSpacing => this._rowSpacing;

        public double BodyLength => this._bodyLength;

        public double StandoffHeight => this._standoffHeight;

        public double Height => this._height;

        public double Pitch => this._pitch;

        public double LeadWidth => this._leadWidth;

        public double LeadLength => this._leadLength;

        public double ThermalWidth => this._thermalWidth;

        public double BodyWidth => this._bodyLength;

        public bool LoadModelParameters(string parameter)
        {
            // The string is handed to DXP.CParameterList before any value is read.
            DXP.CParameterList.SetState(parameter);
            // The body length is taken from the LeadSpanD parameter.
            bool bodyRead = GetParameterAsDouble("LeadSpanD", out this._bodyLength) && GetParameterAsDouble("StandoffHeight", out this._standoffHeight);
            // A standoff of zero or less becomes 0.1, so the pins and the thermal cut always have
            // depth. For example, 0 becomes 0.1 and 0.2 stays 0.2. This line runs whatever
            // bodyRead is.
            this._standoffHeight = this._standoffHeight > 0.0 ? this._standoffHeight : 0.1;
            // The remaining reads stop at the first one that returns false, leaving later fields
            // at their previous values. The result is false if any read failed, including the
            // first two.
            return bodyRead && GetParameterAsDouble("Height", out this._height) && GetParameterAsDouble("Pitch", out this._pitch) && GetParameterAsDouble("LeadWidth", out this._leadWidth) && GetParameterAsDouble("LeadLength", out this._leadLength) && GetParameterAsInt("PinCountE", out this._pinCountE) && GetParameterAsInt("PinCountD", out this._pinCountD) && GetParameterAsInt("PitchE", out this._pinCountE2) && GetParameterAsInt("PitchD", out this._pinCountD2) && GetParameterAsDouble("RowGridWidth", out this._rowSpacing) && GetParameterAsDouble("ThermalWidth", out this._thermalWidth);
        }
    }
}
