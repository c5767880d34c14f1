/*
 * Generic key-to-value cache; Get and Put are typed per call.
 */
namespace Melnotro.Vcs.Git.Contracts.Interfaces.Services
{
    public interface ICacheService
    {
        T Get<T>(string key);
        void Put<T>(string key, T entity);
    }
}
