/*
 * Contract for handling one batch of logout events.
 */
using Melnotro.Sdk.Ids.Contracts.Models.Dto.Events;

namespace Melnotro.Sdk.Ids.Services.Processing
{
	public interface IEventProcessingService
	{
		void Process(LogOutEventBatch batch);
	}
}
