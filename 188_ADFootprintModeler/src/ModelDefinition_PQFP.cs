/*
 * Holds the dimensions of a leaded package model, reads them from a parameter string, and derives
 * the body and lead sizes the modeler needs from them. LoadModelParameters must run first, because
 * it fills the private fields that the read-only properties and Get methods return. Draft angle,
 * chamfer, fillet and pin-mark location can also be set directly. The body is split into top,
 * middle and bottom height layers, and the middle layer is as thick as the lead.
 */
using DXP;
using System;

namespace ADFootprintModeler
{
    /// <summary>
    /// 英飞凌QFP封装类型建模定义
    /// </summary>
    class ModelDefinition_PQFP : ModelDefinition_Base, IModelDefinition
    {
        #region 公共接口
        public double DraftAngle
        {
            get { return m_draftAngle; }
            set { m_draftAngle = value; }
        }

        public double Chamfer
        {
            get { return m_chamfer; }
            set { m_chamfer = value; }
        }

        public double Fillet
        {
            get { return m_fillet; }
            set { m_fillet = value; }
        }

        /// <summary>
        /// Width reports the E lead span and Length the D lead span, and GetPinLengthD and
        /// GetPinLengthE build on that pairing.
        /// </summary>
        public double Width
        {
            get { return m_leadSpanE; }
        }
        public double Length
        {
            get { return m_leadSpanD; }
        }
        public double Height 
        {
            get { return m_height; }
        }
        public double StandoffHeight 
        {
            get { return m_standoffHeight; }
        }
        public double BodyWidth 
        {
            get { return m_bodyWidth; }
        }
        public double BodyLength 
        {
            get { return m_bodyLength; }
        }
        public int PinCountD 
        {
            get { return m_pinCountD; }
        }
        public int PinCountE 
        {
            get { return m_pinCountE; }
        }
        public double LeadWidth
        {
            get { return m_leadWidth; }
        }
        public double LeadLength
        {
            get { return m_leadLength; }
        }
        public double LeadThickness
        {
            get { return m_leadThickness; }
        }
        public double AlphaAngle
        {
            get { return m_alphaAngle; }
        }
        public double Pitch
        {
            get { return m_pitch; }
        }
        #region 访问内部成员变量的接口
        public double GetPinLengthD()
        {
            // Takes half of the span that extends past the body. For example, a span of 12 and a
            // body width of 10 give 1 per side.
            return (Width - BodyWidth) / 2;
        }
        public double GetPinLengthE()
        {
            return (Length - BodyLength) / 2;
        }
        public double GetBodyHeight()
        {
            return m_height - m_standoffHeight;
        }

        public double GetTopBodyHeight()
        {
            // Takes the body height less the lead-thick middle layer and splits it evenly. For
            // example, height 1.6, standoff 0.1 and lead thickness 0.15 give (1.5 - 0.15) / 2 =
            // 0.675.
            return (GetBodyHeight() - GetMidBodyHeight()) / 2;
        }

        public double GetMidBodyHeight()
        {
            return m_leadThickness;
        }
        public double GetBotBodyHeight()
        {
            // The bottom layer mirrors the top, so top, middle and bottom always add up to
            // GetBodyHeight.
            return GetTopBodyHeight();
        }

        public double GetHoleHeight()
        {
            return 0.1;
        }

        public double GetHoleRadius()
        {
            // The radius scales with body width; a body width of 10 gives 0.625.
            return BodyWidth / 16;
        }

        #endregion

        #endregion

        #region 成员变量
        private double m_leadSpanD;
        private double m_leadSpanE;
        private double m_height;
        private double m_standoffHeight;
        private double m_bodyWidth;
        private double m_bodyLength;
        private int m_pinCountD;
        private int m_pinCountE;
        private double m_leadWidth;
        private double m_leadLength;
        private double m_leadThickness;
        private double m_alphaAngle;
        private double m_pitch;

        #endregion

        #region 其他(拔膜角度，倒角，封装，pin1处理...)

        /// <summary>
        /// Math.PI / 30 radians is 6 degrees.
        /// </summary>
        private double m_draftAngle = Math.PI / 30;             //拔膜角度，模型底层塑料部分沿顶角朝外进行旋转的角度

        private double m_fillet = 0.1;                      //圆角是单纯的处理，不需要设置其他信息

        public MarkLocation PinMarkLocation
        {
            get
            {
                return m_pinMarkLocation;
            }

            set
            {
                m_pinMarkLocation = value;
            }
        }

        //pin1的位置
        private MarkLocation m_pinMarkLocation;
        /// <summary>
        /// Stays 0 unless set through Chamfer, because LoadModelParameters reads no key for it.
        /// </summary>
        private double m_chamfer;
        #endregion

        //载入模型必须的参数
        public bool LoadModelParameters(string parameter)
        {
            // Sets the parameter state first, because every GetParameterAs and
            // GetStateParameterAsString read below depends on it.
            CParameterList.SetState(parameter);
            // The && chain stops at the first key that fails, so later keys are never read. Each
            // key string must match the parameter string exactly as written here.
            bool loaded = GetParameterAsDouble("Height", out m_height) && GetParameterAsDouble("LeadSpanD", out m_leadSpanD) && GetParameterAsDouble("LeadSpanE", out m_leadSpanE) && GetParameterAsDouble("StandoffHeight", out m_standoffHeight) && GetParameterAsDouble("BodyWidth", out m_bodyWidth) && GetParameterAsDouble("bodyLength", out m_bodyLength) && GetParameterAsInt("PinCountD", out m_pinCountD) && GetParameterAsInt("PinCountE", out m_pinCountE) && GetParameterAsDouble("LeadLength", out m_leadLength) && GetParameterAsDouble("LeadWidth", out m_leadWidth) && GetParameterAsDouble("LeadThickness", out m_leadThickness) && GetParameterAsDouble("AlpahAngle", out m_alphaAngle) && GetParameterAsDouble("Pitch", out m_pitch);

            // MarkLocation is read only after all required keys have loaded, but PinMarkLocation
            // is assigned in every case from whatever pin1Location then holds.
            int pin1Location = 0;
            bool result = loaded && GetParameterAsInt("MarkLocation", out pin1Location);
            PinMarkLocation = (MarkLocation)pin1Location;

            //模型的标示
            string m_paraAsString;
            // PackageCode and LogoFile are optional. They are read even after a failed load, are
            // overwritten only when found, and never change the returned result.
            if (CParameterList.GetStateParameterAsString("PackageCode", out m_paraAsString))
            {
                PackageCode = m_paraAsString;
            }

            //Logo判断
            if (CParameterList.GetStateParameterAsString("LogoFile", out m_paraAsString))
            {
                LogoFile = m_paraAsString;
            }
            return result;
        }
    }
}
