/*
 * Contract with one query that reports whether logout sync is enabled.
 */
using Melnotro.Sdk.Ids.Contracts.Models.Constants;

namespace Melnotro.Sdk.Ids.Contracts.Services.EventChannels;

public interface IEventChannelToggleService
{
    bool IsLogOutSyncEnabled();
}
