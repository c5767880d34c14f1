/*
 * Keyed storage of KeyValue<T> entries: read by key and value name, save, and clear by key.
 */
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.Contracts.Interfaces.Services
{
    public interface IStorageService<T>
    {
        KeyValue<T> Get(string key, string valueName);
        bool Save(KeyValue<T> keyValue);
        bool Clear(string key);
    }
}
