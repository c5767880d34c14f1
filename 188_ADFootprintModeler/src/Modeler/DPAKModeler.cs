/*
 * Builds a STEP model of a tab package: a box body with a pin-one hole and mark, a single row of
 * leads on one side, and a tab on the other side. Listed pins get a short stub instead of a full
 * lead. CreateStepModel loads the parameters, creates the centring global transform and the
 * assembly, and then runs CreateBody, CreatePins and CreateTab. Each of these adds its shapes
 * through that same transform and assembly before the file is exported.
 */
using DXP;
using System;
using System.IO;
using System.Linq;

namespace ADFootprintModeler.Modeler
{
    internal class DPAKModeler : ModelerBase, IModeler
    {
        private ADOCCWrapper.Transform globalTrsf;
        private ADOCCWrapper.OCCShape assembly;
        private ModelDefinition_DPAK m_modelDefinition;

        public DPAKModeler()
        {
            m_modelDefinition = new ModelDefinition_DPAK();
        }
        public bool CreateStepModel(string parameter, string fileName)
        {
            if (!m_modelDefinition.LoadModelParameters(parameter)) return false;

            // set up the global transform
            this.globalTrsf = new ADOCCWrapper.Transform();
            // Move Center to origin
            this.globalTrsf.SetTranslate(new ADOCCWrapper.Vec3D(-m_modelDefinition.BodyLength / 2.0, -m_modelDefinition.BodyWidth / 2.0, 0.0));

            // create the main assembly
            this.assembly = m_document.CreateAssembly(Path.GetFileName(fileName));

            // create body
            this.CreateBody();

            // create pins
            this.CreatePins();

            // create tab
            CreateTab();
            return m_document.ExportToStep(fileName);
        }
        private void CreateBody()
        {
            double height = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;
            ADOCCWrapper.OCCShape body = m_shapeManager.CreateBox(m_modelDefinition.BodyLength, m_modelDefinition.BodyWidth, height);
            ADOCCWrapper.Transform trsf = new ADOCCWrapper.Transform();
            trsf.SetTranslate(new ADOCCWrapper.Vec3D(0, 0, m_modelDefinition.StandoffHeight));
            // lift the box by the standoff height
            this.m_shapeManager.TransformShape(body, trsf);
            // The hole depth is fixed at 0.1 and the radius is BodyWidth/16, so this block runs
            // for any positive BodyWidth.
            if (m_modelDefinition.GetHoleHeight() > 0 &&
              m_modelDefinition.GetHoleRadius() > 0)
            {
                // make a cylinder to subtract from body
                ADOCCWrapper.Point3D orgin = new ADOCCWrapper.Point3D(m_modelDefinition.GetHoleToLeft(),
                m_modelDefinition.BodyWidth - m_modelDefinition.GetHoleToTop(),
                m_modelDefinition.Height - m_modelDefinition.GetHoleHeight()
                );
                ADOCCWrapper.OCCShape cylinder = m_shapeManager.CreateCylinder(orgin, m_modelDefinition.GetHoleRadius(), new ADOCCWrapper.Vec3D(0.0, 0.0, m_modelDefinition.GetHoleHeight()));
                if (m_shapeManager.IsValid(cylinder))
                {
                    body = m_shapeManager.CreateBoolShape(body, cylinder, ADOCCWrapper.BooleanOperation.Cut);
                }
                // Create marker shape under column Top
                var xMark = new ADOCCWrapper.Point3D(m_modelDefinition.GetHoleToLeft(), m_modelDefinition.BodyWidth - m_modelDefinition.GetHoleToTop(), m_modelDefinition.Height - m_modelDefinition.GetHoleHeight() + 0.001);
                var xCircle = this.m_shapeManager.CreateCircle(xMark, m_modelDefinition.GetHoleRadius(), new ADOCCWrapper.Vec3D(0, 0, 1));
                var xFace = this.m_shapeManager.CreateFace(xCircle);
                if (m_document.AddShape(xFace))
                {
                    m_document.SetShapeColor(xFace, 1.0, 1.0, 1.0);
                    m_document.AddShape(assembly, xFace, globalTrsf);
                }
            }

            m_document.AddShape(body, "Body", 0.2, 0.2, 0.2);

            // Add shape and color to part
            m_document.AddShape(assembly, body, globalTrsf);
        }

        private void CreatePins()
        {
            // Calculated distance from lead end to body
            double dblLend = m_modelDefinition.LeadSpan - m_modelDefinition.BodyLength - m_modelDefinition.TabOverhang;
            double bodyHeight = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;
            // distance to CL of pin
            double leadCenterHeight = m_modelDefinition.Height - (bodyHeight / 2.0) + (m_modelDefinition.LeadThickness / 2.0);
            int pinCount = m_modelDefinition.PinCount;
            // One lead shape is built and registered, then reused at every position that is not
            // trimmed.
            var body = CreatePin(dblLend, m_modelDefinition.LeadLength, 0, Math.PI / 18.0, m_modelDefinition.LeadThickness, m_modelDefinition.LeadWidth, leadCenterHeight);
            m_document.AddShape(body);
            m_document.SetShapeName(body, "Lead");
            m_document.SetShapeColor(body, 0.8, 0.8, 0.8);
            char[] separator = new char[] { ',' };
            // TrimmedPins is a comma list compared as exact strings, so an entry with a space,
            // such as the " 3" in "1, 3", does not match pin 3.
            string[] trimmedPinNumbers = m_modelDefinition.TrimmedPins.Split(separator);
            var trimmedBody = this.m_shapeManager.CreateBox(-dblLend / 2.0, m_modelDefinition.LeadWidth, m_modelDefinition.LeadThickness);
            if (trimmedPinNumbers.Count() > 0)
            {
                m_document.AddShape(trimmedBody);
                m_document.SetShapeName(trimmedBody, "Trimmed Lead");
                m_document.SetShapeColor(trimmedBody, 0.8, 0.8, 0.8);
            }
            double endOverhang = getEndOverhang(m_modelDefinition.BodyWidth, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, pinCount);
            for (int i = 0; i < pinCount; i++)
            {
                // Pin numbers count down as the loop index rises: i 0 is pin pinCount, so with 3
                // pins and TrimmedPins "3" the first position gets a stub.
                if (trimmedPinNumbers.Contains(Convert.ToString((pinCount - i))))
                {
                    ADOCCWrapper.Transform transform = new ADOCCWrapper.Transform();
                    transform.Multiply(globalTrsf);
                    ADOCCWrapper.Transform transform2 = new ADOCCWrapper.Transform();
                    // The stub box starts half a lead width before the pin centre; e.g.
                    // endOverhang 1, Pitch 2.3, width 0.6 and i 1 give 3.0, so it spans 3.0..3.6
                    // around 3.3, and it rests one thickness below the lead centre height.
                    double stubOffset = endOverhang + m_modelDefinition.Pitch * i - m_modelDefinition.LeadWidth / 2.0;
                    transform2.SetTranslate(new ADOCCWrapper.Vec3D(0, stubOffset, leadCenterHeight - m_modelDefinition.LeadThickness));
                    transform.Multiply(transform2);
                    m_document.AddShape(assembly, trimmedBody, transform);
                }
                else
                {

                    ADOCCWrapper.Transform transform3 = new ADOCCWrapper.Transform();
                    transform3.Multiply(globalTrsf);
                    ADOCCWrapper.Transform transform4 = new ADOCCWrapper.Transform();
                    double pinOffset = endOverhang + (m_modelDefinition.Pitch * i);
                    transform4.SetTranslate(new ADOCCWrapper.Vec3D(0, pinOffset, 0.0));
                    transform3.Multiply(transform4);
                    ADOCCWrapper.Transform transform5 = new ADOCCWrapper.Transform();
                    transform5.SetRotate(new ADOCCWrapper.Point3D(0.0, 0.0, 0.0), new ADOCCWrapper.Vec3D(0.0, 0.0, 1.0), Math.PI);
                    // The π turn is composed last here, after the global and local shifts, which
                    // is the reverse of the order used for the mirror copy in DIPModeler.
                    transform3.Multiply(transform5);
                    m_document.AddShape(assembly, body, transform3);
                }

            }
        }


        private void CreateTab()
        {
            ADOCCWrapper.OCCShape tab = m_shapeManager.CreateBox(m_modelDefinition.TabLength, m_modelDefinition.TabWidth, m_modelDefinition.TabHeight);
            // The tab is chamfered only when the chamfer is positive and smaller than the overhang
            // past the body end.
            if ((m_modelDefinition.ChamferCorner > 0.0) && (m_modelDefinition.TabOverhang > m_modelDefinition.ChamferCorner))
            {
                ChamferRectangeShape(ref tab, m_modelDefinition.TabLength, m_modelDefinition.TabWidth, m_modelDefinition.TabHeight, m_modelDefinition.ChamferCorner, ChamferCorner.eBottomRight);
                ChamferRectangeShape(ref tab, m_modelDefinition.TabLength, m_modelDefinition.TabWidth, m_modelDefinition.TabHeight, m_modelDefinition.ChamferCorner, ChamferCorner.eTopRight);
            }
            ADOCCWrapper.Transform transform = new ADOCCWrapper.Transform();
            // E.g. BodyLength 6, TabLength 5 and TabOverhang 1 give an X of 2, so the tab spans
            // 2..7 and sticks out 1 past the body; Y centres it across the width, and Z starts it
            // at the standoff.
            transform.SetTranslate(new ADOCCWrapper.Vec3D((m_modelDefinition.BodyLength - m_modelDefinition.TabLength) + m_modelDefinition.TabOverhang, (m_modelDefinition.BodyWidth - m_modelDefinition.TabWidth) / 2.0, m_modelDefinition.StandoffHeight));
            this.m_shapeManager.TransformShape(tab, transform);
            this.m_document.AddShape(tab, "tab", 0.8, 0.8, 0.8);
            this.m_document.AddShape(this.assembly, tab, this.globalTrsf);
        }
    }
}
