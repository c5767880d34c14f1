// Stand-in for the StrawberryShake GraphQL client runtime (not served by any registry here): the
// client builder and the store interfaces that part 287's generated registrations name. The
// clients here are storeless: their store accessors refuse every store member.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace StrawberryShake
{
    public interface IEntityStore { }

    public interface IOperationStore { }

    public interface IEntityIdSerializer { }

    public interface IStoreAccessor
    {
        IOperationStore OperationStore { get; }
        IEntityStore EntityStore { get; }
        IEntityIdSerializer EntityIdSerializer { get; }
        IOperationRequestFactory GetOperationRequestFactory(Type resultType);
        IOperationResultDataFactory GetOperationResultDataFactory(Type resultType);
    }

    /// <summary>What registering a client hands back: its name and both service collections.</summary>
    public interface IClientBuilder<T> where T : IStoreAccessor
    {
        string ClientName { get; }
        IServiceCollection Services { get; }
        IServiceCollection ClientServices { get; }
    }

    public class ClientBuilder<T> : IClientBuilder<T> where T : IStoreAccessor
    {
        public ClientBuilder(string clientName, IServiceCollection services, IServiceCollection clientServices)
        {
            ClientName = clientName;
            Services = services;
            ClientServices = clientServices;
        }

        public string ClientName { get; }
        public IServiceCollection Services { get; }
        public IServiceCollection ClientServices { get; }
    }
}

namespace StrawberryShake.Internal
{
    /// <summary>Value equality of the generated result objects' fields and lists.</summary>
    public static class ComparisonHelper
    {
        public static bool SequenceEqual<T>(System.Collections.Generic.IEnumerable<T> first, System.Collections.Generic.IEnumerable<T> second)
        {
            if (ReferenceEquals(first, second)) return true;
            if (first is null || second is null) return false;
            return System.Linq.Enumerable.SequenceEqual(first, second);
        }

        public static new bool Equals(object first, object second) => object.Equals(first, second);
    }
}
