/*
 * Registers services into a container builder passed as a plain object.
 */
namespace Melnotro.VariantManager.Contracts.Services
{
    public interface IContainerServiceProvider
    {
        void Register(object containerBuilder);
    }
}
