/*
 * Entry for IStorageService: a key, a value name and a typed value.
 */
namespace Melnotro.Vcs.Git.Contracts.Models
{
    public class KeyValue<T>
    {
        public string Key { get; set; }
        public string ValueName { get; set; }
        public T Value { get; set; }
    }
}
