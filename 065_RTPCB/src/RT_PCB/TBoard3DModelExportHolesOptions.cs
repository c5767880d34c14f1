/*
 * Defines a two-value byte enum choosing whether a board 3D export takes all holes or only
 * selected ones, with range constants.
 */
namespace RT_PCB
{
    public enum TBoard3DModelExportHolesOptions : byte
    {
        eBoard3DModelExportHolesOptions_AllHoles = 0,
        eBoard3DModelExportHolesOptions_SelectedHoles = 1
    }

    public static class TBoard3DModelExportHolesOptionsConsts
    {
        public const TBoard3DModelExportHolesOptions First = TBoard3DModelExportHolesOptions.eBoard3DModelExportHolesOptions_AllHoles;
        public const TBoard3DModelExportHolesOptions Last = TBoard3DModelExportHolesOptions.eBoard3DModelExportHolesOptions_SelectedHoles;
    }
}
