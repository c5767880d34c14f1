/*
 * SONModeler builds a STEP model of a box-bodied package with a round mark recess, an optional
 * thermal pad, and flat leads with upright ends on two opposite sides, taking its dimensions from
 * ModelDefinition_SON. CreateStepModel loads the parameters, sets the shared centering transform
 * and assembly, then calls CreateBody and CreatePins, which add every shape to that assembly. The
 * body and leads are built from the body's lower-left corner at the origin and shifted by
 * globalTrsf, while the pad is centred with its own shift. PinCount is split between the left and
 * right sides, and the right side gets the smaller half when the count is odd.
 */
using ADOCCWrapper;
using System;
using DXP;
using System.IO;
using System.Linq;

namespace ADFootprintModeler.Modeler
{
    internal class SONModeler : ModelerBase, IModeler
    {
        Transform globalTrsf;
        OCCShape assembly;
        ModelDefinition_SON m_modelDefinition;

        public SONModeler() : base()
        {
            // The document, shape manager and definition are created once here and reused by each
            // CreateStepModel call.
            m_document = new OCCDocument();
            m_shapeManager = new ShapeManager();
            m_modelDefinition = new ModelDefinition_SON();
        }

        /// <summary>
        /// Returns false before building anything when the parameters fail to load, and otherwise
        /// returns the export result. globalTrsf and assembly must be set before the builders run.
        /// </summary>
        public bool CreateStepModel(string parameter, string fileName)
        {
            if (!m_modelDefinition.LoadModelParameters(parameter))
                return false;

            globalTrsf = new Transform();
            globalTrsf.SetTranslate(new Vec3D(-m_modelDefinition.BodyWidth / 2, -m_modelDefinition.BodyLength / 2, 0));

            assembly = m_document.CreateAssembly(Path.GetFileName(fileName));

            CreateBody();
            CreatePins();

            return m_document.ExportToStep(fileName);
        }

        void CreateBody()
        {
            OCCShape bodyShape;
            Transform trsf;

            double bodyHeight = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;
            // A plain box as tall as the height above the standoff, lifted onto the standoff next.
            bodyShape = m_shapeManager.CreateBox(m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, bodyHeight);

            trsf = new Transform();
            trsf.SetTranslate(new Vec3D(0, 0, m_modelDefinition.StandoffHeight));
            m_shapeManager.TransformShape(bodyShape, trsf);

            if (m_modelDefinition.GetHoleHeight() > 0 && m_modelDefinition.GetHoleRadius() > 0)
            {
                // The hole position comes from GetHoleToLeft and GetHoleToTop, the latter measured
                // down from the top edge. The pit reaches from GetHoleHeight below Height up to
                // Height.
                Point3D pnt = new Point3D(m_modelDefinition.GetHoleToLeft(), m_modelDefinition.BodyLength - m_modelDefinition.GetHoleToTop(),
                    m_modelDefinition.Height - m_modelDefinition.GetHoleHeight());
                OCCShape cylinderShape = m_shapeManager.CreateCylinder(pnt, m_modelDefinition.GetHoleRadius(), new Vec3D(0, 0, m_modelDefinition.GetHoleHeight()));
                if (m_shapeManager.IsValid(cylinderShape))
                {
                    bodyShape = m_shapeManager.CreateBoolShape(bodyShape, cylinderShape, BooleanOperation.eCut);
                }

                // Hole recess
                Point3D pnt1 = new Point3D(m_modelDefinition.GetHoleToLeft(), m_modelDefinition.BodyLength - m_modelDefinition.GetHoleToTop(),
                    m_modelDefinition.Height - m_modelDefinition.GetHoleHeight() + 0.001);
                // A white disc 0.001 above the pit floor shows the recess. It is added whenever
                // the document accepts it, even without a cut.
                OCCShape circleShape = m_shapeManager.CreateCircle(pnt1, m_modelDefinition.GetHoleRadius(), new Vec3D(0, 0, 1));
                OCCShape faceShape = m_shapeManager.CreateFace(circleShape);
                if (m_document.AddShape(faceShape))
                {
                    m_document.SetShapeColor(faceShape, 1, 1, 1);
                    m_document.AddShape(assembly, faceShape, globalTrsf);
                }
            }

            m_document.AddShape(bodyShape, "Body", 0.2, 0.2, 0.2);
            m_document.AddShape(assembly, bodyShape, globalTrsf);
        }

        void CreatePins()
        {
            OCCShape pinShape;
            Transform trsf;

            // Thickness shared by the pad and leads: the standoff when it is positive, otherwise
            // 0.001.
            double oneSmallNumber = 0.001;
            if (m_modelDefinition.StandoffHeight > 0)
                oneSmallNumber = m_modelDefinition.StandoffHeight;

            double partLengt = 0.35;
            // The same pad as in the PQFN modeler: a five-point outline with a 0.35 corner cut,
            // drawn only when both sides exceed 0.35.
            if (m_modelDefinition.ThermalLength > partLengt && m_modelDefinition.ThermalWidth > partLengt)
            {
                // Create thermal shape
                PointList pntList = new PointList();
                pntList.Add(new Point3D(0, 0, 0));
                pntList.Add(new Point3D(m_modelDefinition.ThermalWidth, 0, 0));
                pntList.Add(new Point3D(m_modelDefinition.ThermalWidth, m_modelDefinition.ThermalLength, 0));
                pntList.Add(new Point3D(partLengt, m_modelDefinition.ThermalLength, 0));
                pntList.Add(new Point3D(0, m_modelDefinition.ThermalLength - partLengt, 0));
                var thermalShape = m_shapeManager.CreateFace(pntList);
                thermalShape = m_shapeManager.CreatePrism(thermalShape, new Vec3D(0, 0, oneSmallNumber));
                m_document.AddShape(thermalShape, "Thermal Shape", 0.8, 0.8, 0.8);

                trsf = new Transform();
                // The pad is centred by its own half sizes; with no standoff it is lowered to span
                // -oneSmallNumber..0.
                if (m_modelDefinition.StandoffHeight > 0)
                    trsf.SetTranslate(new Vec3D(-m_modelDefinition.ThermalWidth / 2, -m_modelDefinition.ThermalLength / 2, 0));
                else
                    trsf.SetTranslate(new Vec3D(-m_modelDefinition.ThermalWidth / 2, -m_modelDefinition.ThermalLength / 2, -oneSmallNumber));
                m_document.AddShape(assembly, thermalShape, trsf);
            }

            // With PinCount 0 only the body and pad are exported.
            if (m_modelDefinition.PinCount == 0)
                return;

            // leads
            var boxShape = CreateRetangleFace(m_modelDefinition.LeadLength + oneSmallNumber, m_modelDefinition.LeadWidth);
            // The lead is lengthened by oneSmallNumber and slid back by the same amount along -X,
            // so its start overlaps the upright part built next, then it is extruded up to the
            // shared thickness.
            if (m_shapeManager.IsValid(boxShape))
            {
                trsf = new Transform();
                trsf.SetTranslate(new Vec3D(-oneSmallNumber, 0, 0));
                m_shapeManager.TransformShape(boxShape, trsf);
                boxShape = m_shapeManager.CreatePrism(boxShape, new Vec3D(0, 0, oneSmallNumber));
            }

            var cylinderShape = CreateRetangleFace(m_modelDefinition.PinHeight, m_modelDefinition.LeadWidth);
            if (m_shapeManager.IsValid(cylinderShape))
            {
                trsf = new Transform();
                // A 270° turn about Y carries the face's X direction onto +Z, so its PinHeight
                // side stands upright. Extruding by -oneSmallNumber in X then gives it the lead's
                // thickness.
                trsf.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 1, 0), Math.PI / 2 * 3);
                m_shapeManager.TransformShape(cylinderShape, trsf);

                cylinderShape = m_shapeManager.CreatePrism(cylinderShape, new Vec3D(-oneSmallNumber, 0, 0));
            }

            // If the union is not valid, no leads are placed.
            pinShape = m_shapeManager.CreateBoolShape(boxShape, cylinderShape, BooleanOperation.Union);
            if (m_shapeManager.IsValid(pinShape))
            {
                m_document.AddShape(pinShape);
                m_document.SetShapeName(pinShape, "Pin Shape");
                m_document.SetShapeColor(pinShape, 0.8, 0.8, 0.8);

                // Example: PinCount 7 gives firstCount 3 on the right side and secondCount 4 on
                // the left.
                int firstCount = m_modelDefinition.PinCount / 2;
                int secondCount = m_modelDefinition.PinCount - firstCount;

                // Each side gets its own end_overhang, computed for that side's own pin count.
                double end_overhang = getEndOverhang(m_modelDefinition.BodyLength, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, secondCount);
                for (int i = 0; i < secondCount; i++)
                {
                    var trsf1 = new Transform();
                    trsf1.Multiply(globalTrsf);

                    var trsf2 = new Transform();
                    // Subtracts half the lead width on the left side; the right-side loop adds it
                    // because its 180° turn flips the direction of the width.
                    double pin_start_y = end_overhang + m_modelDefinition.Pitch * i - m_modelDefinition.LeadWidth / 2;
                    trsf2.SetTranslate(new Vec3D(0, pin_start_y, 0));
                    trsf1.Multiply(trsf2);

                    m_document.AddShape(assembly, pinShape, trsf1);
                }

                end_overhang = getEndOverhang(m_modelDefinition.BodyLength, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, firstCount);
                for (int i = 0; i < firstCount; i++)
                {
                    var trsf1 = new Transform();
                    trsf1.Multiply(globalTrsf);

                    var trsf2 = new Transform();
                    double pin_start_y = end_overhang + m_modelDefinition.Pitch * i + m_modelDefinition.LeadWidth / 2;
                    // Right-side leads are offset to x = BodyWidth and turned 180° about Z before
                    // that offset is applied, so they mirror the left-side leads.
                    trsf2.SetTranslate(new Vec3D(m_modelDefinition.BodyWidth, pin_start_y, 0));
                    trsf1.Multiply(trsf2);

                    var trsf3 = new Transform();
                    trsf3.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
                    trsf1.Multiply(trsf3);

                    m_document.AddShape(assembly, pinShape, trsf1);
                }

            }
        }
    }
}
