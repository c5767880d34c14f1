/*
 * A COM-visible IPluginFactory implementation that callers reach only through its interface; the
 * partial class keeps an Autofac container field.
 */
using Melnotro.Requirements.ServerModule;
using Autofac;
using System.Runtime.InteropServices;

namespace CSharpPlugin
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public partial class PluginFactory : IPluginFactory
    {
        private IContainer container;

        public PluginFactory()
        {
        }
    }
}
