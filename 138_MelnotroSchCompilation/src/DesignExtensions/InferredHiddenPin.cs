/*
 * A hidden pin with no schematic behind it. Every schematic query returns an empty id, an empty
 * path or name, or the unknown unit system, and IsInferred always reports true.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.DesignExtensions
{
	public class InferredHiddenPin : HiddenPin
	{
		public InferredHiddenPin(Layer2Id id, string hiddenNetName) : base(id, hiddenNetName) { }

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
