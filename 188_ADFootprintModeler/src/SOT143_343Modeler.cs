/*
 * Builds a STEP model of a four-lead package with two leads on each of two opposite sides, any of
 * which can be drawn as a wider tab. CreateStepModel loads ModelDefinition_SOT143_343, sets a
 * global translation that centres the body on the origin and creates the assembly. CreateBody then
 * adds the body on the standoff, and CreatePins places two lead shapes, a normal one and a tab
 * one, by pin number. For each pin, the LargePins list decides which shape is used and which y
 * offset it gets.
 */
using System;
using System.Linq;
using DXP;

namespace ADFootprintModeler
{
    internal class SOT143_343Modeler : ModelerBase, IModeler
    {
        #region private members
        private ADOCCWrapper.Transform globalTrsf;
        private ADOCCWrapper.OCCShape assembly;
        private ModelDefinition_SOT143_343 m_modelDefinition;
        #endregion

        public SOT143_343Modeler()
        {
            m_modelDefinition = new ModelDefinition_SOT143_343();
        }

        #region IModeler implementation

        /// <summary>
        /// Returns false if the definition fails to load. Otherwise it adds the body, then the
        /// pins, and returns the export result.
        /// </summary>
        public bool CreateStepModel(string parameter, string fileName)
        {
            if (!m_modelDefinition.LoadModelParameters(parameter))
            {
                return false;
            }

            globalTrsf = new ADOCCWrapper.Transform();

            globalTrsf.SetTranslate(new ADOCCWrapper.Vec3D((-m_modelDefinition.BodyWidth / 2), (-m_modelDefinition.BodyLength / 2), 0));

            assembly = m_document.CreateAssembly(System.IO.Path.GetFileName(fileName));

            CreateBody();

            CreatePins();

            return m_document.ExportToStep(fileName);
        }
        #endregion

        #region private methods

        private void CreateBody()
        {
            // Body height above the standoff.
            double sh_h = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;

            double body_x = m_modelDefinition.BodyWidth;
            double body_y = m_modelDefinition.BodyLength;

            double radius;
            double chamferSide;

            // The same value serves as both radius and side chamfer: half the body height left
            // after the lead thickness, e.g. (1.1 - 0.15) / 2 = 0.475.
            chamferSide = radius = (sh_h - m_modelDefinition.LeadThickness) / 2;

            // Angle in radians: pi / 30 = 6 degrees.
            double chamferCorner = Math.PI / 30;

            ADOCCWrapper.OCCShape bodyShape = CreateSOBaseBody(body_x, body_y, radius, m_modelDefinition.LeadThickness, chamferSide, chamferCorner, 0.05);

            ADOCCWrapper.Transform traslationTrsf = new ADOCCWrapper.Transform();
            // Lift by the standoff, then apply the global shift to centre the body.
            traslationTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0, 0, m_modelDefinition.StandoffHeight));
            traslationTrsf.Multiply(globalTrsf);

            m_document.AddShape(bodyShape, "Body", 0.2, 0.2, 0.2);
            m_document.AddShape(assembly, bodyShape, traslationTrsf);
                        
        }

        private void CreatePins()
        {
            double leadHeight = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;
            // Lead height: Height minus half the body height plus half the lead thickness. Height
            // 1.2, StandoffHeight 0.1 and thickness 0.15 give 1.2 - 0.55 + 0.075 = 0.725.
            double pinz = m_modelDefinition.Height - leadHeight / 2 + (m_modelDefinition.LeadThickness / 2);
            // Lead reach beyond each side of the body: half the difference between LeadSpan and
            // BodyWidth.
            double pinx = (m_modelDefinition.LeadSpan - m_modelDefinition.BodyWidth) / 2;

            char[] delimiterChars = { ',' };

            // Comma-separated pin numbers such as "1,4". Contains below matches whole entries
            // exactly, so an entry written " 4", with a space, does not match pin 4.
            string[] largePins = m_modelDefinition.LargePins.Split(delimiterChars);

            //    Create pins shape
            ADOCCWrapper.OCCShape pinShape = CreatePin(pinx, m_modelDefinition.LeadLength, 0, 0, m_modelDefinition.LeadThickness, m_modelDefinition.LeadWidth, pinz);
            m_document.AddShape(pinShape, "Lead", 0.8, 0.8, 0.8);

            // Same lead but TabWidth wide, used for the pins named in LargePins.
            ADOCCWrapper.OCCShape pinTabShape = CreatePin(pinx, m_modelDefinition.LeadLength, 0, 0, m_modelDefinition.LeadThickness, m_modelDefinition.TabWidth, pinz);
            m_document.AddShape(pinTabShape, "Tab", 0.8, 0.8, 0.8);

            double y0 = getEndOverhang(m_modelDefinition.BodyLength, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, 2);

            ADOCCWrapper.Transform completeTrsf = new ADOCCWrapper.Transform();
            completeTrsf.Multiply(globalTrsf);

            ADOCCWrapper.Transform trasformationTrsf = new ADOCCWrapper.Transform();
            // The left-side pins (1 and 2) are turned by pi; the right-side pins (3 and 4) are
            // not.
            trasformationTrsf.SetRotate(new ADOCCWrapper.Point3D(0, 0, 0), new ADOCCWrapper.Vec3D(0, 0, 1), Math.PI);

            ADOCCWrapper.Transform tempTrsf;
            
            // Pin 1 sits on the left side, at y0 + Pitch as a normal lead or y0 + PitchE as a tab.
            // For Pitch 1.9 and PitchE 1.7, the tab sits 0.2 lower than the normal lead would.
            if (!largePins.Contains("1")) {
                tempTrsf = new ADOCCWrapper.Transform();
                tempTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0, (y0 + m_modelDefinition.Pitch), 0));
                completeTrsf.Multiply(tempTrsf);
                completeTrsf.Multiply(trasformationTrsf);
                
                m_document.AddShape(assembly, pinShape, completeTrsf);
            }
            else {
                tempTrsf = new ADOCCWrapper.Transform();
                tempTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0, (y0 + m_modelDefinition.PitchE), 0));
                completeTrsf.Multiply(tempTrsf);
                completeTrsf.Multiply(trasformationTrsf);

                m_document.AddShape(assembly, pinTabShape, completeTrsf);
            }

            // Each pin restarts from the global shift, because completeTrsf already holds the
            // previous pin's translation and rotation.
            completeTrsf = new ADOCCWrapper.Transform();
            completeTrsf.Multiply(globalTrsf);

            trasformationTrsf = new ADOCCWrapper.Transform();
            trasformationTrsf.SetRotate(new ADOCCWrapper.Point3D(0, 0, 0), new ADOCCWrapper.Vec3D(0, 0, 1), Math.PI);

            // Pin 2 sits on the left side, at y0 as a normal lead or y0 + Pitch - PitchE as a tab.
            // With Pitch 1.9 and PitchE 1.7 that is y0 + 0.2.
            if (!largePins.Contains("2")) {
                tempTrsf = new ADOCCWrapper.Transform();
                tempTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0, y0, 0));
                completeTrsf.Multiply(tempTrsf);
                
                completeTrsf.Multiply(trasformationTrsf);
                m_document.AddShape(assembly, pinShape, completeTrsf);
            }
            else {
                tempTrsf = new ADOCCWrapper.Transform();
                tempTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0,  (y0 + m_modelDefinition.Pitch - m_modelDefinition.PitchE), 0));
                completeTrsf.Multiply(tempTrsf);
                completeTrsf.Multiply(trasformationTrsf);

                m_document.AddShape(assembly, pinTabShape, completeTrsf);
            }

            completeTrsf = new ADOCCWrapper.Transform();
            completeTrsf.Multiply(globalTrsf);


            // Pin 3 sits on the right side at x = BodyWidth, using pin 2's y positions.
            if (!largePins.Contains("3")) {
                tempTrsf = new ADOCCWrapper.Transform();
                tempTrsf.SetTranslate(new ADOCCWrapper.Vec3D(m_modelDefinition.BodyWidth, y0, 0));
                completeTrsf.Multiply(tempTrsf);
                
                m_document.AddShape(assembly, pinShape, completeTrsf);
            }
            else {
                tempTrsf = new ADOCCWrapper.Transform();
                tempTrsf.SetTranslate(new ADOCCWrapper.Vec3D(m_modelDefinition.BodyWidth, (y0 + m_modelDefinition.Pitch - m_modelDefinition.PitchE), 0));
                completeTrsf.Multiply(tempTrsf);
                
                m_document.AddShape(assembly, pinTabShape, completeTrsf);
            }


            completeTrsf = new ADOCCWrapper.Transform();
            completeTrsf.Multiply(globalTrsf);


            // Pin 4 sits on the right side, using pin 1's y positions.
            if (!largePins.Contains("4")) {
                tempTrsf = new ADOCCWrapper.Transform();
                tempTrsf.SetTranslate(new ADOCCWrapper.Vec3D(m_modelDefinition.BodyWidth, (y0 + m_modelDefinition.Pitch), 0));
                completeTrsf.Multiply(tempTrsf);
                
                m_document.AddShape(assembly, pinShape, completeTrsf);
            }
            else {
                tempTrsf = new ADOCCWrapper.Transform();
                tempTrsf.SetTranslate(new ADOCCWrapper.Vec3D(m_modelDefinition.BodyWidth, (y0 + m_modelDefinition.PitchE), 0));
                completeTrsf.Multiply(tempTrsf);
                
                m_document.AddShape(assembly, pinTabShape, completeTrsf);
            }
        }
    }

    #endregion

}
