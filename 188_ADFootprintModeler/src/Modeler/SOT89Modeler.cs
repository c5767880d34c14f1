/*
 * Builds a 3D model of an SOT-89 package and writes it as a STEP file. SOT89ModelDefinition reads
 * the body, lead and tab dimensions, and the body height is the full Height because there is no
 * standoff. CreateStepModel centres the body with a shared global transform, gets the leads as a
 * lazy sequence and passes it to CreateBody. Enumerating that sequence inside CreateBody builds
 * and places each lead, and cuts it out of a drafted body before the body itself is added. The
 * centre lead is a narrow strip joined to a wide tab whose four corners CutTab removes.
 */
using ADOCCWrapper;
using DXP;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ADFootprintModeler.Modeler
{
    internal class SOT89ModelDefinition : ModelDefinition_Base, IModelDefinition
    {
        private double _width;
        private double _height;
        private double _bodyWidth;
        private double _bodyLength;
        private double _leadWidth;
        private double _leadLength;
        private double _leadThickness;
        private double _pitch;
        private double _tabWidth;
        private double _tabLength;
        /// <summary>
        /// Filled from the "TabOverhang" parameter and exposed as CentralLeadWidth, the width of
        /// the strip that joins the centre tab.
        /// </summary>
        private double _centralWith;
        private double _draftAngle = 6d * Math.PI / 180;
        private double _fillet = 0.03;

        public double Fillet => _fillet;

        public double DraftAngle { get => _draftAngle; set => _draftAngle = value; }

        public double Width => _width;

        public double BodyWidth => _bodyWidth;

        public double BodyLength => _bodyLength;

        public double LeadWidth => _leadWidth;

        public double LeadLength => _leadLength;

        public double CentralLeadWidth => _centralWith;

        public double TabWidth => _tabWidth;

        public double TabLength => _tabLength;

        public double LeadThickness => _leadThickness;

        public double Pitch => _pitch;

        /// <summary>
        /// With no standoff, the whole Height is body.
        /// </summary>
        public double GetBodyHeight() => _height;

        public bool LoadModelParameters(string parameter)
        {
            CParameterList.SetState(parameter);

            // Reading stops at the first value that fails and returns false; later fields keep
            // their previous values.
            return GetParameterAsDouble("Height", out _height) &&
            GetParameterAsDouble("Width", out _width) &&
            GetParameterAsDouble("BodyWidth", out _bodyWidth) &&
            GetParameterAsDouble("bodyLength", out _bodyLength) &&
            GetParameterAsDouble("TabLength", out _tabLength) &&
            GetParameterAsDouble("TabWidth", out _tabWidth) &&
            GetParameterAsDouble("TabOverhang", out _centralWith) &&
            GetParameterAsDouble("LeadThickness", out _leadThickness) &&
            GetParameterAsDouble("LeadLength", out _leadLength) &&
            GetParameterAsDouble("LeadWidth", out _leadWidth) &&
            GetParameterAsDouble("Pitch", out _pitch);
        }
    }

    /// <summary>
    /// The body has the leads cut out of it, so the leads have to exist before the body is
    /// finished.
    /// </summary>
    internal class SOT89Modeler : ModelerBase, IModeler
    {
        private readonly Transform _globalTransform;
        private OCCShape _assembly;
        private readonly SOT89ModelDefinition _modelDefinition;

        public SOT89Modeler()
        {
            m_document = new OCCDocument();
            m_shapeManager = new ShapeManager();
            _modelDefinition = new SOT89ModelDefinition();
            _globalTransform = new Transform();
        }

        bool IModeler.CreateStepModel(string parameter, string fileName)
        {
            if (_modelDefinition.LoadModelParameters(parameter) == false)
            {
                return false;
            }

            // Corner-to-centre shift of the body, e.g. BodyWidth 2.5 and BodyLength 4.5 give
            // (-1.25, -2.25, 0).
            _globalTransform.SetTranslate(new Vec3D(-(_modelDefinition.BodyWidth) / 2, -(_modelDefinition.BodyLength) / 2, 0));
            _assembly = m_document.CreateAssembly(Path.GetFileName(fileName));

            // CreateLeaders is an iterator, so no lead is built here; each one is built and added
            // to the document only when CreateBody enumerates the sequence. Enumerating it a
            // second time would build and add every lead again.
            var leaders = CreateLeaders();
            CreateBody(leaders);

            return m_document.ExportToStep(fileName);
        }

        private void CreateBody(IEnumerable<OCCShape> leaders)
        {
            var bodyWidth = _modelDefinition.BodyWidth;
            var bodyLength = _modelDefinition.BodyLength;
            var bodyHeight = _modelDefinition.GetBodyHeight();
            var draftAngle = _modelDefinition.DraftAngle;
            // Only the box's bottom face is kept; the body is replaced by that face extruded up by
            // the full height with the draft angle.
            var body = m_shapeManager.CreateBox(bodyWidth, bodyLength, bodyHeight);
            var bodyTop = m_shapeManager.GetFaceFromBox(body, BoxFace.BF_ZMin);
            body = m_shapeManager.CreateDraftShape(bodyTop, new Vec3D(0, 0, bodyHeight), draftAngle);
            // Each lead in turn is subtracted from the body. Leads and body are both in the
            // uncentred frame, so they line up before the global transform is applied.
            body = leaders.Aggregate(body, (current, leader) => m_shapeManager.CreateBoolShape(current, leader, BooleanOperation.BOO_Cut));

            // The default fillet 0.03 is positive, so it is applied unless DraftAngle and Fillet
            // are changed elsewhere.
            if (_modelDefinition.Fillet > 0)
            {
                m_shapeManager.FilletShape(body, _modelDefinition.Fillet);
            }

            m_document.AddShape(body);
            m_document.SetShapeColor(body, 0.2, 0.2, 0.2);
            m_document.SetShapeName(body, "Body");
            _ = m_document.AddShape(_assembly, body, _globalTransform);
        }

        private OCCShape CutTab(OCCShape tab)
        {
            // Leg length of each corner triangle, e.g. TabWidth 1.8 and CentralLeadWidth 0.4 give
            // (1.8 - 0.4) / 2 = 0.7.
            var cut = (_modelDefinition.TabWidth - _modelDefinition.CentralLeadWidth) / 2;
            // Right triangle with its right angle at the tab corner (0,0) and legs of length cut
            // along x and y.
            var cutPoints = new PointList
            {
                new Point3D(0, 0, 0),
                new Point3D(0, cut, 0),
                new Point3D(cut, 0, 0)
            };
            var cutFace = m_shapeManager.CreateFace(cutPoints);
            // Extruding the triangle through the lead thickness with no draft gives a prism that
            // cuts the corner off at 45 degrees.
            var cutShape = m_shapeManager.CreateDraftShape(cutFace, new Vec3D(0, 0, _modelDefinition.LeadThickness), 0);
            tab = m_shapeManager.CreateBoolShape(tab, cutShape, BooleanOperation.BOO_Cut);

            // The same two Transform objects are reused for each corner, with new values set
            // before each Multiply.
            var cutShapeTransform = new Transform();
            var cutTrasform = new Transform();
            // Each corner gets its own copy, so the original prism stays at (0,0) for the next
            // copy.
            var cutShapeCopy = m_shapeManager.CreateCopy(cutShape);
            cutTrasform.SetTranslate(new Vec3D(_modelDefinition.TabWidth, 0, 0));
            // A quarter turn and a shift to (TabWidth, 0) move the triangle's right angle onto the
            // bottom-right corner, e.g. its vertex (cut, 0) lands on (TabWidth, cut).
            cutShapeTransform.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI / 2);
            cutTrasform.Multiply(cutShapeTransform);
            _ = m_shapeManager.TransformShape(cutShapeCopy, cutTrasform);
            tab = m_shapeManager.CreateBoolShape(tab, cutShapeCopy, BooleanOperation.BOO_Cut);

            cutShapeCopy = m_shapeManager.CreateCopy(cutShape);
            // A half turn and a shift to (TabWidth, TabLength) cover the top-right corner.
            cutTrasform.SetTranslate(new Vec3D(_modelDefinition.TabWidth, _modelDefinition.TabLength, 0));
            cutShapeTransform.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
            cutTrasform.Multiply(cutShapeTransform);
            _ = m_shapeManager.TransformShape(cutShapeCopy, cutTrasform);
            tab = m_shapeManager.CreateBoolShape(tab, cutShapeCopy, BooleanOperation.BOO_Cut);

            cutShapeCopy = m_shapeManager.CreateCopy(cutShape);
            cutTrasform.SetTranslate(new Vec3D(0, _modelDefinition.TabLength, 0));
            // Three quarter turns and a shift to (0, TabLength) cover the top-left corner,
            // completing all four.
            cutShapeTransform.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), 3 * Math.PI / 2);
            cutTrasform.Multiply(cutShapeTransform);
            _ = m_shapeManager.TransformShape(cutShapeCopy, cutTrasform);
            tab = m_shapeManager.CreateBoolShape(tab, cutShapeCopy, BooleanOperation.BOO_Cut);

            return tab;
        }

        private OCCShape CreateCenterLeader()
        {
            // The strip is centred on x = 0 so it lines up with the centre of the tab.
            var centerShape = m_shapeManager.CreateBox(_modelDefinition.CentralLeadWidth, _modelDefinition.LeadLength, _modelDefinition.LeadThickness);
            var centerTrsf = new Transform();
            centerTrsf.SetTranslate(new Vec3D(-(_modelDefinition.CentralLeadWidth) / 2, 0, 0));
            _ = m_shapeManager.TransformShape(centerShape, centerTrsf);

            // The tab plate, with its corners cut, is centred on x = 0 and moved to y = LeadLength
            // so it starts where the strip ends.
            var leaderShape = m_shapeManager.CreateBox(_modelDefinition.TabWidth, _modelDefinition.TabLength, _modelDefinition.LeadThickness);
            leaderShape = CutTab(leaderShape);
            var leaderTrsf = new Transform();
            leaderTrsf.SetTranslate(new Vec3D(-(_modelDefinition.TabWidth) / 2, _modelDefinition.LeadLength, 0));
            _ = m_shapeManager.TransformShape(leaderShape, leaderTrsf);

            var shape = m_shapeManager.CreateBoolShape(centerShape, leaderShape, BooleanOperation.BOO_Fuse);
            var trsf = new Transform();
            // The two translations sum to (-BodyLength / 2, lengthOffset) because the TabWidth
            // halves cancel; the quarter turn then lays the lead across the body side.
            trsf.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), -Math.PI / 2);
            var trsfTranslate = new Transform();
            trsfTranslate.SetTranslate(new Vec3D(-(_modelDefinition.TabWidth) / 2, 0, 0));
            trsf.Multiply(trsfTranslate);
            // Shifts the lead back by its length minus 0.3, e.g. LeadLength 1.2 gives -0.9, so 0.3
            // of the strip stays on the positive side.
            var lengthOffset = -_modelDefinition.LeadLength + 0.3;
            trsfTranslate.SetTranslate(new Vec3D((_modelDefinition.TabWidth) / 2 - (_modelDefinition.BodyLength) / 2, lengthOffset, 0));
            trsf.Multiply(trsfTranslate);
            _ = m_shapeManager.TransformShape(shape, trsf);

            m_document.AddShape(shape);
            m_document.SetShapeName(shape, "CenterLeader");
            m_document.SetShapeColor(shape, 0.8, 0.8, 0.8);
            // The same shape is both placed in the assembly and returned, so the body cut uses
            // this exact geometry.
            _ = m_document.AddShape(_assembly, shape, _globalTransform);

            return shape;
        }

        /// <summary>
        /// Yields the centre lead first, then the outer leads; each is created and added to the
        /// document only when the consumer asks for it.
        /// </summary>
        private IEnumerable<OCCShape> CreateLeaders()
        {
            yield return CreateCenterLeader();

            // top leader
            var shape = m_shapeManager.CreateBox(_modelDefinition.LeadWidth, _modelDefinition.LeadLength, _modelDefinition.LeadThickness);
            // Same rotation and lead-length offset as the centre lead, but centred one Pitch to
            // one side, at -BodyLength / 2 - Pitch.
            var shapeTransform = new Transform();
            shapeTransform.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), -Math.PI / 2);
            var translateTransform = new Transform();
            translateTransform.SetTranslate(new Vec3D(-(_modelDefinition.LeadWidth) / 2, 0, 0));
            shapeTransform.Multiply(translateTransform);
            var lengthOffset = -_modelDefinition.LeadLength + 0.3;
            translateTransform.SetTranslate(new Vec3D(-(_modelDefinition.BodyLength) / 2 - _modelDefinition.Pitch, lengthOffset, 0));
            shapeTransform.Multiply(translateTransform);
            // The copy is taken before the top lead is moved, so the bottom lead starts from the
            // untransformed box.
            var bottom = m_shapeManager.CreateCopy(shape);
            _ = m_shapeManager.TransformShape(shape, shapeTransform);
            m_document.AddShape(shape);
            m_document.SetShapeName(shape, "top");
            m_document.SetShapeColor(shape, 0.8, 0.8, 0.8);
            _ = m_document.AddShape(_assembly, shape, _globalTransform);
            yield return shape;

            // bottom leader
            shapeTransform.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), -Math.PI / 2);
            translateTransform.SetTranslate(new Vec3D(-(_modelDefinition.LeadWidth) / 2, 0, 0));
            shapeTransform.Multiply(translateTransform);
            translateTransform.SetTranslate(new Vec3D(-(_modelDefinition.BodyLength) / 2 + _modelDefinition.Pitch, lengthOffset, 0));
            shapeTransform.Multiply(translateTransform);
            _ = m_shapeManager.TransformShape(bottom, shapeTransform);
            m_document.AddShape(bottom);
            m_document.SetShapeName(bottom, "bottom");
            m_document.SetShapeColor(bottom, 0.8, 0.8, 0.8);
            _ = m_document.AddShape(_assembly, bottom, _globalTransform);
            yield return bottom;
        }
    }
}
