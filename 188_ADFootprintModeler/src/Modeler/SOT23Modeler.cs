/*
 * Builds a 3D model of an SOT-23 style package and writes it as a STEP file. SOT23ModelDefinition
 * reads the package dimensions and derives layer heights, lead reach and how the pins split
 * between the two sides. SOT23Modeler loads those values, centres the body with a shared global
 * transform and creates one assembly. It then adds a drafted three-layer body and one lead shape
 * instanced at every pin position, and exports the result. CreateBody and CreateLeaders depend on
 * _assembly and _globalTransform, which CreateStepModel sets first.
 */
using ADOCCWrapper;
using DXP;
using System;
using System.IO;

namespace ADFootprintModeler.Modeler
{
    /// <summary>
    /// Read-only view of the SOT-23 dimensions; DraftAngle, Chamfer and Fillet have defaults and
    /// can be changed from outside before a model is built.
    /// </summary>
    internal class SOT23ModelDefinition : ModelDefinition_Base, IModelDefinition
    {
        private double _width;
        private double _height;
        private double _standoffHeight;
        private double _bodyWidth;
        private double _bodyLength;
        private int _pinCount;
        private double _leadWidth;
        private double _leadLength;
        private double _leadThickness;
        private double _alphaAngle;
        private double _pitch;
        private double _pitchE;
        /// <summary>
        /// 6 degrees expressed in radians.
        /// </summary>
        private double _draftAngle = 6d * Math.PI / 180;
        private double _chamfer = 0.3;
        private double _fillet = 0.1;
        public double DraftAngle { get => _draftAngle; set => _draftAngle = value; }
        public double Chamfer { get => _chamfer; set => _chamfer = value; }
        public double Fillet { get => _fillet; set => _fillet = value; }
        public double Width => _width;

        public double Height => _height;

        public double StandoffHeight => _standoffHeight;

        public double BodyWidth => _bodyWidth;

        public double BodyLength => _bodyLength;

        public int PinCount => _pinCount;

        public double LeadWidth => _leadWidth;

        public double LeadLength => _leadLength;

        public double LeadThickness => _leadThickness;

        public double AlphaAngle => _alphaAngle;

        public double Pitch => _pitch;

        public double PitchE => _pitchE;

        /// <summary>
        /// How far each lead reaches past the body, e.g. Width 2.9 and BodyWidth 1.3 give 0.8.
        /// </summary>
        public double GetPinLength() => (Width - BodyWidth) / 2;

        public double GetBodyHeight() => _height - _standoffHeight;

        /// <summary>
        /// The body is a middle layer as thick as the lead plus equal top and bottom layers.
        /// Example: Height 1.1, StandoffHeight 0.05, LeadThickness 0.15 give a body height of 1.05
        /// and top and bottom layers of 0.45.
        /// </summary>
        public double GetTopBodyHeight() => (GetBodyHeight() - GetMidBodyHeight()) / 2;

        public double GetMidBodyHeight() => _leadThickness;

        public double GetBotBodyHeight() => GetTopBodyHeight();

        /// <summary>
        /// Integer division puts the extra pin of an odd count on the left: PinCount 3 gives left
        /// 2, right 1; PinCount 5 gives left 3, right 2; PinCount 6 gives 3 and 3.
        /// </summary>
        public int GetLeftPinCount() => PinCount - GetRightPinCount();

        public int GetRightPinCount() => PinCount / 2;

        public double GetHoleHeight() => 0.1;

        public double GetHoleRadius() => BodyWidth / 16;

        public double GetHoleToLeft() => BodyWidth / 6;

        public double GetHoleToTop() => GetHoleToLeft();

        public bool LoadModelParameters(string parameter)
        {
            // Loads the string into the shared parameter list; the reads below take their values
            // from it.
            CParameterList.SetState(parameter);

            // The && chain stops at the first value that cannot be read and returns false, leaving
            // later fields unchanged. The key "AlpahAngle" has to match the parameter name exactly
            // as written.
            return GetParameterAsDouble("Height", out _height) &&
            GetParameterAsDouble("Width", out _width) &&
            GetParameterAsDouble("StandoffHeight", out _standoffHeight) &&
            GetParameterAsDouble("BodyWidth", out _bodyWidth) &&
            GetParameterAsDouble("bodyLength", out _bodyLength) &&
            GetParameterAsInt("PinCount", out _pinCount) &&
            GetParameterAsDouble("LeadLength", out _leadLength) &&
            GetParameterAsDouble("LeadWidth", out _leadWidth) &&
            GetParameterAsDouble("LeadThickness", out _leadThickness) &&
            GetParameterAsDouble("AlpahAngle", out _alphaAngle) &&
            GetParameterAsDouble("Pitch", out _pitch) &&
            GetParameterAsDouble("PitchE", out _pitchE);
        }
    }

    /// <summary>
    /// The lead is built once and placed at every pin position on both sides of the body.
    /// </summary>
    internal class SOT23Modeler : ModelerBase, IModeler
    {
        private readonly Transform _globalTransform;
        private OCCShape _assembly;
        private readonly SOT23ModelDefinition _modelDefinition;

        /// <summary>
        /// The document, shape manager, definition and global transform are created once per
        /// modeler; each CreateStepModel call adds to that same document.
        /// </summary>
        public SOT23Modeler()
        {
            m_document = new OCCDocument();
            m_shapeManager = new ShapeManager();
            _modelDefinition = new SOT23ModelDefinition();
            _globalTransform = new Transform();
        }

        /// <summary>
        /// Explicit interface implementation, so it can only be called through an IModeler
        /// reference.
        /// </summary>
        bool IModeler.CreateStepModel(string parameter, string fileName)
        {
            if (_modelDefinition.LoadModelParameters(parameter) == false)
            {
                return false;
            }

            // Changes the readonly transform's value; it is a corner-to-centre shift, e.g.
            // BodyWidth 1.3 and BodyLength 2.9 give (-0.65, -1.45, 0).
            _globalTransform.SetTranslate(new Vec3D(-(_modelDefinition.BodyWidth) / 2, -(_modelDefinition.BodyLength) / 2, 0));
            _assembly = m_document.CreateAssembly(Path.GetFileName(fileName));

            CreateBody();

            CreateLeaders();

            return m_document.ExportToStep(fileName);
        }

        private void CreateBody()
        {
            var standoffHeight = _modelDefinition.StandoffHeight;
            var bodyWidth = _modelDefinition.BodyWidth;
            var bodyLength = _modelDefinition.BodyLength;
            var bodyHeightTop = _modelDefinition.GetTopBodyHeight();
            var bodyHeightMid = _modelDefinition.GetMidBodyHeight();
            var bodyHeightBot = _modelDefinition.GetBotBodyHeight();
            var draftAngle = _modelDefinition.DraftAngle;
            var fillet = _modelDefinition.Fillet;

            // The core is the middle layer, as thick as the lead, raised to sit on top of the
            // standoff and the bottom layer.
            var bodyCore = m_shapeManager.CreateBox(bodyWidth, bodyLength, bodyHeightMid);
            var bodyCoreTransform = new Transform();
            bodyCoreTransform.SetTranslate(new Vec3D(0, 0, standoffHeight + bodyHeightBot));
            // Later steps take faces from bodyCore itself, so the box is expected to be at its
            // raised height from here on.
            _ = m_shapeManager.TransformShape(bodyCore, bodyCoreTransform);

            var bodyCoreTopFace = m_shapeManager.GetFaceFromBox(bodyCore, BoxFace.BF_ZMax);
            var bodyCoreBotFace = m_shapeManager.GetFaceFromBox(bodyCore, BoxFace.BF_ZMin);

            // The top and bottom layers are drafted extrusions of the core's top and bottom faces,
            // going up by the top height and down by the bottom height.
            var bodyCoreTopDraft = m_shapeManager.CreateDraftShape(bodyCoreTopFace, new Vec3D(0, 0, bodyHeightTop), draftAngle);
            var bodyCoreBotDraft = m_shapeManager.CreateDraftShape(bodyCoreBotFace, new Vec3D(0, 0, -bodyHeightBot), draftAngle);

            // Fusing the core with both drafted layers gives one solid body.
            var body = m_shapeManager.CreateBoolShape(bodyCoreTopDraft, bodyCore, BooleanOperation.BOO_Fuse);
            body = m_shapeManager.CreateBoolShape(body, bodyCoreBotDraft, BooleanOperation.BOO_Fuse);
            // The fillet is applied only when it is positive and no larger than the middle layer;
            // the default 0.1 needs a lead at least 0.1 thick.
            if (fillet > 0 && fillet <= bodyHeightMid)
            {
                m_shapeManager.FilletShape(body, fillet);
            }

            m_document.AddShape(body);
            m_document.SetShapeColor(body, 0.2, 0.2, 0.2);
            m_document.SetShapeName(body, "Body");
            // The standoff is already part of the geometry, so the body is placed with the global
            // transform alone.
            _ = m_document.AddShape(_assembly, body, _globalTransform);
        }

        private void CreateLeaders()
        {
            // A package with no pins gets only a body.
            if (_modelDefinition.PinCount == 0)
            {
                return;
            }

            var pinLength = _modelDefinition.GetPinLength();
            var leadLength = _modelDefinition.LeadLength;
            var alpha = _modelDefinition.AlphaAngle;
            var leadHeight = _modelDefinition.LeadThickness;
            var leadWidth = _modelDefinition.LeadWidth;
            // Because the middle layer is as thick as the lead, the last term is 0 and the lead
            // top matches the top of the core. Example: Height 1.1, top layer 0.45 give pinHeight
            // 0.65, which equals standoff 0.05 + bottom 0.45 + middle 0.15.
            var pinHeight = _modelDefinition.Height - _modelDefinition.GetTopBodyHeight() - (_modelDefinition.GetMidBodyHeight() - leadHeight) / 2;

            // A side with exactly two pins uses PitchE as the spacing; any other count uses Pitch.
            var pitch = _modelDefinition.GetLeftPinCount() == 2 ? _modelDefinition.PitchE : _modelDefinition.Pitch;

            // Both bend angles are AlphaAngle; this one shape serves every pin on both sides.
            var rightPin = CreatePin(pinLength, leadLength, alpha, alpha, leadHeight, leadWidth, pinHeight);
            m_document.AddShape(rightPin);
            m_document.SetShapeName(rightPin, "Leader");
            m_document.SetShapeColor(rightPin, 0.8, 0.8, 0.8);

            // Offset of the first left pin along the body length, for this side's pitch and count.
            var pinEndOverhang = getEndOverhang(_modelDefinition.BodyLength, pitch, leadWidth, _modelDefinition.GetLeftPinCount());
            for (var i = 0; i < _modelDefinition.GetLeftPinCount(); i++)
            {
                var shapeTransform = new Transform();
                shapeTransform.Multiply(_globalTransform);

                var translateTransform = new Transform();
                var pinBasisX = pinEndOverhang + pitch * i;
                translateTransform.SetTranslate(new Vec3D(0, pinBasisX, 0));
                shapeTransform.Multiply(translateTransform);

                var rotateTransform = new Transform();
                // A half turn about the vertical axis makes the left pins point the other way from
                // the right pins, which stay unrotated.
                rotateTransform.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
                shapeTransform.Multiply(rotateTransform);

                _ = m_document.AddShape(_assembly, rightPin, shapeTransform);
            }

            // The same two-pin rule is applied again for the right side, e.g. PinCount 4 or 5
            // gives two right pins spaced by PitchE.
            pitch = _modelDefinition.GetRightPinCount() == 2 ? _modelDefinition.PitchE : _modelDefinition.Pitch;

            pinEndOverhang = getEndOverhang(_modelDefinition.BodyLength, pitch, leadWidth, _modelDefinition.GetRightPinCount());
            for (var i = 0; i < _modelDefinition.GetRightPinCount(); i++)
            {
                var translateTransform = new Transform();
                var pinBasisX = pinEndOverhang + pitch * i;
                // Right pins start at x = BodyWidth, the far side of the body in its uncentred
                // frame.
                translateTransform.SetTranslate(new Vec3D(_modelDefinition.BodyWidth, pinBasisX, 0));
                // Both factors here are translations, so the order of the product does not change
                // where the pin lands.
                translateTransform.Multiply(_globalTransform);
                _ = m_document.AddShape(_assembly, rightPin, translateTransform);
            }
        }
    }
}
