/*
 * Builds a STEP model of a ball grid array package: a body block lifted by the standoff height,
 * with a shallow round recess and a white disc in its top, plus one sphere for each grid position
 * not listed as trimmed. CreateStepModel loads the parameters and then sets the two fields that
 * CreateBody and CreateBalls read: the centring transform and the assembly node. Those methods
 * therefore only work after it has run. Body and balls are built in the body's own corner-origin
 * coordinates and placed in the assembly through the centring transform, and then the document is
 * exported.
 */
using System;
using System.IO;
using System.Linq;

using ADOCCWrapper;

namespace ADFootprintModeler
{
	class BGAModeler : ModelerBase, IModeler
	{
		#region Fields
		Transform globalTrsf;
		OCCShape assembly;

		ModelDefinition_BGA m_modelDefinition;
		#endregion

		#region Methods

		public BGAModeler()
		{
			m_document = new OCCDocument();
			m_shapeManager = new ShapeManager();
            m_modelDefinition = new ModelDefinition_BGA();
		}

		public bool CreateStepModel(string parameter, string fileName)
		{
			if (m_modelDefinition.LoadModelParameters(parameter) == false)
				return false;

			// Shapes are built from the corner (0,0) out to (BodyWidth, BodyLength), so shifting
			// by half of each puts the body's centre on the origin; a 12 x 14 body then spans
			// -6..6 and -7..7.
			globalTrsf = new Transform();
            globalTrsf.SetTranslate(
                new Vec3D(-m_modelDefinition.BodyWidth / 2.0,
                    -m_modelDefinition.BodyLength / 2.0, 0.0));

			assembly = m_document.CreateAssembly(Path.GetFileName(fileName));

			CreateBody();
			CreateBalls();

			return m_document.ExportToStep(fileName);
		}

		void CreateBody()
		{
            // The box is Height minus StandoffHeight tall and is then lifted by StandoffHeight, so
            // its top lands at Height: for Height 1.2 and StandoffHeight 0.3 it spans z 0.3 to
            // 1.2, leaving the gap beneath it for the balls.
            OCCShape boc = m_shapeManager.CreateBox(
                m_modelDefinition.BodyWidth,
                m_modelDefinition.BodyLength,
                m_modelDefinition.Height - m_modelDefinition.StandoffHeight);

            Transform stt = new Transform();
            stt.SetTranslate(new Vec3D(0.0, 0.0, m_modelDefinition.StandoffHeight));
            m_shapeManager.TransformShape(boc, stt);

            // GetHoleHeight is a fixed 0.1, so this branch depends on a positive BodyWidth. The
            // recess cylinder starts 0.1 below the top and reaches it, centred BodyWidth/6 from
            // the left and from the far edge; for BodyWidth 12 that is radius 0.75 at x 2, y
            // BodyLength - 2.
            if (m_modelDefinition.GetHoleHeight() > 0.0 && m_modelDefinition.GetHoleRadius() > 0.0)
            {
                Point3D borg = new Point3D(m_modelDefinition.GetHoleToLeft(),
                    m_modelDefinition.BodyLength - m_modelDefinition.GetHoleToTop(),
                    m_modelDefinition.Height - m_modelDefinition.GetHoleHeight());
                OCCShape ocy = m_shapeManager.CreateCylinder(borg, m_modelDefinition.GetHoleRadius(),
                    new Vec3D(0.0, 0.0, m_modelDefinition.GetHoleHeight()));

                if (m_shapeManager.IsValid(ocy))
                    boc = m_shapeManager.CreateBoolShape(boc, ocy, BooleanOperation.BOP_CUT);

                /// Create Mark
                Point3D pMarkOrg = new Point3D(m_modelDefinition.GetHoleToLeft(),
                    m_modelDefinition.BodyLength - m_modelDefinition.GetHoleToTop(),
                    m_modelDefinition.Height - m_modelDefinition.GetHoleHeight() + 0.001);
                // The disc shares the recess's centre and radius but sits 0.001 above the recess
                // floor, so its face is not coplanar with the cut surface.
                OCCShape circle = m_shapeManager.CreateCircle(pMarkOrg,
                    m_modelDefinition.GetHoleRadius(), new Vec3D(0.0, 0.0, 1.0));

                OCCShape markFace = m_shapeManager.CreateFace(circle);

                if (m_document.AddShape(markFace))
                {
                    m_document.SetShapeColor(markFace, 1.0, 1.0, 1.0);
                    m_document.AddShape(assembly, markFace, globalTrsf);
                }
            }

			m_document.AddShape(boc);
            m_document.SetShapeColor(boc, 0.2, 0.2, 0.2);
            m_document.SetShapeName(boc, "Body");
			m_document.AddShape(assembly, boc, globalTrsf);
		}

		/// <summary>
		/// One sphere shape is created and registered once; each grid position then adds an
		/// instance of it to the assembly with its own transform.
		/// </summary>
		void CreateBalls()
		{
            char[] delimiterCh = { ',' };
            string[] trimmedPins_Array = m_modelDefinition.TrimmedPins.Split(delimiterCh);

            OCCShape ballShape = m_shapeManager.CreateSphere(m_modelDefinition.BallDiameter / 2.0);
            m_document.AddShape(ballShape);
            m_document.SetShapeName(ballShape, "ball");
            m_document.SetShapeColor(ballShape, 0.8, 0.8, 0.8);

            // Overhangs come from grid width, pitch, ball size and count along each axis: the E
            // axis runs along x with the columns, the D axis along y with the rows.
            double eOverhang = getEndOverhang(m_modelDefinition.ColumnWidth, m_modelDefinition.PitchE, m_modelDefinition.BallDiameter, m_modelDefinition.ColumnCount);
            double dOverhang = getEndOverhang(m_modelDefinition.RowWidth, m_modelDefinition.PitchD, m_modelDefinition.BallDiameter, m_modelDefinition.RowCount);

            for (int i = 0; i < m_modelDefinition.RowCount; i++)
            {
                for (int j = 0; j < m_modelDefinition.ColumnCount; j++)
                {
                    // Pins are numbered from zero, row by row, so with 10 columns row 2 column 3
                    // is 23. The match is on the exact text of the comma-split list, so an entry
                    // written with a space, such as " 23", does not trim pin 23.
                    int currentNum_New = i * m_modelDefinition.ColumnCount + j;
                    if (true == trimmedPins_Array.Contains(currentNum_New.ToString())) { continue; }

                    Transform gTrsf = new Transform();
                    // Starting from the centring shift and then multiplying by the ball's own
                    // offset places the ball in body coordinates and centres it together with the
                    // body.
                    gTrsf.Multiply(globalTrsf);

                    Transform trsf = new Transform();

                    // pitchE方向模型大小及落点
                    double eOffset = eOverhang + m_modelDefinition.PitchE * j + (m_modelDefinition.BodyWidth - m_modelDefinition.ColumnWidth) / 2;

                    // pitchD方向模型大小及落点
                    double dOffset = dOverhang + m_modelDefinition.PitchD * (m_modelDefinition.RowCount - i - 1) + (m_modelDefinition.BodyLength - m_modelDefinition.RowWidth) / 2;

                    // The (BodyWidth - ColumnWidth)/2 and (BodyLength - RowWidth)/2 terms centre
                    // the grid on the body, e.g. 1.0 for a 12-wide body with a 10-wide grid. Rows
                    // count down from the far edge, so row 0 gets the largest y. Lifting by the
                    // radius rests the ball's lowest point on z 0 when the sphere is centred on
                    // its origin.
                    trsf.SetTranslate(new Vec3D(eOffset, dOffset, m_modelDefinition.BallDiameter / 2.0));
                    gTrsf.Multiply(trsf);
                    m_document.AddShape(assembly, ballShape, gTrsf);
                }
            }
		}

		#endregion
	}
}
