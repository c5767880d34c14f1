/*
 * Named health checks, where NotAKnownHealthCheck and LifeCycle alias the values 0 and 1.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;

public enum KnownHealthCheck
{
  Unknown,
  ManufacturerLifecycle,
  NotAKnownHealthCheck = Unknown,
  LifeCycle = ManufacturerLifecycle
}
