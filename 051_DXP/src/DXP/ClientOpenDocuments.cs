using System.Collections.Generic;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// The paths of the documents a client has open, of one kind: the documents of the server
    /// module that kind names ("PCB", "SCH" ...); none when the client has no such server.
    /// </summary>
    public static class ClientOpenDocuments
    {
        public static IEnumerable<string> GetOpenDocuments(this IClient client, string kind)
        {
            var module = client.GetServerModuleByName(kind);
            var paths = new List<string>();
            for (int i = 0, count = module?.GetDocumentCount() ?? 0; i < count; i++)
                paths.Add(module.GetDocuments(i).GetFileName());
            return paths;
        }
    }
}
