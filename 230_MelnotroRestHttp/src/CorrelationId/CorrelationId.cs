namespace Melnotro.Rest.Http.CorrelationId;

/// <summary>
/// The correlation ID of a request: the GUID that ties the calls of one operation together.
/// </summary>
public sealed class CorrelationId
{
    public CorrelationId(Guid value)
        => Value = value;

    public Guid Value { get; }
}
