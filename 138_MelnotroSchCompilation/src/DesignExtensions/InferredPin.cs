/*
 * A pin with no source schematic. Its schematic id, file path and name come back empty, its
 * display unit system is unknown, and IsInferred always returns true.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.DesignExtensions
{
	public class InferredPin : Pin
	{
		public InferredPin(Layer2Id id) : base(id) { }

		public override Layer2Id GetSchematicId()
		{
			return Layer2Id.Empty;
		}

		public override string GetSchematicFilePath()
		{
			return string.Empty;
		}

		public override string GetSchematicName()
		{
			return string.Empty;
		}

		public override TUnitSystem GetSchematicDisplaySystem()
		{
			return TUnitSystem.eUnknownSystem;
		}

		public override bool IsInferred()
		{
			return true;
		}
	}
}
