/*
 * Builds a J-lead small-outline package as a STEP assembly: a plain box body with a round pin-1
 * pit, then two rows of J-shaped leads, exported to the given file. Shapes are drawn from the body
 * corner at the origin and placed through globalTrsf, which centres the body. The fields set in
 * CreateStepModel must exist before CreateBody and CreatePins run.
 */
using System;
using ADOCCWrapper;

namespace ADFootprintModeler.Modeler
{
    class SOJModeler : ModelerBase, IModeler
    {
        private Transform globalTrsf;
        private OCCShape assembly;
        private ModelDefinition_SOJ m_modelDefinition;
        
        public SOJModeler()
        {
            m_modelDefinition = new ModelDefinition_SOJ();
        }

        public bool CreateStepModel(string parameter, string fileName)
        {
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
            double bodyHeight = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;

            OCCShape body = m_shapeManager.CreateBox(m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, bodyHeight);
            
            // Lifting the box by StandoffHeight puts its top at Height, which is the height the
            // pit cylinder below is measured from.
            Transform t = new Transform();
            t.SetTranslate(new Vec3D(0, 0, m_modelDefinition.StandoffHeight));
            m_shapeManager.TransformShape(body, t);
            
            if (m_modelDefinition.GetHoleHeight() > 0 && m_modelDefinition.GetHoleRadius() > 0)
            {
                // The pit centre sits GetHoleToLeft from the left edge and GetHoleToTop below the
                // far y edge, and the pit reaches GetHoleHeight down from the top.
                Point3D pBase = new Point3D(m_modelDefinition.GetHoleToLeft(),
                    m_modelDefinition.BodyLength - m_modelDefinition.GetHoleToTop(),
                    m_modelDefinition.Height - m_modelDefinition.GetHoleHeight());
                OCCShape cyl = m_shapeManager.CreateCylinder(pBase, m_modelDefinition.GetHoleRadius(), new Vec3D(0, 0, m_modelDefinition.GetHoleHeight()));

                if (m_shapeManager.IsValid(cyl))
                {
                    body = m_shapeManager.CreateBoolShape(body, cyl, BooleanOperation.CUT);
                }

                // White disk 0.001 above the pit floor, added even when the cut was skipped.
                Point3D pBaseInner = new Point3D(m_modelDefinition.GetHoleToLeft(),
                    m_modelDefinition.BodyLength - m_modelDefinition.GetHoleToTop(),
                    m_modelDefinition.Height - m_modelDefinition.GetHoleHeight() + 0.001);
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
            // lengthOut is how far each lead reaches past the body side: LeadSpan 3.4 and
            // BodyWidth 2.6 give 0.4. jH is the mid-body height plus half the lead thickness:
            // Height 3.5, StandoffHeight 0.1 and LeadThickness 0.2 give 1.9.
            double lengthOut = (m_modelDefinition.LeadSpan - m_modelDefinition.BodyWidth) / 2;
            double lightH = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;
            double jH = m_modelDefinition.Height - lightH / 2 + m_modelDefinition.LeadThickness / 2;
            double lenInner = (m_modelDefinition.LeadLength - m_modelDefinition.LeadThickness * 2) / 2;
            // Any non-positive size leaves the package with no leads, but the body is still
            // exported.
            if (lenInner <= 0 || jH <= 0 || m_modelDefinition.LeadThickness <= 0 || m_modelDefinition.LeadWidth <= 0 || lengthOut <= 0)
                return;

            OCCShape pin = CreateJPin(lengthOut, m_modelDefinition.LeadLength,
                m_modelDefinition.LeadThickness, m_modelDefinition.LeadWidth,
                0, jH, lenInner);
            m_document.AddShape(pin);
            m_document.SetShapeName(pin, "Lead");
            m_document.SetShapeColor(pin, 0.8, 0.8, 0.8);
            // Integer division puts the extra lead of an odd count in the first row: 27 pins give
            // 14 on the left and 13 on the right.
            int pinSide = m_modelDefinition.PinCount / 2, pinCount1 = m_modelDefinition.PinCount - pinSide;
            // Each row gets its own overhang from its own count, both measured along BodyLength.
            double overhang = getEndOverhang(m_modelDefinition.BodyLength, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, pinCount1);
            for (int index = 0; index < pinCount1; index++)
            {
                Transform tEnd = new Transform();
                tEnd.Multiply(globalTrsf);
                Transform t = new Transform();
                double y = overhang + m_modelDefinition.Pitch * index;
                t.SetTranslate(new Vec3D(0, y, 0));
                tEnd.Multiply(t);
                m_document.AddShape(assembly, pin, tEnd);
            }

            overhang = getEndOverhang(m_modelDefinition.BodyLength, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, pinSide);
            for (int index = 0; index < pinSide; index++)
            {
                Transform tEnd = new Transform();
                tEnd.Multiply(globalTrsf);
                Transform t = new Transform();
                double y = overhang + m_modelDefinition.Pitch * index;
                // The right row is turned π about the lead's own origin before the move to x =
                // BodyWidth, so its leads point the opposite way while keeping the same ascending
                // y positions.
                t.SetTranslate(new Vec3D(m_modelDefinition.BodyWidth, y, 0));
                tEnd.Multiply(t);
                Transform tr = new Transform();
                tr.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
                tEnd.Multiply(tr);
                m_document.AddShape(assembly, pin, tEnd);
            }
        }
    }
}
