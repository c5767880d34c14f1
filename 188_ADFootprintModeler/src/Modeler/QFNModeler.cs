/*
 * Builds a quad flat no-lead package as a STEP assembly. Once the model definition has loaded its
 * dimensions, it adds a body with optional chamfered corners and a pin-1 pit, then an optional
 * thermal pad and up to four rows of leads, and exports the result to the given file. Shapes are
 * drawn from a corner at the origin and placed through the shared globalTrsf, which centres the
 * body on the origin. CreateStepModel sets globalTrsf and assembly, and both must exist before
 * CreateBody and CreatePins run.
 */
using System;
using ADOCCWrapper;

namespace ADFootprintModeler.Modeler
{
    class QFNModeler : ModelerBase, IModeler
    {
        /// <summary>
        /// Translation by half the body width and length, so shapes drawn from the origin corner
        /// end up centred on the origin; it is rebuilt on each CreateStepModel call.
        /// </summary>
        private Transform globalTrsf;
        private OCCShape assembly;
        private ModelDefinition_QFN m_modelDefinition;

        /// <summary>
        /// The document is created once here, so each CreateStepModel call adds a new assembly to
        /// this same document.
        /// </summary>
        public QFNModeler()
        {
            m_document = new OCCDocument();
            m_shapeManager = new ShapeManager();
            m_modelDefinition = new ModelDefinition_QFN();
        }

        public bool CreateStepModel(string parameter, string fileName)
        {
            // When loading fails, nothing is added to the document and the method returns false.
            if (!m_modelDefinition.LoadModelParameters(parameter))
                return false;

            globalTrsf = new Transform();
            globalTrsf.SetTranslate(new Vec3D(-m_modelDefinition.BodyWidth / 2, -m_modelDefinition.BodyLength / 2, 0));

            assembly = m_document.CreateAssembly(System.IO.Path.GetFileName(fileName));

            CreateBody();

            CreatePins();

            return m_document.ExportToStep(fileName);
        }

        private void CreateBody()
        {
            // The box covers only the part above the standoff; it is lifted by StandoffHeight
            // below so that its top lands at Height.
            double bodyHeight = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;

            OCCShape body = m_shapeManager.CreateBox(m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, bodyHeight);

            // Chamfering runs only when the size is positive and smaller than both body sides,
            // with one call per corner.
            if (m_modelDefinition.ChamferCorner > 0 &&
                m_modelDefinition.ChamferCorner < m_modelDefinition.BodyWidth &&
                m_modelDefinition.ChamferCorner < m_modelDefinition.BodyLength)
            {
                ChamferRectangeShape(ref body, m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, bodyHeight, m_modelDefinition.ChamferCorner, ChamferCorner.eTopLeft);
                ChamferRectangeShape(ref body, m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, bodyHeight, m_modelDefinition.ChamferCorner, ChamferCorner.eBottomLeft);
                ChamferRectangeShape(ref body, m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, bodyHeight, m_modelDefinition.ChamferCorner, ChamferCorner.eTopRight);
                ChamferRectangeShape(ref body, m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, bodyHeight, m_modelDefinition.ChamferCorner, ChamferCorner.eBottomRight);
            }

            Transform t = new Transform();
            t.SetTranslate(new Vec3D(0, 0, m_modelDefinition.StandoffHeight));
            m_shapeManager.TransformShape(body, t);

            // The pit is a GetHoleHeight-tall cylinder that reaches the top face at Height; its
            // position comes from PinMarkLocation, with BodyWidth / 6 passed as the mark size.
            if (m_modelDefinition.GetHoleHeight() > 0 && m_modelDefinition.GetHoleRadius() > 0)
            {
                double markSideLength = m_modelDefinition.BodyWidth / 6;
                double markToLeft = CalculateMarkToLeft(m_modelDefinition.BodyWidth, markSideLength, m_modelDefinition.PinMarkLocation);
                double markToTop = CalculateMarkToTop(m_modelDefinition.BodyLength, markSideLength, m_modelDefinition.PinMarkLocation);

                Point3D pBase = new Point3D(markToLeft, m_modelDefinition.BodyLength - markToTop, m_modelDefinition.Height - m_modelDefinition.GetHoleHeight());
                OCCShape cyl = m_shapeManager.CreateCylinder(pBase, m_modelDefinition.GetHoleRadius(), new Vec3D(0, 0, m_modelDefinition.GetHoleHeight()));

                // If the cylinder is not valid, the body stays uncut, but the disk below is still
                // added.
                if (m_shapeManager.IsValid(cyl))
                {
                    body = m_shapeManager.CreateBoolShape(body, cyl, BooleanOperation.CUT);
                }

                // White disk lying 0.001 above the pit floor, placed with the same globalTrsf as
                // the body.
                Point3D pBaseInner = new Point3D(markToLeft, m_modelDefinition.BodyLength - markToTop, m_modelDefinition.Height - m_modelDefinition.GetHoleHeight() + 0.001);
                OCCShape circleInner = m_shapeManager.CreateCircle(pBaseInner, m_modelDefinition.GetHoleRadius(), new Vec3D(0, 0, 1));
                OCCShape faceInner = m_shapeManager.CreateFace(circleInner);
                if (m_document.AddShape(faceInner))
                {
                    m_document.SetShapeColor(faceInner, 1, 1, 1);
                    m_document.AddShape(assembly, faceInner, globalTrsf);
                }
            }

            m_document.AddShape(body, "Body", 0.2, 0.2, 0.2);
            m_document.AddShape(assembly, body, globalTrsf);
        }

        private void CreatePins()
        {
            // The 0.001 floor keeps the pad and lead prisms from having zero height when the
            // package has no standoff.
            double standoffHeight = 0.001;
            if (m_modelDefinition.StandoffHeight > 0)
            {
                standoffHeight = m_modelDefinition.StandoffHeight;
            }

            // The pad is a rectangle with its top-left corner cut by 0.35; for a 2 by 2 pad the
            // cut runs from (0.35, 2) to (0, 1.65). A pad with either side not above 0.35 is
            // skipped.
            double thermalCtrlH = 0.35;
            if (m_modelDefinition.ThermalLength > thermalCtrlH && m_modelDefinition.ThermalWidth > thermalCtrlH)
            {
                PointList thermalPoints = new PointList();
                thermalPoints.Add(new Point3D(0, 0, 0));
                thermalPoints.Add(new Point3D(m_modelDefinition.ThermalWidth, 0, 0));
                thermalPoints.Add(new Point3D(m_modelDefinition.ThermalWidth, m_modelDefinition.ThermalLength, 0));
                thermalPoints.Add(new Point3D(thermalCtrlH, m_modelDefinition.ThermalLength, 0));
                thermalPoints.Add(new Point3D(0, m_modelDefinition.ThermalLength - thermalCtrlH, 0));
                OCCShape thermalFace = m_shapeManager.CreateFace(thermalPoints);
                thermalFace = m_shapeManager.CreatePrism(thermalFace, new Vec3D(0, 0, standoffHeight));
                m_document.AddShape(thermalFace, "Thermal Shape", 0.8, 0.8, 0.8);
                Transform tTrsf = new Transform();

                // The pad is centred on its own rather than through globalTrsf; with no standoff
                // it is moved 0.001 down, so it spans z from -0.001 to 0.
                if (m_modelDefinition.StandoffHeight > 0)
                {
                    tTrsf.SetTranslate(new Vec3D(-m_modelDefinition.ThermalWidth / 2, -m_modelDefinition.ThermalLength / 2, 0));
                }
                else
                {
                    tTrsf.SetTranslate(new Vec3D(-m_modelDefinition.ThermalWidth / 2, -m_modelDefinition.ThermalLength / 2, -standoffHeight));
                }

                m_document.AddShape(assembly, thermalFace, tTrsf);
            }

            // There are no leads only when both row counts are zero; a zero in just one of them
            // empties only that row.
            if (m_modelDefinition.PinCountE == 0 && m_modelDefinition.PinCountD == 0)
                return;

            // Flat part of the lead: a (LeadLength + standoff) by LeadWidth face, shifted
            // standoffHeight toward -x and extruded standoffHeight up.
            OCCShape boxFace1 = CreateRetangleFace(m_modelDefinition.LeadLength + standoffHeight, m_modelDefinition.LeadWidth);
            if (m_shapeManager.IsValid(boxFace1))
            {
                Transform b1Trsf = new Transform();
                b1Trsf.SetTranslate(new Vec3D(-standoffHeight, 0, 0));
                m_shapeManager.TransformShape(boxFace1, b1Trsf);
                boxFace1 = m_shapeManager.CreatePrism(boxFace1, new Vec3D(0, 0, standoffHeight));
            }

            OCCShape boxFace2 = CreateRetangleFace(m_modelDefinition.PinHeight, m_modelDefinition.LeadWidth);
            if (m_shapeManager.IsValid(boxFace2))
            {
                Transform b2Trsf = new Transform();
                // A 270° turn about Y maps x to z (x' = -z, z' = x), so this face stands upright,
                // PinHeight tall, and is then thickened standoffHeight toward -x.
                b2Trsf.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 1, 0), Math.PI * 1.5);
                m_shapeManager.TransformShape(boxFace2, b2Trsf);
                boxFace2 = m_shapeManager.CreatePrism(boxFace2, new Vec3D(-standoffHeight, 0, 0));
            }

            // The fused lead is added once and reused by every placement below.
            OCCShape pin = m_shapeManager.CreateBoolShape(boxFace1, boxFace2, BooleanOperation.FUSE);
            if (m_shapeManager.IsValid(pin))
            {
                m_document.AddShape(pin);
                m_document.SetShapeName(pin, "Pin Shape");
                m_document.SetShapeColor(pin, 0.8, 0.8, 0.8);
                // y = overhang + PitchD × index - LeadWidth / 2; for example, overhang 0.25,
                // PitchD 0.5 and LeadWidth 0.25 give y = 1.125 at index 2.
                double overhang = getEndOverhang(m_modelDefinition.BodyLength, m_modelDefinition.PitchD, m_modelDefinition.LeadWidth, m_modelDefinition.PinCountD);
                for (int index = 0; index < m_modelDefinition.PinCountD; index++)
                {
                    Transform tEnd = new Transform();
                    tEnd.Multiply(globalTrsf);
                    Transform t = new Transform();
                    double y = overhang + m_modelDefinition.PitchD * index - m_modelDefinition.LeadWidth / 2;
                    t.SetTranslate(new Vec3D(0, y, 0));
                    tEnd.Multiply(t);
                    m_document.AddShape(assembly, pin, tEnd);

                    //other end
                    Transform tOtherEnd = new Transform();
                    // The π turn about z comes after globalTrsf has centred the lead, so the lead
                    // lands on the opposite body side at the mirrored position.
                    tOtherEnd.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
                    tOtherEnd.Multiply(globalTrsf);
                    tOtherEnd.Multiply(t);
                    m_document.AddShape(assembly, pin, tOtherEnd);
                }

                overhang = getEndOverhang(m_modelDefinition.BodyWidth, m_modelDefinition.PitchE, m_modelDefinition.LeadWidth, m_modelDefinition.PinCountE);
                for (int index = 0; index < m_modelDefinition.PinCountE; index++)
                {
                    Transform tEnd = new Transform();
                    tEnd.Multiply(globalTrsf);
                    Transform t = new Transform();
                    // E leads are first turned 90° about z (tr), which flips the direction of
                    // their width, so here LeadWidth / 2 is added where the D rows subtract it.
                    double x = overhang + m_modelDefinition.PitchE * index + m_modelDefinition.LeadWidth / 2;
                    t.SetTranslate(new Vec3D(x, 0, 0));
                    tEnd.Multiply(t);
                    Transform tr = new Transform();
                    tr.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI / 2);
                    tEnd.Multiply(tr);
                    m_document.AddShape(assembly, pin, tEnd);

                    //other end
                    Transform tOtherEnd = new Transform();
                    // The same π turn after centring places the paired E lead on the far side.
                    tOtherEnd.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
                    tOtherEnd.Multiply(globalTrsf);
                    tOtherEnd.Multiply(t);
                    tOtherEnd.Multiply(tr);
                    m_document.AddShape(assembly, pin, tOtherEnd);
                }
            }
        }
    }
}
