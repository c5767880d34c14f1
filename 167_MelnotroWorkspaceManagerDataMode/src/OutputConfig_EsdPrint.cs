/*
 * An output configuration type with no members beyond a constructor, so all its behaviour comes
 * from OutputConfiguration.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    class OutputConfig_EsdPrint : OutputConfiguration
    {
        public OutputConfig_EsdPrint(OutputGroup aOutputGroup, string aViewName, PredefinedOutput aPredefinedOutput, bool aProjectConfiguration)
            : base(aOutputGroup, aViewName, aPredefinedOutput, aProjectConfiguration)
        {

        }
    }
}
