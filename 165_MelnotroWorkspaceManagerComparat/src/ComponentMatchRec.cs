/*
 * Records how one reference component links to one target: it copies their unique ids and
 * designators and chooses the mapping method from them.
 */
using Comparators.Interfaces;
using DXP;

namespace Melnotro.WorkspaceManager.Comparators;

internal struct ComponentMatchRec
{
	public TComponentMappingMethod MappingMethod { get; set; }

	public string ReferenceId { get; set; }

	public string ReferenceDesignator { get; set; }

	public string TargetId { get; set; }

	public string TargetDesignator { get; set; }

	public ComponentMatchRec(Component aReferenceComponent, Component aTargetComponent)
	{
		ReferenceId = aReferenceComponent.UniqueId;
		TargetId = aTargetComponent.UniqueId;
		ReferenceDesignator = aReferenceComponent.PhysicalDesignator;
		TargetDesignator = aTargetComponent.PhysicalDesignator;
		// Unique-id mapping needs both ids to be present and neither to equal "$$$". Otherwise two
		// non-empty designators give designator mapping, and anything else gives DEC_MAP_NONE. For
		// example, ids "A" and "$$$" with designators R1 and R2 give eMapByDesignator.
		if ((string.IsNullOrEmpty(ReferenceId) || string.IsNullOrEmpty(TargetId)) || StringUtils.SameStr(ReferenceId, "$$$") || StringUtils.SameStr(TargetId, "$$$"))
		{
			if (!string.IsNullOrEmpty(ReferenceDesignator) && !string.IsNullOrEmpty(TargetDesignator))
			{
				MappingMethod = TComponentMappingMethod.eMapByDesignator;
			}
			else
			{
				MappingMethod = TComponentMappingMethod.DEC_MAP_NONE;
			}
		}
		else
		{
			MappingMethod = TComponentMappingMethod.eMapByUniqueId;
		}
	}
}
