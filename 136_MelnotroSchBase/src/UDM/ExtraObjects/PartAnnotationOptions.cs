/*
 * Property bag for one part's annotation data. It pairs old and new designators, physical
 * designators and record flags with a band id. The part ids are nullable, so a missing id stays
 * distinct from 0.
 */
namespace Melnotro.Sch.Base.UDM.ExtraObjects;

public sealed class PartAnnotationOptions
{
	public int BandId { get; set; }

	public int? OldPartId { get; set; }

	public int? NewPartId { get; set; }

	public bool HasDesignatorRecord { get; set; }

	public bool DesignatorLocked { get; set; }

	public string OldDesignator { get; set; }

	public string OldPhysicalDesignator { get; set; }

	public bool OldHasDesignatorRecord { get; set; }

	public string NewDesignator { get; set; }

	public string NewPhysicalDesignator { get; set; }

	public bool NewHasDesignatorRecord { get; set; }

	public bool NewDesignatorLocked { get; set; }
}
