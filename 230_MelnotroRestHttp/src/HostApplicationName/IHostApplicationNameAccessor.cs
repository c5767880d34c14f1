/*
 * Supplies the optional application name that the handler sends as User-Agent.
 */
namespace Melnotro.Rest.Http.HostApplicationName;

public interface IHostApplicationNameAccessor
{
    HostApplicationName? HostApplicationName { get; }
}
