/*
 * Two modes for include and exclude requests; Specified is 0 and All is 1.
 */
namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    public enum ExclusionInclusionMode
    {
        Specified,
        All
    }
}
