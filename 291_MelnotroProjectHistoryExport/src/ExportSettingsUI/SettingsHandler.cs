/*
 * Declares two plain enums, for settings modes and revision option kinds.
 */
namespace Melnotro.ProjectHistory.Export.ExportSettingsUI
{
    public enum SettingsMode
    {
        Current,
        Future,
    }

    public enum RevisionOptionKind
    {
        Strict,
        Latest,
        Now,
    }
}
