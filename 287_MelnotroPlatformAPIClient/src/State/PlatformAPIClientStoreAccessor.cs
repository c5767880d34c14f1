/*
 * Supplies the accessor type that the client builder is typed on, for a client running in
 * storeless mode. Every member throws NotSupportedException, so any path that asks this accessor
 * for an operation store, entity store, entity-id serializer or factory lookup fails at that call.
 * The class still has to exist because AddPlatformAPIClient registers it and returns a builder
 * typed on it.
 */
namespace Melnotro.PlatformAPIClient.State;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
public class PlatformAPIClientStoreAccessor
    : global::StrawberryShake.IStoreAccessor
{
    public global::StrawberryShake.IOperationStore OperationStore
        => throw new global::System.NotSupportedException("OperationStore is not supported in store less mode");

    public global::StrawberryShake.IEntityStore EntityStore
        => throw new global::System.NotSupportedException("EntityStore is not supported in store less mode");

    public global::StrawberryShake.IEntityIdSerializer EntityIdSerializer
        => throw new global::System.NotSupportedException("EntityIdSerializer is not supported in store less mode");

    public global::StrawberryShake.IOperationRequestFactory GetOperationRequestFactory(global::System.Type resultType)
        => throw new global::System.NotSupportedException("GetOperationRequestFactory is not supported in store less mode");

    public global::StrawberryShake.IOperationResultDataFactory GetOperationResultDataFactory(global::System.Type resultType)
        => throw new global::System.NotSupportedException("GetOperationResultDataFactory is not supported in store less mode");
}
