using Rt_AdvSim;

namespace SCH
{
    /// <summary>Calls on a simulation model document given as an argument: its model file.</summary>
    public static class ISimModelImplementationDocumentHelper
    {
        public static ISimImplementationFile GetSimModelFile(ISimModelImplementationDocument document) => document.GetSimModelFile() as ISimImplementationFile;
    }
}
