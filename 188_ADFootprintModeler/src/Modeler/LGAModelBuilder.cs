/*
 * Builds a STEP model of a land grid array. LGAModelDefinition reads the sizes and a list of pins
 * to omit. LGAModeler makes a dark box body with a shallow round recess and a white disc near one
 * top corner, then places one shared pin shape at every grid position not omitted. The body is
 * lifted by the standoff so it rests on the pins, and every placement goes into one assembly
 * centred on the origin in X and Y.
 */
using System;
using System.Linq;
using ADOCCWrapper;

namespace ADFootprintModeler.Modeler
{
    internal class LGAModelDefinition : ModelDefinition_Base, IModelDefinition
    {
        

        private double _bodyLength;
        private double _height;
        private double _standoffHeight;
        private double _bodyWidth;
        /// <summary>
        /// Read from LeadRadius but used as the full pin diameter: the box side, or twice the
        /// cylinder radius.
        /// </summary>
        private double _pinDiameter;
        /// <summary>
        /// Only whether it is above zero matters here. Above zero gives square pins; otherwise the
        /// pins are round.
        /// </summary>
        private double _pinWidth;
        private int _rowsCount;
        private int _columnstCount;
        private double _pitch;
        /// <summary>
        /// Comma-separated zero-based pin indices to leave out of the grid.
        /// </summary>
        private string _trimmedPins;

        /// <summary>
        /// Marker recess depth, fixed at 0.1 whatever the package size.
        /// </summary>
        public double GetHoleHeight()
        {
            return 0.1;
        }

        /// <summary>
        /// The radius and both insets scale with BodyWidth only. Example: BodyWidth 6 gives radius
        /// 0.375, centred 1 from the left edge and 1 from the top edge.
        /// </summary>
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

        public string TrimmedPins => _trimmedPins;

        public double PinWidth => _pinWidth;

        public double BodyLength => _bodyLength;

        public double Height => _height;

        public double StandoffHeight => _standoffHeight;

        public double BodyWidth => _bodyWidth;

        public double PinDiameter => _pinDiameter;

        public int RowsCount => _rowsCount;

        public int ColumnstCount => _columnstCount;

        public double Pitch => _pitch;

        public bool LoadModelParameters(string parameter)
        {
            DXP.CParameterList.SetState(parameter);
            return GetParameterAsDouble("bodyLength", out _bodyLength) &&
                   GetParameterAsDouble("BodyWidth", out _bodyWidth) &&
                   GetParameterAsDouble("StandoffHeight", out _standoffHeight) &&
                   GetParameterAsDouble("Height", out _height) &&
                   GetParameterAsDouble("LeadRadius", out _pinDiameter) &&
                   GetParameterAsDouble("LeadWidth", out _pinWidth) &&
                   GetParameterAsInt("RowCount", out _rowsCount) &&
                   GetParameterAsInt("ColumnCount", out _columnstCount) &&
                   GetParameterAsDouble("PitchE", out _pitch) &&
                   DXP.CParameterList.GetStateParameterAsString("TrimmedPins", out _trimmedPins);
        }
    }

    internal class LGAModeler : ModelerBase, IModeler
    {
        readonly Transform _globalTransform;

        OCCShape _assembly;

        private readonly LGAModelDefinition _modelDefinition;

        public LGAModeler()
        {
            _globalTransform = new Transform();
            _modelDefinition = new LGAModelDefinition();
        }

        /// <summary>
        /// The body is built before the pins. The shift adds StandoffHeight in z, which lifts the
        /// body and every pin placement alike.
        /// </summary>
        public bool CreateStepModel(string parameter, string fileName)
        {
            if (!_modelDefinition.LoadModelParameters(parameter)) return false;

            _globalTransform.SetTranslate(new Vec3D(-_modelDefinition.BodyWidth / 2, -_modelDefinition.BodyLength / 2,
                _modelDefinition.StandoffHeight));
            _assembly = m_document.CreateAssembly(System.IO.Path.GetFileName(fileName));
            CreateBody();
            CreateLeaders();

            return m_document.ExportToStep(fileName);
        }

        /// <summary>
        /// Builds the single pin shape that every grid position reuses. It is a square of side
        /// PinDiameter or a cylinder of that diameter, moved so it is centred on the XY origin and
        /// spans z from −StandoffHeight to 0. It is added to the document once, as pinShape.
        /// </summary>
        private OCCShape CreatePin()
        {
            var diameter = _modelDefinition.PinDiameter;
            OCCShape pin;

            if (_modelDefinition.PinWidth > 0)
            {
                pin = m_shapeManager.CreateBox(diameter, diameter, _modelDefinition.StandoffHeight);
            }
            else
            {
                pin = m_shapeManager.CreateCylinder(new Point3D(diameter / 2, diameter / 2, 0), diameter / 2,
                    new Vec3D(0, 0, _modelDefinition.StandoffHeight));
            }

            var translate = new Transform();
            translate.SetTranslate(new Vec3D(-diameter / 2, -diameter / 2, -_modelDefinition.StandoffHeight));

            m_shapeManager.TransformShape(pin, translate);

            m_document.AddShape(pin);
            m_document.SetShapeName(pin, @"pinShape");
            m_document.SetShapeColor(pin, .8, .8, .8);

            return pin;
        }

        private void CreateLeaders()
        {
            var separator = new[] {','};
            // Entries must equal pinId.ToString() exactly; spaces are not trimmed.
            var pins = _modelDefinition.TrimmedPins.Split(separator);
            var pin = CreatePin();
            // Start values centre the grid. Example: BodyWidth 5, 4 columns and Pitch 1 give
            // startX 1, so the columns sit at 1..4. Rows and columns share the same Pitch.
            var startX = (_modelDefinition.BodyWidth - (_modelDefinition.ColumnstCount - 1) * _modelDefinition.Pitch) / 2;
            var startY = (_modelDefinition.BodyLength - (_modelDefinition.RowsCount - 1) * _modelDefinition.Pitch) / 2;
            for (var i = 0; i < _modelDefinition.RowsCount; i++)
            {
                for (var j = 0; j < _modelDefinition.ColumnstCount; j++)
                {
                    // Row-major zero-based index. Row 0 is placed at the highest y, so index 0 is
                    // the top-left pin.
                    var pinId = i * _modelDefinition.ColumnstCount + j;
                    if (pins.Contains(pinId.ToString())) continue;
                    // Combines the global shift with the grid offset. Both are pure translations,
                    // so each pin lands at z 0..StandoffHeight.
                    var pt = new Transform();
                    pt.Multiply(_globalTransform);
                    
                    var translate = new Transform();
                    translate.SetTranslate(new Vec3D(startX + j * _modelDefinition.Pitch,
                        startY + (_modelDefinition.RowsCount - i - 1) * _modelDefinition.Pitch, 0));

                    pt.Multiply(translate);
                    m_document.AddShape(_assembly, pin, pt);
                }
            }
        }

        /// <summary>
        /// The box is Height − StandoffHeight tall because the global shift lifts it by
        /// StandoffHeight, so its top ends at Height.
        /// </summary>
        private void CreateBody()
        {
            var body = m_shapeManager.CreateBox(_modelDefinition.BodyWidth, _modelDefinition.BodyLength,
                _modelDefinition.Height - _modelDefinition.StandoffHeight);

            // The recess is a cylinder 0.1 deep reaching down from the body top, inset from x = 0
            // and from the y = BodyLength edge. It is cut only if the shape manager reports it
            // valid.
            if (_modelDefinition.GetHoleHeight() > 0 && _modelDefinition.GetHoleRadius() > 0)
            {
                var center = new Point3D(_modelDefinition.GetHoleToLeft(),
                    _modelDefinition.BodyLength - _modelDefinition.GetHoleToTop(),
                    _modelDefinition.Height - _modelDefinition.StandoffHeight - _modelDefinition.GetHoleHeight());
                var cylinder = m_shapeManager.CreateCylinder(center, _modelDefinition.GetHoleRadius(),
                    new Vec3D(0, 0, _modelDefinition.GetHoleHeight()));
                if (m_shapeManager.IsValid(cylinder))
                    body = m_shapeManager.CreateBoolShape(body, cylinder, BooleanOperation.Cut);

                // A disc placed 0.001 above the recess floor so it stays apart from the floor
                // face. It joins the assembly only if the document accepts it.
                var circlePoint = new Point3D(_modelDefinition.GetHoleToLeft(),
                    _modelDefinition.BodyLength - _modelDefinition.GetHoleToTop(),
                    _modelDefinition.Height - _modelDefinition.StandoffHeight - _modelDefinition.GetHoleHeight() +
                    0.001);
                var circle = m_shapeManager.CreateCircle(circlePoint, _modelDefinition.GetHoleRadius(),
                    new Vec3D(0, 0, 1));
                var plane = m_shapeManager.CreateFace(circle);
                if (m_document.AddShape(plane))
                {
                    m_document.SetShapeColor(plane, 1, 1, 1);
                    m_document.AddShape(_assembly, plane, _globalTransform);
                }
            }

            m_document.AddShape(body);
            m_document.SetShapeName(body, @"Body");
            m_document.SetShapeColor(body, .2, .2, .2);

            m_document.AddShape(_assembly, body, _globalTransform);
        }
    }
}
