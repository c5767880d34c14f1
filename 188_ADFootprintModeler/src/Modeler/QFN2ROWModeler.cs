/*
 * Builds a STEP model of a QFN package with two rows of pads on each of its four sides, plus a
 * body and an optional thermal pad. CreateStepModel loads the dimensions, sets the shared global
 * transform and creates the assembly. One pin solid is then referenced once per pad position
 * through per-row PinsOrder values. The body and pad are added last, and then the document is
 * exported. The global transform centres the body on the origin and raises the parts by the
 * standoff.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ADOCCWrapper;

namespace ADFootprintModeler.Modeler
{
	internal class QFN2ROWModeler : ModelerBase, IModeler
	{
		private readonly Transform _globalTransform;
		private OCCShape _assembly;
		private readonly QFN2ROWModelDefinition _modelDefinition;

		public QFN2ROWModeler()
		{
			// Each instance builds into its own new document and shape manager.
			m_document = new OCCDocument();
			m_shapeManager = new ShapeManager();
			_modelDefinition = new QFN2ROWModelDefinition();
			_globalTransform = new Transform();
		}

		bool IModeler.CreateStepModel(string parameter, string fileName)
		{
			if (!_modelDefinition.LoadModelParameters(parameter))
				return false;
			// A 5 × 5 body with a 0.1 standoff gives (-2.5, -2.5, 0.1). The readonly field is
			// reused, so each call overwrites the earlier translation.
			_globalTransform.SetTranslate(new Vec3D(-_modelDefinition.BodyWidth / 2.0, -_modelDefinition.BodyLength / 2.0, _modelDefinition.StandoffHeight));
			_assembly = m_document.CreateAssembly(Path.GetFileName(fileName));
			// The pins are placed before the body, and both use the transform set just above.
			BreedPinReferences(CreatePin());
			CreateBody();
			return m_document.ExportToStep(fileName);
		}

		private OCCShape CreatePin()
		{
			// The pin box is as tall as the standoff and is moved down by that height, so its top
			// meets the body's underside at local z = 0.
			double zPos = _modelDefinition.StandoffHeight > 0.0 ? _modelDefinition.StandoffHeight : 0.1;
			OCCShape shape = m_shapeManager.CreateBox(_modelDefinition.LeadWidth, _modelDefinition.LeadLength, zPos);
			Transform trsf = new Transform();
			trsf.SetTranslate(new Vec3D(0.0, 0.0, -zPos));
			m_shapeManager.TransformShape(shape, trsf);
			m_document.AddShape(shape);
			m_document.SetShapeName(shape, "thermalBody");
			m_document.SetShapeColor(shape, 0.8, 0.8, 0.8);
			return shape;
		}

		private void BreedPinReferences(OCCShape pin)
		{
			Transform childTransform = new Transform();
			childTransform.SetRotate(new Point3D(0.0, 0.0, 0.0), new Vec3D(0.0, 0.0, 1.0), -Math.PI / 2.0);
			// Horizontal starts subtract half a lead width and vertical starts add it. This is
			// because vertical rows are turned -π/2 about Z, which moves the pin's width onto the
			// negative Y side.
			double outerHorizontalStart = getEndOverhang(_modelDefinition.BodyWidth, _modelDefinition.Pitch, _modelDefinition.LeadWidth, _modelDefinition.PinCountE) - _modelDefinition.LeadWidth / 2.0;
			double innerHorizontalStart = getEndOverhang(_modelDefinition.BodyWidth, _modelDefinition.Pitch, _modelDefinition.LeadWidth, _modelDefinition.PinCountE2) - _modelDefinition.LeadWidth / 2.0;
			double outerVerticalStart = getEndOverhang(_modelDefinition.BodyLength, _modelDefinition.Pitch, _modelDefinition.LeadWidth, _modelDefinition.PinCountD) + _modelDefinition.LeadWidth / 2.0;
			double innerVerticalStart = getEndOverhang(_modelDefinition.BodyLength, _modelDefinition.Pitch, _modelDefinition.LeadWidth, _modelDefinition.PinCountD2) + _modelDefinition.LeadWidth / 2.0;
			// Inner rows sit rowSpacing inside the outer rows. With BodyLength 5, LeadLength 0.4
			// and a spacing of 0.5, the top outer row is at y = 4.6 and the top inner row at y =
			// 4.1.
			double rowSpacing = _modelDefinition.RowSpacing;
			PinsOrder[] pinsOrderArray = new PinsOrder[8]
			{
				new PinsOrder(outerHorizontalStart, 0.0, _modelDefinition.Pitch, Direction.Horizontal, _modelDefinition.PinCountE, new Transform()),
				new PinsOrder(innerHorizontalStart, rowSpacing, _modelDefinition.Pitch, Direction.Horizontal, _modelDefinition.PinCountE2, new Transform()),
				new PinsOrder(innerHorizontalStart, _modelDefinition.BodyLength - _modelDefinition.LeadLength - rowSpacing, _modelDefinition.Pitch, Direction.Horizontal, _modelDefinition.PinCountE2, new Transform()),
				new PinsOrder(outerHorizontalStart, _modelDefinition.BodyLength - _modelDefinition.LeadLength, _modelDefinition.Pitch, Direction.Horizontal, _modelDefinition.PinCountE, new Transform()),
				new PinsOrder(0.0, outerVerticalStart, _modelDefinition.Pitch, Direction.Vertical, _modelDefinition.PinCountD, childTransform),
				new PinsOrder(rowSpacing, innerVerticalStart, _modelDefinition.Pitch, Direction.Vertical, _modelDefinition.PinCountD2, childTransform),
				new PinsOrder(_modelDefinition.BodyLength - rowSpacing - _modelDefinition.LeadLength, innerVerticalStart, _modelDefinition.Pitch, Direction.Vertical, _modelDefinition.PinCountD2, childTransform),
				new PinsOrder(_modelDefinition.BodyLength - _modelDefinition.LeadLength, outerVerticalStart, _modelDefinition.Pitch, Direction.Vertical, _modelDefinition.PinCountD, childTransform)
			};
			foreach (PinsOrder pinsOrder in pinsOrderArray)
			{
				// Every position adds a reference to the same pin solid. A row with zero pins adds
				// nothing.
				foreach (Transform transformation in pinsOrder.GetTransformations(_globalTransform))
					m_document.AddShape(_assembly, pin, transformation);
			}
		}

		private void CreateBody()
		{
			OCCShape occShape = m_shapeManager.CreateBox(_modelDefinition.BodyWidth, _modelDefinition.BodyLength, _modelDefinition.Height - _modelDefinition.StandoffHeight);
			// The pad is a ThermalWidth square, one standoff deep, centred under the body. A 5
			// body with a 3 pad gives an offset of 1 on each axis and a z span from -standoff to
			// 0.
			if (_modelDefinition.ThermalWidth > 0.0)
			{
				OCCShape tool = m_shapeManager.CreateBox(_modelDefinition.ThermalWidth, _modelDefinition.ThermalWidth, _modelDefinition.StandoffHeight);
				Transform trsf = new Transform();
				trsf.SetTranslate(new Vec3D((_modelDefinition.BodyWidth - _modelDefinition.ThermalWidth) / 2.0, (_modelDefinition.BodyLength - _modelDefinition.ThermalWidth) / 2.0, -_modelDefinition.StandoffHeight));
				m_shapeManager.TransformShape(tool, trsf);
				// The pad box is subtracted from the body first, and then both are added as
				// separate shapes, with the pad in light grey.
				occShape = m_shapeManager.CreateBoolShape(occShape, tool, BooleanOperation.BOOLEAN_CUT);
				m_document.AddShape(tool);
				m_document.SetShapeName(tool, "thermalBody");
				m_document.SetShapeColor(tool, 0.8, 0.8, 0.8);
				m_document.AddShape(_assembly, tool, _globalTransform);
			}
			m_document.AddShape(occShape);
			m_document.SetShapeName(occShape, "Body");
			m_document.SetShapeColor(occShape, 0.2, 0.2, 0.2);
			m_document.AddShape(_assembly, occShape, _globalTransform);
		}

		/// <summary>
		/// Describes one row of pins: its start point, pitch, direction along X or Y, pin count and
		/// the rotation applied to each pin.
		/// </summary>
		private struct PinsOrder
		{
			private readonly double _xOffset;
			private readonly double _yOffset;
			private readonly double _pitch;
			private readonly Direction _direction;
			private readonly int _pinsCount;
			private readonly Transform _childTransform;

			public PinsOrder(double xOffset, double yOffset, double pitch, Direction direction, int pinsCount, Transform childTransform)
			{
				this._xOffset = xOffset;
				this._yOffset = yOffset;
				this._pitch = pitch;
				this._direction = direction;
				this._pinsCount = pinsCount;
				this._childTransform = childTransform;
			}

			public IEnumerable<Transform> GetTransformations(Transform globalTransform)
			{
				// Pins are produced lazily, so the global transform is read while the caller
				// enumerates. Each pin combines the global transform, then its own offset, then
				// the row's rotation. For example, a horizontal row starting at x = 0.3 with pitch
				// 0.5 puts pin 2 at x = 1.3.
				for (int i = 0; i < _pinsCount; i++)
				{
					Vec3D location = _direction == Direction.Horizontal
						? new Vec3D(_xOffset + (_pitch * i), _yOffset, 0.0)
						: new Vec3D(_xOffset, _yOffset + (_pitch * i), 0.0);
					Transform trsf = new Transform();
					trsf.Multiply(globalTransform);
					Transform transform = new Transform();
					transform.SetTranslate(location);
					trsf.Multiply(transform);
					trsf.Multiply(_childTransform);
					yield return trsf;
				}
			}
		}

		private enum Direction
		{
			Horizontal,
			Vertical
		}
	}
}
