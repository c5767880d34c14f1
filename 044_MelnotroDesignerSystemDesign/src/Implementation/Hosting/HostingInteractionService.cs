using System.ComponentModel.Composition;
using System.IO;
using DXP;
using Melnotro.Designer.SystemDesign.Interfaces.Hosting;

namespace Melnotro.Designer.SystemDesign.Implementation.Hosting;

/// <summary>
/// What the system designer asks of the host program: its status bar, the folder of the templates
/// installed with the extension, and whether the product's licence covers system-level design
/// (the host's product features answer it; nothing here grants it).
/// </summary>
[Export(typeof(IHostingInteractionService))]
public class HostingInteractionService : IHostingInteractionService
{
    private ServerModule serverModule;

    public void Initialize(ServerModule serverModule)
    {
        this.serverModule = serverModule;
    }

    public void SetStatusBarText(int index, string text)
    {
        Utils.StatusBarSetState(index, text);
    }

    /// <summary>The Templates folder beside the system designer's assembly.</summary>
    public string GetExtensionTemplatesFolder()
    {
        var location = (serverModule?.GetType() ?? GetType()).Assembly.Location;
        return Path.Combine(Path.GetDirectoryName(location) ?? string.Empty, "Templates");
    }

    public bool IsAdLicenseValid()
    {
        return EDP.GlobalVars.ProductFeatures?.GetSystemFeatures()?.IsSystemLevelDesign() ?? false;
    }
}
