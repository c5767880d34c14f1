/*
 * Builds a STEP model of a dual in-line package: a base body with a pin-one hole and mark, and two
 * rows of bent leads facing each other. CreateStepModel loads the parameters, creates a fresh
 * global transform that centres the body, and creates the assembly. It then calls CreateBody and
 * CreatePins, which both place their shapes through that transform and assembly, and exports the
 * file. Lead shapes are registered once and added twice at each position: once as placed, and once
 * turned by π about Z for the opposite row.
 */
using DXP;
using System;
using System.IO;
using System.Linq;

namespace ADFootprintModeler.Modeler
{
    internal class DIPModeler : ModelerBase, IModeler
    {
        private ADOCCWrapper.Transform globalTrsf;
        private ADOCCWrapper.OCCShape assembly;
        private ModelDefinition_DIP m_modelDefinition;
        public DIPModeler()
        {
            m_modelDefinition = new ModelDefinition_DIP();
        }
        public bool CreateStepModel(string parameter, string fileName)
        {
            if (!m_modelDefinition.LoadModelParameters(parameter)) return false;

            // set up the global transform
            this.globalTrsf = new ADOCCWrapper.Transform();
            // Move center to Origin footprint
            this.globalTrsf.SetTranslate(new ADOCCWrapper.Vec3D(-m_modelDefinition.BodyWidth / 2.0, -m_modelDefinition.BodyLength / 2.0, 0.0));

            // create the main assembly
            this.assembly = m_document.CreateAssembly(Path.GetFileName(fileName));

            // create body
            CreateBody();

            // create pins
            CreatePins();
            return m_document.ExportToStep(fileName);
        }
        private void CreateBody()
        {
            // The body height is split so that the middle value equals the lead thickness and the
            // two outer values share the rest; e.g. Height 5, standoff 0.5 and thickness 0.25 give
            // h 4.5 and radius1 = radius3 = 2.125.
            double h = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;
            double radius1, radius2 = m_modelDefinition.LeadThickness, radius3;
            radius1 = radius3 = (h - radius2) / 2.0;
            ADOCCWrapper.OCCShape body = CreateSOBaseBody(m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, radius1, radius2, radius3, m_modelDefinition.DraftAngle, m_modelDefinition.FilletRadius);
            ADOCCWrapper.Transform trsf = new ADOCCWrapper.Transform();
            trsf.SetTranslate(new ADOCCWrapper.Vec3D(0, 0, m_modelDefinition.StandoffHeight));
            m_shapeManager.TransformShape(body, trsf);
            // GetHoleHeight is a fixed 0.1 and GetHoleRadius is BodyWidth/16, so this block runs
            // whenever BodyWidth is positive.
            if (m_modelDefinition.GetHoleHeight() > 0 &&
               m_modelDefinition.GetHoleRadius() > 0)
            {

                // make a cylinder to subtract from body
                double holeToLeft = m_modelDefinition.BodyWidth / 6.0;
                // holeToTop, from CalculateMarkToLeft, supplies the X of the hole; markToLeft,
                // from CalculateMarkToTop, is subtracted from BodyLength to give Y.
                double holeToTop = CalculateMarkToLeft(m_modelDefinition.BodyWidth, holeToLeft, m_modelDefinition.PinMarkLocation);
                double markToLeft = CalculateMarkToTop(m_modelDefinition.BodyLength, holeToLeft, m_modelDefinition.PinMarkLocation);
                // The cylinder starts 0.1 below the top and rises 0.1, so it cuts a hole 0.1 deep
                // from the top face.
                ADOCCWrapper.Point3D orgin = new ADOCCWrapper.Point3D(holeToTop, m_modelDefinition.BodyLength - markToLeft, m_modelDefinition.Height - m_modelDefinition.GetHoleHeight());
                ADOCCWrapper.OCCShape cylinder = m_shapeManager.CreateCylinder(orgin, m_modelDefinition.GetHoleRadius(), new ADOCCWrapper.Vec3D(0.0, 0.0, m_modelDefinition.GetHoleHeight()));
                // A cut is skipped when the shape manager reports the cylinder invalid, and the
                // body stays as it was.
                if (m_shapeManager.IsValid(cylinder))
                {
                    body = m_shapeManager.CreateBoolShape(body, cylinder, ADOCCWrapper.BooleanOperation.Cut);
                }
                // The second hole is centred in X and set back from the far end by
                // radius1*tan(DraftAngle), with the angle in radians; e.g. radius1 2.125 and 0.1
                // rad give about 0.213.
                orgin = new ADOCCWrapper.Point3D(m_modelDefinition.BodyWidth / 2.0, m_modelDefinition.BodyLength - (radius1 * Math.Tan(m_modelDefinition.DraftAngle)), m_modelDefinition.Height - m_modelDefinition.GetHoleHeight());
                cylinder = m_shapeManager.CreateCylinder(orgin, m_modelDefinition.GetHoleRadius(), new ADOCCWrapper.Vec3D(0.0, 0.0, m_modelDefinition.GetHoleHeight()));
                if (m_shapeManager.IsValid(cylinder))
                {
                    body = m_shapeManager.CreateBoolShape(body, cylinder, ADOCCWrapper.BooleanOperation.Cut);
                }
                // Create marker shape under column Top
                var xMark = new ADOCCWrapper.Point3D(holeToTop, m_modelDefinition.BodyLength - markToLeft, m_modelDefinition.Height - m_modelDefinition.GetHoleHeight() + 0.001);
                var xCircle = this.m_shapeManager.CreateCircle(xMark, m_modelDefinition.GetHoleRadius(), new ADOCCWrapper.Vec3D(0, 0, 1));
                var xFace = this.m_shapeManager.CreateFace(xCircle);
                if (m_document.AddShape(xFace))
                {
                    m_document.SetShapeColor(xFace, 1.0, 1.0, 1.0);
                    m_document.AddShape(assembly, xFace, globalTrsf);
                }
            }

            m_document.AddShape(body, "Body", 0.2, 0.2, 0.2);
            m_document.AddShape(assembly, body, globalTrsf);
        }

        private void CreatePins()
        {
            // Calculated distance from lead end to body
            double dblLend = (m_modelDefinition.LeadSpan - m_modelDefinition.BodyWidth) / 2.0;
            double bodyHeight = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;
            // E.g. Height 5, body height 4.5 and thickness 0.25 give 5 - 2.25 + 0.125 = 2.875.
            double leadCenterHeight = m_modelDefinition.Height - (bodyHeight / 2.0) + (m_modelDefinition.LeadThickness / 2.0);
            // Non-positive heights, thicknesses or widths add no leads, but the body is still
            // exported.
            if ((leadCenterHeight <= 0.0) || (m_modelDefinition.LeadThickness <= 0.0) || (m_modelDefinition.LeadWidth <= 0.0))
            {
                return;
            }
            // No leads are built unless the lead span exceeds the body width.
            if (dblLend > 0.0)
            {
                double leadWidth1 = m_modelDefinition.LeadWidth;
                double leadWidth2 = m_modelDefinition.LeadWidth1;
                // A missing or non-positive LeadWidth1 defaults to three times LeadWidth.
                if (leadWidth2 <= 0.0)
                {
                    leadWidth2 = leadWidth1 * 3.0;
                }
                // This is the midpoint of the two widths; e.g. 0.5 and 1.5 give 1.0 for the end
                // leads.
                double inner_LeadWidth = leadWidth2 - ((leadWidth2 - leadWidth1) / 2.0);
                ADOCCWrapper.OCCShape lowLead = CreateDIPLead(dblLend, m_modelDefinition.LeadLength, m_modelDefinition.LeadThickness, inner_LeadWidth, leadWidth1, leadCenterHeight, DIPLeadAlignment.eBottom);
                m_document.AddShape(lowLead);
                m_document.SetShapeName(lowLead, "Low Lead");
                m_document.SetShapeColor(lowLead, 0.8, 0.8, 0.8);
                ADOCCWrapper.OCCShape highLead = CreateDIPLead(dblLend, m_modelDefinition.LeadLength, m_modelDefinition.LeadThickness, inner_LeadWidth, leadWidth1, leadCenterHeight, DIPLeadAlignment.eTop);
                m_document.AddShape(highLead);
                m_document.SetShapeName(highLead, "High Lead");
                m_document.SetShapeColor(highLead, 0.8, 0.8, 0.8);
                // Integer division rounds down, so odd counts lose one pin; e.g. 15 gives 7 per
                // row.
                int pinsPerRow = (int)Math.Floor((double)(m_modelDefinition.PinCount / 2));
                ADOCCWrapper.OCCShape body = CreateDIPLead(dblLend, m_modelDefinition.LeadLength, m_modelDefinition.LeadThickness, leadWidth2, leadWidth1, leadCenterHeight, DIPLeadAlignment.eMiddle);
                // The middle lead shape is registered only when a row has inner positions, that
                // is, more than two pins.
                if (pinsPerRow > 2)
                {
                    m_document.AddShape(body);
                    m_document.SetShapeName(body, "Inner Lead");
                    m_document.SetShapeColor(body, 0.8, 0.8, 0.8);
                }
                // endOverhang is the Y of the first lead, and each following lead adds one Pitch.
                double endOverhang = getEndOverhang((m_modelDefinition.BodyLength), m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, pinsPerRow);
                for (int i = 0; i < pinsPerRow; i++)
                {
                    ADOCCWrapper.OCCShape occShape = body;
                    // With two or more pins per row, the first position takes the low lead and the
                    // last takes the high lead; a single pin per row uses the middle shape.
                    if (pinsPerRow >= 2)
                    {
                        if (i == 0)
                        {
                            occShape = lowLead;
                        }
                        else if (i == (pinsPerRow - 1))
                        {
                            occShape = highLead;
                        }
                    }
                    ADOCCWrapper.Transform transform3 = new ADOCCWrapper.Transform();
                    transform3.Multiply(globalTrsf);
                    ADOCCWrapper.Transform transform4 = new ADOCCWrapper.Transform();
                    // E.g. endOverhang 0.5 and Pitch 2.54 put the lead at i 3 at 0.5 + 7.62 =
                    // 8.12.
                    double pinOffset = endOverhang + (m_modelDefinition.Pitch * i);
                    transform4.SetTranslate(new ADOCCWrapper.Vec3D((m_modelDefinition.LeadThickness / 2.0), pinOffset, 0.0));
                    transform3.Multiply(transform4);
                    m_document.AddShape(assembly, occShape, transform3);
                    ADOCCWrapper.Transform transform5 = new ADOCCWrapper.Transform();
                    // The rotation is composed first here, ahead of the global and local shifts.
                    // The copy therefore turns about the origin, which the global shift has placed
                    // at the body centre, and lands in the opposite row.
                    transform5.SetRotate(new ADOCCWrapper.Point3D(0.0, 0.0, 0.0), new ADOCCWrapper.Vec3D(0.0, 0.0, 1.0), Math.PI);
                    transform5.Multiply(globalTrsf);
                    transform5.Multiply(transform4);
                    m_document.AddShape(assembly, occShape, transform5);
                }
            }
        }
    }
}
