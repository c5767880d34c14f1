/*
 * The host calls this COM-visible entry point with its client; it starts logging under the
 * "Comments" name, then builds and returns the comments server module bound to that client.
 */
using System;
using Melnotro.Comments;
using CSharpPlugin;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public System.Object InvokePluginFactory(IClient client)
        {
            try
            {
                Logger.Initialize("Comments");
                return new Melnotro.Comments.ServerModule.CommentsServerModule(client);
            }
            catch (Exception ex)
            {
                // Any failure while building the module is logged as fatal and then rethrown
                // unchanged, so the host still receives the original exception.
                Logger.Fatal(ex);
                throw;
            }
        }
    }
}
