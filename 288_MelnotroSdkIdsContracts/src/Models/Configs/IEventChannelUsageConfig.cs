/*
 * Configuration contract with one read-only flag, IsEnabled, for event channel usage.
 */
namespace Melnotro.Sdk.Ids.Contracts.Models.Configs;

public interface IEventChannelUsageConfig
{
    bool IsEnabled { get; }
}
