/*
 * Pairs a server connection with a project in two settable properties, so callers can pass both as
 * one value.
 */
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Core.Interfaces
{
    public class ServerEnvironment
    {
        public ServerConnectionData Connection { get; set; }
        public ProjectData Project { get; set; }
    }
}
