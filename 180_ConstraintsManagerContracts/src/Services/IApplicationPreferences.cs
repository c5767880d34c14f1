/*
 * Exposes a read-only device sheet editing flag and a Reload call.
 */
namespace ConstraintsManager.Contracts.Services
{
    public interface IApplicationPreferences
    {
        bool AllowDeviceSheetEditing { get; }
        void Reload();
    }
}
