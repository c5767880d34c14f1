using Rt_ComponentLibrary;

namespace ComponentLib
{
    /// <summary>
    /// The component library server's manager as the SDK hands it to plug-ins (EDP.Utils finds it,
    /// starting the server when it is not running); null without a client.
    /// </summary>
    public static class GlobalVars
    {
        public static IComponentLibraryManager CmplibManager => EDP.Utils.GetComponentLibraryManager();
    }
}
