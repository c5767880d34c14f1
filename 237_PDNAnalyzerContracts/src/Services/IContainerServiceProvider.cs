/*
 * A contract for adding registrations to a container builder that is passed in untyped, as object.
 */
namespace PDNAnalyzer.Contracts.Services
{
    public interface IContainerServiceProvider
    {
        void Register(object containerBuilder);
    }
}
