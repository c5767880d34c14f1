using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Calls on the host's options manager given as an argument: readers and writers of a server's
    /// options and of an ini file.
    /// </summary>
    public static class IOptionsManagerHelper
    {
        public static IOptionsReader GetOptionsReader(IOptionsManager manager, string serverName, string subKey) => manager.GetOptionsReader(serverName, subKey);

        public static IOptionsWriter GetOptionsWriter(IOptionsManager manager, string serverName) => manager.GetOptionsWriter(serverName);

        public static IOptionsReader GetOptionsReader_FromIniFile(IOptionsManager manager, string fileName) => manager.GetOptionsReader_FromIniFile(fileName);

        public static IOptionsWriter GetOptionsWriter_ForIniFile(IOptionsManager manager, string fileName) => manager.GetOptionsWriter_ForIniFile(fileName);
    }
}
