/*
 * Builds 3D solids for package models through one shared ShapeManager: leads, plastic bodies with
 * drafted sections, corner chamfers, holes and pin-1 cavities, plus a marker face placed into the
 * shared OCCDocument. A lead is made by laying out a path of lines and arcs in the XZ plane that
 * starts on X = 0. A rectangle lying in the X = 0 plane is then swept along that path with
 * CreatePipe, so the section and the path start must meet. Cut and fuse steps produce new shapes,
 * so methods either return the result or write it back through a ref parameter.
 */
using ADOCCWrapper;
using DXP;
using System;
using System.Drawing;
using System.Linq;

namespace ADFootprintModeler
{
    /// <summary>
    /// 封装电器实体的建模功能类
    /// </summary>
    class ModelerBase
    {
        
        #region 公共函数

        #region 几何元素创建

        /// <summary>
        /// 建立一个元器件引脚
        /// </summary>
        /// <param name="LL">引脚长</param>
        /// <param name="L1"></param>
        /// <param name="angle1">封装体侧引脚角度</param>
        /// <param name="angle2"></param>
        /// <param name="thickness">引脚厚度</param>
        /// <param name="width">引脚宽度</param>
        /// <param name="height">最高点高度</param>
        /// <returns></returns>
        protected OCCShape CreatePin(double LL, double L1, double angle1, double angle2, double thickness, double width, double height)
        {   
            // L is the X of pt3, where the middle segment meets the lower bend. The lower bend
            // radius r is twice the thickness, the upper bend uses radius t, and Zr is the path
            // height, one thickness below the top.
            double L = LL - L1;
            double t = thickness;
            double r = t + thickness;
            double Zr = height - thickness;
            //引脚边线点列
            //圆弧与Z轴的交点
            Point3D pt1 = new Point3D(0, 0, Zr);
            // pty holds an X value and ptx a Z value. Together they give pt2, the start of the
            // foot, which rises with angle1 over the foot length LL - pty.
            double pty = L + r * Math.Cos(angle2) - r * Math.Sin(angle1);
            double ptx = (LL - pty) * Math.Tan(angle1);
            //角度1圆弧的尾点
            Point3D pt2 = new Point3D(pty, 0, ptx);
            double ptz = ptx + r * Math.Cos(angle1) - r * Math.Sin(angle2);
            //角度2圆弧的头点
            Point3D pt3 = new Point3D(L, 0, ptz);
            //尾部外观点
            Point3D pt4 = new Point3D(LL, 0, 0);

            //角度2圆弧的尾点
            double Ltemp = Zr - t * (1 - Math.Sin(angle2));
            // Worked example with both angles 0, LL 1.0, L1 0.6, thickness 0.15 and height 1.0.
            // This gives L 0.4, r 0.3, Zr 0.85, pt2 (0.7, 0, 0), pt3 (0.4, 0, 0.3), pt5 (0.4, 0,
            // 0.7) and pt6 (0.25, 0, 0.85), so the lead has a flat top, a vertical leg at X 0.4
            // and a 0.3 long foot ending at pt4.
            double ptxTemp = L - (Ltemp - ptz) * Math.Tan(angle2);
            Point3D pt5 = new Point3D(ptxTemp, 0, Ltemp);
            //角度2圆心
            double Lcent = ptxTemp - t * Math.Cos(angle2);
            Point3D pt6 = new Point3D(Lcent, 0, Zr);

            PointList edgePts = new PointList();
            edgePts.Add(pt1);
            edgePts.Add(pt6);
            edgePts.Add(pt5);
            edgePts.Add(pt3);
            edgePts.Add(pt2);
            edgePts.Add(pt4);

            //先生成各条线
            OCCShape line1 = m_shapeManager.CreateEdgeLine(pt1, pt6); //上部线
            OCCShape line2 = m_shapeManager.CreateEdgeLine(pt5, pt3); //中间线
            OCCShape line3 = m_shapeManager.CreateEdgeLine(pt2, pt4); //下部线
            Point3D pt7 = new Point3D(Lcent, 0, Zr - t);
            // arc1 is centred one t below pt6 with radius t, so it starts at pt6. In the example
            // above its centre is (0.25, 0, 0.7), and it reaches pt5 at (0.4, 0, 0.7).
            OCCShape arc1 = m_shapeManager.CreateEdgeArc(pt7, t, Math.PI / 2 + angle2, Math.PI, new Vec3D(0, -1, 0));//arc为圆心,半径，头角，尾角，xoz平面

            // The centre of the lower bend lies r beyond pt3 along angle2. In the example it is
            // (0.7, 0, 0.3), which is 0.3 from both pt3 and pt2, so arc2 links them.
            double x0 = L + r * Math.Cos(angle2);
            double z0 = ptz + r * Math.Sin(angle2);
            Point3D pt8 = new Point3D(x0, 0, z0); 
            m_shapeManager.CreateVertex(x0, 0, z0);
            OCCShape arc2 = m_shapeManager.CreateEdgeArc(pt8, r, Math.PI * 1.5 + angle2, Math.PI * 2 - angle1, new Vec3D(0, -1, 0));

            ShapeList edgeList = new ShapeList();
            // The top straight is added only when pt6 lies right of X 0 by more than a tiny
            // tolerance; otherwise the wire starts with arc1. The remaining edges follow the path
            // order from pt1 to pt4, so each edge starts where the previous one ends.
            if (pt6.X() - pt1.X() > 0.0000001)
                //添加用于弯折的边
                edgeList.Add(line1);
            edgeList.Add(arc1);
            edgeList.Add(line2);
            edgeList.Add(arc2);
            edgeList.Add(line3);

            OCCShape wire = m_shapeManager.CreateWire(edgeList);

            // The section is a width-by-thickness rectangle in the X = 0 plane, centred on Y and
            // spanning Zr to height, so the path start pt1 lies on its lower edge.
            Point3D pt9 = new Point3D(0, -width / 2, Zr);
            Point3D pt10 = new Point3D(0, width / 2, Zr);
            Point3D pt11 = new Point3D(0, width / 2, height);
            Point3D pt12 = new Point3D(0, -width / 2, height);
            PointList facePoints = new PointList();
            facePoints.Add(pt9);
            facePoints.Add(pt10);
            facePoints.Add(pt11);
            facePoints.Add(pt12);
            OCCShape rect = m_shapeManager.CreateFace(facePoints);
            //将生成的线扫描成面结构
            return m_shapeManager.CreatePipe(rect, wire);
        }

        /// <summary>
        /// 计算追加于引脚末端的寄生边长
        /// </summary>
        /// <param name="length"></param>
        /// <param name="pitch"></param>
        /// <param name="pinWidth"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        protected double getEndOverhang(double length, double pitch, double pinWidth, int count)
        {
            // Gives the distance from the outermost pin centre to the end of a row of the given
            // length, with the pins centred on the row. Even example: count 20, pitch 0.5, length
            // 10 give 5 - (0.25 + 9 * 0.5) = 0.25. Odd example: count 21 uses integer count / 2 =
            // 10, giving 5 - 10 * 0.5 = 0. A row too short for its pins gives a negative value.
            double overhang = 0;
            if (count % 2 == 0)
            {
                //对于偶数脚而言，pitch的间隔是依次以大的pitch/2
                overhang = length / 2 - (pitch / 2 + (count/2-1)*pitch);
            }
            else
            {
                //奇数脚的中间脚刚好周中间
                overhang = length / 2 - (count / 2) * pitch;
            }
            return overhang;
        }

        /// <summary>
        /// 根据输入的矩形参数建立Face
        /// </summary>
        /// <param name="xSize"></param>
        /// <param name="ySize"></param>
        /// <returns></returns>
        protected OCCShape CreateRetangleFace(double xSize, double ySize)
        {
            // The corner sits at the origin rather than the face being centred. A zero or negative
            // size yields a default-constructed OCCShape instead of a face.
            if (xSize > 0 && ySize > 0)
            {
                PointList pts = new PointList();
                pts.Add(new Point3D(0, 0, 0));      //注意：我们的矩形是从（0，0，0）开始的
                pts.Add(new Point3D(xSize, 0, 0));
                pts.Add(new Point3D(xSize, ySize, 0));
                pts.Add(new Point3D(0, ySize, 0));

                return m_shapeManager.CreateFace(pts);
            }
            return new OCCShape();
        }

        /// <summary>
        /// 将矩形实体某个角倒去一定的角
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="xSize"></param>
        /// <param name="ySize"></param>
        /// <param name="zSize"></param>
        /// <param name="chamferSize"></param>
        /// <param name="corner"></param>
        /// <returns></returns>
        protected void ChamferRectangeShape(ref OCCShape shape, double xSize, double ySize, double zSize, double chamferSize, ChamferCorner corner)
        {
            // The cutting triangle sits at the origin corner with legs of chamferSize, so the
            // shape must span 0 to xSize and 0 to ySize, as CreateRetangleFace faces do. The
            // triangular prism is zSize tall, and nothing is cut unless both sizes exceed
            // chamferSize.
            if (xSize > chamferSize && ySize > chamferSize)
            {
                //暂时生成相应的Face
                PointList pts = new PointList();
                pts.Add(new Point3D(0, 0, 0));      //注意：我们的矩形是从（0，0，0）开始的
                pts.Add(new Point3D(chamferSize, 0, 0));
                pts.Add(new Point3D(0, chamferSize, 0));
                OCCShape face = m_shapeManager.CreateFace(pts);

                //Prism这些棱面
                OCCShape prismShape = m_shapeManager.CreatePrism(face, new Vec3D(0, 0, zSize));

                //转换旋转的容器
                Transform trsf = new Transform();

                //默认为左下角
                switch (corner)
                {
                    // Corners without a case, including bottom-left, leave trsf as constructed,
                    // keeping the triangle at the origin. Mirroring across Y = ySize / 2 moves the
                    // origin corner to (0, ySize).
                    case ChamferCorner.eTopLeft:    //移动到Y = Ysize/2上下对应镜反
                        trsf.SetMirrorByPlane(new Point3D(0, ySize / 2, 0), new Vec3D(0, 1, 0));
                        break;
                    // Rotating by pi about the centre moves the triangle to the opposite corner.
                    // For example, with xSize 4, ySize 3 and chamfer 0.5, its corners land at (4,
                    // 3), (3.5, 3) and (4, 2.5).
                    case ChamferCorner.eTopRight:
                        trsf.SetRotate(new Point3D(xSize / 2, ySize/2, 0), new Vec3D(0, 0, 1), Math.PI);
                        break;
                    // Mirroring across X = xSize / 2 moves the origin corner to (xSize, 0).
                    case ChamferCorner.eBottomRight:
                        trsf.SetMirrorByPlane(new Point3D(xSize / 2, 0, 0), new Vec3D(1, 0, 0));
                        break;
                }
                m_shapeManager.TransformShape(prismShape, trsf);

                //内部布尔操作
                shape = m_shapeManager.CreateBoolShape(shape, prismShape, BooleanOperation.BOOLEAN_CUT);
            }
        }

        /// <summary>
        /// pcb元件的中心点落在下表面的中心
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="holeRadius"></param>
        /// <param name="holeHeight"></param>
        /// <param name="holeTrsf"></param>
        protected void AddHoleToShape(ref OCCShape shape, double holeRadius, double holeHeight, Transform holeTrsf)
        {
            // A zero or negative radius or height leaves shape unchanged.
            if (holeHeight <= 0 || holeRadius <= 0)
            {
                return;
            }

            OCCShape cylinder = m_shapeManager.CreateCylinder(holeRadius, holeHeight);

            //设置位置
            m_shapeManager.TransformShape(cylinder, holeTrsf);

            // The cut is made only when the placed cylinder is valid; otherwise shape stays as it
            // was.
            if (m_shapeManager.IsValid(cylinder))
            {
                shape = m_shapeManager.CreateBoolShape(shape, cylinder, BooleanOperation.BOOLEAN_CUT);
            }
        }

        /// <summary>
        /// 建立坐标系
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        protected OCCShape CreateCoordSystem(double length)
        {
            // Builds three equal edges along +X, +Y and +Z from the origin and groups them in one
            // compound, so they can be handled as a single shape.
            double X_SCALE = length;
            double Y_SCALE = X_SCALE;
            double Z_SCALE = X_SCALE;

            Point3D ptOrigin = new Point3D(0, 0, 0);
            Point3D ptX = new Point3D(X_SCALE, 0, 0);
            Point3D ptY = new Point3D(0, Y_SCALE, 0);
            Point3D ptZ = new Point3D(0, 0, Z_SCALE);

            OCCShape shapeX = m_shapeManager.CreateEdgeLine(ptOrigin, ptX);
            OCCShape shapeY = m_shapeManager.CreateEdgeLine(ptOrigin, ptY);
            OCCShape shapeZ = m_shapeManager.CreateEdgeLine(ptOrigin, ptZ);

            //加入到Cpmpound中，组成一个Shape
            OCCShape compound = m_shapeManager.CreateCompound();
            m_shapeManager.AddToMainShape(compound, shapeX);
            m_shapeManager.AddToMainShape(compound, shapeY);
            m_shapeManager.AddToMainShape(compound, shapeZ);
            return compound;
        }

        #endregion

        #region SO封装体的建模
        protected OCCShape CreateSOBaseBody(double xSize, double ySize, double topZSize, double midZSize, double bottomZSise, double draftAngle, double fillet)
        {
            // height is the total body thickness. This full-height box is the result whenever
            // there is no draft to apply.
            double height = topZSize + midZSize + bottomZSise;
            OCCShape box = m_shapeManager.CreateBox(xSize, ySize, height);
            // With no draft, or with no top and bottom sections, a plain box is returned. Its
            // fillet is applied only while the radius is under half of each box dimension.
            if (draftAngle == 0.0 || (topZSize==0 && bottomZSise == 0))
            {
                if (fillet > 0 && fillet < xSize / 2 && fillet < ySize / 2 && fillet < height / 2)
                {
                    m_shapeManager.FilletShape(box, fillet);
                }
                return box;
            }

            // From here the body is assembled in a compound: an optional middle slab plus drafted
            // top and bottom sections fused onto it.
            OCCShape finalShape = m_shapeManager.CreateCompound();
            // When present, the slab replaces box, so the faces taken next are its top at Z =
            // midZSize and its bottom at Z = 0.
            if (midZSize > 0)
            {
                //先创建厚度较小的实体
                box = m_shapeManager.CreateBox(xSize, ySize, midZSize);
                m_shapeManager.AddToMainShape(finalShape, box);
            }
            //顶面
            var faceMaxZ = m_shapeManager.GetFaceFromBox(box, BoxFace.BoxFace_MaxZ);
            //底面
            var faceMinZ = m_shapeManager.GetFaceFromBox(box, BoxFace.BoxFace_MinZ);

            // With no slab, box is still the full-height box, and the bottom section is drafted
            // from the same face as the top section.
            if (midZSize == 0)
                faceMinZ = faceMaxZ;
            //顶部
            if (topZSize > 0)
            {
                // The top section grows upward from the top face of the mid slab, and the
                // bottom section downward from its bottom face. This is why the whole body is shifted
                // up by bottomZSise at the end.
                var shapeTop = m_shapeManager.CreateDraftShape(faceMaxZ, new Vec3D(0, 0, topZSize), draftAngle);
                finalShape = m_shapeManager.CreateBoolShape(finalShape, shapeTop, BooleanOperation.BOOLEAN_FUSE);
            }

            //底部
            if (bottomZSise > 0)
            {
                var shapeBottom = m_shapeManager.CreateDraftShape(faceMinZ, new Vec3D(0, 0, -bottomZSise), draftAngle);
                finalShape = m_shapeManager.CreateBoolShape(finalShape, shapeBottom, BooleanOperation.BOOLEAN_FUSE);
            }

            // Here any positive fillet is applied to the fused compound.
            if (fillet > 0)
            {
                //对于（外边如果由于布尔运算导致失败了，后面无法再继续流畅的执行）
                m_shapeManager.FilletShape(finalShape, fillet);
            }

            //移动到指定位置
            if (bottomZSise > 0)
            {
                // Example with top 0.6, mid 0.15 and bottom 0.6: the parts span -0.6 to 0.75
                // before the shift and 0 to 1.35 after it, which puts the base on Z = 0.
                var transform = new Transform();
                transform.SetTranslate(new Vec3D(0, 0, bottomZSise));
                m_shapeManager.TransformShape(finalShape, transform);
            }

            return finalShape;
        }

        #endregion

        #region QFP模型创建

        /// <summary>
        /// 创建一个塑料体的侧边窗口(此窗口已经进行了高度和半径的修正，不用自己担心)
        /// </summary>
        /// <param name="width"></param>
        /// <param name="zMin"></param>
        /// <param name="zMax"></param>
        /// <returns></returns>
        protected OCCShape CreateRectFace(double width, double zMin, double zMax)
        {
            //注意Rect沿要求于X轴垂直，也就是横切面要求
            Point3D vt1 = new Point3D(0, -width / 2, zMin);
            // CreateJPin and CreateDIPLead pass zMin = height - thickness, which is their path
            // height, and zMax = height. Their paths therefore run along this section's lower
            // edge.
            Point3D vt2 = new Point3D(0, width / 2, zMin);
            Point3D vt3 = new Point3D(0, width / 2, zMax);
            Point3D vt4 = new Point3D(0, -width / 2, zMax);
            PointList facePoints = new PointList();
            facePoints.Add(vt1);
            facePoints.Add(vt2);
            facePoints.Add(vt3);
            facePoints.Add(vt4);
            OCCShape rect = m_shapeManager.CreateFace(facePoints);
            return rect;
        }

        /// <summary>
        /// 创建一个指定尺寸的矩形，面的位置处于XOY平面(用于颜色面)
        /// </summary>
        /// <param name="sizeX"></param>
        /// <param name="sizeY"></param>
        /// <returns></returns>
        protected OCCShape CreateRectFace(double sizeX, double sizeY)
        {
            // The face is centred on the origin in the Z = 0 plane, so a translation alone places
            // its centre, which CreateMarker relies on.
            Point3D vt1 = new Point3D(-sizeX / 2, -sizeY / 2, 0);
            Point3D vt2 = new Point3D(sizeX / 2, -sizeY / 2, 0);
            Point3D vt3 = new Point3D(sizeX / 2, sizeY / 2, 0);
            Point3D vt4 = new Point3D(-sizeX / 2, sizeY / 2, 0);
            PointList facePoints = new PointList();
            facePoints.Add(vt1);
            facePoints.Add(vt2);
            facePoints.Add(vt3);
            facePoints.Add(vt4);
            OCCShape rect = m_shapeManager.CreateFace(facePoints);
            return rect;
        }

        /// <summary>
        /// 创建pin1标记
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="globalTrsf"></param>
        /// <param name="bodyWidth"></param>
        /// <param name="bodyLength"></param>
        /// <param name="bodyHeight"></param>
        /// <param name="draftedSize"></param>
        /// <param name="polarityPin"></param>
        protected void CreateMarker(OCCShape assembly, Transform globalTrsf, double bodyWidth, double bodyLength, double bodyHeight, double draftedSize, int polarityPin = 1)
        {
            //极性，1的话，Marker为一个条带；2的话，为两个条带
            if (polarityPin != 1 && polarityPin != 2)
                return;

            //Marker的宽度
            double markerPolarityWidth = bodyWidth / 8;

            //去掉倒角后的长度(单边0.05)
            double prolarityLength = bodyLength - (draftedSize + 0.05) * 2;

            // Any polarityPin other than 1 or 2 has already returned. Example: bodyWidth 10,
            // bodyLength 10 and draftedSize 0.2 give a strip 1.25 wide and 9.5 long, trimmed by
            // 0.25 at each end.
            OCCShape markerShape = CreateRectFace(markerPolarityWidth, prolarityLength);
            // The strip is coloured and placed into the assembly only if adding it to the document
            // succeeds.
            if (m_document.AddShape(markerShape))
            {
                m_document.SetShapeColor(markerShape, 1, 1, 1);

                int coef = 1;
                if (polarityPin == 2)
                {
                    coef = -1;
                }
                //从左上角开始
                Transform transform = new Transform();

                // With bodyWidth 10 and a 1.25 strip, polarity 1 centres the strip at X 2.5 and
                // polarity 2 at X 7.5, both at Y bodyLength / 2. The extra 0.001 in Z lifts the
                // strip just above the top face instead of coinciding with it.
                transform.SetTranslate(new Vec3D(bodyWidth / 2 - (2 * markerPolarityWidth) * coef, bodyLength / 2, bodyHeight + 0.001));
                // The local offset is combined with globalTrsf, so the strip is positioned
                // together with the assembly.
                transform.Multiply(globalTrsf);
                m_document.AddShape(assembly, markerShape, transform);
            }
        }

        /// <summary>
        /// 创建一个塑料体的侧边引脚(J_Pin这个就是SOD-323F，DO-214-AA那个ShapeID也更改为J_Pin)
        /// </summary>
        /// <param name="pinLengh"></param>
        /// <param name="LeadLength"></param>
        /// <param name="thickness"></param>
        /// <param name="width"></param>
        /// <param name="smallWidth"></param>
        /// <param name="height"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        protected OCCShape CreateJPin(double pinLengh, double LeadLength, double thickness, double width, double smallWidth, double height, double radius)
        {
            //重新校正高度与半径(不用自己操心了)
            double hgt = height - thickness;
            // The path runs from pt0 along -X, bends down through an arc of radius thickness,
            // drops along line2 to Z = radius + thickness, then curls under through radiusArc,
            // whose centre lies radius to the right of pt3.
            double r = thickness;

            //引脚边线点列
            Point3D pt0 = new Point3D(0, 0, hgt);
            Point3D pt1 = new Point3D(-pinLengh + r, 0, hgt);
            Point3D pt2 = new Point3D(-pinLengh, 0, hgt - r);
            Point3D pt3 = new Point3D(-pinLengh, 0, radius + thickness);
            Point3D pt4 = new Point3D(-pinLengh + radius, 0, radius + thickness);

            //先生成各条线
            OCCShape line1 = m_shapeManager.CreateEdgeLine(pt0, pt1);
            OCCShape line2 = m_shapeManager.CreateEdgeLine(pt2, pt3);
            Point3D ptTemp = new Point3D(-pinLengh + r, 0, hgt - r);
            OCCShape arc = m_shapeManager.CreateEdgeArc(ptTemp, r, Math.PI, Math.PI * 1.5, new Vec3D(0, -1, 0));//arc为圆心,半径，头角，尾角，xoz平面

            //内角的弯折半径
            OCCShape radiusArc;
            // The curl is shortened when LeadLength lies strictly between radius + thickness and
            // twice that, which keeps the Acos argument between 0 and 1. For example, radius 0.2,
            // thickness 0.1 and LeadLength 0.45 give (0.45 - 0.3) / 0.3 = 0.5 and acos pi / 3, so
            // the arc ends at pi / 6 instead of pi / 2.
            if (LeadLength < (2 * (radius + thickness)) && LeadLength > (radius + thickness))
            {
                double acosValue = Math.Acos(Convert.ToDouble((LeadLength - (radius + thickness)) / (radius + thickness)));
                radiusArc = m_shapeManager.CreateEdgeArc(pt4, radius, -Math.PI / 2, Math.PI / 2 - acosValue, new Vec3D(0, -1, 0));
            }
            else
            {
                radiusArc = m_shapeManager.CreateEdgeArc(pt4, radius, -Math.PI / 2, Math.PI / 2, new Vec3D(0, -1, 0));
            }
            //生成边线形式
            ShapeList edgeList = new ShapeList();
            edgeList.Add(line1);
            edgeList.Add(arc);
            edgeList.Add(line2);
            // Without a narrow part, the curl is swept at full width; with one, the wide sweep
            // stops before the curl.
            if (smallWidth <= 0)
            {
                edgeList.Add(radiusArc);
            }
            OCCShape wire = m_shapeManager.CreateWire(edgeList);
            //创建Face区域
            OCCShape rect = CreateRectFace(width, hgt, height);
            //将生成的线扫描成面结构
            OCCShape pinShape = m_shapeManager.CreatePipe(rect, wire);

            #region 逐渐变窄处理
            // radiusArc is appended only after the first wire was built, so the narrow section is
            // swept over the whole path including the curl. Fusing the two sweeps leaves the curl
            // at smallWidth.
            if (smallWidth > 0)
            {
                OCCShape rectSmall = CreateRectFace(smallWidth, hgt, height);
                edgeList.Add(radiusArc);
                wire = m_shapeManager.CreateWire(edgeList);
                OCCShape pinShapeSmall = m_shapeManager.CreatePipe(rectSmall, wire);
                pinShape = m_shapeManager.CreateBoolShape(pinShape, pinShapeSmall, BooleanOperation.BOOLEAN_FUSE);
            }
            #endregion

            return pinShape;
        }

        //创建一个沿Y轴对称的线段(z不应该大于height)
        protected OCCShape CreateDIPLead(double pinLengh, double LeadLength, double thickness, double width, double smallWidth, double height, DIPLeadAlignment alignment = DIPLeadAlignment.eMiddle)
        {
            //重新校正高度与半径(不用自己操心了)
            double hgt = height - thickness;
            // Uses the same top bend as CreateJPin, but the leg drops straight to Z = 0 at X =
            // -pinLengh.
            double r = thickness;

            //引脚边线点列
            Point3D pt0 = new Point3D(0, 0, hgt);
            Point3D pt1 = new Point3D(-pinLengh + r, 0, hgt);
            Point3D pt2 = new Point3D(-pinLengh, 0, hgt - r);
            Point3D pt3 = new Point3D(-pinLengh, 0, 0);

            //先生成各条线
            OCCShape line1 = m_shapeManager.CreateEdgeLine(pt0, pt1);
            OCCShape line2 = m_shapeManager.CreateEdgeLine(pt2, pt3);
            Point3D ptTemp = new Point3D(-pinLengh + r, 0, hgt - r);
            OCCShape arc = m_shapeManager.CreateEdgeArc(ptTemp, r, Math.PI, Math.PI * 1.5, new Vec3D(0, -1, 0));//arc为圆心,半径，头角，尾角，xoz平面

            //生成边线形式
            ShapeList edgeList = new ShapeList();
            edgeList.Add(line1);
            edgeList.Add(arc);
            edgeList.Add(line2);
            OCCShape wire = m_shapeManager.CreateWire(edgeList);

            //创建Face区域
            OCCShape rect = CreateRectFace(width, hgt, height);

            //错位(以中心为基准)
            if (alignment != DIPLeadAlignment.eMiddle)
            {
                // The wide section is shifted by half the width difference so one of its sides
                // lines up with the centred narrow tail. For example, width 1.5 and smallWidth 0.5
                // give 0.5, and eLeft moves the wide section to Y -1.25..0.25, flush with the
                // tail's +Y edge. Any value other than eMiddle and eLeft shifts the other way.
                Transform offsetTransform = new Transform();
                double offsetValue = 0;
                if (alignment == DIPLeadAlignment.eLeft)
                {
                    offsetValue = -(width - smallWidth) / 2;
                }
                else
                {
                    offsetValue = (width - smallWidth) / 2;
                }
                offsetTransform.SetTranslate(new Vec3D(0, offsetValue, 0));
                m_shapeManager.TransformShape(rect, offsetTransform);
            }

            //将生成的线扫描成面结构
            OCCShape pinShape = m_shapeManager.CreatePipe(rect, wire);

            #region 逐渐变窄处理
            //如果带逐渐变窄处理
            if (LeadLength > 0)
            {
                // A straight tail from Z 0 down to -LeadLength is added, and a centred smallWidth
                // section is swept over the whole path and fused, which makes only the tail
                // narrow. With LeadLength 0 or less, smallWidth is used only for the offset above.
                Point3D ptEnd = new Point3D(-pinLengh, 0, -LeadLength);
                OCCShape rectSmall = CreateRectFace(smallWidth, hgt, height);

                OCCShape lineTemp = m_shapeManager.CreateEdgeLine(pt3, ptEnd);
                edgeList.Add(lineTemp);
                wire = m_shapeManager.CreateWire(edgeList);
                OCCShape pinShapeSmall = m_shapeManager.CreatePipe(rectSmall, wire);
                pinShape = m_shapeManager.CreateBoolShape(pinShape, pinShapeSmall, BooleanOperation.BOOLEAN_FUSE);
            }
            #endregion

            return pinShape;
        }

        protected double CalculateMarkToLeft(double xSize, double offset, MarkLocation markLocation)
        {
            // Returns the X distance of the mark from the left edge. For example, with xSize 8 and
            // offset 1.2, left locations give 1.2, right ones 6.8 and middle ones 4. Unlisted
            // values fall back to offset.
            switch (markLocation)
            {
                case MarkLocation.eTopLeft:
                case MarkLocation.eBottomLeft:
                case MarkLocation.eLeftMiddle:
                    return offset;
                case MarkLocation.eTopRight:
                case MarkLocation.eBottomRight:
                case MarkLocation.eRightMiddle:
                    return xSize - offset;
                case MarkLocation.eTopMiddle:
                case MarkLocation.eBottomMiddle:
                case MarkLocation.eCenter:
                    return xSize / 2;
                default:
                    return offset;
            }
        }

        protected double CalculateMarkToTop(double ySize, double offset, MarkLocation markLocation)
        {
            // Uses the same scheme along Y, measured from the top edge: top locations give offset,
            // bottom ones ySize - offset, and side middles and the centre ySize / 2.
            switch (markLocation)
            {
                case MarkLocation.eTopLeft:
                case MarkLocation.eTopRight:
                case MarkLocation.eTopMiddle:
                    return offset;
                case MarkLocation.eBottomLeft:
                case MarkLocation.eBottomRight:
                case MarkLocation.eBottomMiddle:
                    return ySize - offset;
                case MarkLocation.eLeftMiddle:
                case MarkLocation.eRightMiddle:
                case MarkLocation.eCenter:
                    return ySize / 2;
                default:
                    return offset;
            }
        }

        /// <summary>
        /// 将shape的边界记录下来做个模型查看有无叠加
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="fileName"></param>
        private void CreateBoundShape(OCCShape shape, string fileName)
        {
            // Makes a box at the origin with the shape's bounding sizes, moves it to the bound
            // minimum, and saves it together with the shape in one BREP file, so overlaps can be
            // checked by viewing it.
            OCCBnd_Box box = m_shapeManager.GetBoundBox(shape);
            var boundShape = m_shapeManager.CreateBox(box.MaxX() - box.MinX(), box.MaxY() - box.MinY(), box.MaxZ() - box.MinZ());
            var transform = new Transform();
            transform.SetTranslate(new Vec3D(box.MinX(), box.MinY(), box.MinZ()));
            m_shapeManager.TransformShape(boundShape, transform);

            var testShape = m_shapeManager.CreateCompound();
            m_shapeManager.AddToMainShape(testShape, shape);
            m_shapeManager.AddToMainShape(testShape, boundShape);

            m_shapeManager.SaveToBrepFile(testShape, fileName);
        }

        public OCCShape CreatePin1MarkCavityOnBody(OCCShape body, MarkLocation markLocation, out OCCShape pin1MarkShape)
        {
            // Only the X and Y extents of the bottom face's bounds are used to size and place the
            // mark.
            OCCShape bottomFace = m_shapeManager.GetFaceFromBox(body, BoxFace.BoxFace_MinZ);
            OCCBnd_Box box = m_shapeManager.GetBoundBox(bottomFace);
            double width = box.GetXSize();
            double height = box.GetYSize();

            //按照比例减小
            double ratio = 0.15;
            // The mark diameter is 15% of the shorter side. For example, width 10 and height 8
            // give 1.2 and radius 0.6, and for eTopLeft the centre lands at MinX + 1.2 and MaxY -
            // 1.2.
            double minSize = Math.Min(width, height) * ratio;

            double radius = minSize / 2;

            Point3D pt9 = new Point3D(0, 0, 0);
            // The cylinder is one DefaultLogoThickness tall, which sets how deep the cavity is.
            OCCShape holeCylinder = m_shapeManager.CreateCylinder(pt9, radius, new Vec3D(0, 0, DefaultLogoThickness));

            double xSize = CalculateMarkToLeft(width, minSize, markLocation);
            double ySize = CalculateMarkToTop(height, minSize, markLocation);

            Transform transform = new Transform();
            // The Y value is measured down from MaxY, so "top" means the +Y edge. The cylinder
            // starts one logo thickness below the top of the body.
            transform.SetTranslate(new Vec3D(box.MinX() + xSize, box.MaxY() - ySize, m_shapeManager.GetBoundBox(body).MaxZ() - ModelerBase.DefaultLogoThickness));
            m_shapeManager.TransformShape(holeCylinder, transform);
            // pin1MarkShape returns the placed cylinder even when it is invalid and no cut is
            // made; in that case body is returned unchanged.
            pin1MarkShape = holeCylinder;
            if (m_shapeManager.IsValid(holeCylinder))
            {
                body = m_shapeManager.CreateBoolShape(body, holeCylinder, BooleanOperation.BOOLEAN_CUT);
            }

            return body;
        }

        #endregion

        #endregion

        #region 成员变量
        /// <summary>
        /// This static value is shared by all modelers and gives the pin-1 cavity depth.
        /// </summary>
        protected static double DefaultLogoThickness = 0.1;
        /// <summary>
        /// Static fields are initialized before any instance field, so BlackColor and WhiteColor
        /// are already set here even though they are declared below.
        /// </summary>
        protected Color bodyColor = BlackColor;
        protected Color markColor = WhiteColor;
        protected Color pinColor = WhiteColor;

        //三维几何模型支持功能类
        protected ShapeManager m_shapeManager = new ShapeManager();
        //整个文档,装载所有的零件装配体
        protected OCCDocument m_document = new OCCDocument();

        //这里有两个我们常用的颜色
        protected static Color BlackColor = Color.FromArgb(41, 41, 41);
        protected static Color WhiteColor = Color.FromArgb(204, 204, 204);
        #endregion

    }
}
