/*
 * Resolves special strings for one output configuration. It hands the text, the configuration's
 * IOutputer view, its output group's IOutputJob view and the project adapter to the shared
 * special-strings resolver.
 */
using RT_Outputs;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    class OutputerExtraInfo_StringResolver : IOutputerExtraInfo_StringResolver
    {
        private OutputConfiguration fOutputConfiguration;

        public OutputerExtraInfo_StringResolver(OutputConfiguration aOutputConfiguration)
        {
            fOutputConfiguration = aOutputConfiguration;
        }

        public string ResolveSpecialString(string argSpecialString)
        {
            IOutputer Outputer;
            BasicUtils.ObjectSupports<IOutputer>(fOutputConfiguration, out Outputer);

            IOutputJob OutputJob;
            BasicUtils.ObjectSupports<IOutputJob>(fOutputConfiguration.OutputGroup, out OutputJob);

            // The output group's project is cast to Project before its adapter is taken, so the
            // group must have a Project. Outputer and OutputJob are passed exactly as
            // ObjectSupports set them.
            return DXP.StringUtils.Unnull(Core.DelphiServiceConcentrator.Instance.SpecialStringsResolver().ResolveSpecialString(argSpecialString, Outputer, OutputJob, ((Project)fOutputConfiguration.OutputGroup.Project).ProjectAdapter()));
        }


    }
}
