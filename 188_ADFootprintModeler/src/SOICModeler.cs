/*
 * Builds a SOIC 3D model and exports it as STEP: after loading dimensions it creates an assembly
 * named after the file, adds a drafted, chamfered and filleted body with a marking hole, then two
 * rows of leads along the body's X edges. Odd pin counts put the extra lead in the row at x = 0.
 * Parts are built from the body corner at (0,0) and placed through globalTrsf, which centres the
 * body on the origin.
 */
using ADOCCWrapper;

namespace ADFootprintModeler
{
    class SOICModeler : ModelerBase, IModeler
    {
        Transform globalTrsf;
        OCCShape assembly;

        ModelDefinition_SOIC m_modelDefinition;

        public SOICModeler()
        {
            m_document = new OCCDocument();
            m_shapeManager = new ShapeManager();

            m_modelDefinition = new ModelDefinition_SOIC();
        }

        public bool CreateStepModel(string parameter, string fileName)
        {
            // Nothing is built or written when loading fails.
            if (!m_modelDefinition.LoadModelParameters(parameter))
            {
                return false;
            }

            globalTrsf = new Transform();
            // Needs the loaded body size; BodyWidth 3.9 and BodyLength 4.9 give a shift of (-1.95,
            // -2.45).
            globalTrsf.SetTranslate(new Vec3D(-m_modelDefinition.BodyWidth / 2, -m_modelDefinition.BodyLength / 2, 0));

            //Creat assembly
            assembly = m_document.CreateAssembly(System.IO.Path.GetFileName(fileName));

            CreateBody();

            // Leaders come after the body, and both need the assembly created above.
            CreateLeaders();
            return m_document.ExportToStep(fileName);
        }

        void CreateBody()
        {
            double height = m_modelDefinition.Height;
            double standay = m_modelDefinition.StandoffHeight;
            double bodyWidth = m_modelDefinition.BodyWidth;
            double bodyLength = m_modelDefinition.BodyLength;
            double bodyHeight = m_modelDefinition.GetBodyHeight();
            double topBodyHeight = m_modelDefinition.GetTopBodyHeight();
            double midBodyHeight = m_modelDefinition.GetMidBodyHeight();
            double botBodyHeight = m_modelDefinition.GetBotBodyHeight();
            double draftAngle = m_modelDefinition.DraftAngle;
            double chamfer = m_modelDefinition.Chamfer;
            double fillet = m_modelDefinition.Fillet;

            double holeHeight = m_modelDefinition.GetHoleHeight();
            double holeRadius = m_modelDefinition.GetHoleRadius();
            double holeX = m_modelDefinition.GetHoleToLeft();
            double holeY = m_modelDefinition.GetHoleToTop();

            //Create Body
            OCCShape body = m_shapeManager.CreateBox(bodyWidth, bodyLength, midBodyHeight);
            Transform bodyTransform = new Transform();
            // The middle slab's base is the standoff plus the bottom layer: 0.1 + 0.7 = 0.8 with
            // Height 1.75, StandoffHeight 0.1 and LeadThickness 0.25.
            bodyTransform.SetTranslate(new Vec3D(0, 0, standay + botBodyHeight));
            m_shapeManager.TransformShape(body, bodyTransform);

            //Get face from body
            OCCShape topFace = m_shapeManager.GetFaceFromBox(body, BoxFace.BF_ZMax);
            OCCShape bottomFace = m_shapeManager.GetFaceFromBox(body, BoxFace.BF_ZMin);
            // Drafting the end faces up by the top layer and down by the bottom layer, then
            // uniting, yields the full body from the standoff up to Height.
            OCCShape topFaceDrafted = m_shapeManager.CreateDraftShape(topFace, new Vec3D(0, 0, topBodyHeight), draftAngle);
            OCCShape btmFaceDrafted = m_shapeManager.CreateDraftShape(bottomFace, new Vec3D(0, 0, -botBodyHeight), draftAngle);

            OCCShape bodyDrafted = m_shapeManager.CreateBoolShape(topFaceDrafted, body, BooleanOperation.BOOL_UNION);
            bodyDrafted = m_shapeManager.CreateBoolShape(bodyDrafted, btmFaceDrafted, BooleanOperation.BOOL_UNION);

            // The chamfer runs only when positive and smaller than both body width and top layer
            // height; the default 0.3 passes with a 0.7 top layer.
            if (chamfer > 0 && chamfer < bodyWidth && chamfer < topBodyHeight)
            {
                // Cut off top left corner
                PointList pointList = new PointList();
                // Right triangle in the y = 0 plane at the top-left corner with legs of length
                // chamfer; extruded along the full body length and cut away, it bevels the top
                // edge at x = 0.
                pointList.Add(new Point3D(0, 0, height - chamfer));
                pointList.Add(new Point3D(0, 0, height));
                pointList.Add(new Point3D(chamfer, 0, height));
                OCCShape triFace = m_shapeManager.CreateFace(pointList);
                OCCShape triPrism = m_shapeManager.CreatePrism(triFace, new Vec3D(0, bodyLength, 0));

                bodyDrafted = m_shapeManager.CreateBoolShape(bodyDrafted, triPrism, BooleanOperation.BOOL_CUT);
            }

            // Skipped for a zero radius or one thicker than the middle slab.
            if (fillet > 0 && fillet <= midBodyHeight)
            {
                m_shapeManager.FilletShape(bodyDrafted, fillet);
            }

            //Body hole
            if (holeHeight > 0 && holeRadius > 0)
            {
                // The hole is inset GetHoleToLeft from x = 0 and GetHoleToTop from the far Y edge
                // and starts holeHeight below the top: BodyWidth 3.9, BodyLength 4.9 and Height
                // 1.75 give (0.65, 4.25, 1.65) with radius 0.24375.
                Point3D point = new Point3D(holeX, bodyLength - holeY, height - holeHeight);
                OCCShape cylinder = m_shapeManager.CreateCylinder(point, holeRadius,new Vec3D(0,0,holeHeight));

                // The cut is made only for a valid cylinder; the disc below is still created
                // either way.
                if (m_shapeManager.IsValid(cylinder))
                {
                    bodyDrafted = m_shapeManager.CreateBoolShape(bodyDrafted, cylinder, BooleanOperation.BOOL_CUT);   
                }

                // A white disc at the hole's bottom level marks the hole.
                OCCShape holeCircle = m_shapeManager.CreateCircle(point,holeRadius,new Vec3D(0,0,1));
                OCCShape holeFace = m_shapeManager.CreateFace(holeCircle);

                // Instanced in the assembly only if the document accepted the face.
                if( m_document.AddShape(holeFace))
                {
                    m_document.SetShapeColor(holeFace, 1, 1, 1);

                    Transform faceTrsf =new Transform();
                    // Lifts the disc by 0.001 so it sits just above the hole floor instead of
                    // coinciding with it.
                    faceTrsf.SetTranslate(new Vec3D(0,0,0.001));

                    faceTrsf.Multiply(globalTrsf);
                    m_document.AddShape(assembly, holeFace,faceTrsf);
                }
            }

            //Add body
            m_document.AddShape(bodyDrafted);
            m_document.SetShapeColor(bodyDrafted, 0.2, 0.2, 0.2);
            m_document.SetShapeName(bodyDrafted, "Body");

            //Add body to assembly
            m_document.AddShape(assembly, bodyDrafted, globalTrsf);
        }

        /// <summary>
        /// Adds a 10 by 10 square face at z = 0 to the document, named XOY and coloured black,
        /// without placing it in the assembly.
        /// </summary>
        void CreateXOYPlane()
        {
            PointList pointList = new PointList();
            pointList.Add(new Point3D(0,0,0));
            pointList.Add(new Point3D(10,0,0));
            pointList.Add(new Point3D(10,10,0));
            pointList.Add(new Point3D (0,10,0));

            OCCShape plane = m_shapeManager.CreateFace(pointList);
            
            m_document.AddShape(plane, "XOY", 0, 0, 0);
        }

        void CreateMirrorBox()
        {
            Transform y_mirrorTrsf = new Transform();
            // Mirror across the plane through the origin with normal along Y, which negates Y
            // coordinates.
            y_mirrorTrsf.SetMirrorByPlane(new Point3D (0,0,0), new Vec3D (0,1,0));

            OCCShape box = m_shapeManager.CreateBox(10,20,30);

            // The box is added, transformed by the mirror, then added again.
            m_document.AddShape(box);

            m_shapeManager.TransformShape(box, y_mirrorTrsf);

            m_document.AddShape (box);
        }

        void CreateLeaders() 
        {
            // With no pins, no lead shape is created at all.
            if (m_modelDefinition.PinCount == 0)
            {
                return;
            }

            double pinLength = m_modelDefinition.GetPinLength ();
            double leadLength = m_modelDefinition.LeadLength;
            double alpha = m_modelDefinition.AlphaAngle;
            double thickness = m_modelDefinition.LeadThickness;
            double leadWidth = m_modelDefinition.LeadWidth;
            // Z level handed to CreatePin; here the middle layer equals the lead thickness, so it
            // is Height minus the top layer, e.g. 1.75 - 0.7 = 1.05, the top of the middle slab.
            double leadThinckness = m_modelDefinition.Height - m_modelDefinition.GetTopBodyHeight() - (m_modelDefinition.GetMidBodyHeight()-thickness) / 2;
            double pitch = m_modelDefinition.Pitch;

            //Cretae a pin
            OCCShape pin = CreatePin(
                pinLength, 
                leadLength, 
                alpha, alpha, 
                thickness, 
                leadWidth, 
                leadThinckness);

            // One lead shape is registered once and instanced for every pin.
            m_document.AddShape(pin);
            m_document.SetShapeName(pin, "Leader");
            m_document.SetShapeColor(pin, 0.8, 0.8, 0.8);

            // The row at x = 0 uses the left count; with 9 pins that is 5, so its start differs
            // from the 4-pin row computed later.
            double offset = getEndOverhang(m_modelDefinition.BodyLength, pitch, leadWidth, m_modelDefinition.GetLeftPinCount());

            //Create left pin
            for (int i = 0; i < m_modelDefinition.GetLeftPinCount(); i++)
            {
                Transform pinTrsf = new Transform();
                pinTrsf.Multiply(globalTrsf);

                Transform moveTrsf = new Transform();
                // Pins step by pitch along Y: offset 0.5 and pitch 1.27 put pin 2 at 0.5 + 2 ×
                // 1.27 = 3.04.
                double pinOffset = offset + pitch * i;
                moveTrsf.SetTranslate(new Vec3D(0, pinOffset, 0));
                pinTrsf.Multiply(moveTrsf);

                Transform rotateTrsf = new Transform();
                // A half-turn about Z makes this row face opposite to the unrotated row at x =
                // BodyWidth.
                rotateTrsf.SetRotate(new Point3D(0,0,0),new Vec3D (0,0,1),System.Math.PI);
                pinTrsf.Multiply(rotateTrsf);

                //Link 
                m_document.AddShape(assembly, pin, pinTrsf);
            }

            // Recomputed because this row can hold one pin fewer.
            offset = getEndOverhang(m_modelDefinition.BodyLength, pitch, leadWidth, m_modelDefinition.GetRightPinCount());

            for (int i = 0; i < m_modelDefinition.GetRightPinCount(); i++)
            {
                Transform pinTrsf = new Transform();

                double pinOffset = offset + pitch * i;
                // Shifted to the far X edge without rotation, then combined with the centring
                // shift.
                pinTrsf.SetTranslate(new Vec3D(m_modelDefinition.BodyWidth, pinOffset, 0));

                pinTrsf.Multiply(globalTrsf);

                m_document.AddShape(assembly, pin, pinTrsf);
            }
        }
    }
}
