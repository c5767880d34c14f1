/*
 * Single Register call whose container builder is typed only as object.
 */
namespace ConstraintsManager.Contracts.Services
{
    public interface IContainerServiceProvider
    {
        void Register(object containerBuilder);
    }
}
