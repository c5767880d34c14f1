/*
 * Builds a flat-lead small-outline package as a STEP assembly: a drafted body from the shared
 * base-body helper, one flat lead at each end and a marker, all placed through globalTrsf, which
 * centres the body on the origin. CreateBody must run before CreateMarker because it sets
 * draftedSize, which the marker call uses.
 */
using System;
using ADOCCWrapper;

namespace ADFootprintModeler.Modeler
{
    class SODFLModeler : ModelerBase, IModeler
    {
        private Transform globalTrsf;
        private OCCShape assembly;
        private ModelDefinition_SODFL m_modelDefinition;
        private double draftedSize;

        public SODFLModeler()
        {
            m_modelDefinition = new ModelDefinition_SODFL();
            draftedSize = 0;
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

            CreateMarker(assembly, globalTrsf, m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, m_modelDefinition.Height, draftedSize, 1);

            return m_document.ExportToStep(fileName);
        }

        private void CreateBody()
        {
            double totalH = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;
            double bodyW = m_modelDefinition.BodyWidth;
            double bodyL = m_modelDefinition.BodyLength;
            double topH;
            // The lower body section is as tall as the lead, and the rest of the height above the
            // standoff goes to the upper section.
            double bottomH = m_modelDefinition.LeadThickness;
            topH = totalH - bottomH;

            double draftAngle = 0;
            // The 6° angle is given in radians; draftedSize = topH × sin 6°, so topH 1.0 gives
            // about 0.105.
            double angle = Math.PI * 6 / 180;
            double chamferSideLen = 0.05;

            draftedSize = topH * Math.Sin(angle);

            //Body
            OCCShape body = CreateSOBaseBody(bodyW, bodyL, topH, bottomH, draftAngle, angle, chamferSideLen);

            Transform t = new Transform();
            t.SetTranslate(new Vec3D(0, 0, m_modelDefinition.StandoffHeight));
            t.Multiply(globalTrsf);

            m_document.AddShape(body, "Body", 0.2, 0.2, 0.2);
            m_document.AddShape(assembly, body, t);
        }

        private void CreatePins()
        {
            OCCShape pin = m_shapeManager.CreateBox(m_modelDefinition.LeadLength, m_modelDefinition.LeadWidth, m_modelDefinition.LeadThickness);
            m_document.AddShape(pin, "lead", 0.8, 0.8, 0.8);
            Transform tEnd = new Transform();
            // x = (BodyWidth - LeadSpan) / 2 starts the lead outside the left edge, so after
            // centring its outer end sits at -LeadSpan / 2 (LeadSpan 3.5 gives -1.75); y centres
            // the lead along the body length.
            tEnd.SetTranslate(new Vec3D((m_modelDefinition.BodyWidth - m_modelDefinition.LeadSpan) / 2, (m_modelDefinition.BodyLength - m_modelDefinition.LeadWidth) / 2, 0));
            tEnd.Multiply(globalTrsf);
            m_document.AddShape(assembly, pin, tEnd);

            Transform tOhterEnd = new Transform();
            // Turning the placed lead by π about z puts the second lead's outer end at +LeadSpan /
            // 2.
            tOhterEnd.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
            tOhterEnd.Multiply(tEnd);
            m_document.AddShape(assembly, pin, tOhterEnd);
        }
    }
}
