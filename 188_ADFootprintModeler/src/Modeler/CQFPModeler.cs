/*
 * Builds a STEP model of a square quad flat package with its four body corners cut away.
 * CreateStepModel loads the parameters, centres the square body on the origin through the global
 * transform, and creates the named assembly. It then builds the body and adds the leads through
 * the inherited pin and leader builders, and exports the document to the file. CreateBody reads
 * ModelDefinition, Assembly and GlobalTransform, so it must run after CreateStepModel has set
 * them.
 */
using DXP;
using System.IO;

namespace ADFootprintModeler.Modeler
{
    internal class CQFPModeler : BQFPModeler, IModeler
    {
        public bool CreateStepModel(string parameter, string fileName)
        {
            // A failed parameter load returns false before any transform, assembly or file is
            // made.
            if (!ModelDefinition.LoadModelParameters(parameter))
            {
                return false;
            }
            // Both X and Y use BodyLength because the body is square; e.g. BodyLength 10 shifts by
            // (-5, -5, 0), so the body spans -5..5 on each axis.
            GlobalTransform.SetTranslate(new ADOCCWrapper.Vec3D(-ModelDefinition.BodyLength / 2.0, -ModelDefinition.BodyLength / 2.0, 0.0));
            Assembly = m_document.CreateAssembly(Path.GetFileName(fileName));
            // create body
            CreateBody();
            // create pins
            CreateLeaders(CreatePin());
            return m_document.ExportToStep(fileName);
        }

        private void CreateBody()
        {
            ADOCCWrapper.OCCShape teardrop = m_shapeManager.CreateBox(ModelDefinition.BodyLength, ModelDefinition.BodyLength, ModelDefinition.Height - ModelDefinition.StandoffHeight);
            // Edge-to-edge span of one pin row; e.g. 8 pins per side at pitch 0.5 with lead width
            // 0.2 give 7*0.5+0.2 = 3.7, so on a 10 body each corner triangle has legs of
            // (10-3.7)/2 = 3.15.
            double pinRowSpan = ((ModelDefinition.SidePinCount - 1) * ModelDefinition.Pitch) + ModelDefinition.LeadWidth;
            ADOCCWrapper.PointList pointList = new ADOCCWrapper.PointList();
            pointList.Add(new ADOCCWrapper.Point3D(0.0, 0.0, 0.0));
            pointList.Add(new ADOCCWrapper.Point3D(0.0, (ModelDefinition.BodyLength - pinRowSpan) / 2.0, 0.0));
            pointList.Add(new ADOCCWrapper.Point3D((ModelDefinition.BodyLength - pinRowSpan) / 2.0, 0.0, 0.0));
            ADOCCWrapper.OCCShape face = m_shapeManager.CreateFace(pointList);
            // The triangle is extruded up by the full Height with zero draft, which is taller than
            // the box (Height minus standoff), so the prism cuts through it completely.
            ADOCCWrapper.OCCShape shape = m_shapeManager.CreateDraftShape(face, new ADOCCWrapper.Vec3D(0.0, 0.0, ModelDefinition.Height), 0.0);
            ADOCCWrapper.Transform transform = new ADOCCWrapper.Transform();
            ADOCCWrapper.Transform rhs = new ADOCCWrapper.Transform();
            // Pass 0 uses identity transforms and cuts at the origin corner; passes 1 to 3 move to
            // the other corners and turn by -π/2, -π and -3π/2 so the triangle's right angle lands
            // in each corner.
            for (int i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 1:
                        transform.SetTranslate(new ADOCCWrapper.Vec3D(0.0, ModelDefinition.BodyLength, 0.0));
                        rhs.SetRotate(new ADOCCWrapper.Point3D(), new ADOCCWrapper.Vec3D(0.0, 0.0, 1.0), -1.5707963267948966);
                        break;
                    case 2:
                        transform.SetTranslate(new ADOCCWrapper.Vec3D(ModelDefinition.BodyLength, ModelDefinition.BodyLength, 0.0));
                        rhs.SetRotate(new ADOCCWrapper.Point3D(), new ADOCCWrapper.Vec3D(0.0, 0.0, 1.0), -3.141592653589793);
                        break;
                    case 3:
                        transform.SetTranslate(new ADOCCWrapper.Vec3D(ModelDefinition.BodyLength, 0.0, 0.0));
                        rhs.SetRotate(new ADOCCWrapper.Point3D(), new ADOCCWrapper.Vec3D(0.0, 0.0, 1.0), -4.71238898038469);
                        break;

                }
                transform.Multiply(rhs);
                // Each pass transforms a fresh copy, so the original prism stays at the origin for
                // the next corner.
                ADOCCWrapper.OCCShape other = m_shapeManager.CreateCopy(shape);
                m_shapeManager.TransformShape(other, transform);
                // Each cut result feeds the next pass, so after four passes all four corners are
                // removed.
                teardrop = m_shapeManager.CreateBoolShape(teardrop, other, ADOCCWrapper.BooleanOperation.Cut);
            }

            // Raise the finished body by the standoff so its top reaches Height.
            ADOCCWrapper.Transform lift = new ADOCCWrapper.Transform();
            lift.SetTranslate(new ADOCCWrapper.Vec3D(0.0, 0.0, ModelDefinition.StandoffHeight));
            m_shapeManager.TransformShape(teardrop, lift);
            m_document.AddShape(teardrop);
            m_document.SetShapeName(teardrop, "Body");
            m_document.SetShapeColor(teardrop, 0.2, 0.2, 0.2);

            // Add shape and color to part
            m_document.AddShape(Assembly, teardrop, GlobalTransform);
        }
    }
}
