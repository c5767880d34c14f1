using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface ITemplateManagerFactory: what the template manager's assembly makes (its
    /// Melnotro.TemplateManager.Factory, created by name): the template manager.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITemplateManagerFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ITemplateManager CreateTemplateManager();
    }
}
