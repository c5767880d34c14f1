/*
 * Defines a three-value byte enum, numbered 0 to 2, choosing how models are written in a board 3D
 * export, with range constants.
 */
namespace RT_PCB
{
    public enum TBoard3DModelExportModelsOptions : byte
    {
        /// <summary>
        /// AsStep is 0, so it is the default for a zeroed field, and AsBoth at 2 is Last.
        /// </summary>
        eBoard3DModelExportModelsOptions_AsStep = 0,
        eBoard3DModelExportModelsOptions_AsExtruded = 1,
        eBoard3DModelExportModelsOptions_AsBoth = 2
    }

    public static class TBoard3DModelExportModelsOptionsConsts
    {
        public const TBoard3DModelExportModelsOptions First = TBoard3DModelExportModelsOptions.eBoard3DModelExportModelsOptions_AsStep;
        public const TBoard3DModelExportModelsOptions Last = TBoard3DModelExportModelsOptions.eBoard3DModelExportModelsOptions_AsBoth;
    }
}
