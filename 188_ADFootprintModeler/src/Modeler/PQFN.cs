/*
 * Reads PQFN package dimensions into ModelDefinition_PQFN, then PQFNModeler builds a box body with
 * optional chamfered corners and a round mark recess, an optional thermal pad and flat leads on
 * four sides, and exports them to STEP. CreateStepModel loads the parameters, sets the shared
 * centering transform globalTrsf and the assembly, then calls CreateBody and CreatePins. Both read
 * m_modelDefinition and add their shapes to that assembly. The body and leads are modelled from
 * the body's lower-left corner at the origin and shifted by globalTrsf, while the pad is centred
 * with its own shift. The pad and leads share one thickness: StandoffHeight, or 0.001 sitting just
 * below z = 0 when the standoff is zero.
 */
using ADOCCWrapper;
using System;
using DXP;
using System.IO;
using System.Linq;

namespace ADFootprintModeler.Modeler
{
    /// <summary>
    /// PQFN dimensions. The mark hole depth is fixed at 0.1 and its radius is BodyWidth / 16.
    /// </summary>
    internal class ModelDefinition_PQFN : ModelDefinition_Base, IModelDefinition
    {
        public double Height;
        public double StandoffHeight;
        public double BodyWidth;
        public double BodyLength;
        /// <summary>
        /// Corner chamfer size; it is used only when it is positive and smaller than both body
        /// sides.
        /// </summary>
        public double ChamferCorner;
        public double ThermalWidth;
        public double ThermalLength;
        public double LeadWidth;
        public double LeadLength;
        /// <summary>
        /// Offset of each lead's start from the body edge that the lead sits on.
        /// </summary>
        public double LeadPullBack;
        /// <summary>
        /// E values place leads along BodyWidth and D values along BodyLength; each count is placed
        /// on both opposite sides.
        /// </summary>
        public double PitchE;
        public double PitchD;
        public int PinCountE;
        public int PinCountD;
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
        /// Same short-circuit loading as the PLCC definition: the first read that returns false
        /// stops the rest and makes the result false.
        /// </summary>
        public bool LoadModelParameters(string parameter)
        {
            CParameterList.SetState(parameter);

            bool result = true;

            result = result && GetParameterAsDouble("Height", out Height);
            result = result && GetParameterAsDouble("StandoffHeight", out StandoffHeight);
            result = result && GetParameterAsDouble("BodyWidth", out BodyWidth);
            result = result && GetParameterAsDouble("bodyLength", out BodyLength);
            result = result && GetParameterAsDouble("ChamferCorner", out ChamferCorner);
            result = result && GetParameterAsDouble("ThermalWidth", out ThermalWidth);
            result = result && GetParameterAsDouble("ThermalLength", out ThermalLength);
            result = result && GetParameterAsDouble("LeadWidth", out LeadWidth);
            result = result && GetParameterAsDouble("LeadLength", out LeadLength);
            result = result && GetParameterAsDouble("LeadPullBack", out LeadPullBack);
            result = result && GetParameterAsDouble("PitchE", out PitchE);
            result = result && GetParameterAsDouble("PitchD", out PitchD);
            result = result && GetParameterAsInt("PinCountE", out PinCountE);
            result = result && GetParameterAsInt("PinCountD", out PinCountD);
            int markLoc = 0;
            // markLoc stays 0 when an earlier read has already failed, and the integer is cast to
            // MarkLocation directly.
            result = result && GetParameterAsInt("MarkLocation", out markLoc);
            PinMarkLocation = (MarkLocation)markLoc;

            return result;
        }
    }

    internal class PQFNModeler : ModelerBase, IModeler
    {
        Transform globalTrsf;
        OCCShape assembly;
        ModelDefinition_PQFN m_modelDefinition;

        /// <summary>
        /// The document, shape manager and definition are created once here and reused by each
        /// CreateStepModel call.
        /// </summary>
        public PQFNModeler() : base()
        {
            m_document = new OCCDocument();
            m_shapeManager = new ShapeManager();
            m_modelDefinition = new ModelDefinition_PQFN();
        }

        /// <summary>
        /// Returns false before touching the document when the parameters fail to load, and
        /// otherwise returns the STEP export result. globalTrsf and assembly must be set before the
        /// builders run.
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
            // The body is a plain box as tall as the height above the standoff, built from the
            // origin and lifted afterwards.
            bodyShape = m_shapeManager.CreateBox(m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, bodyHeight);

            // All four corners are chamfered only when 0 < ChamferCorner < both sides. For
            // example, 0.3 on a 3 by 3 body passes and 3 does not.
            if(m_modelDefinition.ChamferCorner>0 && 
                m_modelDefinition.ChamferCorner < m_modelDefinition.BodyWidth && m_modelDefinition.ChamferCorner < m_modelDefinition.BodyLength)
            {
                // bodyShape is passed by ref, so each call can hand its result on to the next one.
                ChamferRectangeShape(ref bodyShape, m_modelDefinition.BodyWidth, 
                    m_modelDefinition.BodyLength, bodyHeight, m_modelDefinition.ChamferCorner, ChamferCorner.eTopLeft);
                ChamferRectangeShape(ref bodyShape, m_modelDefinition.BodyWidth, 
                    m_modelDefinition.BodyLength, bodyHeight, m_modelDefinition.ChamferCorner, ChamferCorner.eBottomLeft);
                ChamferRectangeShape(ref bodyShape, m_modelDefinition.BodyWidth,
                    m_modelDefinition.BodyLength, bodyHeight, m_modelDefinition.ChamferCorner, ChamferCorner.eTopRight);
                ChamferRectangeShape(ref bodyShape, m_modelDefinition.BodyWidth,
                    m_modelDefinition.BodyLength, bodyHeight, m_modelDefinition.ChamferCorner, ChamferCorner.eBottomRight);
            }

            trsf = new Transform();
            trsf.SetTranslate(new Vec3D(0, 0, m_modelDefinition.StandoffHeight));
            // Lifts the body onto the standoff so its top lands at Height.
            m_shapeManager.TransformShape(bodyShape, trsf);

            // GetHoleHeight is always 0.1, so in practice this test depends only on BodyWidth
            // being positive.
            if (m_modelDefinition.GetHoleHeight() > 0 && m_modelDefinition.GetHoleRadius() > 0)
            {
                double bodySizeThird = m_modelDefinition.BodyWidth / 6;
                // The mark offsets come from the chosen mark location and BodyWidth / 6; markToTop
                // is measured down from the top edge.
                double markToLeft = CalculateMarkToLeft(m_modelDefinition.BodyWidth, bodySizeThird, m_modelDefinition.PinMarkLocation);
                double markToTop = CalculateMarkToTop(m_modelDefinition.BodyLength, bodySizeThird, m_modelDefinition.PinMarkLocation);

                Point3D pnt = new Point3D(markToLeft, m_modelDefinition.BodyLength - markToTop,
                    m_modelDefinition.Height - m_modelDefinition.GetHoleHeight());
                // The pit runs from 0.1 below Height up to Height and is cut only when the
                // cylinder is valid.
                OCCShape cylinderShape = m_shapeManager.CreateCylinder(pnt, m_modelDefinition.GetHoleRadius(), new Vec3D(0, 0, m_modelDefinition.GetHoleHeight()));
                if (m_shapeManager.IsValid(cylinderShape))
                {
                    bodyShape = m_shapeManager.CreateBoolShape(bodyShape, cylinderShape, BooleanOperation.Cut);
                }

                // Hole recess
                Point3D pnt1 = new Point3D(markToLeft, m_modelDefinition.BodyLength - markToTop,
                    m_modelDefinition.Height - m_modelDefinition.GetHoleHeight() + 0.001);
                // A white disc 0.001 above the pit floor shows the recess. It is added whenever
                // the document accepts the face, even if no cut took place.
                OCCShape circleShape = m_shapeManager.CreateCircle(pnt1, m_modelDefinition.GetHoleRadius(), new Vec3D(0, 0, 1));
                OCCShape faceShape = m_shapeManager.CreateFace(circleShape);
                if (m_document.AddShape(faceShape))
                {
                    m_document.SetShapeColor(faceShape, 1, 1, 1);
                    m_document.AddShape(assembly, faceShape, globalTrsf);
                }
            }

            m_document.AddShape(bodyShape, "Body", 0.2, 0.2, 0.2);
            // The body is added in dark grey as Body, then placed in the assembly with the
            // centering shift.
            m_document.AddShape(assembly, bodyShape, globalTrsf);
        }

        void CreatePins()
        {
            OCCShape pinShape;
            Transform trsf;

            // Thickness shared by the pad and leads: the standoff gap when there is one, otherwise
            // 0.001 so the shapes still have volume.
            double oneSmallNumber = 0.001;
            if (m_modelDefinition.StandoffHeight > 0)
                oneSmallNumber = m_modelDefinition.StandoffHeight;

            double partLengt = 0.35;
            // Both pad sides must exceed 0.35, the size of the corner cut, for the pad to be
            // drawn.
            if (m_modelDefinition.ThermalLength > partLengt && m_modelDefinition.ThermalWidth > partLengt)
            {
                // Create thermal shape
                PointList pntList = new PointList();
                // A five-point outline with the top-left corner cut at 45° by 0.35. For example, a
                // 2 by 2 pad gives (0,0), (2,0), (2,2), (0.35,2), (0,1.65).
                pntList.Add(new Point3D(0, 0, 0));
                pntList.Add(new Point3D(m_modelDefinition.ThermalWidth, 0, 0));
                pntList.Add(new Point3D(m_modelDefinition.ThermalWidth, m_modelDefinition.ThermalLength, 0));
                pntList.Add(new Point3D(partLengt, m_modelDefinition.ThermalLength, 0));
                pntList.Add(new Point3D(0, m_modelDefinition.ThermalLength - partLengt, 0));
                var thermalShape = m_shapeManager.CreateFace(pntList);
                thermalShape = m_shapeManager.CreatePrism(thermalShape, new Vec3D(0, 0, oneSmallNumber));
                m_document.AddShape(thermalShape, "Thermal Shape", 0.8, 0.8, 0.8);

                // The pad is centred on the origin by its own half sizes rather than by
                // globalTrsf. With a standoff it fills 0..StandoffHeight under the body; without
                // one it spans -0.001..0.
                trsf = new Transform();
                if (m_modelDefinition.StandoffHeight > 0)
                    trsf.SetTranslate(new Vec3D(-m_modelDefinition.ThermalWidth / 2, -m_modelDefinition.ThermalLength / 2, 0));
                else
                    trsf.SetTranslate(new Vec3D(-m_modelDefinition.ThermalWidth / 2, -m_modelDefinition.ThermalLength / 2, -oneSmallNumber));
                m_document.AddShape(assembly, thermalShape, trsf);
            }

            // With no pins on any side, only the body and any pad are exported.
            if (m_modelDefinition.PinCountE == 0 && m_modelDefinition.PinCountD == 0)
                return;

            // "PitchD" lead
            var boxShape = CreateRetangleFace(m_modelDefinition.LeadLength, m_modelDefinition.LeadWidth);
            // The lead is the face from CreateRetangleFace(LeadLength, LeadWidth), extruded up by
            // the shared thickness. Below a 1e-7 standoff it is lowered to sit just under z = 0.
            if (m_shapeManager.IsValid(boxShape))
            {
                boxShape = m_shapeManager.CreatePrism(boxShape, new Vec3D(0, 0, oneSmallNumber));

                if(m_modelDefinition.StandoffHeight<1e-7)
                {
                    trsf = new Transform();
                    trsf.SetTranslate(new Vec3D(0, 0, -oneSmallNumber));
                    m_shapeManager.TransformShape(boxShape, trsf);
                }
            }

            // If the lead could not be built, pinShape is invalid and no leads of either kind are
            // placed.
            pinShape = boxShape;
            if(m_shapeManager.IsValid(pinShape))
            {
                m_document.AddShape(pinShape);
                m_document.SetShapeName(pinShape, "Pin Shape");
                m_document.SetShapeColor(pinShape, 0.8, 0.8, 0.8);

                // Offset of the first D pin along BodyLength, for PitchD and PinCountD.
                double end_overhang = getEndOverhang(m_modelDefinition.BodyLength, m_modelDefinition.PitchD, m_modelDefinition.LeadWidth, m_modelDefinition.PinCountD);
                for (int i = 0; i < m_modelDefinition.PinCountD; i++)
                {
                    var trsf1 = new Transform();
                    trsf1.Multiply(globalTrsf);

                    var trsf2 = new Transform();
                    // Shifts the lead by half its width along Y. The E loop adds the half width
                    // instead, because its quarter turn swings the width from +Y to -X. Example:
                    // end_overhang 0.5, PitchD 0.65, i = 1 and LeadWidth 0.3 give y = 1.0.
                    double pin_start_y = end_overhang + m_modelDefinition.PitchD * i - m_modelDefinition.LeadWidth / 2;
                    // The X offset of LeadPullBack moves the lead in from the left body edge.
                    trsf2.SetTranslate(new Vec3D(m_modelDefinition.LeadPullBack, pin_start_y, 0));
                    trsf1.Multiply(trsf2);
                    m_document.AddShape(assembly, pinShape, trsf1);

                    // Second Side Pin
                    var trsf3 = new Transform();
                    // A 180° turn about Z through the origin, composed ahead of the centering
                    // shift, turns the copy about the body centre onto the right side.
                    trsf3.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI);
                    trsf3.Multiply(globalTrsf);
                    trsf3.Multiply(trsf2);
                    m_document.AddShape(assembly, pinShape, trsf3);
                }

                // "PitchE" lead
                end_overhang = getEndOverhang(m_modelDefinition.BodyWidth, m_modelDefinition.PitchE, m_modelDefinition.LeadWidth, m_modelDefinition.PinCountE);
                // E leads use BodyWidth, PitchE and PinCountE, step along X, and are pulled in
                // from the bottom edge by LeadPullBack.
                for (int i = 0; i < m_modelDefinition.PinCountE; i++)
                {
                    var trsf1 = new Transform();
                    trsf1.Multiply(globalTrsf);

                    var trsf2 = new Transform();
                    double pin_start_x = end_overhang + m_modelDefinition.PitchE * i + m_modelDefinition.LeadWidth / 2;
                    trsf2.SetTranslate(new Vec3D(pin_start_x, m_modelDefinition.LeadPullBack, 0));
                    trsf1.Multiply(trsf2);

                    var trsf3 = new Transform();
                    // The quarter turn is composed after the offset, so it turns the lead itself
                    // first. trsf4 adds 180° ahead of the centering shift to place the top side.
                    trsf3.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1), Math.PI / 2);
                    trsf1.Multiply(trsf3);

                    m_document.AddShape(assembly, pinShape, trsf1);

                    // Second Side Pin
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
