/*
 * Builds the host's plugin module for a client. It first sets process-wide platform naming
 * strings, then constructs the collaboration module with a caption from the client's product info,
 * a log file name and an assembly list, and returns null instead of letting a failure escape.
 */
using DXP;
using Melnotro.Designer.Mechatronic.Contracts;

namespace CSharpPlugin
{
    public class PluginFactory
    {
        public object? InvokePluginFactory(RT_ClientServerInterface.IClient client)
        {
            try
            {
                PlatformStrings.PlatformName = "Melmedex CoDesigner";
                PlatformStrings.ProductName = "Melmedex CoDesigner Panel";
                PlatformStrings.FeatureName = "Panel";

                return new Melnotro.Melmedex.Collaboration.Panel.MelmedexCollaborationModule(
                    client,
                    "Melmedex Collaboration",
                    IClientHelper.ProductInfo(client).GetValue("Features", "MelnotroMelmedexCollaborationPanelCaption") ?? "Melmedex CoDesigner",
                    "MelmedexCollaboration.log",
                    client.GetProductName(),
                    new System.Collections.Generic.List<string>() { "Melnotro.Melmedex.Collaboration.Panel.dll" });
            }
            catch
            {
                // Any exception, whether from setting the strings, reading the caption or
                // constructing the module, ends here and yields null.
                return null;
            }
        }
    }
}
