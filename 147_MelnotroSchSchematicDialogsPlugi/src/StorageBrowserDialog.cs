/*
 * Opens the host's storage browser common dialog through the message router, asking for a path of
 * the given document kind.
 */
using DXP;
using DXP.Enumerations;
using RT_ClientServerInterface;
using RT_Kernel;
using SCHInterfaces;
using System;
using System.Text;
using Rt_Project;
using DXP.Interfaces;
namespace Melnotro.Sch.SchematicDialogs.Plugin
{
    public class StorageBrowserDialog : IStorageBrowserDialog
    {
        private const string RunCommonDialogProcess = "Client:RunCommonDialog";
    
        public bool Run(string documentKind, ref string path)
        {
            // The document kind is upper-cased before it goes into the command, so a null
            // documentKind throws here.
            var str = new StringBuilder("Dialog = DDBBrowser | Caption = Choose Path | DocumentKind1 = " + documentKind.ToUpperInvariant());
            Utils.MessageRouterSendCommandToModule(RunCommonDialogProcess, str, null);
            var parameterList = new ParameterList(str.ToString());
    
            var result = false;
            if (parameterList.GetParameterValueAsBool("Result", ref result) && result)
            {
                var parameterResult = "";
                // path is replaced only when Result is true and a Path value is present; otherwise
                // it is left as it was passed in.
                if (parameterList.GetParameterAsString("Path", ref parameterResult))
                {
                    path = parameterResult;
                    return true;
                }
            }
            
            return false;
        }
    }
}
