/*
 * Builds a STEP model of a leadless chip carrier from a parameter string. LCCModelDefinition reads
 * the dimensions. LCCModeler.CreateStepModel then makes a dark box body with a bevelled corner,
 * half-round notches along all four edges, grey pins seated in those notches and an optional
 * centred thermal pad. The pins come from a lazy iterator that CreateBody enumerates while
 * subtracting each pin from the body, so pins are created during the body's Boolean cuts. Every
 * part is attached to one assembly through a shared transform that centres the body on the origin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ADOCCWrapper;

namespace ADFootprintModeler.Modeler
{
    internal class LCCModelDefinition : ModelDefinition_Base, IModelDefinition
    {
        
        private double _bodyWidth;
        private double _bodyLength;
        /// <summary>
        /// Filled from the StandoffHeight parameter. The modeler uses it as the pin thickness and
        /// makes no pins when it is zero or less.
        /// </summary>
        private double _packageHeight;
        private double _height;
        private double _pitch;
        /// <summary>
        /// Pin count on each of the two edges parallel to X (y = 0 and y = BodyLength). _pinCountD
        /// is the count on each edge parallel to Y.
        /// </summary>
        private int _pinCountE;
        private int _pinCountD;
        private double _leadWidth;
        private double _leadLength;
        /// <summary>
        /// Length of the single marked pin on the y = BodyLength edge, read from the LeadWidth1
        /// parameter.
        /// </summary>
        private double _identLeadLength;
        /// <summary>
        /// When either thermal size is zero or less, no pad is made.
        /// </summary>
        private double _thermalLength;
        private double _thermalWidth;
        private double _leadSpanE;
        private double _leadSpanD;

        public double BodyWidth
        {
            get { return _bodyWidth; }
        }

        public double BodyLength
        {
            get { return _bodyLength; }
        }

        public double PackageHeight
        {
            get { return _packageHeight; }
        }

        public double Height
        {
            get { return _height; }
        }

        public double Pitch
        {
            get { return _pitch; }
        }

        public int PinCountE => _pinCountE;

        public int PinCountD => _pinCountD;

        public double LeadWidth => _leadWidth;

        public double LeadLength => _leadLength;

        public double IdentLeadLength => _identLeadLength;

        public double ThermalLength => _thermalLength;

        public double ThermalWidth => _thermalWidth;

        public double LeadSpanE => _leadSpanE;

        public double LeadSpanD => _leadSpanD;

        /// <summary>
        /// Sets the parameter state, then reads each value by name in order. The &amp;&amp; chain
        /// stops at the first read that returns false and returns false, so the fields after it
        /// keep their previous values.
        /// </summary>
        public bool LoadModelParameters(string parameter)
        {
            DXP.CParameterList.SetState(parameter);
            return GetParameterAsDouble("BodyWidth", out _bodyWidth) &&
                   GetParameterAsDouble("bodyLength", out _bodyLength) &&
                   GetParameterAsDouble("StandoffHeight", out _packageHeight) &&
                   GetParameterAsDouble("Height", out _height) &&
                   GetParameterAsDouble("Pitch", out _pitch) &&
                   GetParameterAsInt("PinCountE", out _pinCountE) &&
                   GetParameterAsInt("PinCountD", out _pinCountD) &&
                   GetParameterAsDouble("LeadWidth", out _leadWidth) &&
                   GetParameterAsDouble("LeadLength", out _leadLength) &&
                   GetParameterAsDouble("LeadWidth1", out _identLeadLength) &&
                   GetParameterAsDouble("ThermalWidth", out _thermalWidth) &&
                   GetParameterAsDouble("ThermalLength", out _thermalLength) &&
                   GetParameterAsDouble("LeadSpanE", out _leadSpanE) &&
                   GetParameterAsDouble("LeadSpanD", out _leadSpanD);
        }
    }

    internal class LCCModeler : ModelerBase, IModeler
    {
        /// <summary>
        /// Shift by half the body size applied to every placed part. Parts are built from the
        /// body's origin corner, so this centres them. It is reset on each CreateStepModel call.
        /// </summary>
        private readonly Transform _globalTransform;
        private OCCShape _assembly;

        private readonly LCCModelDefinition _modelDefinition;
        
        public LCCModeler()
        {
            m_document = new OCCDocument();
            m_shapeManager = new ShapeManager();
            _modelDefinition = new LCCModelDefinition();
            _globalTransform = new Transform();
        }

        /// <summary>
        /// Returns false before touching the document when loading fails; otherwise it returns the
        /// export result. CreateLeaders only builds a lazy sequence, and no pin exists until
        /// CreateBody enumerates it. Each enumeration would add another full set of pins to the
        /// document.
        /// </summary>
        bool IModeler.CreateStepModel(string parameter, string fileName)
        {
            if (!_modelDefinition.LoadModelParameters(parameter)) return false;

            // Example: a 5 × 4 body is shifted by (−2.5, −2, 0), so its centre lands on the origin
            // and its base stays at z = 0.
            _globalTransform.SetTranslate(new Vec3D(-_modelDefinition.BodyWidth / 2, -_modelDefinition.BodyLength / 2,
                0));
            _assembly = m_document.CreateAssembly(System.IO.Path.GetFileName(fileName));
            var leaders = CreateLeaders();
            CreateBody(leaders);

            return m_document.ExportToStep(fileName);
        }

        /// <summary>
        /// Builds one pin that runs along +Y from 0 to leadLength and is centred on x = 0, with a
        /// half-round notch in its far end. Example: with LeadWidth 0.5 and leadLength 1, the box
        /// spans x 0..0.5 and y 0..1. The cylinder at (0.25, 1) removes a half-disc from y 0.75 to
        /// 1, and the shift moves x to −0.25..0.25.
        /// </summary>
        private OCCShape CreatePin(double leadLength)
        {
            var pin = m_shapeManager.CreateBox(_modelDefinition.LeadWidth, leadLength, _modelDefinition.PackageHeight);

            var cyl = m_shapeManager.CreateCylinder(
                new Point3D(_modelDefinition.LeadWidth / 2, leadLength, 0),
                _modelDefinition.LeadWidth / 2,
                new Vec3D(0, 0, _modelDefinition.PackageHeight));

            pin = m_shapeManager.CreateBoolShape(pin, cyl, BooleanOperation.Cut);

            var translate = new Transform();
            translate.SetTranslate(new Vec3D(-_modelDefinition.LeadWidth / 2, 0, 0));

            m_shapeManager.TransformShape(pin, translate);
            return pin;

        }

        /// <summary>
        /// Each pin is added to the document and assembly just before it is yielded. Pins come out
        /// as a bottom/top pair per X position, then a left/right pair per Y position.
        /// </summary>
        private IEnumerable<OCCShape> CreateLeaders()
        {
            if (_modelDefinition.PackageHeight <= 0) yield break;

            // PinCountE / 2 rounded up, used 1-based. With 5 pins this gives 3 (i = 2, the
            // middle); with 4 pins it gives 2 (i = 1).
            var identLead = _modelDefinition.PinCountE / 2 + (_modelDefinition.PinCountE % 2 > 0 ? 1 : 0);
            var pin = CreatePin(_modelDefinition.LeadLength);
            var identPin = CreatePin(_modelDefinition.IdentLeadLength);

            // Centre of the first pin, chosen so the row is centred on the edge. Example:
            // BodyWidth 5, PinCountE 4, Pitch 1 and LeadWidth 0.5 give (5 − 3.5) / 2 + 0.25 = 1,
            // so the centres are 1, 2, 3 and 4. CutCylinders repeats this formula, and the two
            // must stay equal for notches and pins to line up.
            var startX = (_modelDefinition.BodyWidth - ((_modelDefinition.PinCountE - 1) * _modelDefinition.Pitch +
                                                        _modelDefinition.LeadWidth)) / 2 +
                         _modelDefinition.LeadWidth / 2;
            for (var i = 0; i < _modelDefinition.PinCountE; i++)
            {
                // The half-turn about Z sends the notched end toward y = 0. With the shift by
                // LeadLength, the bottom copy is meant to span y 0..LeadLength.
                var rotate = new Transform();
                rotate.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);

                var translate = new Transform();
                translate.SetTranslate(new Vec3D(startX + i * _modelDefinition.Pitch, _modelDefinition.LeadLength, 0));
                translate.Multiply(rotate);

                var p = m_shapeManager.CreateCopy(pin);
                m_shapeManager.TransformShape(p, translate);

                m_document.AddShape(p);
                m_document.SetShapeColor(p, 0.8, 0.8, 0.8);
                m_document.AddShape(_assembly, p, _globalTransform);

                yield return p;

                double leadLength;
                OCCShape ip;
                // Only the top-edge pin at index identLead − 1 gets the marked length.
                if (i == identLead - 1)
                {
                    leadLength = _modelDefinition.IdentLeadLength;
                    ip = m_shapeManager.CreateCopy(identPin);
                }
                else
                {
                    leadLength = _modelDefinition.LeadLength;
                    ip = m_shapeManager.CreateCopy(pin);
                }

                // The top copy's base is set to BodyLength − leadLength, so a pin of either length
                // ends at the y = BodyLength edge.
                translate.SetTranslate(new Vec3D(startX + i * _modelDefinition.Pitch,
                    _modelDefinition.BodyLength - leadLength, 0));
                m_shapeManager.TransformShape(ip, translate);

                m_document.AddShape(ip);
                m_document.SetShapeColor(ip, 0.8, 0.8, 0.8);
                m_document.AddShape(_assembly, ip, _globalTransform);

                yield return ip;
            }

            // Turns the template pin itself a quarter-turn, so its notch moves to x = LeadLength.
            // The side pins are copied from this turned template.
            var rotateX = new Transform();
            rotateX.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), -Math.PI / 2);

            m_shapeManager.TransformShape(pin, rotateX);

            var startY = (_modelDefinition.BodyLength - ((_modelDefinition.PinCountD - 1) * _modelDefinition.Pitch +
                                                         _modelDefinition.LeadWidth)) / 2 +
                         _modelDefinition.LeadWidth / 2;
            // Side pins all use LeadLength and none is marked. Each left copy gets another
            // half-turn so its notch ends at x = 0. Each right copy's base is set to BodyWidth −
            // LeadLength so the pin reaches x = BodyWidth.
            for (var i = 0; i < _modelDefinition.PinCountD; i++)
            {
                var translate = new Transform();
                translate.SetTranslate(new Vec3D(_modelDefinition.LeadLength, startY + i * _modelDefinition.Pitch, 0));

                var r = new Transform();
                r.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
                translate.Multiply(r);

                var p = m_shapeManager.CreateCopy(pin);
                m_shapeManager.TransformShape(p, translate);

                m_document.AddShape(p);
                m_document.SetShapeColor(p, 0.8, 0.8, 0.8);
                m_document.AddShape(_assembly, p, _globalTransform);

                yield return p;

                translate.SetTranslate(new Vec3D(_modelDefinition.BodyWidth - _modelDefinition.LeadLength,
                    startY + i * _modelDefinition.Pitch, 0));
                var p2 = m_shapeManager.CreateCopy(pin);
                m_shapeManager.TransformShape(p2, translate);

                m_document.AddShape(p2);
                m_document.SetShapeColor(p2, 0.8, 0.8, 0.8);
                m_document.AddShape(_assembly, p2, _globalTransform);

                yield return p2;
            }
        }

        /// <summary>
        /// At every pin position, cuts a full-height cylinder of diameter LeadWidth centred on the
        /// body edge. The X loop cuts at y = 0 and y = BodyLength; the Y loop cuts at x = 0 and x =
        /// BodyWidth. This gives half-round notches that match the pin ends.
        /// </summary>
        private OCCShape CutCylinders(OCCShape body)
        {
            var startX = (_modelDefinition.BodyWidth - ((_modelDefinition.PinCountE - 1) * _modelDefinition.Pitch +
                                                        _modelDefinition.LeadWidth)) / 2 +
                         _modelDefinition.LeadWidth / 2;
            for (var i = 0; i < _modelDefinition.PinCountE; i++)
            {
                var cylIn = m_shapeManager.CreateCylinder(new Point3D(startX + i * _modelDefinition.Pitch, 0, 0),
                    _modelDefinition.LeadWidth / 2, new Vec3D(0, 0, _modelDefinition.Height));
                body = m_shapeManager.CreateBoolShape(body, cylIn, BooleanOperation.Cut);

                var translate = new Transform();
                translate.SetTranslate(new Vec3D(0, _modelDefinition.BodyLength, 0));

                var cylUp = m_shapeManager.CreateCopy(cylIn);
                m_shapeManager.TransformShape(cylUp, translate);

                body = m_shapeManager.CreateBoolShape(body, cylUp, BooleanOperation.Cut);
            }

            var startY = (_modelDefinition.BodyLength - ((_modelDefinition.PinCountD - 1) * _modelDefinition.Pitch +
                                                         _modelDefinition.LeadWidth)) / 2 +
                         _modelDefinition.LeadWidth / 2;
            for (var i = 0; i < _modelDefinition.PinCountD; i++)
            {
                var cylIn = m_shapeManager.CreateCylinder(new Point3D(0, startY + i * _modelDefinition.Pitch, 0),
                    _modelDefinition.LeadWidth / 2, new Vec3D(0, 0, _modelDefinition.Height));
                body = m_shapeManager.CreateBoolShape(body, cylIn, BooleanOperation.Cut);

                var translate = new Transform();
                translate.SetTranslate(new Vec3D(_modelDefinition.BodyWidth, 0, 0));

                var cylUp = m_shapeManager.CreateCopy(cylIn);
                m_shapeManager.TransformShape(cylUp, translate);

                body = m_shapeManager.CreateBoolShape(body, cylUp, BooleanOperation.Cut);
            }

            return body;
        }

        /// <summary>
        /// The body is cut in order by the corner bevel, the edge notches, each pin and then the
        /// thermal pad. It is added to the document only after that, so the exported body carries
        /// every cut.
        /// </summary>
        private void CreateBody(IEnumerable<OCCShape> leaders)
        {
            var body = m_shapeManager.CreateBox(_modelDefinition.BodyWidth, _modelDefinition.BodyLength,
                _modelDefinition.Height);

            // Right triangle at the (0, BodyLength) corner with both legs LeadWidth. Extruded over
            // Height and cut away, it bevels that vertical corner.
            var pp = new PointList
            {
                new Point3D(0, _modelDefinition.BodyLength, 0),
                new Point3D(_modelDefinition.LeadWidth, _modelDefinition.BodyLength, 0),
                new Point3D(0, _modelDefinition.BodyLength - _modelDefinition.LeadWidth, 0)
            };

            var draftAngle = m_shapeManager.CreateDraftShape(m_shapeManager.CreateFace(pp),
                new Vec3D(0, 0, _modelDefinition.Height), 0);
            body = m_shapeManager.CreateBoolShape(body, draftAngle, BooleanOperation.Cut);

            body = CutCylinders(body);
            
            // Enumerating leaders here is what creates the pins. Each pin is subtracted as soon as
            // it is yielded, and with PackageHeight ≤ 0 the body passes through unchanged.
            body = leaders.Aggregate(body,
                (current, leader) => m_shapeManager.CreateBoolShape(current, leader, BooleanOperation.Cut));

            // The pad is a box 1 unit thick, centred on the body footprint. It is cut from the
            // body and also added as its own grey part, so it fills the hole it leaves.
            if (_modelDefinition.ThermalLength > 0 && _modelDefinition.ThermalWidth > 0)
            {
                var thermalPad = m_shapeManager.CreateBox(_modelDefinition.ThermalWidth, _modelDefinition.ThermalLength,
                    1);

                var translate = new Transform();
                translate.SetTranslate(new Vec3D((_modelDefinition.BodyWidth - _modelDefinition.ThermalWidth) / 2,
                    (_modelDefinition.BodyLength - _modelDefinition.ThermalLength) / 2, 0));
                m_shapeManager.TransformShape(thermalPad, translate);

                body = m_shapeManager.CreateBoolShape(body, thermalPad, BooleanOperation.Cut);

                m_document.AddShape(thermalPad);
                m_document.SetShapeName(thermalPad, @"thermalBody");
                m_document.SetShapeColor(thermalPad, .8, .8, .8);
                m_document.AddShape(_assembly, thermalPad, _globalTransform);
            }


            m_document.AddShape(body);
            m_document.SetShapeName(body, @"Body");
            m_document.SetShapeColor(body, .2, .2, .2);

            m_document.AddShape(_assembly, body, _globalTransform);
        }
    }
}
