/*
 * Turns a parameter string into a 3D chip array model and writes it to a STEP file.
 * ModelDefinition_ChipArray loads the dimensions, and ChipArrayModeler.CreateStepModel checks
 * HullSideType and sets up a centring transform and an assembly. It then calls one of the style
 * builders: flat, concave, or convex with or without separate end leads. Each builder makes the
 * body in a corner-at-origin frame, cuts notches where the style needs them, adds a top mark for
 * the concave and convex styles, and builds one prototype per kind of lead. Each prototype is
 * registered once and then instanced many times. Leads run along Y on both X sides: each one is
 * placed on one side, and a half-turned copy fills the other.
 */
using System;
using IXTEVIO;


namespace ADFootprintModeler
{
    /// <summary>
    /// Dimensions of a chip array read from a parameter string. Lengths share one unit,
    /// HullSideType selects the body style and PinCount counts leads on both sides together.
    /// </summary>
    class ModelDefinition_ChipArray : ModelDefinition_Base, IModelDefinition
    {
        public double Height;
        public double BodyWidth;
        public double BodyLength;
        /// <summary>
        /// 0 flat, 1 concave, 2 convex, 3 convex with separate end leads; CreateStepModel rejects
        /// any other value.
        /// </summary>
        public int HullSideType;
        public double LeadWidth;
        /// <summary>
        /// Width of the end leads, read only by the style with separate end leads.
        /// </summary>
        public double LeadWidth1;
        public double LeadLength;
        public double LeadThickness;
        public double Pitch;
        /// <summary>
        /// Total for both sides. Each side gets PinCount/2 rounded up, so 7 gives 4.
        /// </summary>
        public int PinCount;


        /// <summary>
        /// The &amp;&amp; chain stops at the first lookup that returns false. The method then
        /// returns false, and later fields keep whatever they held before.
        /// </summary>
        public bool LoadModelParameters(string parameter)
        {
            int state = 1;
            DXP.CParameterList.SetState(parameter);

            return state != 0
                && GetParameterAsDouble("Height", out Height)
                && GetParameterAsDouble("BodyWidth", out BodyWidth)
                && GetParameterAsDouble("bodyLength", out BodyLength)
                && GetParameterAsInt("HullSideType", out HullSideType)
                && GetParameterAsDouble("LeadWidth", out LeadWidth)
                && GetParameterAsDouble("LeadWidth1", out LeadWidth1)
                && GetParameterAsDouble("LeadLength", out LeadLength)
                && GetParameterAsDouble("LeadThickness", out LeadThickness)
                && GetParameterAsDouble("Pitch", out Pitch)
                && GetParameterAsInt("PinCount", out PinCount);
        }
    }

    class ChipArrayModeler : ModelerBase, IModeler
    {
        /// <summary>
        /// Moves the body from its corner-at-origin build frame so it is centred on the origin in X
        /// and Y. Every placement in the assembly is combined with it.
        /// </summary>
        ADOCCWrapper.Transform globalTrsf;

        /// <summary>
        /// Root assembly created on each CreateStepModel call. The Create* methods add their
        /// instances to it, so they must run after it is set.
        /// </summary>
        ADOCCWrapper.OCCShape assembly;
        private ModelDefinition_ChipArray m_modelDefinition;

        public ChipArrayModeler()
        {
            m_modelDefinition = new ModelDefinition_ChipArray();
        }

        /// <summary>
        /// The order of steps matters. Parameters are loaded first, then the range check runs, then
        /// globalTrsf and assembly are set because the style builders read them, and the export
        /// comes last. Bad input returns false before any shape is built.
        /// </summary>
        public bool CreateStepModel(string parameter, string fileName)
        {
            if (!m_modelDefinition.LoadModelParameters(parameter))
            {
                return false;
            }

            if (m_modelDefinition.HullSideType < 0 || m_modelDefinition.HullSideType > 3)
            {
                return false;
            }

            globalTrsf = new ADOCCWrapper.Transform();
            globalTrsf.SetTranslate(new ADOCCWrapper.Vec3D(-m_modelDefinition.BodyWidth / 2, -m_modelDefinition.BodyLength / 2, 0));

            // Path.GetFileName drops the folder, so the assembly is named after the file alone.
            assembly = m_document.CreateAssembly(System.IO.Path.GetFileName(fileName));

            if (m_modelDefinition.HullSideType == 0)
            {
                CreateFlat();
            }

            if (m_modelDefinition.HullSideType == 1)
            {
                CreateConcave();
            }

            if (m_modelDefinition.HullSideType == 2)
            {
                CreateConvex(false);
            }

            if (m_modelDefinition.HullSideType == 3)
            {
                CreateConvex(true);
            }

            return m_document.ExportToStep(fileName);
        }

        /// <summary>
        /// Builds a D-shaped solid: a face bounded by an arc from (0, ySize/2) through (xSize, 0)
        /// to (0, −ySize/2) and the straight chord back, extruded by zSize along Z. Returns null if
        /// any size is 1e-7 or less; callers check for null before using the result.
        /// </summary>
        private ADOCCWrapper.OCCShape CreateArcPrism(double xSize, double ySize, double zSize)
        {
            if (xSize > 0.0000001 && ySize > 0.0000001 && zSize > 0.0000001)
            {
                ADOCCWrapper.Point3D p1 = new ADOCCWrapper.Point3D(0, ySize / 2, 0);
                ADOCCWrapper.Point3D p2 = new ADOCCWrapper.Point3D(0, -ySize / 2, 0);
                ADOCCWrapper.Point3D p3 = new ADOCCWrapper.Point3D(xSize, 0, 0);
                ADOCCWrapper.OCCShape arc = m_shapeManager.CreateEdgeArc(p1, p3, p2);
                ADOCCWrapper.OCCShape edge = m_shapeManager.CreateEdgeLine(p2, p1);
                ADOCCWrapper.ShapeList edgeList = new ADOCCWrapper.ShapeList();
                edgeList.Add(arc);
                edgeList.Add(edge);
                ADOCCWrapper.OCCShape arcWire = m_shapeManager.CreateWire(edgeList);
                ADOCCWrapper.OCCShape arcFace = m_shapeManager.CreateFace(arcWire);
                ADOCCWrapper.OCCShape arcPrism = m_shapeManager.CreatePrism(arcFace, new ADOCCWrapper.Vec3D(0, 0, zSize));
                return arcPrism;
            }
            return null;
        }

        /// <summary>
        /// Top plate for a convex lead: a rectangle turned a quarter turn about Y, minus two
        /// smaller rectangles. Their centres are shifted to ySize/2 − y1/2 and −(ySize/2 − y2/2) in
        /// Y, which puts one toward the +Y edge and one toward the −Y edge.
        /// </summary>
        private ADOCCWrapper.OCCShape CreateConvexTopFace(double xSize, double ySize, double x1, double y1, double y2)
        {
            ADOCCWrapper.OCCShape mainFace = CreateRectFace(ySize, 0, xSize);
            ADOCCWrapper.Transform mainTrsf = new ADOCCWrapper.Transform();
            mainTrsf.SetRotate(new ADOCCWrapper.Point3D(0, 0, 0), new ADOCCWrapper.Vec3D(0, 1, 0), Math.PI / 2);
            m_shapeManager.TransformShape(mainFace, mainTrsf);

            ADOCCWrapper.OCCShape shape1 = CreateRectFace(y1, x1, xSize);
            ADOCCWrapper.Transform trsf1 = new ADOCCWrapper.Transform();
            trsf1.SetTranslate(new ADOCCWrapper.Vec3D(0, ySize / 2 - y1 / 2, 0));
            // Combined with mainTrsf so the cut rectangles get the same quarter turn as the main
            // face before they are subtracted.
            trsf1.Multiply(mainTrsf);
            m_shapeManager.TransformShape(shape1, trsf1);

            ADOCCWrapper.OCCShape shape2 = CreateRectFace(y2, x1, xSize);
            ADOCCWrapper.Transform trsf2 = new ADOCCWrapper.Transform();
            trsf2.SetTranslate(new ADOCCWrapper.Vec3D(0, -(ySize / 2 - y2 / 2), 0));
            trsf2.Multiply(mainTrsf);
            m_shapeManager.TransformShape(shape2, trsf2);

            mainFace = m_shapeManager.CreateBoolShape(mainFace, shape1, ADOCCWrapper.BooleanOperation.subtract);
            mainFace = m_shapeManager.CreateBoolShape(mainFace, shape2, ADOCCWrapper.BooleanOperation.subtract);
            return mainFace;
        }

        /// <summary>
        /// Builds a lead that wraps the body edge: a bottom plate, an upright plate at x = 0 and a
        /// top plate raised by zSize. With thickness above 1e-7, three prisms of that thickness are
        /// fused into one solid. Otherwise the three bare faces are only grouped in a compound,
        /// since a zero-length extrusion gives no solid.
        /// </summary>
        private ADOCCWrapper.OCCShape CreateFlatPin(double xSize, double ySize, double zSize, double thickness)
        {
            ADOCCWrapper.OCCShape lateralFace = CreateRectFace(ySize, 0, zSize);
            ADOCCWrapper.OCCShape mainFace = CreateRectFace(ySize, 0, xSize);
            ADOCCWrapper.Transform mainTrsf = new ADOCCWrapper.Transform();
            mainTrsf.SetRotate(new ADOCCWrapper.Point3D(0, 0, 0), new ADOCCWrapper.Vec3D(0, 1, 0), Math.PI / 2);
            m_shapeManager.TransformShape(mainFace, mainTrsf);

            ADOCCWrapper.OCCShape mainFace1 = m_shapeManager.CreateCopy(mainFace);
            ADOCCWrapper.Transform mainTrsf1 = new ADOCCWrapper.Transform();
            mainTrsf1.SetTranslate(new ADOCCWrapper.Vec3D(0, 0, zSize));
            m_shapeManager.TransformShape(mainFace1, mainTrsf1);
            ADOCCWrapper.OCCShape shape;
            if (thickness > 0.0000001)
            {
                // Extruded downward from the raised face, so the top plate stays within the
                // overall height zSize.
                ADOCCWrapper.OCCShape mainPrism1 = m_shapeManager.CreatePrism(mainFace1, new ADOCCWrapper.Vec3D(0, 0, -thickness));
                ADOCCWrapper.OCCShape lateralPrism = m_shapeManager.CreatePrism(lateralFace, new ADOCCWrapper.Vec3D(thickness, 0, 0));
                ADOCCWrapper.OCCShape mainPrism = m_shapeManager.CreatePrism(mainFace, new ADOCCWrapper.Vec3D(0, 0, thickness));

                shape = m_shapeManager.CreateBoolShape(mainPrism1, lateralPrism, ADOCCWrapper.BooleanOperation.add);
                shape = m_shapeManager.CreateBoolShape(shape, mainPrism, ADOCCWrapper.BooleanOperation.add);
            }
            else
            {
                shape = m_shapeManager.CreateCompound();
                m_shapeManager.AddToMainShape(shape, mainFace1);
                m_shapeManager.AddToMainShape(shape, lateralFace);
                m_shapeManager.AddToMainShape(shape, mainFace);
            }
            return shape;
        }

        /// <summary>
        /// Built the same way as CreateFlatPin, except the top plate comes from
        /// CreateConvexTopFace, which gives it the notched outline.
        /// </summary>
        private ADOCCWrapper.OCCShape CreateConvexPin(double xSize, double ySize, double zSize, double thickness, double x1, double y1, double y2)
        {
            ADOCCWrapper.OCCShape mainFace1 = CreateConvexTopFace(xSize, ySize, x1, y1, y2);
            ADOCCWrapper.Transform mainTrsf1 = new ADOCCWrapper.Transform();
            mainTrsf1.SetTranslate(new ADOCCWrapper.Vec3D(0, 0, zSize));
            m_shapeManager.TransformShape(mainFace1, mainTrsf1);

            ADOCCWrapper.OCCShape lateralFace = CreateRectFace(ySize, 0, zSize);
            ADOCCWrapper.OCCShape mainFace = CreateRectFace(ySize, 0, xSize);
            ADOCCWrapper.Transform mainTrsf = new ADOCCWrapper.Transform();
            mainTrsf.SetRotate(new ADOCCWrapper.Point3D(0, 0, 0), new ADOCCWrapper.Vec3D(0, 1, 0), Math.PI / 2);
            m_shapeManager.TransformShape(mainFace, mainTrsf);
            ADOCCWrapper.OCCShape shape;
            if (thickness > 0.0000001)
            {
                ADOCCWrapper.OCCShape mainPrism1 = m_shapeManager.CreatePrism(mainFace1, new ADOCCWrapper.Vec3D(0, 0, -thickness));
                ADOCCWrapper.OCCShape lateralPrism = m_shapeManager.CreatePrism(lateralFace, new ADOCCWrapper.Vec3D(thickness, 0, 0));
                ADOCCWrapper.OCCShape mainPrism = m_shapeManager.CreatePrism(mainFace, new ADOCCWrapper.Vec3D(0, 0, thickness));

                shape = m_shapeManager.CreateBoolShape(mainPrism1, lateralPrism, ADOCCWrapper.BooleanOperation.add);
                shape = m_shapeManager.CreateBoolShape(shape, mainPrism, ADOCCWrapper.BooleanOperation.add);
            }
            else
            {
                shape = m_shapeManager.CreateCompound();
                m_shapeManager.AddToMainShape(shape, mainFace1);
                m_shapeManager.AddToMainShape(shape, lateralFace);
                m_shapeManager.AddToMainShape(shape, mainFace);
            }
            return shape;
        }

        /// <summary>
        /// Cuts the D-shaped notches of a convex body into a box of xSize by ySize by zSize.
        /// pinCountEven is the lead count per side; with isConvexS the two end leads are removed
        /// from it, leaving only the middle leads. The notches are collected in one compound,
        /// mirrored to the far X side, and subtracted from the box in a single boolean.
        /// </summary>
        private ADOCCWrapper.OCCShape CreateConvexBody(double xSize, double ySize, double zSize, double pitch, double leadWidth, double leadWidth1, double leadLength, int pinCount, bool isConvexS = true)
        {
            ADOCCWrapper.OCCShape convexBody = m_shapeManager.CreateCompound();
            int pinCountEven = pinCount / 2 + pinCount % 2;
            if (isConvexS)
            {
                pinCountEven -= 2;
            }

            if (pinCountEven > 0)
            {
                double overhang = getEndOverhang(ySize, pitch, leadWidth, pinCountEven);

                //简易处理，默认左右两侧尺寸相同
                double depth = leadLength;
                // The notch spans the gap between neighbouring leads and is at most half that gap
                // deep. For example, pitch 0.8 and leadWidth 0.4 give width 0.4 and depth
                // min(leadLength, 0.2).
                double width = pitch - leadWidth;
                if (width / 2 < depth)
                {
                    depth = width / 2;
                }

                //生成单个创口
                ADOCCWrapper.OCCShape hole1 = CreateArcPrism(depth, width, zSize);

                //添加创口添加至主体构件
                if (hole1 != null)
                {
                    for (int i = 0; i < pinCountEven; i++)
                    {
                        // Notch i sits half a pitch after lead i. With isConvexS the last one is
                        // skipped, so only gaps between middle leads are notched; 3 middle leads
                        // give 2 notches.
                        if (i < pinCountEven - 1 || !isConvexS)
                        {
                            ADOCCWrapper.Transform holeTrsf = new ADOCCWrapper.Transform();
                            holeTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0, overhang + pitch * i + pitch / 2, 0));
                            ADOCCWrapper.OCCShape hole = m_shapeManager.CreateCopy(hole1);
                            m_shapeManager.TransformShape(hole, holeTrsf);
                            m_shapeManager.AddToMainShape(convexBody, hole);
                        }
                    }
                }
                
                // Without end leads, one extra notch half a pitch before the first lead gives
                // pinCountEven + 1 notches per side.
                if (!isConvexS)
                {
                    ADOCCWrapper.Transform extHoleTrsf1 = new ADOCCWrapper.Transform();
                    extHoleTrsf1.SetTranslate(new ADOCCWrapper.Vec3D(0, overhang - pitch / 2, 0));
                    ADOCCWrapper.OCCShape extHole1 = m_shapeManager.CreateCopy(hole1);
                    m_shapeManager.TransformShape(extHole1, extHoleTrsf1);
                    m_shapeManager.AddToMainShape(convexBody, extHole1);
                }
                

                // With end leads, the gap between an end lead (leadWidth1 wide, starting at y = 0)
                // and the edge of the first middle lead (overhang − leadWidth/2) gets its own
                // notch, width1 wide and centred in that gap. A copy mirrored about y = ySize/2
                // fills the matching gap at the far end.
                if (isConvexS && overhang > (leadWidth1 + leadWidth / 2))
                {
                    double width1 = overhang - leadWidth1 - leadWidth / 2;
                    ADOCCWrapper.OCCShape hole2 = CreateArcPrism(depth, width1, zSize);
                    if (hole2 != null)
                    {

                        ADOCCWrapper.Transform holeTrsf = new ADOCCWrapper.Transform();
                        holeTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0, width1 / 2 + leadWidth1, 0));
                        m_shapeManager.TransformShape(hole2, holeTrsf);
                        m_shapeManager.AddToMainShape(convexBody, hole2);

                        ADOCCWrapper.Transform hole2Trsf = new ADOCCWrapper.Transform();
                        hole2Trsf.SetMirrorByPlane(new ADOCCWrapper.Point3D(0, ySize / 2, zSize / 2), new ADOCCWrapper.Vec3D(0, 1, 0));
                        ADOCCWrapper.OCCShape hole22 = m_shapeManager.CreateCopy(hole2);
                        m_shapeManager.TransformShape(hole22, hole2Trsf);
                        m_shapeManager.AddToMainShape(convexBody, hole22);
                    }
                }

                //镜像
                ADOCCWrapper.Transform mirrorTrsf = new ADOCCWrapper.Transform();
                // The mirror about x = xSize/2 copies every notch built so far onto the opposite X
                // face.
                mirrorTrsf.SetMirrorByPlane(new ADOCCWrapper.Point3D(xSize / 2, 0, 0), new ADOCCWrapper.Vec3D(1, 0, 0));
                ADOCCWrapper.OCCShape mirrorShape = m_shapeManager.CreateCopy(convexBody);
                m_shapeManager.TransformShape(mirrorShape, mirrorTrsf);
                m_shapeManager.AddToMainShape(convexBody, mirrorShape);
            }

            //生成主体
            ADOCCWrapper.OCCShape box = m_shapeManager.CreateBox(xSize, ySize, zSize);

            ADOCCWrapper.OCCShape body = m_shapeManager.CreateBoolShape(box, convexBody, ADOCCWrapper.BooleanOperation.subtract);
            return body;
        }

        /// <summary>
        /// The body is Height − 2·LeadThickness tall and is lifted by LeadThickness, leaving room
        /// for the lead plates below and above it. The shape is registered once with its colour and
        /// then instanced through globalTrsf.
        /// </summary>
        void CreateConvex(bool IsConvexS = true)
        {
            ADOCCWrapper.OCCShape convexBody = CreateConvexBody(m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, m_modelDefinition.Height - 2 * m_modelDefinition.LeadThickness, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, m_modelDefinition.LeadWidth1, m_modelDefinition.LeadLength, m_modelDefinition.PinCount, IsConvexS);
            ADOCCWrapper.Transform convexBodyTrsf = new ADOCCWrapper.Transform();
            convexBodyTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0, 0, m_modelDefinition.LeadThickness));
            m_shapeManager.TransformShape(convexBody, convexBodyTrsf);

            m_document.AddShape(convexBody, "body", 0.8, 0.8, 0.8);
            m_document.AddShape(assembly, convexBody, globalTrsf);

            CreateTopMark();
            CreateConvexPins(IsConvexS);
        }

        void CreateTopMark()
        {
            // The mark covers the top between the two rows of lead top plates. For example,
            // BodyWidth 1.6 and LeadLength 0.3 give a mark 1.0 long starting at x = 0.3, in the
            // top LeadThickness layer that ends at Height.
            double markLength = m_modelDefinition.BodyWidth - m_modelDefinition.LeadLength * 2;
            ADOCCWrapper.OCCShape box = m_shapeManager.CreateBox(markLength, m_modelDefinition.BodyLength, m_modelDefinition.LeadThickness);
            ADOCCWrapper.Transform mark1Trsf = new ADOCCWrapper.Transform();
            mark1Trsf.SetTranslate(new ADOCCWrapper.Vec3D(m_modelDefinition.BodyWidth / 2 - markLength / 2, 0, m_modelDefinition.Height - m_modelDefinition.LeadThickness));
            m_shapeManager.TransformShape(box, mark1Trsf);
            m_document.AddShape(box, "mark", 0, 0, 0);
            m_document.AddShape(assembly, box, globalTrsf);
        }

        void CreateConvexPins(bool IsConvexS = true)
        {
            // The top-plate notches are sized from the lead: LeadLength/5 in one direction and
            // LeadWidth/4 at each edge, so LeadWidth 0.4 gives 0.1.
            double leadToe = m_modelDefinition.LeadLength / 5;
            double toeWidth = m_modelDefinition.LeadWidth / 4;
            double endWidth = toeWidth;

            ADOCCWrapper.OCCShape leadShape = CreateConvexPin(m_modelDefinition.LeadLength, m_modelDefinition.LeadWidth, m_modelDefinition.Height, m_modelDefinition.LeadThickness, leadToe, toeWidth, endWidth);

            // The middle-lead prototype is shifted by −LeadThickness so its upright plate lies
            // just outside the body face at x = 0. It is registered only when middle leads exist;
            // with end leads that needs more than 4 pins.
            if ((IsConvexS && m_modelDefinition.PinCount - 4 > 0) || (!IsConvexS && m_modelDefinition.PinCount > 0))
            {
                ADOCCWrapper.Transform leadTrsf = new ADOCCWrapper.Transform();
                leadTrsf.SetTranslate(new ADOCCWrapper.Vec3D(-m_modelDefinition.LeadThickness, 0, 0));
                m_shapeManager.TransformShape(leadShape, leadTrsf);
                m_document.AddShape(leadShape, "Mid Pin", 0.6, 0.6, 0.6);
            }

            if (IsConvexS)
            {
                double leadToe1 = leadToe;
                double toeWidth1 = toeWidth;
                // Second notch size for the end lead. For example, LeadWidth1 0.5 and LeadWidth
                // 0.4 give 0.5 − 0.1 − 0.2 = 0.2.
                double midWidth1 = m_modelDefinition.LeadWidth1 - endWidth - (m_modelDefinition.LeadWidth - toeWidth * 2);
                ADOCCWrapper.OCCShape lead1Shape = CreateConvexPin(m_modelDefinition.LeadLength, m_modelDefinition.LeadWidth1, m_modelDefinition.Height, m_modelDefinition.LeadThickness, leadToe1, toeWidth1, midWidth1);
                if (lead1Shape != null)
                {
                    ADOCCWrapper.Transform lead1Trsf = new ADOCCWrapper.Transform();
                    lead1Trsf.SetTranslate(new ADOCCWrapper.Vec3D(-m_modelDefinition.LeadThickness, 0, 0));
                    m_shapeManager.TransformShape(lead1Shape, lead1Trsf);
                    m_document.AddShape(lead1Shape, "End Pin", 0.6, 0.6, 0.6);

                    ADOCCWrapper.Transform pos1Trsf = new ADOCCWrapper.Transform();
                    // Centres the end lead LeadWidth1/2 in from the near end. pos2Trsf adds a half
                    // turn about Z through the origin, which, with the body centred, puts the twin
                    // on the other side at the other end.
                    pos1Trsf.SetTranslate(new ADOCCWrapper.Vec3D(0, m_modelDefinition.LeadWidth1 / 2, 0));
                    pos1Trsf.Multiply(globalTrsf);
                    m_document.AddShape(assembly, lead1Shape, pos1Trsf);
                    ADOCCWrapper.Transform pos2Trsf = new ADOCCWrapper.Transform();
                    pos2Trsf.SetRotate(new ADOCCWrapper.Point3D(0, 0, 0), new ADOCCWrapper.Vec3D(0, 0, 1), Math.PI);
                    pos2Trsf.Multiply(pos1Trsf);
                    m_document.AddShape(assembly, lead1Shape, pos2Trsf);

                    // The far-end lead is a mirror image across y = 0, so its notched outline
                    // faces the other way from the near-end lead. It is registered as a shape of
                    // its own.
                    ADOCCWrapper.OCCShape lead2Shape = m_shapeManager.CreateCopy(lead1Shape);
                    ADOCCWrapper.Transform lead2MirrorTrsf = new ADOCCWrapper.Transform();
                    lead2MirrorTrsf.SetMirrorByPlane(new ADOCCWrapper.Point3D(0, 0, 0), new ADOCCWrapper.Vec3D(0, 1, 0));
                    m_shapeManager.TransformShape(lead2Shape, lead2MirrorTrsf);
                    m_document.AddShape(lead2Shape, "End Pin", 0.6, 0.6, 0.6);

                    ADOCCWrapper.Transform pos3Trsf = new ADOCCWrapper.Transform();
                    // Shifting by BodyLength − LeadWidth1 on top of pos1Trsf puts this lead
                    // LeadWidth1/2 in from the far end. pos4Trsf pairs the opposite shift with the
                    // half-turned placement, because the half turn reverses Y.
                    pos3Trsf.SetTranslate(new ADOCCWrapper.Vec3D(0, m_modelDefinition.BodyLength - m_modelDefinition.LeadWidth1, 0));
                    pos3Trsf.Multiply(pos1Trsf);
                    m_document.AddShape(assembly, lead2Shape, pos3Trsf);
                    ADOCCWrapper.Transform pos4Trsf = new ADOCCWrapper.Transform();
                    pos4Trsf.SetTranslate(new ADOCCWrapper.Vec3D(0, -(m_modelDefinition.BodyLength - m_modelDefinition.LeadWidth1), 0));
                    pos4Trsf.Multiply(pos2Trsf);
                    m_document.AddShape(assembly, lead2Shape, pos4Trsf);
                }
            }

            // Same per-side count as in CreateConvexBody, so the leads line up with the notches
            // cut there.
            int pinCountEven = m_modelDefinition.PinCount / 2 + m_modelDefinition.PinCount % 2;
            if (IsConvexS)
            {
                pinCountEven -= 2;
            }
            if (pinCountEven <= 0)
            {
                return;
            }

            // getEndOverhang from the base class gives the Y position of the first lead; later
            // leads follow every Pitch.
            double startPos = getEndOverhang(m_modelDefinition.BodyLength, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, pinCountEven);
            for (int i = 0; i < pinCountEven; i++)
            {
                // Each position gets two instances of the one prototype. One is placed on the x =
                // 0 side of the body. The other is turned a half turn about Z through the origin,
                // which lands it on the opposite side because globalTrsf has centred the body.
                ADOCCWrapper.Transform posTrsf1 = new ADOCCWrapper.Transform();
                posTrsf1.SetTranslate(new ADOCCWrapper.Vec3D(0, startPos + m_modelDefinition.Pitch * i, 0));
                posTrsf1.Multiply(globalTrsf);
                m_document.AddShape(assembly, leadShape, posTrsf1);

                ADOCCWrapper.Transform posTrsf2 = new ADOCCWrapper.Transform();
                posTrsf2.SetRotate(new ADOCCWrapper.Point3D(0, 0, 0), new ADOCCWrapper.Vec3D(0, 0, 1), Math.PI);
                posTrsf2.Multiply(posTrsf1);
                m_document.AddShape(assembly, leadShape, posTrsf2);
            }
        }

        void CreateFlat()
        {
            // Flat style: a plain box body in 0.2 grey (the other styles use 0.8), with no top
            // mark.
            ADOCCWrapper.OCCShape box = m_shapeManager.CreateBox(m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, m_modelDefinition.Height - m_modelDefinition.LeadThickness * 2);
            ADOCCWrapper.Transform bodyTrsf = new ADOCCWrapper.Transform();
            bodyTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0, 0, m_modelDefinition.LeadThickness));
            m_shapeManager.TransformShape(box, bodyTrsf);
            m_document.AddShape(box, "body", 0.2, 0.2, 0.2);
            m_document.AddShape(assembly, box, globalTrsf);

            CreateFlatPins();
        }

        void CreateFlatPins()
        {
            // The prototype is registered only when there are pins, and the loop below returns
            // early when PinCount is 0 or less, so no leads are placed in that case.
            ADOCCWrapper.OCCShape leadShape = CreateFlatPin(m_modelDefinition.LeadLength, m_modelDefinition.LeadWidth, m_modelDefinition.Height, m_modelDefinition.LeadThickness);
            if (m_modelDefinition.PinCount > 0)
            {
                ADOCCWrapper.Transform leadTrsf = new ADOCCWrapper.Transform();
                leadTrsf.SetTranslate(new ADOCCWrapper.Vec3D(-m_modelDefinition.LeadThickness, 0, 0));
                m_shapeManager.TransformShape(leadShape, leadTrsf);
                m_document.AddShape(leadShape, "Lead", 0.8, 0.8, 0.8);
            }

            int pinCountEven = m_modelDefinition.PinCount / 2 + m_modelDefinition.PinCount % 2;
            if (pinCountEven <= 0)
            {
                return;
            }

            double startPos = getEndOverhang(m_modelDefinition.BodyLength, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, pinCountEven);
            for (int i = 0; i < pinCountEven; i++)
            {
                ADOCCWrapper.Transform posTrsf1 = new ADOCCWrapper.Transform();
                posTrsf1.SetTranslate(new ADOCCWrapper.Vec3D(0, startPos + m_modelDefinition.Pitch * i, 0));
                posTrsf1.Multiply(globalTrsf);
                m_document.AddShape(assembly, leadShape, posTrsf1);

                ADOCCWrapper.Transform posTrsf2 = new ADOCCWrapper.Transform();
                posTrsf2.SetRotate(new ADOCCWrapper.Point3D(0, 0, 0), new ADOCCWrapper.Vec3D(0, 0, 1), Math.PI);
                posTrsf2.Multiply(posTrsf1);
                m_document.AddShape(assembly, leadShape, posTrsf2);
            }
        }

        /// <summary>
        /// Same layering as CreateConvex: a body Height − 2·LeadThickness tall lifted by
        /// LeadThickness, then the top mark and the leads.
        /// </summary>
        void CreateConcave()
        {
            ADOCCWrapper.OCCShape concaveBody = CreateConcaveBody(m_modelDefinition.BodyWidth, m_modelDefinition.BodyLength, m_modelDefinition.Height - 2 * m_modelDefinition.LeadThickness, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, m_modelDefinition.LeadLength, m_modelDefinition.LeadThickness, m_modelDefinition.PinCount);
            ADOCCWrapper.Transform concaveBodyTrsf = new ADOCCWrapper.Transform();
            concaveBodyTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0, 0, m_modelDefinition.LeadThickness));
            m_shapeManager.TransformShape(concaveBody, concaveBodyTrsf);

            m_document.AddShape(concaveBody, "body", 0.8, 0.8, 0.8);
            m_document.AddShape(assembly, concaveBody, globalTrsf);

            CreateTopMark();
            CreateConcavePins();
        }

        /// <summary>
        /// Cuts one rectangular notch per lead, leadLength − leadThickness deep. The lead box is
        /// leadLength deep but shifted by −leadThickness in X, so this is how far it reaches into
        /// the body; for example, 0.3 and 0.05 give 0.25.
        /// </summary>
        private ADOCCWrapper.OCCShape CreateConcaveBody(double xSize, double ySize, double zSize, double pitch, double leadWidth, double leadLength, double leadThickness, int pinCount)
        {
            ADOCCWrapper.OCCShape concaveBody = m_shapeManager.CreateCompound();
            int pinCountEven = pinCount / 2 + pinCount % 2;

            if (pinCountEven > 0)
            {
                double overhang = getEndOverhang(ySize, pitch, leadWidth, pinCountEven);

                ADOCCWrapper.OCCShape hole1 = m_shapeManager.CreateBox(leadLength - leadThickness, leadWidth, zSize);
                if (hole1 != null)
                {
                    for (int i = 0; i < pinCountEven; i++)
                    {
                        ADOCCWrapper.Transform holeTrsf = new ADOCCWrapper.Transform();
                        // The −leadWidth/2 offset centres each notch on the lead position overhang
                        // + pitch·i, to match CreateConcavePins, whose lead is centred on y = 0.
                        holeTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0, overhang + pitch * i - leadWidth / 2, 0));
                        ADOCCWrapper.OCCShape hole = m_shapeManager.CreateCopy(hole1);
                        m_shapeManager.TransformShape(hole, holeTrsf);
                        m_shapeManager.AddToMainShape(concaveBody, hole);
                    }
                }

                //镜像
                ADOCCWrapper.Transform mirrorTrsf = new ADOCCWrapper.Transform();
                mirrorTrsf.SetMirrorByPlane(new ADOCCWrapper.Point3D(xSize / 2, 0, 0), new ADOCCWrapper.Vec3D(1, 0, 0));
                ADOCCWrapper.OCCShape mirrorShape = m_shapeManager.CreateCopy(concaveBody);
                m_shapeManager.TransformShape(mirrorShape, mirrorTrsf);
                m_shapeManager.AddToMainShape(concaveBody, mirrorShape);
            }

            //生成主体
            ADOCCWrapper.OCCShape box = m_shapeManager.CreateBox(xSize, ySize, zSize);

            ADOCCWrapper.OCCShape body = m_shapeManager.CreateBoolShape(box, concaveBody, ADOCCWrapper.BooleanOperation.subtract);
            return body;
        }

        void CreateConcavePins()
        {
            // The full-height lead box is centred on y = 0, so each placement's Y value is the
            // lead's centre.
            ADOCCWrapper.OCCShape leadShape = m_shapeManager.CreateBox(m_modelDefinition.LeadLength, m_modelDefinition.LeadWidth, m_modelDefinition.Height);
            ADOCCWrapper.Transform leadTrsf = new ADOCCWrapper.Transform();
            leadTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0, -m_modelDefinition.LeadWidth / 2, 0));
            m_shapeManager.TransformShape(leadShape, leadTrsf);
            // Cuts a cylinder sized from LeadWidth − 2·LeadThickness out of the lead. For example,
            // LeadWidth 0.4 and LeadThickness 0.1 give 0.1; at 1e-7 or less the lead stays a plain
            // box.
            double cylinderWidth = (m_modelDefinition.LeadWidth - m_modelDefinition.LeadThickness * 2) / 2;
            if (cylinderWidth > 0.0000001)
            {
                ADOCCWrapper.OCCShape cylinder = m_shapeManager.CreateCylinder(cylinderWidth, m_modelDefinition.Height);
                leadShape = m_shapeManager.CreateBoolShape(leadShape, cylinder, ADOCCWrapper.BooleanOperation.subtract);
            }

            if (m_modelDefinition.PinCount > 0)
            {
                ADOCCWrapper.Transform leadTrsf1 = new ADOCCWrapper.Transform();
                leadTrsf1.SetTranslate(new ADOCCWrapper.Vec3D(-m_modelDefinition.LeadThickness, 0, 0));
                m_shapeManager.TransformShape(leadShape, leadTrsf1);
                m_document.AddShape(leadShape, "Lead", 0.6, 0.6, 0.6);
            }

            int pinCountEven = m_modelDefinition.PinCount / 2 + m_modelDefinition.PinCount % 2;
            if (pinCountEven <= 0)
            {
                return;
            }

            // Uses the same getEndOverhang call as CreateConcaveBody, so each lead sits in its
            // notch.
            double startPos = getEndOverhang(m_modelDefinition.BodyLength, m_modelDefinition.Pitch, m_modelDefinition.LeadWidth, pinCountEven);
            for (int i = 0; i < pinCountEven; i++)
            {
                ADOCCWrapper.Transform posTrsf1 = new ADOCCWrapper.Transform();
                posTrsf1.SetTranslate(new ADOCCWrapper.Vec3D(0, startPos + m_modelDefinition.Pitch * i, 0));
                posTrsf1.Multiply(globalTrsf);
                m_document.AddShape(assembly, leadShape, posTrsf1);

                ADOCCWrapper.Transform posTrsf2 = new ADOCCWrapper.Transform();
                posTrsf2.SetRotate(new ADOCCWrapper.Point3D(0, 0, 0), new ADOCCWrapper.Vec3D(0, 0, 1), Math.PI);
                posTrsf2.Multiply(posTrsf1);
                m_document.AddShape(assembly, leadShape, posTrsf2);
            }
        }
    }
}
