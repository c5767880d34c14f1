/*
 * Builds a wire-wound part and exports it to STEP. The part is a box base with a cylinder standing
 * on it, plus two L-shaped leads on opposite sides, all in an assembly named after the output
 * file. Every shape gets a global lift equal to the lead thickness, so the lead feet, moved down
 * by that amount, rest at z = 0.
 */
using System;
using System.IO;
using ADOCCWrapper;
using DXP;

namespace ADFootprintModeler.Modeler
{

	internal class WireWoundModelDefinition : ModelDefinition_Base, IModelDefinition
	{
		double _bodyLength;
		double _bodyWidth;
		double _leadWidth;
		double _leadLength;
		double _height;

		public double BodyLength => _bodyLength;

		public double LeadLength => _leadLength;

		public double Height => _height;

		public double BodyWidth => _bodyWidth;

		public double LeadWidth => _leadWidth;

		/// <summary>
		/// The values are read in the order written; the &amp;&amp; chain stops at the first read
		/// that fails, returns false, and leaves the later fields unset.
		/// </summary>
		public bool LoadModelParameters(string parameter)
		{
			CParameterList.SetState(parameter);
			return GetParameterAsDouble("bodyLength", out _bodyWidth)
					&& GetParameterAsDouble("BodyWidth", out _bodyLength)
					&& GetParameterAsDouble("LeadWidth", out _leadLength)
					&& GetParameterAsDouble("LeadLength", out _leadWidth)
					&& GetParameterAsDouble("Height", out _height);
		}
	}

	internal class WireWoundModeler : ModelerBase, IModeler
	{
		readonly ADOCCWrapper.Transform _globalTransform;
		ADOCCWrapper.OCCShape _assembly;

		readonly WireWoundModelDefinition _modelDefinition;
		/// <summary>
		/// Fixed sheet thickness, used both for the lead plates and for the global lift.
		/// </summary>
		const double _leadThiickness = 0.1;

		public WireWoundModeler()
		{
			m_document = new ADOCCWrapper.OCCDocument();
			m_shapeManager = new ADOCCWrapper.ShapeManager();
			_modelDefinition = new WireWoundModelDefinition();
			_globalTransform = new ADOCCWrapper.Transform();
		}

		bool IModeler.CreateStepModel(String parameter, String fileName)
		{
			if (!_modelDefinition.LoadModelParameters(parameter))
				return false;

			// Used for the whole body
			_globalTransform.SetTranslate(new ADOCCWrapper.Vec3D(0, 0, _leadThiickness));
			_assembly = m_document.CreateAssembly(Path.GetFileName(fileName));
			CreateBody();
			CreatePins();
			return m_document.ExportToStep(fileName);
		}

		void CreateBody ()
		{
            // First create the upper part
            var body = m_shapeManager.CreateBox(_modelDefinition.BodyWidth, _modelDefinition.BodyLength, _modelDefinition.Height/2);
            // The box is BodyWidth by BodyLength by half the height, centred on the origin in x
            // and y; before the lift it fills z 0 to Height/2.
            Transform boxTransform = new Transform();
            boxTransform.SetTranslate(new ADOCCWrapper.Vec3D(-_modelDefinition.BodyWidth / 2, -_modelDefinition.BodyLength / 2, 0));
			m_shapeManager.TransformShape(body, boxTransform);
			m_document.AddShape(body);
			m_document.SetShapeName(body, "body");
			m_document.SetShapeColor(body, 0.2, 0.2, 0.2);
			m_document.AddShape(_assembly, body, _globalTransform);

			// Create the lower portion
			var cylinder = m_shapeManager.CreateCylinder(new ADOCCWrapper.Point3D (0, 0, _modelDefinition.Height/2), _modelDefinition.BodyLength/2, new ADOCCWrapper.Vec3D (0, 0, _modelDefinition.Height/2));
			// The cylinder has a radius of half the body length and stands on the box from z =
			// Height/2 to Height, so after the lift the top is at Height + 0.1.
			m_document.AddShape(cylinder);
			m_document.SetShapeName(cylinder, "cylinder");
			m_document.SetShapeColor(cylinder, 0.5, 0.5, 0.5);
			m_document.AddShape(_assembly, cylinder, _globalTransform);

		}

		void CreatePins()
		{
            // An upright plate 0.1 thick and Height/2 tall is fused with a flat foot LeadWidth
            // long; both are LeadLength deep and start at the origin, and the result is reused for
            // both leads.
            var leadBox = m_shapeManager.CreateBox(_leadThiickness, _modelDefinition.LeadLength, _modelDefinition.Height /2.0);
            var leadBox2 = m_shapeManager.CreateBox(_modelDefinition.LeadWidth, _modelDefinition.LeadLength, _leadThiickness);
			leadBox = m_shapeManager.CreateBoolShape(leadBox, leadBox2, ADOCCWrapper.BooleanOperation.eFuse);
			m_document.AddShape(leadBox);
			m_document.SetShapeName(leadBox, "pin");
			m_document.SetShapeColor(leadBox, 0.8, 0.8, 0.8);

			// Position Lead
			Transform leadTrnsf = new Transform();
            leadTrnsf.Multiply(_globalTransform);
            Transform moveTrnsf = new Transform();
            // The y offset is BodyLength/2 - (BodyLength - LeadLength)/2 = LeadLength/2; e.g. 2
            // and 1.2 give 0.6. The z of -0.1 cancels the lift, so the foot bottom lands at z = 0.
            moveTrnsf.SetTranslate(new ADOCCWrapper.Vec3D(_modelDefinition.BodyWidth / 2 + _leadThiickness,_modelDefinition.BodyLength / 2 - ((_modelDefinition.BodyLength - _modelDefinition.LeadLength) / 2), -_leadThiickness));
            leadTrnsf.Multiply(moveTrnsf);

            Transform tempTrsf2 = new Transform();
            tempTrsf2.SetRotate(new ADOCCWrapper.Point3D(0, 0, 0), new ADOCCWrapper.Vec3D(0, 0, 1), Math.PI);
            leadTrnsf.Multiply(tempTrsf2);

            m_document.AddShape(_assembly, leadBox, leadTrnsf);

			leadTrnsf = new Transform();
            leadTrnsf.Multiply(_globalTransform);
            moveTrnsf = new Transform();
            // This lead is not rotated: its upright spans -BodyWidth/2 - 0.1 to -BodyWidth/2,
            // against the box side, and its foot runs in +x under the body.
            moveTrnsf.SetTranslate(new ADOCCWrapper.Vec3D(-(_modelDefinition.BodyWidth / 2 + _leadThiickness), -_modelDefinition.BodyLength / 2 + ((_modelDefinition.BodyLength - _modelDefinition.LeadLength) / 2), -_leadThiickness));
            leadTrnsf.Multiply(moveTrnsf);
            m_document.AddShape(_assembly, leadBox, leadTrnsf);
		}
	}
}
