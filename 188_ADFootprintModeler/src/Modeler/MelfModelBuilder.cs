/*
 * Builds a STEP model of a cylindrical MELF part lying along X. MELFModelDefinition reads the
 * length, diameter, lead length and a polarity code. MELFModeler lays out grey end caps with a
 * dark body between them; for a positive polarity it uses a half-length body plus four bands. Each
 * piece is a separate named cylinder that AddShape puts into one assembly through a shared
 * transform.
 */
using ADOCCWrapper;

namespace ADFootprintModeler.Modeler
{
    internal class MELFModelDefinition : ModelDefinition_Base, IModelDefinition
    {
        
        private double _bodyLength;
        private double _bodyWidth;
        private double _leadWidth;
        /// <summary>
        /// Parsed from the PinCount parameter. 0 means a plain body, and 1 or 2 chooses which half
        /// carries the bands.
        /// </summary>
        private int _polarity;

        public double BodyLength => _bodyLength;

        public double BodyWidth => _bodyWidth;

        public double LeadWidth => _leadWidth;

        public int Polarity => _polarity;

        /// <summary>
        /// Polarity is read only after the three sizes load. int.Parse throws FormatException on a
        /// non-integer string, and when loading fails _polarity keeps its previous value.
        /// </summary>
        public bool LoadModelParameters(string parameter)
        {
            DXP.CParameterList.SetState(parameter);
            var result = GetParameterAsDouble("bodyLength", out _bodyLength) &&
                         GetParameterAsDouble("BodyWidth", out _bodyWidth) &&
                         GetParameterAsDouble("LeadWidth", out _leadWidth);
            string polarity = "";
            var loaded = result && DXP.CParameterList.GetStateParameterAsString("PinCount", out polarity);

            if (loaded)
                _polarity = int.Parse(polarity);
            return loaded;
        }
    }

    internal class MELFModeler : ModelerBase, IModeler
    {
        readonly Transform _globalTransform;

        OCCShape _assembly;

        private readonly MELFModelDefinition _modelDefinition;
        public MELFModeler()
        {
            m_document = new OCCDocument();

            m_shapeManager = new ShapeManager();
            _modelDefinition = new MELFModelDefinition();
            _globalTransform = new Transform();
        }

        bool IModeler.CreateStepModel(string parameter, string fileName)
        {
            if (!_modelDefinition.LoadModelParameters(parameter)) return false;

            // Centres the part along X and lifts it by its radius, so cylinders whose axis runs
            // through the origin rest on z = 0. Example: length 5 and diameter 2 give (−2.5, 0,
            // 1).
            _globalTransform.SetTranslate(new Vec3D(-_modelDefinition.BodyLength / 2, 0, _modelDefinition.BodyWidth / 2));
            _assembly = m_document.CreateAssembly(System.IO.Path.GetFileName(fileName));
            CreateBody();

            return m_document.ExportToStep(fileName);
        }

        private void CreateBody()
        {
            var leadPin = m_shapeManager.CreateCylinder(new Point3D(0, 0, 0),
                _modelDefinition.BodyWidth / 2,
                new Vec3D(_modelDefinition.LeadWidth, 0, 0));

            AddShape(leadPin, .8, .8, .8, "leftPin");
            OCCShape rightPin;

            // A negative polarity matches neither branch, leaving only the two end caps.
            if (_modelDefinition.Polarity == 0)
            {
                var resistor = m_shapeManager.CreateCylinder(new Point3D(_modelDefinition.LeadWidth, 0, 0),
                    _modelDefinition.BodyWidth / 2,
                    new Vec3D(
                        _modelDefinition.BodyLength - _modelDefinition.LeadWidth * 2, 0, 0));
                AddShape(resistor, .2, .2, .2, "body");
            }

            else if (_modelDefinition.Polarity > 0)
            {
                // Splits the section between the caps into eighths. BodyLength 5 and LeadWidth 0.5
                // give a middle 4 long and a step of 0.5. Polarity 1 puts the solid body on the
                // second half and the bands on the first; any other positive value does the
                // reverse.
                double step = (_modelDefinition.BodyLength - _modelDefinition.LeadWidth * 2) / 8;
                double x = _modelDefinition.LeadWidth;

                OCCShape body;
                if (_modelDefinition.Polarity == 1)
                {
                    body = m_shapeManager.CreateCylinder(new Point3D(_modelDefinition.LeadWidth + step * 4, 0, 0),
                        _modelDefinition.BodyWidth / 2,
                        new Vec3D(step * 4, 0, 0));
                }
                else
                {
                    x += step * 4;
                    body = m_shapeManager.CreateCylinder(new Point3D(_modelDefinition.LeadWidth, 0, 0),
                        _modelDefinition.BodyWidth / 2,
                        new Vec3D(step * 4, 0, 0));
                }

                AddShape(body, .2, .2, .2, "body");

                for (var i = 0; i < 4; i++)
                {
                    var part = m_shapeManager.CreateCylinder(
                        new Point3D(x + step * i, 0, 0),
                        _modelDefinition.BodyWidth / 2,
                        new Vec3D(step, 0, 0));

                    // A band is dark when i % 2 equals Polarity − 1. That is bands 0 and 2 for
                    // polarity 1, and bands 1 and 3 for polarity 2; for 3 or more, no band is
                    // dark.
                    if (i % 2 == _modelDefinition.Polarity - 1)
                        AddShape(part, .2, .2, .2, "part" + i);
                    else AddShape(part, .8, .8, .8, "part"+i);
                }
            }

            rightPin = m_shapeManager.CreateCylinder(new Point3D(_modelDefinition.BodyLength - _modelDefinition.LeadWidth, 0, 0),
                _modelDefinition.BodyWidth / 2,
                new Vec3D(_modelDefinition.LeadWidth, 0, 0));
            AddShape(rightPin, .8, .8, .8, "rightPin");
        }
        /// <summary>
        /// Adds, names and colours the shape, then places it in the assembly with the shared
        /// transform. _assembly must already exist.
        /// </summary>
        private void AddShape(OCCShape shape, double r, double g, double b, string name)
        {
            m_document.AddShape(shape);
            m_document.SetShapeName(shape, name);
            m_document.SetShapeColor(shape, r, g, b);
            m_document.AddShape(_assembly, shape, _globalTransform);
        }
    }
}
