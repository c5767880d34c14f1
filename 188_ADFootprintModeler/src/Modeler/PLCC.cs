/*
 * Reads PLCC package dimensions from a parameter string into ModelDefinition_PLCC, then
 * PLCCModeler builds a moulded body with a round mark recess and up to four rows of leads, and
 * exports them as a STEP file. CreateStepModel loads the parameters, sets the shared centering
 * transform and assembly, then calls CreateBody and CreatePins. Both read m_modelDefinition and
 * place their shapes into that assembly through globalTrsf. Parts are modelled with the body's
 * lower-left corner at the origin, and globalTrsf shifts them so the body centre lands on the
 * origin. Each lead shape is added to the document once and then placed in the assembly once per
 * pin, each time with its own transform.
 */
using ADOCCWrapper;
using System;
using DXP;
using System.IO;
using System.Linq;

namespace ADFootprintModeler.Modeler
{
    /// <summary>
    /// Holds the PLCC dimensions read from the parameter string. The mark hole depth is fixed at
    /// 0.1 and its radius is BodyWidth / 16, so a body 10 wide gives a radius of 0.625.
    /// </summary>
    internal class ModelDefinition_PLCC : ModelDefinition_Base, IModelDefinition
    {
        /// <summary>
        /// LeadSpanD and LeadSpanE are overall lead-to-lead spans. CreatePins takes half their
        /// excess over BodyLength and BodyWidth as how far each lead row reaches out from the body.
        /// </summary>
        public double LeadSpanD;
        public double LeadSpanE;
        public double Height;
        public double StandoffHeight;
        public double BodyWidth;
        public double BodyLength;
        public double FilletRadius;
        public double DraftAngle;
        public double LeadWidth;
        public double LeadLength;
        public double LeadThickness;
        public double Pitch;
        /// <summary>
        /// PinCountD pins are placed along BodyLength and PinCountE pins along BodyWidth, and each
        /// count is placed twice, once on each of the two opposite sides.
        /// </summary>
        public int PinCountD;
        public int PinCountE;
        public MarkLocation PinMarkLocation;
        public double GetHoleHeight()
        {
            return 0.1;
        }

        public double GetHoleRadius()
        {
            return BodyWidth / 16;
        }

        /// <summary>
        /// Reads the values in order through short-circuit &amp;&amp;, so after the first read that
        /// returns false the remaining fields keep their previous values and the method returns
        /// false.
        /// </summary>
        public bool LoadModelParameters(string parameter)
        {
            // Loads the string into CParameterList before any GetParameterAs call reads from it.
            CParameterList.SetState(parameter);

            bool result = true;

            result = result && GetParameterAsDouble("LeadSpanD", out LeadSpanD);
            result = result && GetParameterAsDouble("LeadSpanE", out LeadSpanE);
            result = result && GetParameterAsDouble("Height", out Height);
            result = result && GetParameterAsDouble("StandoffHeight", out StandoffHeight);
            result = result && GetParameterAsDouble("BodyWidth", out BodyWidth);
            result = result && GetParameterAsDouble("bodyLength", out BodyLength);
            result = result && GetParameterAsDouble("FilletRadius", out FilletRadius);
            result = result && GetParameterAsDouble("DraftAngle", out DraftAngle);
            result = result && GetParameterAsDouble("LeadWidth", out LeadWidth);
            result = result && GetParameterAsDouble("LeadLength", out LeadLength);
            result = result && GetParameterAsDouble("LeadThickness", out LeadThickness);
            result = result && GetParameterAsDouble("Pitch", out Pitch);
            result = result && GetParameterAsInt("PinCountD", out PinCountD);
            result = result && GetParameterAsInt("PinCountE", out PinCountE);
            // markLoc stays 0 when an earlier read has already failed, so PinMarkLocation then
            // becomes (MarkLocation)0; the integer is cast to the enum directly.
            int markLoc = 0;
            result = result && GetParameterAsInt("MarkLocation", out markLoc);
            PinMarkLocation = (MarkLocation)markLoc;

            return result;
        }
    }
    internal class PLCCModeler : ModelerBase, IModeler
    {
        /// <summary>
        /// Centering shift shared by CreateBody and CreatePins. It is set in CreateStepModel, so
        /// those two methods must run after it.
        /// </summary>
        Transform globalTrsf;
        OCCShape assembly;
        ModelDefinition_PLCC m_modelDefinition;

        public PLCCModeler() : base()
        {
            m_modelDefinition = new ModelDefinition_PLCC();
        }

        /// <summary>
        /// Returns false without building anything if the parameters fail to load, and otherwise
        /// returns the export result. Example: BodyWidth 10 and BodyLength 8 give globalTrsf (-5,
        /// -4, 0), which moves the body from 0..10 by 0..8 to -5..5 by -4..4.
        /// </summary>
        public bool CreateStepModel(string parameter, string fileName)
        {
            if (!m_modelDefinition.LoadModelParameters(parameter))
                return false;

            globalTrsf = new Transform();
            globalTrsf.SetTranslate(new Vec3D(-m_modelDefinition.BodyWidth / 2, -m_modelDefinition.BodyLength / 2, 0));

            // The assembly is named after the output file name, without its directory.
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
            // Splits the body into equal top and bottom sections around a middle band as thick as
            // the leads. Example: Height 4.5, StandoffHeight 0.5 and LeadThickness 0.25 give
            // bodyHeight 4 and sections of 1.875 + 0.25 + 1.875.
            double cornerTopSectionHeight = (bodyHeight - m_modelDefinition.LeadThickness) / 2;
            double cornerBotSectionHeight = cornerTopSectionHeight;
            bodyShape = CreateSOBaseBody(m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, cornerTopSectionHeight, m_modelDefinition.LeadThickness, cornerBotSectionHeight,
                m_modelDefinition.DraftAngle, m_modelDefinition.FilletRadius);

            trsf = new Transform();
            // Lifts the body so it starts at the standoff, which puts its top at Height.
            trsf.SetTranslate(new Vec3D(0, 0, m_modelDefinition.StandoffHeight));
            m_shapeManager.TransformShape(bodyShape, trsf);

            // GetHoleHeight is always 0.1, so in practice this test depends only on BodyWidth
            // being positive.
            if (m_modelDefinition.GetHoleHeight() > 0 && m_modelDefinition.GetHoleRadius() > 0)
            {
                // The mark offsets come from CalculateMarkToLeft and CalculateMarkToTop, given
                // BodyWidth / 6 and the chosen mark location. markToTop is measured down from the
                // top edge, hence BodyLength - markToTop for Y.
                double bodySizeThird = m_modelDefinition.BodyWidth / 6;
                double markToLeft = CalculateMarkToLeft(m_modelDefinition.BodyWidth, bodySizeThird, m_modelDefinition.PinMarkLocation);
                double markToTop = CalculateMarkToTop(m_modelDefinition.BodyLength, bodySizeThird, m_modelDefinition.PinMarkLocation);

                Point3D pnt = new Point3D(markToLeft, m_modelDefinition.BodyLength - markToTop,
                    m_modelDefinition.Height - m_modelDefinition.GetHoleHeight());
                // The cylinder runs from 0.1 below the top surface up to Height, so the cut leaves
                // a shallow round pit; if the cylinder is not valid, the body stays uncut.
                OCCShape cylinderShape = m_shapeManager.CreateCylinder(pnt, m_modelDefinition.GetHoleRadius(), new Vec3D(0, 0, m_modelDefinition.GetHoleHeight()));
                if (m_shapeManager.IsValid(cylinderShape))
                {
                    bodyShape = m_shapeManager.CreateBoolShape(bodyShape, cylinderShape, BooleanOperation.Cut);
                }

                // Hole recess
                Point3D pnt1 = new Point3D(markToLeft, m_modelDefinition.BodyLength - markToTop,
                    m_modelDefinition.Height - m_modelDefinition.GetHoleHeight() + 0.001);
                // A flat white disc 0.001 above the pit floor shows the recess. It is placed in
                // the assembly whenever the document accepts the face, whether or not the cut took
                // place.
                OCCShape circleShape = m_shapeManager.CreateCircle(pnt1, m_modelDefinition.GetHoleRadius(), new Vec3D(0, 0, 1));
                OCCShape faceShape = m_shapeManager.CreateFace(circleShape);
                if (m_document.AddShape(faceShape))
                {
                    m_document.SetShapeColor(faceShape, 1, 1, 1);
                    m_document.AddShape(assembly, faceShape, globalTrsf);
                }
            }

            // The body is registered in dark grey under the name Body, then placed in the assembly
            // with the centering shift.
            m_document.AddShape(bodyShape, "Body", 0.2, 0.2, 0.2);
            m_document.AddShape(assembly, bodyShape, globalTrsf);
        }

        void CreatePins()
        {
            // How far the leads reach beyond the body on each side in X. Example: LeadSpanE 12 and
            // BodyWidth 10 give 1.
            double leadDistToSlcDE = (m_modelDefinition.LeadSpanE - m_modelDefinition.BodyWidth) / 2;
            double bodyHeight = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;
            // Height - bodyHeight / 2 equals StandoffHeight + bodyHeight / 2, the body's
            // mid-height, and half the lead thickness is added on top. With the numbers above, 2.5
            // + 0.125 = 2.625.
            double leadTopHeight = m_modelDefinition.Height - bodyHeight / 2 + m_modelDefinition.LeadThickness / 2;
            // Example: LeadLength 1.5 and LeadThickness 0.25 give (1.5 - 0.5) / 2 = 0.5.
            double leadLowerLength = (m_modelDefinition.LeadLength - (m_modelDefinition.LeadThickness * 2)) / 2;

            // Any non-positive value here skips every lead, D and E alike, and the body is
            // exported alone.
            if (leadLowerLength <= 0 || leadTopHeight <= 0 || m_modelDefinition.LeadThickness <= 0 || m_modelDefinition.LeadWidth <= 0)
                return;

            // "PitchD" Leads

            if (leadDistToSlcDE > 0)
            {
                // The lead shape is built, named and coloured once, then reused for every D-side
                // instance.
                OCCShape pinShape = CreateJPin(leadDistToSlcDE, m_modelDefinition.LeadLength, m_modelDefinition.LeadThickness, m_modelDefinition.LeadWidth,
                    m_modelDefinition.LeadWidth / 2, leadTopHeight, leadLowerLength);
                m_document.AddShape(pinShape);
                m_document.SetShapeName(pinShape, "Lead D");
                m_document.SetShapeColor(pinShape, 0.8, 0.8, 0.8);

                // Offset of the first pin along BodyLength, from getEndOverhang given Pitch,
                // LeadWidth and PinCountD; each later pin steps on by Pitch.
                double end_overhang = getEndOverhang(m_modelDefinition.BodyLength, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, m_modelDefinition.PinCountD);
                for (int i = 0; i < m_modelDefinition.PinCountD; i++)
                {
                    var trsf1 = new Transform();
                    trsf1.Multiply(globalTrsf);

                    var trsf2 = new Transform();
                    // This offset is applied along Y. Example: end_overhang 0.6, Pitch 1.27 and i
                    // = 2 give 3.14.
                    double pin_start_x = end_overhang + m_modelDefinition.Pitch * i;
                    trsf2.SetTranslate(new Vec3D(0, pin_start_x, 0));
                    trsf1.Multiply(trsf2);
                    m_document.AddShape(assembly, pinShape, trsf1);

                    var trsf3 = new Transform();
                    // The opposite-side copy adds a 180° turn about the Z axis through the origin,
                    // where the centering shift puts the body centre, so the copy lands on the far
                    // side.
                    trsf3.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
                    trsf3.Multiply(globalTrsf);
                    trsf3.Multiply(trsf2);

                    m_document.AddShape(assembly, pinShape, trsf3);
                }
            }

            // "PitchE" Leads

            double leadDistToSlcED = (m_modelDefinition.LeadSpanD - m_modelDefinition.BodyLength) / 2;
            // The same reach for the D span against BodyLength, giving how far the E-side leads
            // extend out in Y.
            if (leadDistToSlcED > 0)
            {
                // A second lead shape, with its own reach, serves every E-side instance.
                OCCShape pinShape = CreateJPin(leadDistToSlcED, m_modelDefinition.LeadLength, m_modelDefinition.LeadThickness, m_modelDefinition.LeadWidth,
                    m_modelDefinition.LeadWidth / 2, leadTopHeight, leadLowerLength);
                m_document.AddShape(pinShape);
                m_document.SetShapeName(pinShape, "Lead E");
                m_document.SetShapeColor(pinShape, 0.8, 0.8, 0.8);

                double end_overhang = getEndOverhang(m_modelDefinition.BodyWidth, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, m_modelDefinition.PinCountE);
                for (int i = 0; i < m_modelDefinition.PinCountE; i++)
                {
                    var trsf1 = new Transform();
                    trsf1.Multiply(globalTrsf);

                    var trsf2 = new Transform();
                    double pin_start_x = end_overhang + m_modelDefinition.Pitch * i;
                    // E-side pins step along X across BodyWidth.
                    trsf2.SetTranslate(new Vec3D(pin_start_x, 0, 0));
                    trsf1.Multiply(trsf2);

                    var trsf3 = new Transform();
                    // This quarter turn about Z is composed after the X offset, so it turns the
                    // lead itself before the offset moves it. trsf4 adds a further 180° turn ahead
                    // of the centering shift to place the opposite side.
                    trsf3.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI / 2);
                    trsf1.Multiply(trsf3);

                    m_document.AddShape(assembly, pinShape, trsf1);

                    var trsf4 = new Transform();
                    trsf4.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
                    trsf4.Multiply(globalTrsf);
                    trsf4.Multiply(trsf2);
                    trsf4.Multiply(trsf3);
                    m_document.AddShape(assembly, pinShape, trsf4);
                }
            }
        }
    }
}
