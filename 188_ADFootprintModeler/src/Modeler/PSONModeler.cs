/*
 * Builds a STEP model of a two-row leaded package: a dark body with an optional pin-one dimple, a
 * chamfered thermal pad, and pins made of a foot and an upright along the left and right edges.
 * CreateStepModel loads the dimensions, sets the global transform and creates the assembly.
 * CreateBody and CreatePins then add their shapes into that assembly before it is exported. The
 * body and the pins are placed through globalTrsf, which moves the body's corner so the body is
 * centred on the origin. Each pin shape is built once and added many times as references with
 * different transforms.
 */
using System;
using System.IO;
using ADOCCWrapper;

namespace ADFootprintModeler.Modeler
{
	internal class PSONModeler : ModelerBase, IModeler
	{
		/// <summary>
		/// Set in CreateStepModel and read by both builders, so it must be set before either of
		/// them runs.
		/// </summary>
		private Transform globalTrsf;
		private OCCShape assembly;

		private ModelDefinition_PSON m_modelDefinition;

		public PSONModeler() => this.m_modelDefinition = new ModelDefinition_PSON();

		public bool CreateStepModel(string parameter, string fileName)
		{
			// A failed load returns false before any shape is made or any file is written.
			if (!this.m_modelDefinition.LoadModelParameters(parameter))
				return false;
			this.globalTrsf = new Transform();
			// For a 3 × 4 body this is (-1.5, -2, 0), which puts the body's centre at the origin.
			this.globalTrsf.SetTranslate(new Vec3D(-this.m_modelDefinition.BodyWidth / 2.0, -this.m_modelDefinition.BodyLength / 2.0, 0.0));
			this.assembly = this.m_document.CreateAssembly(Path.GetFileName(fileName));
			this.CreateBody();
			this.CreatePins();
			return this.m_document.ExportToStep(fileName);
		}

		private void CreateBody()
		{
			// The box is Height minus StandoffHeight tall and is lifted by the standoff, so its
			// top lands at Height. For example, 0.9 and 0.05 give a 0.85 box spanning z = 0.05 to
			// 0.9.
			double newHeight = this.m_modelDefinition.Height - this.m_modelDefinition.StandoffHeight;
			OCCShape shape1 = this.m_shapeManager.CreateBox(this.m_modelDefinition.BodyWidth, this.m_modelDefinition.BodyLength, newHeight);
			Transform trsf = new Transform();
			trsf.SetTranslate(new Vec3D(0.0, 0.0, this.m_modelDefinition.StandoffHeight));
			this.m_shapeManager.TransformShape(shape1, trsf);
			if (this.m_modelDefinition.GetHoleHeight() > 0.0 && this.m_modelDefinition.GetHoleRadius() > 0.0)
			{
				// The cylinder starts GetHoleHeight below the top and rises exactly to it, so the
				// cut leaves a shallow dimple, positioned from the left and top edges.
				Point3D axisPoint = new Point3D(this.m_modelDefinition.GetHoleToLeft(), this.m_modelDefinition.BodyLength - this.m_modelDefinition.GetHoleToTop(), this.m_modelDefinition.Height - this.m_modelDefinition.GetHoleHeight());
				OCCShape shape2 = this.m_shapeManager.CreateCylinder(axisPoint, this.m_modelDefinition.GetHoleRadius(), new Vec3D(0.0, 0.0, this.m_modelDefinition.GetHoleHeight()));
				if (this.m_shapeManager.IsValid(shape2))
					shape1 = this.m_shapeManager.CreateBoolShape(shape1, shape2, BooleanOperation.BOOLEAN_CUT);
				// A white disc is placed 0.001 above the dimple floor, inside the recess. It is
				// added even if the cylinder was invalid and no cut was made.
				Point3D location = new Point3D(this.m_modelDefinition.GetHoleToLeft(), this.m_modelDefinition.BodyLength - this.m_modelDefinition.GetHoleToTop(), this.m_modelDefinition.Height - this.m_modelDefinition.GetHoleHeight() + 0.001);
				OCCShape startWire = this.m_shapeManager.CreateCircle(location, this.m_modelDefinition.GetHoleRadius(), new Vec3D(0.0, 0.0, 1.0));
				OCCShape face = this.m_shapeManager.CreateFace(startWire);
				if (this.m_document.AddShape(face))
				{
					this.m_document.SetShapeColor(face, 1.0, 1.0, 1.0);
					this.m_document.AddShape(this.assembly, face, this.globalTrsf);
				}
			}
			this.m_document.AddShape(shape1, "Body", 0.2, 0.2, 0.2);
			this.m_document.AddShape(this.assembly, shape1, this.globalTrsf);
		}

		private void CreatePins()
		{
			// Without a standoff, the pad and the feet still get a thickness of 0.001, so their
			// extrusions have non-zero depth.
			double pinThickness = 0.001;
			if (this.m_modelDefinition.StandoffHeight > 0.0)
				pinThickness = this.m_modelDefinition.StandoffHeight;
			double cornerCut = 0.35;
			// The pad outline is a rectangle whose corner at (0, ThermalLength) is cut off by
			// 0.35. It is built only when both sides exceed that cut. For a 1.6 × 2.4 pad the
			// outline runs (0,0), (1.6,0), (1.6,2.4), (0.35,2.4), (0,2.05).
			if (this.m_modelDefinition.ThermalLength > cornerCut && this.m_modelDefinition.ThermalWidth > cornerCut)
			{
				PointList startWire = new PointList();
				startWire.Add(new Point3D(0.0, 0.0, 0.0));
				startWire.Add(new Point3D(this.m_modelDefinition.ThermalWidth, 0.0, 0.0));
				startWire.Add(new Point3D(this.m_modelDefinition.ThermalWidth, this.m_modelDefinition.ThermalLength, 0.0));
				startWire.Add(new Point3D(cornerCut, this.m_modelDefinition.ThermalLength, 0.0));
				startWire.Add(new Point3D(0.0, this.m_modelDefinition.ThermalLength - cornerCut, 0.0));
				OCCShape shape = this.m_shapeManager.CreateFace(startWire);
				OCCShape prism = this.m_shapeManager.CreatePrism(shape, new Vec3D(0.0, 0.0, pinThickness));
				this.m_document.AddShape(prism, "Thermal Shape", 0.8, 0.8, 0.8);
				Transform trsf = new Transform();
				// The pad is centred with its own transform rather than globalTrsf. With no
				// standoff it is also sunk by its 0.001 thickness so that it lies below z = 0.
				if (this.m_modelDefinition.StandoffHeight > 0.0)
					trsf.SetTranslate(new Vec3D(-this.m_modelDefinition.ThermalWidth / 2.0, -this.m_modelDefinition.ThermalLength / 2.0, 0.0));
				else
					trsf.SetTranslate(new Vec3D(-this.m_modelDefinition.ThermalWidth / 2.0, -this.m_modelDefinition.ThermalLength / 2.0, -pinThickness));
				this.m_document.AddShape(this.assembly, prism, trsf);
			}
			int pinCount = this.m_modelDefinition.PinCount;
			// With no pins, CreatePins stops once the pad has been handled.
			if (pinCount == 0)
				return;
			OCCShape footShape = this.CreateRetangleFace(this.m_modelDefinition.LeadLength, this.m_modelDefinition.LeadWidth);
			if (this.m_shapeManager.IsValid(footShape))
			{
				Transform trsf = new Transform();
				trsf.SetTranslate(new Vec3D(this.m_modelDefinition.LeadPullBack, 0.0, 0.0));
				this.m_shapeManager.TransformShape(footShape, trsf);
				if (pinThickness != 0.0)
					footShape = this.m_shapeManager.CreatePrism(footShape, new Vec3D(0.0, 0.0, pinThickness));
			}
			double uprightLength = 0.2;
			// The 0.2-long upright face is turned 3π/2 about the Y axis so it stands vertically.
			// It is placed 0.001 short of LeadPullBack at the top of the foot.
			OCCShape uprightShape = this.CreateRetangleFace(uprightLength, this.m_modelDefinition.LeadWidth);
			if (this.m_shapeManager.IsValid(uprightShape))
			{
				Transform trsf1 = new Transform();
				trsf1.SetTranslate(new Vec3D(this.m_modelDefinition.LeadPullBack - 0.001, 0.0, pinThickness));
				Transform trsf2 = new Transform();
				trsf2.SetRotate(new Point3D(0.0, 0.0, 0.0), new Vec3D(0.0, 1.0, 0.0), Math.PI * 3.0 / 2.0);
				trsf1.Multiply(trsf2);
				this.m_shapeManager.TransformShape(uprightShape, trsf1);
			}
			// The foot and the upright are grouped into one compound, which every pin instance
			// references.
			OCCShape pinShape = this.m_shapeManager.CreateCompound();
			this.m_shapeManager.AddToMainShape(pinShape, footShape);
			this.m_shapeManager.AddToMainShape(pinShape, uprightShape);
			if (this.m_shapeManager.IsValid(pinShape))
			{
				this.m_document.AddShape(pinShape);
				this.m_document.SetShapeName(pinShape, "Pin Shape");
				this.m_document.SetShapeColor(pinShape, 0.8, 0.8, 0.8);
				// An odd count puts the extra pin on the left: 7 pins give 4 on the left and 3 on
				// the right. Each row takes its own start offset from getEndOverhang, based on
				// that row's pin count.
				int rightRowPins = pinCount / 2;
				int leftRowPins = pinCount - rightRowPins;
				double endOverhang1 = this.getEndOverhang(this.m_modelDefinition.BodyLength, this.m_modelDefinition.Pitch, this.m_modelDefinition.LeadWidth, leftRowPins);
				for (int index = 0; index < leftRowPins; ++index)
				{
					Transform trsf1 = new Transform();
					trsf1.Multiply(this.globalTrsf);
					Transform trsf2 = new Transform();
					double pinOffset = endOverhang1 + this.m_modelDefinition.Pitch * (double)index - this.m_modelDefinition.LeadWidth / 2.0;
					trsf2.SetTranslate(new Vec3D(0.0, pinOffset, 0.0));
					trsf1.Multiply(trsf2);
					this.m_document.AddShape(this.assembly, pinShape, trsf1);
				}
				double endOverhang2 = this.getEndOverhang(this.m_modelDefinition.BodyLength, this.m_modelDefinition.Pitch, this.m_modelDefinition.LeadWidth, rightRowPins);
				for (int index = 0; index < rightRowPins; ++index)
				{
					Transform trsf1 = new Transform();
					trsf1.Multiply(this.globalTrsf);
					Transform trsf2 = new Transform();
					// Right-row pins sit at x = BodyWidth and are turned π about Z. That turn is
					// why their half-width shift is added here but subtracted for the left row.
					double pinOffset = endOverhang2 + this.m_modelDefinition.Pitch * (double)index + this.m_modelDefinition.LeadWidth / 2.0;
					trsf2.SetTranslate(new Vec3D(this.m_modelDefinition.BodyWidth, pinOffset, 0.0));
					trsf1.Multiply(trsf2);
					Transform trsf3 = new Transform();
					trsf3.SetRotate(new Point3D(0.0, 0.0, 0.0), new Vec3D(0.0, 0.0, 1.0), Math.PI);
					trsf1.Multiply(trsf3);
					this.m_document.AddShape(this.assembly, pinShape, trsf1);
				}
			}
		}
	}
}
