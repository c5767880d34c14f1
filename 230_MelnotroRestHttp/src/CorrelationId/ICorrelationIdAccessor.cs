/*
 * Exposes a CorrelationId value to consumers through one read-only property.
 */
namespace Melnotro.Rest.Http.CorrelationId;

public interface ICorrelationIdAccessor
{
	CorrelationId CorrelationId { get; }
}
