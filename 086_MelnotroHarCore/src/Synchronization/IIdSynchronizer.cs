/*
 * Registers a wiring identifier against a matching layout unique identifier.
 */
namespace Melnotro.Har.Core.Synchronization;


internal interface IIdSynchronizer
{
    void RegisterLayoutUniqueId(string wiringId, string layoutId);
}
