/*
 * Resolves a power object's name mapping from two sources, both keyed by the object's name: first
 * its reuse block, then the hierarchy path's power-object mappings.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Utils.StringParameters;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.SignalCreator.Extensions
{
	public static class PowerObjectExtensions
	{
		public static bool TryGetNameMapping(this PowerObject powerObject, IDataProvider dataProvider, HierarchyPath hierarchyPath, out string nameMapping)
		{
			// Short-circuit evaluation means the hierarchy path is only consulted when the block
			// lookup fails, so a block mapping takes precedence.
			return powerObject.TryGetNameMappingFromSchematicBlock(dataProvider, out nameMapping)
				   || hierarchyPath.TryGetPowerObjectNameMapping(powerObject.GetName(), out nameMapping);
		}

		private static bool TryGetNameMappingFromSchematicBlock(this PowerObject powerObject, IDataProvider dataProvider, out string nameMapping)
		{
			nameMapping = null;
			// An empty ReuseBlockId, or an id that does not resolve to a SchematicBlock, returns
			// false with nameMapping left null.
			if (powerObject.ReuseBlockId != Layer2Id.Empty
				&& dataProvider.GetObject(powerObject.ReuseBlockId) is SchematicBlock block)
			{
				return block.PowerObjectsNameMappings.TryGetValue(powerObject.GetName(), out nameMapping);
			}
			return false;
		}
	}
}
