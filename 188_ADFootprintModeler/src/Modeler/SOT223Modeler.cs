/*
 * Builds a 3D model of an SOT-223 package and writes it as a STEP file. CreateStepModel fills
 * ModelDefinition_SOT223 from the parameter string, sets a shared global transform that moves the
 * body's corner so the body centre is at the origin, and creates one assembly. It then adds a
 * drafted body and the leads to that assembly before exporting the document. CreateBody and
 * CreatePins read globalTrsf and assembly, so they are valid only after CreateStepModel has set
 * both.
 */
using System;
using System.IO;
using ADOCCWrapper;
using DXP;

namespace ADFootprintModeler.Modeler
{
    /// <summary>
    /// Parameter set for SOT-223; unlike the flat-lead definition it also reads TabWidth, which is
    /// the width of the single wide lead.
    /// </summary>
    class ModelDefinition_SOT223 : ModelDefinition_Base, IModelDefinition
    {
        public double Height;
        public double StandoffHeight;
        public double BodyWidth;
        public double BodyLength;
        public double LeadSpan;
        public double LeadWidth;
        public double LeadLength;
        public double LeadThickness;
        public double Pitch;
        public double TabWidth;
        public int PinCount;

        public double GetHoleHeight() => 0.1;

        public double GetHoleRadius() => BodyWidth / 16;

        public double GetHoleToLeft() => BodyWidth / 6;

        /// <summary>
        /// The hole sits as far from the top edge as from the left edge, both BodyWidth / 6.
        /// </summary>
        public double GetHoleToTop() => GetHoleToLeft();

        public bool LoadModelParameters(string parameter)
        {
            CParameterList.SetState(parameter);
            // Reading stops at the first value that fails, and the result is false; fields after
            // it are not updated.
            return GetParameterAsDouble("Height", out Height) &&
            GetParameterAsDouble("StandoffHeight", out StandoffHeight) &&
            GetParameterAsDouble("BodyWidth", out BodyWidth) &&
            GetParameterAsDouble("bodyLength", out BodyLength) &&
            GetParameterAsDouble("LeadSpan", out LeadSpan) &&
            GetParameterAsDouble("LeadWidth", out LeadWidth) &&
            GetParameterAsDouble("TabWidth", out TabWidth) &&
            GetParameterAsDouble("LeadLength", out LeadLength) &&
            GetParameterAsDouble("LeadThickness", out LeadThickness) &&
            GetParameterAsDouble("Pitch", out Pitch) &&
            GetParameterAsInt("PinCount", out PinCount);
        }
    }

    /// <summary>
    /// The wide tab and the row of narrow leads are built from the same CreatePin call, differing
    /// only in width and placement.
    /// </summary>
    class SOT223Modeler : ModelerBase, IModeler
    {
        private Transform globalTrsf;
        private OCCShape assembly;
        private ModelDefinition_SOT223 m_modelDefinition;

        public SOT223Modeler()
        {
            m_modelDefinition = new ModelDefinition_SOT223();
        }

        public bool CreateStepModel(string parameter, string fileName)
        {
            // Nothing is built or exported when any parameter is missing.
            if (m_modelDefinition.LoadModelParameters(parameter) == false)
            {
                return false;
            }

            globalTrsf = new Transform();
            // Body geometry is built from a corner at the origin; this shift centres it, e.g.
            // BodyWidth 3.5 and BodyLength 6.5 move it by (-1.75, -3.25, 0).
            globalTrsf.SetTranslate(new Vec3D(-m_modelDefinition.BodyWidth / 2, -m_modelDefinition.BodyLength / 2, 0));
            // The assembly is named after the file name without its directory.
            assembly = m_document.CreateAssembly(Path.GetFileName(fileName));

            CreateBody();
            CreatePins();
            // Returns whatever the export reports, so a write failure shows up as false.
            return m_document.ExportToStep(fileName);

        }

        private void CreateBody()
        {
            // The body splits into three layers: a middle one as thick as the lead and equal top
            // and bottom layers. Example: Height 1.8, StandoffHeight 0.1, LeadThickness 0.3 give a
            // body height of 1.7 and top and bottom layers of 0.7 each.
            var bodyHeight = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;
            var bodyWidth = m_modelDefinition.BodyWidth;
            var bodyLength = m_modelDefinition.BodyLength;
            double bodyMidHeight = m_modelDefinition.LeadThickness;
            double bodyBottomHeight;
            double bodyTopHeight = bodyBottomHeight = (bodyHeight - bodyMidHeight) / 2;
            // Draft angle of 6 degrees in radians.
            var draftAngle = 6d * Math.PI / 180;
            var fillet = 0.05;

            var bodyShape = CreateSOBaseBody(bodyWidth, bodyLength, bodyTopHeight, bodyMidHeight, bodyBottomHeight, draftAngle, fillet);

            Transform trsf = new Transform();
            // The body is lifted by the standoff here, not in its geometry, so it clears the board
            // plane.
            trsf.SetTranslate(new Vec3D(0, 0, m_modelDefinition.StandoffHeight));
            trsf.Multiply(globalTrsf);//add stand_off height
            // Registers the shape under its name and colour, then places an instance of it in the
            // assembly.
            m_document.AddShape(bodyShape, "Body", 0.2, 0.2, 0.2);
            m_document.AddShape(assembly, bodyShape, trsf);
        }

        private void CreatePins()
        {
            // Lead height above the board. Example: Height 1.8, StandoffHeight 0.1, LeadThickness
            // 0.3 give H = 1.7 and pin_H = 1.8 - 0.85 + 0.15 = 1.1.
            var H = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;
            var pin_H = m_modelDefinition.Height - H / 2 + m_modelDefinition.LeadThickness / 2;
            // Distance the lead reaches past one side of the body, e.g. LeadSpan 7.0 and BodyWidth
            // 3.5 give 1.75.
            var pin_L = (m_modelDefinition.LeadSpan - m_modelDefinition.BodyWidth) / 2;
            // All pins but one are narrow leads; the remaining pin is the tab, so PinCount 4 gives
            // three narrow leads.
            var pin_Num_S = m_modelDefinition.PinCount - 1;

            if (pin_Num_S > 0)
            {
                // One lead shape is built and reused for every narrow lead instance.
                OCCShape pin_s = CreatePin(pin_L, m_modelDefinition.LeadLength, 0, 0, m_modelDefinition.LeadThickness, m_modelDefinition.LeadWidth, pin_H);
                m_document.AddShape(pin_s, "Lead", 0.8, 0.8, 0.8);

                // Offset of the first narrow lead along the body length, from the base class for
                // this length, pitch, width and count.
                double pin_s_hang = getEndOverhang(m_modelDefinition.BodyLength, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, pin_Num_S);
                for (int i = 0; i < pin_Num_S; i++)
                {
                    Transform trsf = new Transform();
                    trsf.Multiply(globalTrsf);//从局部坐标转换到全局坐标系统
                    Transform trsf_temp = new Transform();
                    // Each further lead is one Pitch further along y.
                    double pin_s_x = pin_s_hang + m_modelDefinition.Pitch * i;
                    trsf_temp.SetTranslate(new Vec3D(0, pin_s_x, 0));
                    trsf.Multiply(trsf_temp);
                    Transform trsf_temp_2 = new Transform();
                    // A half turn about the vertical axis makes these leads point the other way
                    // from the tab, which is placed unrotated at x = BodyWidth.
                    trsf_temp_2.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
                    trsf.Multiply(trsf_temp_2);

                    _ = m_document.AddShape(assembly, pin_s, trsf);
                }
            }
            // The tab is made like a narrow lead but with TabWidth as its width.
            OCCShape pin_r = CreatePin(pin_L, m_modelDefinition.LeadLength, 0, 0, m_modelDefinition.LeadThickness, m_modelDefinition.TabWidth, pin_H);
            m_document.AddShape(pin_r, "Tab", 0.8, 0.8, 0.8);
            Transform trsf_r = new Transform();
            // Places the tab at the far side of the body (x = BodyWidth), centred along its
            // length.
            trsf_r.SetTranslate(new Vec3D(m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength / 2, 0));
            trsf_r.Multiply(globalTrsf);//从局部坐标转换到全局坐标系统
            _ = m_document.AddShape(assembly, pin_r, trsf_r);
        }
    }
}
