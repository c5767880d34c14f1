/*
 * Output configuration subclass whose only member is a constructor that forwards every argument to
 * OutputConfiguration unchanged.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    class OutputConfig_LdrPrint : OutputConfiguration
    {
        #region constructor
        public OutputConfig_LdrPrint(OutputGroup aOutputGroup, string aViewName, PredefinedOutput aPredefinedOutput, bool aProjectConfiguration)
                                    : base(aOutputGroup, aViewName, aPredefinedOutput, aProjectConfiguration)
        {
        }
        #endregion
    }
}
