/*
 * Defines a two-value byte enum choosing assembly or part export for components, with range
 * constants.
 */
namespace RT_PCB
{
    public enum TComponentExportMode : byte
    {
        emAssembly = 0,
        emPart = 1
    }

    public static class TComponentExportModeConsts
    {
        public const TComponentExportMode First = TComponentExportMode.emAssembly;
        public const TComponentExportMode Last = TComponentExportMode.emPart;
    }
}
