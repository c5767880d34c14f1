using HelixToolkit.Wpf;
using System.Windows.Media.Media3D;

namespace Melnotro.LayerStackManager.Visualization
{
	public abstract class BaseVisualModel : ModelVisual3D
	{
		public Material FrontMaterial { get; set; }
		public Material BackMaterial { get; set; }

		//
		// Summary:
		//     Gets the center of the model (in real world coordinates).
		public Point3D Center
		{
			get
			{
				// The model's origin mapped through its current Transform, so it follows moves and
				// scales of the visual.
				return Transform.Transform(new Point3D(0.0, 0.0, 0.0));
			}
		}

		public BaseVisualModel()
		{
			// New models default to a red front face and have no back material.
			FrontMaterial = Materials.Red;
			BackMaterial = null;
		}

		/// <summary>Builds the model's content anew from its current settings.</summary>
		public abstract void Rebuild();
	}
}
