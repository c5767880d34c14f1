/*
 * Builds a STEP model of a four-sided leaded package. BQFPModelDefinition reads the dimensions and
 * a polygon outline from a parameter string, and BQFPModeler turns them into a body solid plus one
 * lead shape placed many times around it. CreateStepModel must load the parameters first, then set
 * the shared global translation and create the assembly. CreateBody, CreatePin and CreateLeaders
 * all read the loaded definition and add their instances to that assembly. The lead is built once,
 * and each placement reuses it with its own transform before the document is exported to the given
 * file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ADOCCWrapper;
using DXP;

namespace ADFootprintModeler.Modeler
{
    #region BQFP Model Definition
    class BQFPModelDefinition : ModelDefinition_Base, IModelDefinition
    {
        /// <summary>
        /// Fixed edge fillet radius for the body; no parameter sets it.
        /// </summary>
        private double _fillet = 0.1;

        private double _bodyLength;
        private double _height;
        private double _standoffHeight;
        private double _leadSpanD;
        private double _leadWidth;
        private double _leadLength;
        private double _pitch;
        private int _pinCount;

        private PointList _outline;

        private double _outlineOffset;

        public double Fillet
        {
            get
            {
                return _fillet;
            }
        }

        public int PinCount
        {
            get
            {
                return _pinCount;
            }
        }
        /// <summary>
        /// Pins per side, by integer division, so 44 pins give 11 and a count not divisible by four
        /// drops the remainder.
        /// </summary>
        public int SidePinCount
        {
            get
            {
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

        /// <summary>
        /// Moulded body height above the standoff: Height 1.6 with StandoffHeight 0.1 gives 1.5.
        /// </summary>
        public double BodyHeight
        {
            get
            {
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

        public double LeadSpanD
        {
            get
            {
                return _leadSpanD;
            }
        }

        public double LeadWidth
        {
            get
            {
                return _leadWidth;
            }
        }

        public double LeadLength
        {
            get
            {
                return _leadLength;
            }
        }

        public double Pitch
        {
            get
            {
                return _pitch;
            }
        }

        public PointList Outline { get { return _outline; } }

        public double OutlineOffset { get { return _outlineOffset; } }

        /// <summary>
        /// Returns false if a required dimension is missing; once ret is false the later reads are
        /// skipped by the &amp;&amp; guard. The outline is read whatever ret is, and it is
        /// optional.
        /// </summary>
        public bool LoadModelParameters(string parameter)
        {
            
            // Every following Get call reads the state parsed here, so this must run first.
            CParameterList.SetState(parameter);

            // This key is looked up with a lowercase first letter, unlike the other keys.
            bool ret = GetParameterAsDouble("bodyLength", out _bodyLength);

            ret = ret && GetParameterAsDouble("Height", out _height);
            ret = ret && GetParameterAsDouble("StandoffHeight", out _standoffHeight);
            ret = ret && GetParameterAsDouble("LeadSpanD", out _leadSpanD);
            ret = ret && GetParameterAsDouble("LeadWidth", out _leadWidth);
            ret = ret && GetParameterAsDouble("LeadLength", out _leadLength);
            ret = ret && GetParameterAsDouble("Pitch", out _pitch);
            ret = ret && GetParameterAsInt("PinCount", out _pinCount);

            // The outline is reset on each load, so when BodyWidth is absent it stays empty and
            // OutlineOffset keeps its previous value.
            _outline = new PointList();
            string bodyWidth = null;
            CParameterList.GetStateParameterAsString("BodyWidth", out bodyWidth);
            if (bodyWidth == null)
                return ret;

            char[] splitter = { '[', ']' };
            char[] splitter2 = { ',' };
            // Splitting on the brackets turns text such as [0,0][4,0][4,4][0,4] into the tokens
            // "0,0", "4,0", "4,4" and "0,4". Empty tokens between adjacent brackets are dropped,
            // but any other text between groups becomes a token and is parsed as a point.
            IEnumerable<string> strPoints = bodyWidth.Split(splitter).Where(s => s != "");
            // min and max start at zero, so the range always includes y = 0 even when every point
            // lies above it or below it.
            double min = 0;
            double max = 0;
            foreach (string pnt in strPoints) {
                string[] pnt_i = pnt.Split(splitter2);
                // en-US number format makes a dot the decimal separator whatever the machine
                // culture. A token without a comma, or with a non-numeric part, makes the index or
                // Parse throw instead of returning false.
                double y = double.Parse(pnt_i[1], CultureInfo.GetCultureInfo("en-US").NumberFormat);
                _outline.Add(new Point3D(double.Parse(pnt_i[0], CultureInfo.GetCultureInfo("en-US").NumberFormat), y, 0));
                if (y < min)
                    min = y;
                if (y > max)
                    max = y;
            }
            // Negated sum of the y extremes: points with y from 0 to 3.5 give -(0 + 3.5) = -3.5,
            // which CreateBody halves to shift the body.
            _outlineOffset = -(min + max);

            return ret;
        }
    }
    #endregion

    #region BQFP Modeler class
    class BQFPModeler : ModelerBase, IModeler
    {
        #region Private members

        protected readonly Transform GlobalTransform;
        protected OCCShape Assembly;
        protected readonly BQFPModelDefinition ModelDefinition;

        #endregion

        public BQFPModeler()
        {
            GlobalTransform = new Transform();
            ModelDefinition = new BQFPModelDefinition();
        }

        #region IModeler Implementation
        /// <summary>
        /// Returns false without touching the document when the parameters fail to load; otherwise
        /// it returns the result of the STEP export.
        /// </summary>
        public bool CreateStepModel(string parameter, string fileName)
        {
            if (!ModelDefinition.LoadModelParameters(parameter))
                return false;

            // Shift that centres the square footprint on the origin: a BodyLength of 10 gives (-5,
            // -5, 0). Only the leads use this transform; the body does not.
            GlobalTransform.SetTranslate(new Vec3D(-ModelDefinition.BodyLength / 2, -ModelDefinition.BodyLength / 2, 0));
            
            Assembly = m_document.CreateAssembly(Path.GetFileName(fileName));

            CreateBody();

            var leadShape = CreatePin();

            CreateLeaders(leadShape);

            return m_document.ExportToStep(fileName);
        }
        #endregion

        #region Private Methods

        private void CreateBody()
        {
            OCCShape baseShape = m_shapeManager.CreateFace(ModelDefinition.Outline);
            // Raises the outline face by the body height (Height minus StandoffHeight), with 0 as
            // the last argument.
            OCCShape body = m_shapeManager.CreateDraftShape(baseShape, new Vec3D(0, 0, ModelDefinition.Height - ModelDefinition.StandoffHeight), 0);
            m_shapeManager.FilletShape(body, ModelDefinition.Fillet);
            m_document.AddShape(body);
            m_document.SetShapeName(body, "Body");
            m_document.SetShapeColor(body, 0.2, 0.2, 0.2);
            Transform t = new Transform();
            // Lifts the body onto the standoff and shifts it by minus half the outline offset in x
            // and plus half in y. With an offset of -3.5 the shift is (1.75, -1.75).
            t.SetTranslate(new Vec3D(-ModelDefinition.OutlineOffset/2, ModelDefinition.OutlineOffset/2, ModelDefinition.StandoffHeight));
            m_document.AddShape(Assembly, body, t);
        }

        protected OCCShape CreatePin()
        {
            // The first argument is the lead's reach beyond the body, (LeadSpanD - BodyLength) /
            // 2, e.g. (12 - 10) / 2 = 1. The last is mid-body height, BodyHeight / 2 +
            // StandoffHeight, e.g. 1.5 / 2 + 0.1 = 0.85.
            OCCShape pinShape = CreatePin((ModelDefinition.LeadSpanD - ModelDefinition.BodyLength) / 2,
                ModelDefinition.LeadLength, 
                0, 0, 
                0.1, 
                ModelDefinition.LeadWidth, 
                ModelDefinition.BodyHeight/2 + ModelDefinition.StandoffHeight);
            // The lead is added to the document once; CreateLeaders then places it with different
            // transforms.
            m_document.AddShape(pinShape);
            m_document.SetShapeName(pinShape, "Leader");
            m_document.SetShapeColor(pinShape, 0.8, 0.8, 0.8);
            return pinShape;
        }

        protected void CreateLeaders(OCCShape leaderShape)
        {
            Transform temp_trsf = new Transform();
            Transform trasformationTrsf = new Transform();

            // Offset of the first pin that centres the row along a side. BodyLength 10, 11 pins
            // per side and pitch 0.8 give (10 - 8) / 2 = 1, so the pins sit at 1, 1.8, ... 9.
            double start = (ModelDefinition.BodyLength - (ModelDefinition.SidePinCount - 1) * ModelDefinition.Pitch) / 2;
            for (int i = 0; i < ModelDefinition.SidePinCount; i++)
            {
                double consY = start + ModelDefinition.Pitch * i;

                // Each placement starts from a fresh transform and multiplies in the global shift,
                // then the side translation, then the rotation. temp_trsf and trasformationTrsf
                // are shared, so each is set again right before use.
                Transform buildTrans = new Transform();
                buildTrans.Multiply(GlobalTransform);
                // Left side (x = 0), turned by pi relative to the right-side copy.
                temp_trsf.SetTranslate(new Vec3D(0, consY, 0));
                buildTrans.Multiply(temp_trsf);
                trasformationTrsf.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
                buildTrans.Multiply(trasformationTrsf);
                m_document.AddShape(Assembly, leaderShape, buildTrans);

                buildTrans = new Transform();
                buildTrans.Multiply(GlobalTransform);
                // Top side (y = BodyLength), turned by pi / 2; here consY runs along x.
                temp_trsf.SetTranslate(new Vec3D(consY, ModelDefinition.BodyLength, 0));
                buildTrans.Multiply(temp_trsf);
                trasformationTrsf.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI / 2);
                buildTrans.Multiply(trasformationTrsf);
                m_document.AddShape(Assembly, leaderShape, buildTrans);

                buildTrans = new Transform();
                buildTrans.Multiply(GlobalTransform);
                // Right side (x = BodyLength), with no rotation, so trasformationTrsf is not
                // multiplied in.
                temp_trsf.SetTranslate(new Vec3D(ModelDefinition.BodyLength, consY, 0));
                buildTrans.Multiply(temp_trsf);
                m_document.AddShape(Assembly, leaderShape, buildTrans);

                buildTrans = new Transform();
                buildTrans.Multiply(GlobalTransform);
                // Bottom side (y = 0), turned by -pi / 2.
                temp_trsf.SetTranslate(new Vec3D(consY, 0, 0));
                buildTrans.Multiply(temp_trsf);
                trasformationTrsf.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), -Math.PI / 2);
                buildTrans.Multiply(trasformationTrsf);
                m_document.AddShape(Assembly, leaderShape, buildTrans);

            }


        }

        #endregion
    }
    #endregion
}
