/*
 * Exposes a COM-callable factory that creates the Generator, named after this assembly's title
 * attribute.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace Melnotro.ProjectHistory.Export
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PluginFactory
    {
        public object InvokeOutputGenerator()
        {
            return new Generator(Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyTitleAttribute>().Title);
        }
    }
}
