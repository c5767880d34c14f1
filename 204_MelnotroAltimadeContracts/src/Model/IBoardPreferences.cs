/*
 * Read-only board ordering choices, with the colors as enums and the material, finish and IPC
 * class as strings; IRepository.UpdateBoardPreferences takes this for a project.
 */
using Melnotro.Altimade.Contracts.Enums;

namespace Melnotro.Altimade.Contracts.Model
{
    public interface IBoardPreferences
    {
        SolderMaskColor SolderMaskColor { get; }
        SilkScreenColor SilkScreenColor { get; }
        string Material { get; }
        string SurfaceFinish { get; }
        bool ImpedanceControl { get; }
        string IPCClass { get; }
        bool LeadFree { get; }
    }
}
