/*
 * Carries a task that completes when its event-channel connection slot is disposed.
 */
using System.Threading.Tasks;

namespace Melnotro.Sdk.Ids.Services.EventChannels
{
    public sealed class Connection
    {
        public Task ConnectionTask { get; set; }
    }
}
