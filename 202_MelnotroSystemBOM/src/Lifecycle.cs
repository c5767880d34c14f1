/*
 * Pairs a provider id with a lifecycle id and copies both fields unchanged between this class and
 * its DTO.
 */
using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public class Lifecycle
{
	public string ProviderId { get; set; }

	public string LifecycleId { get; set; }

	public static explicit operator Lifecycle(LifecycleDto lifecycle)
	{
		return new Lifecycle
		{
			ProviderId = lifecycle.ProviderId,
			LifecycleId = lifecycle.LifecycleId
		};
	}

	public static explicit operator LifecycleDto(Lifecycle lifecycle)
	{
		return new LifecycleDto
		{
			ProviderId = lifecycle.ProviderId,
			LifecycleId = lifecycle.LifecycleId
		};
	}
}
