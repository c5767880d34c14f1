/*
 * Holds the DFN parameters that DFNModeler reads through read-only properties. LoadModelParameters
 * puts the given string into the CParameterList state and then reads each field in turn, so the
 * properties hold meaningful values only after it returns true.
 */
using DXP;

namespace ADFootprintModeler.Modeler
{
    internal class DFNPModelDefinition : ModelDefinition_Base, IModelDefinition
    {
        private double _bodyLength;

        private double _height;

        private double _standoffHeight;

        private double _bodyWidth;

        private double _leadLentgh1;

        /// <summary>
        /// Loaded from the "LeadPullBack" key, not from a second lead length key.
        /// </summary>
        private double _leadLentgh2;

        /// <summary>
        /// Loaded from "LeadWidth"; _leadWidth2 comes from "LeadWidth1", so the suffix is one
        /// higher than the key's.
        /// </summary>
        private double _leadWidth1;

        private double _leadWidth2;

        /// <summary>
        /// Loaded from "PitchE"; _pitch1 comes from "Pitch" and _pitch2 from "PitchD".
        /// </summary>
        private double _pitch;

        private double _pitch1;

        private double _pitch2;

        private int _pinCount;

        public double LeadLentgh1
        {
            get
            {
                return _leadLentgh1;
            }
        }

        public double LeadLentgh2
        {
            get
            {
                return _leadLentgh2;
            }
        }

        public double LeadWidth1
        {
            get
            {
                return _leadWidth1;
            }
        }

        public double LeadWidth2
        {
            get
            {
                return _leadWidth2;
            }
        }

        public double Pitch
        {
            get
            {
                return _pitch;
            }
        }

        public double Pitch1
        {
            get
            {
                return _pitch1;
            }
        }

        public double Pitch2
        {
            get
            {
                return _pitch2;
            }
        }

        public int PinCount
        {
            get
            {
                return _pinCount;
            }
        }

        public int SidePinCount
        {
            get
            {
                // Integer division: PinCount 2 or 3 gives 0, and 4 gives 1.
                return _pinCount / 4;
            }
        }

        public double BodyLength
        {
            get
            {
                return _bodyLength;
            }
        }

        public double BodyHeight
        {
            get
            {
                // Derived on each read; e.g. Height 0.8 and standoff 0.05 give 0.75.
                return _height - _standoffHeight;
            }
        }

        public double Height
        {
            get
            {
                return _height;
            }
        }

        public double StandoffHeight
        {
            get
            {
                return _standoffHeight;
            }
        }

        public double BodyWidth
        {
            get
            {
                return _bodyWidth;
            }
        }

        public bool LoadModelParameters(string parameter)
        {
            CParameterList.SetState(parameter);

            // The && chain stops at the first key that fails and returns false; fields read before
            // it keep their new values, and later ones keep what they held before. The keys must
            // match the spelling used here, such as the lower-case "bodyLength".
            return GetParameterAsDouble("bodyLength", out _bodyLength) &&
                GetParameterAsDouble("BodyWidth", out _bodyWidth) &&
                GetParameterAsDouble("StandoffHeight", out _standoffHeight) &&
                GetParameterAsDouble("Height", out _height) &&
                GetParameterAsInt("PinCount", out _pinCount) &&
                GetParameterAsDouble("LeadLength", out _leadLentgh1) &&
                GetParameterAsDouble("LeadPullBack", out _leadLentgh2) &&
                GetParameterAsDouble("LeadWidth", out _leadWidth1) &&
                GetParameterAsDouble("LeadWidth1", out _leadWidth2) &&
                GetParameterAsDouble("PitchE", out _pitch) &&
                GetParameterAsDouble("Pitch", out _pitch1) &&
                GetParameterAsDouble("PitchD", out _pitch2);
        }
    }
}
