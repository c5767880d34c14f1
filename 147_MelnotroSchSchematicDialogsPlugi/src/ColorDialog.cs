/*
 * Shows the host's common color dialog by sending a pipe-separated parameter string through the
 * message router, then reads Result and Color back out of the same buffer.
 */
using DXP;
using DXP.Enumerations;
using RT_Kernel;
using Rt_Schematic;
using RT_ClientServerInterface;
using SCHInterfaces;
using Melnotro.Sch.SchematicDialogs.UI;
using Melnotro.Sch.SchematicDialogs.UI.Views.ESDIndicator;
using Melnotro.Sch.SchematicDialogs.UI.Views.ViewOnlyIndicator;
using System.Drawing;
using System.Text;
using Rt_Project;
using DXP.Interfaces;

namespace Melnotro.Sch.SchematicDialogs.Plugin
{
    public class ColorDialog : IColorDialog
    {
        private const string RunCommonDialogProcess = "Client:RunCommonDialog";
    
        public bool Run(ref uint color)
        {
            var str = new StringBuilder($"Dialog = Color | Color ={color}");
    
            Utils.MessageRouterSendCommandToModule(RunCommonDialogProcess, str, null);
            // The reply is parsed from str only after the command is sent, so the Result and Color
            // values are expected in that same buffer.
            var parameterList = new ParameterList(str.ToString());

            var result = false;
            if (parameterList.GetParameterValueAsBool("Result", ref result) && result)
            {
                var strColor = "";
                // color changes only when Result is true and Color parses as an unsigned integer;
                // in every other case it keeps its input value and the method returns false.
                if (parameterList.GetParameterAsString("Color", ref strColor) &&
                    uint.TryParse(strColor, out var colorResult))
                {
                    color = colorResult;
                    return true;
                }
            }

            return false;
        }
    }
}
