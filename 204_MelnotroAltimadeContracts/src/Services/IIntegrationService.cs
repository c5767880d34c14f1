/*
 * Exposes one action, opening the A365 learn-more page, which IRepository also declares.
 */
namespace Melnotro.Altimade.Contracts.Services
{
    public interface IIntegrationService
    {
        void OpenA365LearnMorePage();
    }
}
