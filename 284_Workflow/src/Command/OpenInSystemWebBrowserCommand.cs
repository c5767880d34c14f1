/*
 * URL-decodes the whole parameter string as a URL. If the validity check passes, it launches the
 * URL through the process helper; otherwise it shows an error naming the value.
 */
using Melnotro.DXP.Shell.API;
using DXP;

namespace Workflow.Command
{
    public class OpenInSystemWebBrowserCommand : ISimpleCommand
    {
        public void Execute(IServerDocumentView argView, string argParameters)
        {
            string url = System.Web.HttpUtility.UrlDecode(argParameters);
            if (Util.UriHelper.IsValidUrl(url))
            {
                ProcessHelper.SafeStartProcess(url);
            }
            else
            {
                Utils.ShowError($"Invalid value '{url}' for '{"Url"}' parameter");
            }
        }
    }
}
