/*
 * Contract that hands out the auto-test client, reports whether it is enabled, and closes the
 * channel with an optional flush flag.
 */
namespace Melnotro.Designer.Mechatronic.Contracts.Server
{
    public interface IAutoTestCommunicationService : IApplicationSpecific
    {
        IAutoTestClient AsClient();
        bool IsEnabled();

        /// <summary>
        /// Closes communication, disposes client and server if necessary.
        /// </summary>
        /// <param name="flush"></param>
        void CloseChannel(bool flush = false);
    }
}
