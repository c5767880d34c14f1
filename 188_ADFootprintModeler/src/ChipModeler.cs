/*
 * Builds a STEP model of a two-terminal chip part, choosing geometry and colours from the parsed
 * sub type. CreateStepModel loads the parameters and sets the centring transform and assembly node
 * that the builder methods read. It then picks colours into the inherited colour fields and calls
 * one builder before exporting. Capacitors, inductors and diodes share one builder that splits a
 * single box into end terminals and a middle body; resistors get an inset body, two capped
 * terminals and a top mark layer. A sub type value with no matching case builds no shapes but
 * still exports.
 */
using System;
using System.IO;

using ADOCCWrapper;

namespace ADFootprintModeler
{
	class ChipModeler: ModelerBase, IModeler
	{
		#region Fields
		Transform globalTrsf;
		OCCShape assembly;

        #endregion

        #region Methods

        ModelDefinition_Chip m_modelDefinition;

		public ChipModeler()
		{
			m_document = new OCCDocument();
			m_shapeManager = new ShapeManager();

			m_modelDefinition = new ModelDefinition_Chip();
		}

		public bool CreateStepModel(string parameter, string fileName)
		{
			if (m_modelDefinition.LoadModelParameters(parameter) == false)
				return false;

			// Here x runs along BodyLength and y along BodyWidth, so the shift centres the part on
			// the origin; a 2.0 x 1.25 part spans -1.0..1.0 and -0.625..0.625.
			globalTrsf = new Transform();
            globalTrsf.SetTranslate(new Vec3D(
				-m_modelDefinition.BodyLength/2.0, -m_modelDefinition.BodyWidth/2.0, 0.0));

			assembly = m_document.CreateAssembly(Path.GetFileName(fileName));

            switch (m_modelDefinition.SubType)
            {
                case ChipType.eChipCapacitor:
                    this.bodyColor = System.Drawing.Color.DarkGoldenrod;
                    CreateSimpleCom();
                    break;
                case ChipType.eChipInductor:
                    this.bodyColor = BlackColor;
                    CreateSimpleCom();
                    break;
                case ChipType.eChipResistor:
                    this.pinColor = WhiteColor;
                    this.bodyColor = System.Drawing.Color.LightGray;
                    this.markColor = BlackColor;
                    CreateResistor();
                    break;
				// The diode case, and any colour a case does not set, keep whatever the inherited
				// colour fields already hold.
				case ChipType.eChipDiode:
					CreateDiode();
					break;
                default:
                    break;
            }

            return m_document.ExportToStep(fileName);
        }

        void CreateSimpleCom()
        {
            OCCShape ocBody = m_shapeManager.CreateBox(m_modelDefinition.BodyLength, m_modelDefinition.BodyWidth, m_modelDefinition.Height);
            // Fillet is not read from the parameters, so this uses its 0.05 default from the
            // definition.
            if (m_modelDefinition.Fillet > 0)
            {
                m_shapeManager.FilletShape(ocBody, m_modelDefinition.Fillet);
            }

            OCCShape ocLeadBase = m_shapeManager.CreateBox(m_modelDefinition.TerminationLength, m_modelDefinition.BodyWidth, m_modelDefinition.Height);
            OCCShape ocLeadAnother = m_shapeManager.CreateCopy(ocLeadBase);
            Transform trsf = new Transform();
            trsf.SetTranslate(new Vec3D(m_modelDefinition.BodyLength - m_modelDefinition.TerminationLength, 0.0, 0.0));
            m_shapeManager.TransformShape(ocLeadAnother, trsf);

            // Removing both end boxes from the full body leaves the middle, and removing that
            // middle from the full body leaves both ends as one terminal shape that keeps the
            // rounded outer edges. For BodyLength 2.0 and TerminationLength 0.5, the ends cover x
            // 0..0.5 and 1.5..2.0 and the middle covers 0.5..1.5.
            OCCShape ocMidBody = m_shapeManager.CreateBoolShape(ocBody, ocLeadBase, BooleanOperation.BOP_CUT);
            ocMidBody = m_shapeManager.CreateBoolShape(ocMidBody, ocLeadAnother, BooleanOperation.BOP_CUT);
            ocBody = m_shapeManager.CreateBoolShape(ocBody, ocMidBody, BooleanOperation.BOP_CUT);
            // Colour channels are 0..255 bytes, divided down to the 0..1 range the document takes.
            m_document.AddShape(ocBody, "Terminal",
                this.pinColor.R / 255.0, this.pinColor.G / 255.0, this.pinColor.B / 255.0);
            m_document.AddShape(assembly, ocBody, globalTrsf);

            m_document.AddShape(ocMidBody, "Mid Body", 
                this.bodyColor.R / 255.0, this.bodyColor.G / 255.0, this.bodyColor.B / 255.0);
            m_document.AddShape(assembly, ocMidBody, globalTrsf);
        }

        void CreateResistor()
        {
            double chamfer = m_modelDefinition.Fillet;
            // The chamfer used is a tenth of the height, e.g. 0.05 for Height 0.5.
            chamfer = m_modelDefinition.Height / 10.0;

            
            // The middle body is shrunk by the chamfer at both ends and at top and bottom, then
            // shifted by it in x and z, so it sits inset in the outer box: for Height 0.5 and
            // BodyLength 1.6 it is 1.5 long and 0.4 tall, starting at x 0.05, z 0.05.
            double mBodyHeight = m_modelDefinition.Height - chamfer * 2;
            double mBodyLength = m_modelDefinition.BodyLength - chamfer * 2;
            OCCShape ocMidBody = m_shapeManager.CreateBox(mBodyLength, m_modelDefinition.BodyWidth, mBodyHeight);
            Transform trsf = new Transform();
            trsf.SetTranslate(new Vec3D(chamfer, 0.0, chamfer));
            m_shapeManager.TransformShape(ocMidBody, trsf);

            OCCShape ocLeadBase = m_shapeManager.CreateBox(m_modelDefinition.TerminationLength, m_modelDefinition.BodyWidth, m_modelDefinition.Height);
            // Cutting the inset body out of the end box leaves a cap that wraps the body's end;
            // the same cap shape serves as both terminals.
            OCCShape ocLead = m_shapeManager.CreateBoolShape(ocLeadBase, ocMidBody, BooleanOperation.BOP_CUT);
            m_document.AddShape(ocMidBody, "Mid Body",
                this.bodyColor.R / 255.0, this.bodyColor.G / 255.0, this.bodyColor.B / 255.0);
            m_document.AddShape(assembly, ocMidBody, globalTrsf);

            m_document.AddShape(ocLead, "Terminal",
                this.pinColor.R / 255.0, this.pinColor.G / 255.0, this.pinColor.B / 255.0);
            m_document.AddShape(assembly, ocLead, globalTrsf);

            Transform trsf2 = new Transform();
            // With the centring applied first, the half turn about the z axis moves the lead to
            // the opposite end: for BodyLength 1.6 and TerminationLength 0.3, its x range 0..0.3
            // becomes -0.8..-0.5 after centring and then 0.5..0.8.
            trsf2.SetRotate(new Point3D(0, 0, 0), new Vec3D(0, 0, 1.0), Math.PI);
            trsf2.Multiply(globalTrsf);
            m_document.AddShape(assembly, ocLead, trsf2);

            // The mark fills the top chamfer layer between the terminals: it is BodyLength minus
            // both terminal lengths long and chamfer thick, placed at x TerminationLength and z
            // Height - chamfer before centring.
            OCCShape ocMark = m_shapeManager.CreateBox(m_modelDefinition.BodyLength - 2.0 * m_modelDefinition.TerminationLength, m_modelDefinition.BodyWidth, chamfer);
            Transform trsf3 = new Transform();
            trsf3.SetTranslate(new Vec3D(m_modelDefinition.TerminationLength, 0, m_modelDefinition.Height - chamfer));
            trsf3.Multiply(globalTrsf);
            m_document.AddShape(ocMark, "Mark", 
                this.markColor.R / 255.0, this.markColor.G / 255.0, this.markColor.B / 255.0);
            m_document.AddShape(assembly, ocMark, trsf3);
        }

		/// <summary>
		/// Diodes use the shared terminal-and-body split, in the colours already held.
		/// </summary>
		void CreateDiode()
        {
            CreateSimpleCom();
        }

        #endregion
    }
}
