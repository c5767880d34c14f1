/*
 * A core object that holds a Layer2 id and a file name. It is attached to the given schematic as
 * its owner during construction, and the file name is exposed read-only.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Base.Extensions;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.DesignExtensions
{
    public class HarnessDefinitionInfo : CoreObject
    {
		private readonly string fileName;

		public HarnessDefinitionInfo(Layer2Id id, string fileName, SchematicData schematic) : base(id)
		{
			this.fileName = fileName;

			this.SetOwner(schematic);
		}

		public string GetFileName()
		{
			return this.fileName;
		}
    }
}
