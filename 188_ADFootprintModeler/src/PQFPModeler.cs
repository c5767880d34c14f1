/*
 * Builds a PQFP-style 3D model and exports it to STEP: after loading dimensions it creates an
 * assembly named after the file, adds a drafted body with a pin-1 mark, then lays out leads along
 * all four sides. The D rows run along Y at x = 0 and x = BodyWidth, and the E rows along X at y =
 * 0 and y = BodyLength, each started at an overhang offset and stepped by the pitch. Every part is
 * built from the body corner at (0,0) and placed with globalTrsf, which centres the body on the
 * origin.
 */
using ADOCCWrapper;

namespace ADFootprintModeler
{
    class PQFPModeler : ModelerBase, IModeler
    {
        Transform globalTrsf;
        OCCShape assembly;

        ModelDefinition_PQFP m_modelDefinition;

        public PQFPModeler()
        {
            m_document = new OCCDocument();
            m_shapeManager = new ShapeManager();

            m_modelDefinition = new ModelDefinition_PQFP();
        }

        public bool CreateStepModel(string parameter, string fileName)
        {
            // A loading failure stops everything before any geometry or file is produced.
            if (!m_modelDefinition.LoadModelParameters(parameter))
            {
                return false;
            }

            globalTrsf = new Transform();
            // Must follow loading, since it reads the body size; e.g. 10 by 10 shifts by (-5, -5).
            globalTrsf.SetTranslate(new Vec3D(-m_modelDefinition.BodyWidth / 2, -m_modelDefinition.BodyLength / 2, 0));

            //Creat assembly
            assembly = m_document.CreateAssembly(System.IO.Path.GetFileName(fileName));

            // Body and leads both add to the assembly created just above, so that call has to come
            // first.
            CreateBody();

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

            //Create Body
            OCCShape body = m_shapeManager.CreateBox(bodyWidth, bodyLength, midBodyHeight);
            Transform bodyTransform = new Transform();
            // The middle slab's base sits at StandoffHeight plus the bottom layer height, leaving
            // room for the drafted bottom layer.
            bodyTransform.SetTranslate(new Vec3D(0, 0, standay + botBodyHeight));
            m_shapeManager.TransformShape(body, bodyTransform);

            //Get face from body
            OCCShape topFace = m_shapeManager.GetFaceFromBox(body, BoxFace.BF_ZMax);
            OCCShape bottomFace = m_shapeManager.GetFaceFromBox(body, BoxFace.BF_ZMin);
            // Each end face is extruded with the draft angle, up by the top layer height and down
            // by the bottom layer height; the two unions below join them with the slab into one
            // body.
            OCCShape topFaceDrafted = m_shapeManager.CreateDraftShape(topFace, new Vec3D(0, 0, topBodyHeight), draftAngle);
            OCCShape btmFaceDrafted = m_shapeManager.CreateDraftShape(bottomFace, new Vec3D(0, 0, -botBodyHeight), draftAngle);

            OCCShape bodyDrafted = m_shapeManager.CreateBoolShape(topFaceDrafted, body, BooleanOperation.BOOL_UNION);
            bodyDrafted = m_shapeManager.CreateBoolShape(bodyDrafted, btmFaceDrafted, BooleanOperation.BOOL_UNION);

            // Filleting is skipped when the radius is zero or exceeds the slab thickness.
            if (fillet > 0 && fillet <= midBodyHeight)
            {
                m_shapeManager.FilletShape(bodyDrafted, fillet);
            }

            //pin1 mark
            bodyDrafted = CreatePin1MarkCavityOnBody(bodyDrafted, m_modelDefinition.PinMarkLocation, out OCCShape faceShape);

            m_document.AddShape(bodyDrafted);
            m_document.SetShapeColor(bodyDrafted, 0.2, 0.2, 0.2);
            m_document.SetShapeName(bodyDrafted, "Body");

            // faceShape comes from the pin-1 mark step; when it is set, its bounding box selects
            // which body face is coloured white.
            if (faceShape != null)
            {
                OCCBnd_Box faceBnd = m_shapeManager.GetBoundBox(faceShape);
                m_document.SetFaceColor(bodyDrafted,faceBnd, 1,1,1);
            }

            //Add body to assembly
            m_document.AddShape(assembly, bodyDrafted, globalTrsf);
        }

        void CreateLeaders() 
        {
            // Returns only when both counts are zero; a side with zero pins just runs its loops
            // zero times.
            if (m_modelDefinition.PinCountD == 0 &&
                m_modelDefinition.PinCountE == 0)
            {
                return;
            }

            double pinLengthD = m_modelDefinition.GetPinLengthD ();
            double pinLengthE = m_modelDefinition.GetPinLengthE ();
            double leadLength = m_modelDefinition.LeadLength;
            double alpha = m_modelDefinition.AlphaAngle;
            double thickness = m_modelDefinition.LeadThickness;
            double leadWidth = m_modelDefinition.LeadWidth;
            // Z level passed to CreatePin: the overall height less the top layer and half of any
            // difference between the middle layer and the lead thickness.
            double leadThinckness = m_modelDefinition.Height - m_modelDefinition.GetTopBodyHeight() - (m_modelDefinition.GetMidBodyHeight() - thickness) / 2;
            double pitch = m_modelDefinition.Pitch;

            //Create pin for the D sides
            OCCShape pinD = CreatePin(
                pinLengthD, 
                leadLength, 
                alpha, alpha, 
                thickness, 
                leadWidth, 
                leadThinckness);

            // Each lead shape is added to the document once and then instanced many times in the
            // assembly.
            m_document.AddShape(pinD);
            m_document.SetShapeName(pinD, "Leader");
            m_document.SetShapeColor(pinD, 0.8, 0.8, 0.8);

            // Start offset of the D rows along Y, from body length, pitch, lead width and pin
            // count.
            double offset = getEndOverhang(m_modelDefinition.BodyLength, pitch, leadWidth, m_modelDefinition.PinCountD);

            //Pitch side start from top to bottom
            for (int i = 0; i < m_modelDefinition.PinCountD; i++)
            {
                Transform pinTrsf = new Transform();
                pinTrsf.Multiply(globalTrsf);

                Transform moveTrsf = new Transform();
                // Leads step by pitch from the offset: offset 0.5 and pitch 0.65 put lead 3 at 0.5
                // + 3 × 0.65 = 2.45.
                double pinOffset = offset + pitch * i;
                moveTrsf.SetTranslate(new Vec3D(0, pinOffset, 0));
                pinTrsf.Multiply(moveTrsf);

                Transform rotateTrsf = new Transform();
                // A half-turn about Z makes this row face opposite to the row at x = BodyWidth,
                // which has no rotation.
                rotateTrsf.SetRotate(new Point3D(0,0,0),new Vec3D (0,0,1),System.Math.PI);
                pinTrsf.Multiply(rotateTrsf);

                //Link 
                m_document.AddShape(assembly, pinD, pinTrsf);
            }

            //Pitch side start from bottom to top
            for (int i = 0; i < m_modelDefinition.PinCountD; i++)
            {
                Transform pinTrsf = new Transform();

                double pinOffset = offset + pitch * i;
                // This row has no rotation; it is only shifted to the far X edge, and the centring
                // shift is combined after.
                pinTrsf.SetTranslate(new Vec3D(m_modelDefinition.BodyWidth, pinOffset, 0));

                pinTrsf.Multiply(globalTrsf);

                m_document.AddShape(assembly, pinD, pinTrsf);
            }

            //Create pin for the E sides
            OCCShape pinE = CreatePin(
                pinLengthE, 
                leadLength, 
                alpha, alpha, 
                thickness, 
                leadWidth, 
                leadThinckness);

            m_document.AddShape(pinE);
            m_document.SetShapeName(pinE, "Leader");
            m_document.SetShapeColor(pinE, 0.8, 0.8, 0.8);

            // The E rows reuse the variable with an overhang measured along the body width.
            offset = getEndOverhang(m_modelDefinition.BodyWidth,pitch,leadWidth,m_modelDefinition.PinCountE);

            //Pitch side start from left to right
            for (int i = 0; i < m_modelDefinition.PinCountE; i++)
            {
                Transform pinTrsf = new Transform();
                pinTrsf.Multiply(globalTrsf);

                Transform moveTrsf = new Transform();
                double pinOffset = offset + pitch * i;
                moveTrsf.SetTranslate(new Vec3D(pinOffset, 0, 0));
                pinTrsf.Multiply(moveTrsf);

                Transform rotateTrsf = new Transform();
                // The two E rows use opposite quarter-turns about Z: -90° here at y = 0 and +90°
                // at y = BodyLength.
                rotateTrsf.SetRotate(new Point3D(0,0,0),new Vec3D (0,0,1),-System.Math.PI/2);
                pinTrsf.Multiply(rotateTrsf);

                //Link 
                m_document.AddShape(assembly, pinE, pinTrsf);
            }

            //Pitch side start from right to left
            for (int i = 0; i < m_modelDefinition.PinCountE; i++)
            {
                Transform pinTrsf = new Transform();
                pinTrsf.Multiply(globalTrsf);

                double pinOffset = offset + pitch * i;
                Transform moveTrsf = new Transform();

                // Same offsets as the y = 0 row, shifted to the far Y edge.
                moveTrsf.SetTranslate(new Vec3D(pinOffset, m_modelDefinition.BodyLength, 0));
                pinTrsf.Multiply(moveTrsf);

                Transform rotateTrsf = new Transform();
                rotateTrsf.SetRotate(new Point3D(0,0,0),new Vec3D (0,0,1),System.Math.PI/2);
                pinTrsf.Multiply(rotateTrsf);

                m_document.AddShape(assembly, pinE, pinTrsf);
            }
        }
    }
}
