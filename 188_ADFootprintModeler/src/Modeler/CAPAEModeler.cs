/*
 * Builds a STEP model of a part with a grooved cylindrical body standing on a square base, plus
 * two flat leads. ModelDefinition_CAPAE reads the dimensions. CAPAEModeler.CreateStepModel loads
 * them, sets a global translation that centres the base on the origin and creates the assembly. It
 * then adds the base, cylinder, top mark and two leads before exporting. CreateBody depends on
 * that translation: the base is moved with it before the cylinder is cut against it, so the hole
 * in the base lines up with the cylinder's axis at the origin.
 */
using System.Linq;
using DXP;
using System.IO;

namespace ADFootprintModeler.Modeler
{
    #region CAPAE Model Definition
    class ModelDefinition_CAPAE : ModelDefinition_Base, IModelDefinition
    {
        public double LeadSpan;
        public double Height;                   //(A1) distance from top of body to seating (or board) plane.
        public double StandoffHeight;           //(A)  distance from the body (below the 2 leads) to seating plane.
        public double BodyWidth;
        public double BodyLength;
        public double CylinderDiameter;
        public double ChamferCorner;
        public double LeadWidth;
        public double LeadLength;
        public double LeadThickness;            //(A2)
        public double FilletRadius;             //di base smussare il contenitore
        /// <summary>
        /// ret is fixed at 1, so the result depends only on the chained reads. The chain stops at
        /// the first missing parameter and leaves later fields with their earlier values. The
        /// "Diameter" key fills CylinderDiameter, and the body length key is lowercase
        /// "bodyLength".
        /// </summary>
        public bool LoadModelParameters(string parameter)
        {
            int ret = 1;

            // Must precede the reads, which all take their values from this parsed state.
            CParameterList.SetState(parameter);

            return (ret != 0)
            && GetParameterAsDouble("LeadSpan", out LeadSpan)
            && GetParameterAsDouble("Height", out Height)
            && GetParameterAsDouble("StandoffHeight", out StandoffHeight)
            && GetParameterAsDouble("BodyWidth", out BodyWidth)
            && GetParameterAsDouble("bodyLength", out BodyLength)
            && GetParameterAsDouble("Diameter", out CylinderDiameter)
            && GetParameterAsDouble("ChamferCorner", out ChamferCorner)
            && GetParameterAsDouble("FilletRadius", out FilletRadius)
            && GetParameterAsDouble("LeadWidth", out LeadWidth)
            && GetParameterAsDouble("LeadLength", out LeadLength)
            && GetParameterAsDouble("LeadThickness", out LeadThickness);
        }
    }
    #endregion

    #region CAPAE Modeler class
    class CAPAEModeler : ModelerBase, IModeler
    {
        #region private members
        private ADOCCWrapper.Transform globalTrsf;
        private ADOCCWrapper.OCCShape assembly;
        private ModelDefinition_CAPAE m_modelDefinition;
        #endregion

        public CAPAEModeler()
        {
            m_modelDefinition = new ModelDefinition_CAPAE();
        }

        #region IModeler Implementation
        public bool CreateStepModel(string parameter, string fileName)
        {
            if (!m_modelDefinition.LoadModelParameters(parameter))
            {
                return false;
            }
            // A zero standoff becomes 0.001 before any geometry uses it, so the base and cylinder
            // are always lifted by at least that much.
            if (m_modelDefinition.StandoffHeight == 0)
            {
                m_modelDefinition.StandoffHeight = 0.001;
            }
            globalTrsf = new ADOCCWrapper.Transform();

            // CreateBody applies this (-BodyWidth/2, -BodyLength/2) shift to the base, so the
            // base's centre and the hole at that centre land on the origin.
            globalTrsf.SetTranslate(new ADOCCWrapper.Vec3D((-m_modelDefinition.BodyWidth / 2), (-m_modelDefinition.BodyLength / 2), 0));

            assembly = m_document.CreateAssembly(System.IO.Path.GetFileName(fileName));

            CreateBody();

            CreatePins();

            return m_document.ExportToStep(fileName);
        }
        #endregion

        #region Private Methods		
        /// <summary>
        /// Builds a profile in the XZ plane from x = 0 out to radius and up to height, then
        /// revolves it about Z. When height exceeds 2 * radius, a groove one eighth of the radius
        /// deep steps into the side. For radius 4 and height 10: step 0.5 and innHeight 2, so the
        /// side steps in to x = 3.5 from z = 1 to z = 2.
        /// </summary>
        private ADOCCWrapper.OCCShape CreateCylinderBody(double radius, double height, double fillet)
        {

            double step = radius / 8;
            double baseHeight = 2 * radius;
            double innHeight = height - baseHeight;
            double halfInnHeigth = innHeight / 2;

            ADOCCWrapper.PointList points = new ADOCCWrapper.PointList();

            points.Add(new ADOCCWrapper.Point3D(0, 0, 0));
            points.Add(new ADOCCWrapper.Point3D(radius, 0, 0));

            // With innHeight zero or negative, the profile is a plain rectangle and the result is
            // a plain cylinder.
            if (innHeight > 0)
            {
                points.Add(new ADOCCWrapper.Point3D(radius, 0, halfInnHeigth));
                points.Add(new ADOCCWrapper.Point3D(radius - step, 0, halfInnHeigth));
                points.Add(new ADOCCWrapper.Point3D(radius - step, 0, innHeight));
                points.Add(new ADOCCWrapper.Point3D(radius, 0, innHeight));

            }

            points.Add(new ADOCCWrapper.Point3D(radius, 0, height));
            points.Add(new ADOCCWrapper.Point3D(0, 0, height));

            ADOCCWrapper.OCCShape face = m_shapeManager.CreateFace(points);

            ADOCCWrapper.OCCShape resultShape = m_shapeManager.CreateRevolution(face, new ADOCCWrapper.Vec3D(0, 0, 1));

            m_shapeManager.FilletShape(resultShape, fillet);

            return resultShape;

        }


        /// <summary>
        /// Builds the base plate as a box. When 0 &lt; chamfer &lt; both sides, two left corners
        /// are chamfered. Then a cross-shaped recess, the upper part of the left half and a central
        /// round hole are cut away, and the result is filleted.
        /// </summary>
        private ADOCCWrapper.OCCShape CreateBaseBody(double xSize, double ySize, double zSize, double radius, double chamfer, double fillet)
        {

            ADOCCWrapper.OCCShape body = m_shapeManager.CreateBox(xSize, ySize, zSize);

            if (chamfer > 0 && chamfer < xSize && chamfer < ySize)
            {
                ChamferRectangeShape(ref body, xSize, ySize, zSize, m_modelDefinition.ChamferCorner, ADFootprintModeler.ChamferCorner.eTopLeft);
                ChamferRectangeShape(ref body, xSize, ySize, zSize, m_modelDefinition.ChamferCorner, ADFootprintModeler.ChamferCorner.eBottomLeft);
            }

            // The recess and the hole start one fifth of the way up, so the bottom fifth stays
            // solid: zSize 1.2 gives zCyl 0.24.
            double zCyl = zSize / 5;

            // Full-width strip one third of ySize wide, centred in y by (ySize - ySize/3) / 2. For
            // ySize 6 it covers y 2 to 4, from z 0.24 up.
            ADOCCWrapper.OCCShape cube1 = m_shapeManager.CreateBox(xSize, ySize / 3, zSize);
            ADOCCWrapper.Transform traslationTrsf = new ADOCCWrapper.Transform();
            traslationTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0, (ySize - ySize / 3) / 2, zCyl));
            m_shapeManager.TransformShape(cube1, traslationTrsf);        

            // The same strip turned the other way: a third of xSize wide, centred in x. Together
            // the two cuts form a cross.
            ADOCCWrapper.OCCShape cube2 = m_shapeManager.CreateBox(xSize / 3, ySize, zSize);
            traslationTrsf.SetTranslate(new ADOCCWrapper.Vec3D((xSize - xSize / 3) / 2, 0, zCyl));
            m_shapeManager.TransformShape(cube2, traslationTrsf);

            // Half-width box starting at z = zSize / 2, removing the upper half of the x < xSize /
            // 2 side.
            ADOCCWrapper.OCCShape cube3 = m_shapeManager.CreateBox(xSize / 2, ySize, zSize);
            traslationTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0, 0, zSize / 2));
            m_shapeManager.TransformShape(cube3, traslationTrsf);

            body = m_shapeManager.CreateBoolShape(body, cube1, ADOCCWrapper.BooleanOperation.eCut);

            body = m_shapeManager.CreateBoolShape(body, cube2, ADOCCWrapper.BooleanOperation.eCut);            

            body = m_shapeManager.CreateBoolShape(body, cube3, ADOCCWrapper.BooleanOperation.eCut);            

            
            // Cylinder at the plate centre, running from zCyl up by zSize, so it reaches above the
            // plate top and passes through all material above zCyl.
            ADOCCWrapper.OCCShape cylinder = m_shapeManager.CreateCylinder(new ADOCCWrapper.Point3D(xSize / 2, ySize / 2, zCyl), radius, new ADOCCWrapper.Vec3D(0, 0, zSize));

            body = m_shapeManager.CreateBoolShape(body, cylinder, ADOCCWrapper.BooleanOperation.eCut);

            // Filleting runs last so it rounds the edges left by every cut.
            m_shapeManager.FilletShape(body, fillet);           

            return body;
        }

        /// <summary>
        /// Flat mark in the XY plane: a disc of the given radius minus the rectangle from x =
        /// -radius to radius / 2. Only the circular segment between x = radius / 2 and radius
        /// remains; radius 2 keeps x 1 to 2. The result is then moved from the origin to position.
        /// </summary>
        private ADOCCWrapper.OCCShape CreateMark(double radius, ADOCCWrapper.Point3D position)
        {
            ADOCCWrapper.OCCShape circle = m_shapeManager.CreateCircle(new ADOCCWrapper.Point3D(0,0,0), radius, new ADOCCWrapper.Vec3D(0,0,1));
            ADOCCWrapper.OCCShape markShape = m_shapeManager.CreateFace(circle);
            ADOCCWrapper.PointList points = new ADOCCWrapper.PointList();
            points.Add(new ADOCCWrapper.Point3D(radius / 2, radius, 0));
            points.Add(new ADOCCWrapper.Point3D(-radius, radius, 0));
            points.Add(new ADOCCWrapper.Point3D(-radius, -radius, 0));
            points.Add(new ADOCCWrapper.Point3D(radius / 2, -radius, 0));

            ADOCCWrapper.OCCShape base2 = m_shapeManager.CreateFace(points);

            markShape = m_shapeManager.CreateBoolShape(markShape, base2, ADOCCWrapper.BooleanOperation.eCut);
            ADOCCWrapper.Transform tr = new ADOCCWrapper.Transform();
            tr.SetTranslate(new ADOCCWrapper.Point3D(0, 0, 0), position);
            m_shapeManager.TransformShape(markShape, tr);

            return markShape;
        }

        private void CreateBody()
        {
            // Base plate thickness, one sixth of the body height above the standoff: Height 5.5
            // and StandoffHeight 0.3 give 5.2 / 6 ≈ 0.867.
            double standoffHeight = (m_modelDefinition.Height - m_modelDefinition.StandoffHeight) / 6;

            // Cylinder height: the full body height above the standoff.
            double zCyl = m_modelDefinition.Height - m_modelDefinition.StandoffHeight;

            double radius = m_modelDefinition.CylinderDiameter / 2;

            ADOCCWrapper.OCCShape baseBody = CreateBaseBody(
                m_modelDefinition.BodyWidth,
                m_modelDefinition.BodyLength,
                standoffHeight,
                radius,
                m_modelDefinition.ChamferCorner,
                m_modelDefinition.FilletRadius
            );
            // Centres the base on the origin before the cut below. Moved after the cut, its hole
            // would not line up with the cylinder, which is built around the origin.
            m_shapeManager.TransformShape(baseBody, globalTrsf);

            ADOCCWrapper.OCCShape cylinderBody = CreateCylinderBody(radius, zCyl, m_modelDefinition.FilletRadius);
            // Removing the base volume from the cylinder leaves the two solids touching without
            // overlapping.
            cylinderBody = m_shapeManager.CreateBoolShape(cylinderBody, baseBody, ADOCCWrapper.BooleanOperation.eCut);

            ADOCCWrapper.Transform traslationTrsf = new ADOCCWrapper.Transform();

            // Both solids share this lift so the body starts on the standoff. The cylinder top
            // then sits at StandoffHeight + (Height - StandoffHeight) = Height.
            traslationTrsf.SetTranslate(new ADOCCWrapper.Vec3D(0, 0, m_modelDefinition.StandoffHeight));

            m_document.AddShape(baseBody, "base", 0.2, 0.2, 0.2);
            m_document.AddShape(assembly, baseBody, traslationTrsf);

            m_document.AddShape(cylinderBody, "cylinder", 0.8, 0.8, 0.8);
            m_document.AddShape(assembly, cylinderBody, traslationTrsf);

            // Mark radius is the cylinder radius minus the fillet, placed 0.001 above the cylinder
            // top at Height. The position already includes that height, so the mark is added with
            // an identity transform.
            ADOCCWrapper.OCCShape mark = CreateMark(radius - m_modelDefinition.FilletRadius, new ADOCCWrapper.Point3D(0,0,m_modelDefinition.Height + 0.001));

            m_document.AddShape(mark, "mark", 0.2, 0.2, 0.2); 
            m_document.AddShape(assembly, mark, new ADOCCWrapper.Transform());
        }

        private void CreatePins()
        {
            // A zero thickness becomes 0.001, so the lead box still has volume.
            if(m_modelDefinition.LeadThickness == 0)
            {
                m_modelDefinition.LeadThickness = 0.001;
            }
            ADOCCWrapper.OCCShape pinShape = m_shapeManager.CreateBox(m_modelDefinition.LeadLength, m_modelDefinition.LeadWidth, m_modelDefinition.LeadThickness);
            m_document.AddShape(pinShape, "lead", 0.8, 0.8, 0.8); 

            ADOCCWrapper.Transform trasformationTrsf = new ADOCCWrapper.Transform();
            // Both leads are the same box. The left copy starts at x = -LeadSpan/2 and is centred
            // on y = 0 by -LeadWidth/2.
            trasformationTrsf.SetTranslate(new ADOCCWrapper.Vec3D(-m_modelDefinition.LeadSpan/2,-m_modelDefinition.LeadWidth/2,0));
            m_document.AddShape(assembly, pinShape, trasformationTrsf);

            trasformationTrsf = new ADOCCWrapper.Transform();
            // The right copy ends at LeadSpan/2. LeadSpan 6 and LeadLength 1 put the leads at x -3
            // to -2 and 2 to 3, both resting on z = 0.
            trasformationTrsf.SetTranslate(new ADOCCWrapper.Vec3D(m_modelDefinition.LeadSpan / 2 - m_modelDefinition.LeadLength, -m_modelDefinition.LeadWidth / 2, 0));
            m_document.AddShape(assembly, pinShape, trasformationTrsf);

        }
        #endregion
    }
    #endregion
}
