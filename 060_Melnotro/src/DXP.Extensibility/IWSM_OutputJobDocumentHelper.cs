using RT_Workspace;

namespace DXP
{
    /// <summary>Calls on an output job document given as an argument: its output media and a medium's outputs.</summary>
    public static class IWSM_OutputJobDocumentHelper
    {
        public static IOutputMedium GetState_OutputMedium(IWSM_OutputJobDocument document, int index) => document.GetState_OutputMedium(index);

        public static IOutputer GetState_MediumOutputer(IWSM_OutputJobDocument document, IOutputMedium medium, int index) => document.GetState_MediumOutputer(medium, index);
    }
}
