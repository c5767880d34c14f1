/*
 * Extends the base environment with the schematic server, resolved once from the client during
 * construction; construction throws if that module is unavailable.
 */
using RT_ClientServerInterface;
using Rt_Schematic;

namespace TeldeZa.Sch
{
    internal class SchEnvironment : Contracts.Environment
    {
        public SchEnvironment(Contracts.Environment environment)
            : this(environment.Client)
        {
        }

        public SchEnvironment(IClient client)
            : base(client)
        {
            SchServer = Helper.GetSchServer(client);
        }

        public ISch_ServerInterface SchServer { get; }
    }
}
