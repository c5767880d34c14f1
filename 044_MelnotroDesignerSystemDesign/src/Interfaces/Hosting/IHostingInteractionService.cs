/*
 * Host bridge, initialized with a DXP ServerModule; it sets indexed status-bar text and gives a
 * folder path and a license check.
 */
using DXP;

namespace Melnotro.Designer.SystemDesign.Interfaces.Hosting
{
    public interface IHostingInteractionService
    {
        void Initialize(ServerModule serverModule);
        void SetStatusBarText(int index, string text);

        string GetExtensionTemplatesFolder();

        bool IsAdLicenseValid();
    }
}
