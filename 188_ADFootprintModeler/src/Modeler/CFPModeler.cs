/*
 * Builds a STEP model of a two-sided leaded package. CFPModelDefinition reads the box dimensions
 * and pin layout. CFPModeler creates a filleted box body and one lead shape, which it places in
 * two facing rows. CreateStepModel loads the parameters, then sets the global translation that
 * centres the body on the origin and creates the assembly. CreateBody and CreatePins both use
 * these, so that order must hold before exporting.
 */
using System;
using ADOCCWrapper;
using DXP;
using System.IO;

namespace ADFootprintModeler.Modeler
{
    #region CFP Model Definition
    class CFPModelDefinition : ModelDefinition_Base, IModelDefinition
    {
        private double _fillet = 0.1;

        private double _bodyLength;
        private double _bodyWidth;
        private double _height;
        private double _standoffHeight;
        private double _leadSpace;
        private double _leadSpanD;
        private double _leadWidth;
        private double _leadLength;
        private double _pitch;
        private int _pinCount;

        public double Fillet {
            get {
                return _fillet;
            }
        }

        public int PinCount {
            get {
                return _pinCount;
            }
        }
        /// <summary>
        /// Pins per row, by integer division: 14 pins give 7, and an odd count drops one.
        /// </summary>
        public int SidePinCount {
            get {
                return _pinCount/2;
            }
        }

        public double BodyWidth {
            get {
                return _bodyWidth;
            }
        }

        public double BodyLength {
            get {
                return _bodyLength;
            }
        }

        public double BodyHeight {
            get {
                return _height - _standoffHeight;
            }
        }

        public double Height {
            get {
                return _height;
            }
        }

        public double StandoffHeight {
            get {
                return _standoffHeight;
            }
        }

        public double LeadSpace {
            get {
                return _leadSpace;
            }
        }

        public double LeadSpanD {
            get {
                return _leadSpanD;
            }
        }

        public double LeadWidth {
            get {
                return _leadWidth;
            }
        }

        public double LeadLength {
            get {
                return _leadLength;
            }
        }

        public double Pitch {
            get {
                return _pitch;
            }
        }

        /// <summary>
        /// Reads are chained with &amp;&amp;, so the first missing parameter ends loading with
        /// false and leaves later fields as they were. The body length key is lowercase
        /// "bodyLength".
        /// </summary>
        public bool LoadModelParameters(string parameter)
        {
            CParameterList.SetState(parameter);

            return GetParameterAsDouble("bodyLength", out _bodyLength) &&
            GetParameterAsDouble("BodyWidth", out _bodyWidth) &&
            GetParameterAsDouble("Height", out _height) &&
            GetParameterAsDouble("StandoffHeight", out _standoffHeight) &&
            GetParameterAsDouble("LeadSpace", out _leadSpace) &&
            GetParameterAsDouble("LeadSpanD", out _leadSpanD) &&
            GetParameterAsDouble("LeadWidth", out _leadWidth) &&
            GetParameterAsDouble("LeadLength", out _leadLength) &&
            GetParameterAsDouble("Pitch", out _pitch) &&
            GetParameterAsInt("PinCount", out _pinCount);
        }
    }
    #endregion

    #region CFP Modeler class
    class CFPModeler : ModelerBase, IModeler
    {
        #region Private members

        Transform _globalTransform;
        OCCShape _assembly;

        CFPModelDefinition _modelDefinition;
        #endregion

        /// <summary>
        /// Assigns a new OCCDocument and ShapeManager to the inherited fields, so this instance
        /// builds into its own document and shape manager.
        /// </summary>
        public CFPModeler()
            : base()
        {
            m_document = new OCCDocument();
            m_shapeManager = new ADOCCWrapper.ShapeManager();
            _modelDefinition = new CFPModelDefinition();
        }

        #region IModeler Implementation
        public bool CreateStepModel(string parameter, string fileName)
        {
            if (!_modelDefinition.LoadModelParameters(parameter))
                return false;

            _globalTransform = new Transform();
            // The (-BodyWidth/2, -BodyLength/2) shift centres the body and both rows on the
            // origin.
            _globalTransform.SetTranslate(new Vec3D(-_modelDefinition.BodyWidth / 2, -_modelDefinition.BodyLength / 2, 0));

            _assembly = m_document.CreateAssembly(Path.GetFileName(fileName));

            CreateBody();
            CreatePins(CreatePin());

            return m_document.ExportToStep(fileName);
        }
        #endregion

        #region Private Mehtods
        private OCCShape CreatePin()
        {
            // The first argument is the lead's reach beyond LeadSpace, (LeadSpanD - LeadSpace) /
            // 2: 8 and 6 give 1. The last is mid-body height, BodyHeight / 2 + StandoffHeight.
            OCCShape pinShape = CreatePin((_modelDefinition.LeadSpanD - _modelDefinition.LeadSpace) / 2,
                _modelDefinition.LeadLength, 
                0, 0, 
                0.1, 
                _modelDefinition.LeadWidth, 
                _modelDefinition.BodyHeight/2 + _modelDefinition.StandoffHeight);
            m_document.AddShape(pinShape);
            m_document.SetShapeName(pinShape, "Leader");
            m_document.SetShapeColor(pinShape, 0.8, 0.8, 0.8);

            return pinShape;
        }

        protected void CreatePins(OCCShape leaderShape)
        {
            Transform temp_trsf = new Transform();
            Transform trasformationTrsf = new Transform();

            // Centres each row along the length: BodyLength 9, 7 pins and pitch 1.27 give (9 -
            // 7.62) / 2 = 0.69.
            double start = (_modelDefinition.BodyLength - (_modelDefinition.SidePinCount - 1) * _modelDefinition.Pitch) / 2;
            // x of the left row, chosen so the two rows are LeadSpace apart around the body:
            // BodyWidth 5 and LeadSpace 6 give x0 = -0.5 and a right row at 5.5.
            double x0 = (_modelDefinition.BodyWidth - _modelDefinition.LeadSpace) / 2;
            for (int i = 0; i < _modelDefinition.SidePinCount; i++)
            {
                double consy = start + _modelDefinition.Pitch * i;

                // Each copy starts from a fresh transform and multiplies in the global shift, then
                // the row translation, then for the left row a turn by pi. temp_trsf is shared, so
                // it is set again before every use.
                Transform t_result = new Transform();
                t_result.Multiply(_globalTransform);
                temp_trsf.SetTranslate(new Vec3D(x0, consy, 0));
                t_result.Multiply(temp_trsf);
                trasformationTrsf.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
                t_result.Multiply(trasformationTrsf);
                m_document.AddShape(_assembly, leaderShape, t_result);

                t_result = new Transform();
                t_result.Multiply(_globalTransform);
                // Right row at BodyWidth - x0, with no rotation.
                temp_trsf.SetTranslate(new Vec3D(_modelDefinition.BodyWidth - x0, consy, 0));
                t_result.Multiply(temp_trsf);
                m_document.AddShape(_assembly, leaderShape, t_result);
            }
        }

        private void CreateBody()
        {
            // Box height is Height - StandoffHeight, so after the lift below its top lands at
            // Height.
            OCCShape body = m_shapeManager.CreateBox(_modelDefinition.BodyWidth, _modelDefinition.BodyLength, _modelDefinition.Height - _modelDefinition.StandoffHeight);
            m_shapeManager.FilletShape(body, _modelDefinition.Fillet);
            m_document.AddShape(body);
            m_document.SetShapeName(body, "Body");
            m_document.SetShapeColor(body, 0.2, 0.2, 0.2);
            Transform t = new Transform();
            // Lifted by the standoff, then multiplied by the global shift so the box is centred
            // like the rows.
            t.SetTranslate(new Vec3D(0, 0, _modelDefinition.StandoffHeight));
            t.Multiply(_globalTransform);
            m_document.AddShape(_assembly, body, t);
        }

        #endregion

    }

    #endregion
}
