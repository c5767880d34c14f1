/*
 * Bundles the client connection with logging shortcuts; each Log method forwards to the static
 * SystemLogger, so the first log call also initializes that logger.
 */
using RT_ClientServerInterface;

namespace TeldeZa.Contracts
{
    public class Environment
    {
        public Environment(IClient client)
        {
            Client = client;
        }

        public IClient Client { get; }

        public void LogInfo(string text)
        {
            SystemLogger.Info(text);
        }

        public void LogWarn(string text)
        {
            SystemLogger.Warn(text);
        }

        public void LogError(string text)
        {
            SystemLogger.Error(text);
        }

        public void LogFatal(string text)
        {
            SystemLogger.Fatal(text);
        }
    }
}
