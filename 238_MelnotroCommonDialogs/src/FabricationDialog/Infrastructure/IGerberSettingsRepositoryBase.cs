namespace Melnotro.Common.Dialogs.FabricationDialog.Infrastructure
{
    /// <summary>
    /// The fabrication-output settings of a document, as the settings sections hand them to their
    /// block view models (the PCB dialogs' IGerberSettingsRepository reads and writes them).
    /// </summary>
    public interface IGerberSettingsRepositoryBase
    {
    }
}
