/*
 * Builds a small-outline flat-lead package and exports it to STEP. Parameters are loaded first and
 * a global translation is set up. The moulded body then gets an optional recessed pin-one mark,
 * and leads are added into an assembly named after the output file. CreateBody and CreatePins
 * depend on globalTrsf and assembly, so they only work after CreateStepModel has loaded parameters
 * and set both. A single lead box is placed several times through per-pin transforms.
 */
using System;
using System.IO;
using ADOCCWrapper;
using static ADFootprintModeler.ParameterConstants;

namespace ADFootprintModeler.Modeler
{
    internal class SOTFLModeler : ModelerBase, IModeler
    {
        /// <summary>
        /// Shifts by half the body width and length in negative x and y, so shapes built from the
        /// origin come out centred; it is rebuilt on every CreateStepModel call.
        /// </summary>
        private Transform globalTrsf;
        private OCCShape assembly;

        private ModelDefinition_SOTFL m_modelDefinition;

        public SOTFLModeler()
        {
            m_modelDefinition = new ModelDefinition_SOTFL();
        }

        //============================== Public methods ==============================
        // Description: Creates 3D step model.
        // Parameters : parameter - Model parameters.
        //                fileName - Path of required STEP file name.
        // Return	  : bool - True if model is successfully generated and saved to STEP model else returns false.
        public bool CreateStepModel(string parameter, string fileName)
        {
            if (!m_modelDefinition.LoadModelParameters(parameter))
                return false;

            globalTrsf = new ADOCCWrapper.Transform();
            globalTrsf.SetTranslate(new Vec3D(-m_modelDefinition.BodyWidth / 2, -m_modelDefinition.BodyLength / 2, 0));
            assembly = m_document.CreateAssembly(Path.GetFileName(fileName));

            CreateBody();
            CreatePins();
            return m_document.ExportToStep(fileName);
        }

        // Description: Create body
        // Parameters : None
        // Return	  : void
        private void CreateBody()
        {
            // Only the part above the standoff gap is modelled, then lifted by StandoffHeight;
            // e.g. Height 1.1 and standoff 0.1 give a body 1.0 tall spanning z 0.1 to 1.1.
            double height = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;
            double w = m_modelDefinition.BodyWidth;      // Width
            double l = m_modelDefinition.BodyLength;    // Length
            double h = height;                      // Height
            double r = 0;                           // Radius of blending fillet
            double m = 0;                           // Upper disengagement
            double teta = Math.PI / 30;             // Slope of the upper fillet
            double phi = 0.02;                        // Small chamfer at base (Non-polarized)

            // Create Body
            var body = CreateSOBaseBody(w, l, h, m, r, teta, phi);
            var trsf = new Transform();
            trsf.SetTranslate(new Vec3D(0, 0, m_modelDefinition.StandoffHeight));
            m_shapeManager.TransformShape(body, trsf);

            // The pin-one mark is made only when both hole height and hole radius are positive.
            if (m_modelDefinition.GetHoleHeight() > 0 && m_modelDefinition.GetHoleRadius() > 0)
            {
                double offSetX = m_modelDefinition.BodyWidth / 6;
                double markLocationLeft = CalculateMarkToLeft(m_modelDefinition.BodyWidth, offSetX, m_modelDefinition.PinMarkLocation);
                double markLocationTop = CalculateMarkToTop(m_modelDefinition.BodyLength, offSetX, m_modelDefinition.PinMarkLocation);

                // The cylinder starts at Height minus hole height and rises by the hole height, so
                // it ends at the body top; with Height 1.1 and hole height 0.1 it fills z 1.0 to
                // 1.1, and the cut leaves a recess.
                Point3D memberLoc = new Point3D(markLocationLeft, (m_modelDefinition.BodyLength - markLocationTop),
                                             (m_modelDefinition.Height - m_modelDefinition.GetHoleHeight()));
                var cone = m_shapeManager.CreateCylinder(memberLoc, m_modelDefinition.GetHoleRadius(),
                                                         new Vec3D(0, 0, m_modelDefinition.GetHoleHeight()));

                // If the cylinder is invalid the body stays uncut, but the disc below is still
                // added.
                if (m_shapeManager.IsValid(cone))
                {
                    body = m_shapeManager.CreateBoolShape(body, cone, ADOCCWrapper.BooleanOperation.eCut);
                }

                // The disc sits 0.001 above the hole floor so that it stays a separate face rather
                // than lying on the cut surface.
                Point3D point = new Point3D(markLocationLeft, (m_modelDefinition.BodyLength - markLocationTop),
                                            (m_modelDefinition.Height - m_modelDefinition.GetHoleHeight() + 0.001));
                var circleshape = m_shapeManager.CreateCircle(point,
                                      m_modelDefinition.GetHoleRadius(), new Vec3D(0, 0, 1));
                var faceshape = m_shapeManager.CreateFace(circleshape);
                if (m_document.AddShape(faceshape))
                {
                    m_document.SetShapeColor(faceshape, 1, 1, 1);
                    m_document.AddShape(assembly, faceshape, globalTrsf);
                }
            }

            m_document.AddShape(body, "Body", 0.2, 0.2, 0.2);
            m_document.AddShape(assembly, body, globalTrsf);
        }

        // Description: Create Pins
        // Parameters : None
        // Return	  : void
        private void CreatePins()
        {
            // Only 3, 5 and 6 pins are laid out; any other count adds no leads, but the body is
            // still exported.
            if (m_modelDefinition.PinCount != 3 && m_modelDefinition.PinCount != 5 && m_modelDefinition.PinCount != 6)
                return;

            var lead = m_shapeManager.CreateBox(m_modelDefinition.LeadLength, m_modelDefinition.LeadWidth, m_modelDefinition.LeadThickness);
            m_document.AddShape(lead, "lead", 0.8, 0.8, 0.8);

            var offset = getEndOverhang(m_modelDefinition.BodyLength, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, 3);

            for (int q = 0; q < 3; q++)
            {
                var leadTrsf = new Transform();
                // x is (BodyWidth - LeadSpan)/2, which the global shift turns into -LeadSpan/2;
                // e.g. BodyWidth 1.6 and LeadSpan 2.8 give -0.6, then -1.4. Subtracting half the
                // lead width centres each lead on its pitch position.
                leadTrsf.SetTranslate(new Vec3D((m_modelDefinition.BodyWidth - m_modelDefinition.LeadSpan) / 2, offset + m_modelDefinition.Pitch * q - m_modelDefinition.LeadWidth / 2.0, 0));
                leadTrsf.Multiply(globalTrsf);

                // First side: every position except the middle one of a 3-pin part.
                if (m_modelDefinition.PinCount != 3 || q != 1)
                    m_document.AddShape(assembly, lead, leadTrsf);

                // The opposite side gets all three leads for 6 pins, the outer two for 5, and only
                // the middle one for 3, giving 3+3, 3+2 and 2+1 leads.
                if (m_modelDefinition.PinCount == 6 || (m_modelDefinition.PinCount == 5 && q != 1) || (m_modelDefinition.PinCount == 3 && q == 1))
                {
                    Transform tempTrsf2 = new Transform();
                    // A half turn about z through the origin, which is the body centre after the
                    // global shift, is composed with the lead placement to set the copy on the
                    // opposite side.
                    tempTrsf2.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
                    tempTrsf2.Multiply(leadTrsf);
                    m_document.AddShape(assembly, lead, tempTrsf2);
                }
            }
        }
    }
}
