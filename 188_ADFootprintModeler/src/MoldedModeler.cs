/*
 * Builds a molded-package 3D model and exports it as a STEP file: it loads dimensions, creates an
 * assembly named after the file, then adds a drafted body, two instances of one lead shape and a
 * polarity marker. globalTrsf moves every part so the body footprint is centred on the origin in X
 * and Y. CreateBody must run before CreateMarker because it sets draftedSize, which the marker
 * call reads.
 */
using System;
using ADOCCWrapper;

namespace ADFootprintModeler
{
    class MoldedModeler : ModelerBase, IModeler
    {
        Transform globalTrsf;
        OCCShape assembly;
        ModelDefinition_Molded m_modelDefinition;
        /// <summary>
        /// Horizontal inset of the drafted top layer, set by CreateBody and passed to the marker;
        /// it is 0 until a body has been built.
        /// </summary>
        double draftedSize;

        public MoldedModeler()
        {
            m_document = new OCCDocument();
            m_shapeManager = new ShapeManager();
            m_modelDefinition = new ModelDefinition_Molded();

            draftedSize = 0;
        }

        public bool CreateStepModel(string parameter, string fileName)
        {
            // Nothing is created or exported when the parameters do not load.
            if (!m_modelDefinition.LoadModelParameters(parameter))
            {
                return false;
            }


            globalTrsf = new Transform();
            // Shifts by half the body size so a part built from (0,0) ends up centred, e.g. 4.6 by
            // 5.0 gives (-2.3, -2.5); it reads loaded dimensions, so it follows loading.
            globalTrsf.SetTranslate(new Vec3D(-m_modelDefinition.BodyWidth / 2, -m_modelDefinition.BodyLength / 2, 0));

            //Creat assembly
            assembly = m_document.CreateAssembly(System.IO.Path.GetFileName(fileName));

            CreateBody();

            CreatePins();

            CreateMarker(assembly, globalTrsf, m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, m_modelDefinition.Height, draftedSize, m_modelDefinition.PolarityPin);

            // The result is whatever the STEP export reports.
            return m_document.ExportToStep(fileName);
        }

        OCCShape CreateMoldedBody(
            double xSize,
            double ySize,
            double topZSize,
            double midZSize,
            double bottomZSise,
            double draftAngle,
            double fillet,
            double extraHeight,
            double extraWidth)
        {
            // Three-layer drafted body from the base class; an extra block is then merged onto it.
            OCCShape MainBody = CreateSOBaseBody(xSize, ySize, topZSize, midZSize, bottomZSise, draftAngle, fillet);

            OCCShape extraBody = m_shapeManager.CreateBox(extraWidth, ySize, bottomZSise);
            // Despite the variable name this is the box's top (Z max) face; drafting it downward
            // by bottomZSise + extraHeight gives a tapered block reaching extraHeight below the
            // box base, e.g. bottom 1.0 and extra 0.1 span z = 1.0 down to -0.1.
            OCCShape leftFace = m_shapeManager.GetFaceFromBox(extraBody, BoxFace.BF_ZMax);

            extraBody = m_shapeManager.CreateDraftShape(leftFace, new Vec3D(0, 0, -bottomZSise - extraHeight), draftAngle);

            Transform trsf = new Transform();
            // Centres the block along X: xSize 4.6 and extraWidth 2.6 give an offset of 1.0 on
            // each side.
            trsf.SetTranslate(new Vec3D((xSize - extraWidth) / 2, 0, 0));
            m_shapeManager.TransformShape(extraBody, trsf);

            return m_shapeManager.CreateBoolShape(MainBody, extraBody, BooleanOperation.BOOL_UNION);
        }

        OCCShape CreateModeledPin(
            double pinLength,
            double height,
            double thickness,
            double width)
        {
            // Lead path: a horizontal run at topHeight out to pinLength - thickness, a vertical
            // drop to z = thickness, and a run back to x = 0, with rounded corners of radius
            // fillet. Example: height 1.3 and thickness 0.2 give topHeight 1.1 and fillet 0.02.
            double topHeight = height - thickness;
            double fillet = thickness * 0.1;

            Point3D p_0 = new Point3D(0, 0, topHeight);
            Point3D p_1 = new Point3D(pinLength - thickness - fillet, 0, topHeight);
            Point3D p_2 = new Point3D(pinLength - thickness, 0, topHeight - fillet);

            Point3D p_3 = new Point3D(pinLength - thickness, 0, thickness + fillet);
            Point3D p_4 = new Point3D(pinLength - thickness - fillet, 0, thickness);
            Point3D p_5 = new Point3D(0, 0, thickness);

            OCCShape edge1 = m_shapeManager.CreateEdgeLine(p_0, p_1);
            OCCShape edge2 = m_shapeManager.CreateEdgeLine(p_2, p_3);
            OCCShape edge3 = m_shapeManager.CreateEdgeLine(p_4, p_5);

            Point3D p_fillet_center_top = new Point3D(pinLength - thickness - fillet, 0, topHeight - fillet);
            OCCShape filletArcTop = m_shapeManager.CreateEdgeArc(
                p_fillet_center_top,
                fillet, 0,
                Math.PI / 2,
                new Vec3D(0, 1, 0));

            Point3D p_fillet_center_btm = new Point3D(pinLength - thickness - fillet, 0, fillet + thickness);
            OCCShape filletArcBtm = m_shapeManager.CreateEdgeArc(
                p_fillet_center_btm,
                fillet,
                Math.PI / 2,
                Math.PI,
                new Vec3D(0, 1, 0));

            // Edges are added in path order: top run, top quarter arc, drop, bottom quarter arc,
            // bottom run.
            ShapeList shapeList = new ShapeList();
            shapeList.Add(edge1);
            shapeList.Add(filletArcTop);
            shapeList.Add(edge2);
            shapeList.Add(filletArcBtm);
            shapeList.Add(edge3);

            OCCShape wire = m_shapeManager.CreateWire(shapeList);
            OCCShape profile = CreateRectFace(width, topHeight, height);
            // Sweeps the rectangular profile along the wire to give the solid lead.
            return m_shapeManager.CreatePipe(profile, wire);
        }

        void CreateBody()
        {
            double midBodyHeight = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;
            double bodyWidth = m_modelDefinition.BodyWidth;
            double bodyLength = m_modelDefinition.BodyLength;

            double topZSize;
            double bottomZSize;
            double MidZSize = m_modelDefinition.LeadThickness;

            // Splits the molded height equally around a middle layer as thick as a lead: Height
            // 2.3, StandoffHeight 0.1 and LeadThickness 0.2 give top and bottom layers of (2.2 -
            // 0.2) / 2 = 1.0.
            topZSize = bottomZSize = (midBodyHeight - MidZSize)/2;

            double draftAngle = 6 * Math.PI / 180;
            double fillet = 0.05;
            // Horizontal inset from the 6-degree draft over the top layer: 1.0 × sin(6°) ≈ 0.1045.
            draftedSize = topZSize * Math.Sin(draftAngle);

            double extraHeight = m_modelDefinition.LeadThickness/2;
            // Width left between the two lead regions: BodyWidth 4.6 and LeadLength 1.0 leave 2.6.
            double extraWidth = m_modelDefinition.BodyWidth - 2 * m_modelDefinition.LeadLength;

            OCCShape body = CreateMoldedBody(bodyWidth, bodyLength, topZSize, MidZSize, bottomZSize, draftAngle, fillet, extraHeight, extraWidth);
            // Move = To set to ground
            Transform trsf = new Transform();
            trsf.SetTranslate(new Vec3D(0, 0, m_modelDefinition.StandoffHeight));
            // Lifts the body by the standoff, then the centring shift is combined in.
            trsf.Multiply(globalTrsf);

            m_document.AddShape(body, "Body", 0.2, 0.2, 0.2);
            m_document.AddShape(assembly, body, trsf);
        }

        void CreatePins()
        {
            double height = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;

            // Height of the lead's top run: with Height 2.3 and molded height 2.2 this is 2.3 -
            // 1.1 + 0.1 = 1.3, half a lead thickness above the body's mid-height of 1.2.
            double totalHeight = m_modelDefinition.Height - height / 2 + m_modelDefinition.LeadThickness / 2;
            OCCShape pin = CreateModeledPin(
                m_modelDefinition.LeadLength, 
                totalHeight, 
                m_modelDefinition.LeadThickness, 
                m_modelDefinition.LeadWidth);

            // The lead is registered once in the document and then instanced twice in the assembly
            // with different transforms.
            m_document.AddShape(pin);
            m_document.SetShapeName(pin, "Lead");
            m_document.SetShapeColor(pin, 0.8, 0.8, 0.8);

            Transform pinTrsf = new Transform();
            pinTrsf.Multiply(globalTrsf);

            Transform moveTrsf = new Transform();
            // Places the lead at mid-length near the far X edge: BodyWidth 4.6, LeadLength 1.0 and
            // LeadThickness 0.2 give x = 4.6 - 1.0 + 0.22 = 3.82, with y = BodyLength / 2.
            moveTrsf.SetTranslate(new Vec3D(m_modelDefinition.BodyWidth - m_modelDefinition.LeadLength + m_modelDefinition.LeadThickness * 1.1, m_modelDefinition.BodyLength / 2, 0));

            pinTrsf.Multiply(moveTrsf);
            m_document.AddShape(assembly, pin, pinTrsf);

            Transform rotateTrsf = new Transform();
            // The second instance adds a half-turn about the Z axis through the origin to the same
            // placement, so it faces the other way.
            rotateTrsf.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
            rotateTrsf.Multiply(globalTrsf);
            rotateTrsf.Multiply(moveTrsf);
            m_document.AddShape(assembly, pin, rotateTrsf);
        }
    }
}
