/*
 * Holds SOIC package dimensions loaded from a parameter string and derives the heights, pin split
 * and hole placement a modeler needs. The body is split into three stacked layers: the middle one
 * is as thick as a lead, and the top and bottom share the rest of the molded height equally. Draft
 * angle, chamfer and fillet have defaults and setters but are not read from the parameter string,
 * whereas pitch has a default that a successful load replaces.
 */
using System;

namespace ADFootprintModeler
{
    #region ModelDefinition_SOIC
    class ModelDefinition_SOIC : ModelDefinition_Base, IModelDefinition
    {
        private double m_width;
        private double m_height;
        private double m_standoffHeight;
        private double m_bodyWidth;
        private double m_bodyLength;
        /// <summary>
        /// Stays 0 until loaded; a zero count makes SOICModeler.CreateLeaders return without
        /// creating any lead.
        /// </summary>
        private int m_pinCount = 0;
        private double m_leadWidth;
        private double m_leadLength;
        private double m_leadThickness;
        private double m_alphaAngle;
        private double m_pitch = 1.27;

        public double DraftAngle 
        {
            get
            { 
                return m_draftAngle; 
            }
            
            set 
            { 
                m_draftAngle = value; 
            }
        }

        public double Chamfer
        {
            get
            {
                return m_chamfer;
            }

            set
            {
                m_chamfer = value;
            }
        }

        public double Fillet
        {
            get
            {
                return m_fillet;
            }

            set
            {
                m_fillet = value;
            }
        }

        public double Width { get { return m_width; } }
        public double Height { get { return m_height; } }
        public double StandoffHeight { get { return m_standoffHeight; } }
        public double BodyWidth { get { return m_bodyWidth; } }
        public double BodyLength { get { return m_bodyLength; } }
        public int PinCount { get { return m_pinCount; } }
        public double LeadWidth { get { return m_leadWidth; } }
        public double LeadLength { get { return m_leadLength; } }
        public double LeadThickness { get { return m_leadThickness; } }
        public double AlphaAngle { get { return m_alphaAngle; } }
        public double Pitch { get { return m_pitch; } }

        /// <summary>
        /// Six degrees in radians, about 0.1047.
        /// </summary>
        double m_draftAngle = Math.PI * 6 / 180;
        double m_chamfer = 0.3;
        double m_fillet = 0.1;

        public double GetPinLength() 
        {
            // Length of lead outside the body on one side: Width 6.0 and BodyWidth 3.9 give (6.0 -
            // 3.9) / 2 = 1.05.
            return (Width - BodyWidth) / 2;
        }

        public double GetBodyHeight()
        {
            // Molded height above the standoff gap, e.g. 1.75 - 0.1 = 1.65.
            return m_height- m_standoffHeight;
        }
        public double GetTopBodyHeight()
        {
            // With body height 1.65 and lead thickness 0.25 this gives (1.65 - 0.25) / 2 = 0.7;
            // the bottom layer reuses the same value.
            return  (GetBodyHeight() - GetMidBodyHeight())/2;
        }

        public double GetMidBodyHeight()
        {
            return m_leadThickness;
        }
        public double GetBotBodyHeight()
        {
            return GetTopBodyHeight();
        }

        public int GetLeftPinCount()
        {
            // Takes the remainder, so odd counts put the extra pin on the left: 9 pins give 5 left
            // and 4 right.
            return PinCount - GetRightPinCount();
        }

        public int GetRightPinCount()
        {
            //extend odd pins to left
            return PinCount / 2;
        }

        public double GetHoleHeight()
        {
            return .10;
        }

        public double GetHoleRadius()
        {
            // BodyWidth 3.9 gives radius 0.24375 and, from GetHoleToLeft, an inset of 0.65 from
            // both the left and the top edge.
            return BodyWidth /16;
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
            int bSuccess = 1;
            DXP.CParameterList.SetState(parameter);

            // Chained with &&: the first read that fails stops loading, so fields after it keep
            // earlier values, including the 1.27 pitch default.
            return bSuccess != 0
                && GetParameterAsDouble("Height",out m_height)
                && GetParameterAsDouble("Width",out m_width)
                && GetParameterAsDouble("StandoffHeight",out m_standoffHeight)
                && GetParameterAsDouble("BodyWidth",out m_bodyWidth)
                && GetParameterAsDouble("bodyLength",out m_bodyLength)
                && GetParameterAsInt("PinCount",out m_pinCount)
                && GetParameterAsDouble("LeadLength",out m_leadLength)
                && GetParameterAsDouble("LeadWidth",out m_leadWidth)
                && GetParameterAsDouble("LeadThickness",out m_leadThickness)
                && GetParameterAsDouble("AlpahAngle",out m_alphaAngle)
                && GetParameterAsDouble("Pitch", out m_pitch);
        }
    }
    #endregion
}
