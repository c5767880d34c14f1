/*
 * Builds workspace documents for the server from a module, a document kind and a file name,
 * returning a new WorkspaceDocument on each call.
 */
using Melnotro.Edp.Interfaces;
using RT_ClientServerInterface;
using WS_Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

public class WorkspaceDocumentFactory : IWorkspaceDocumentFactory
{
	public IServerWorkspaceDocument CreateWorkspaceDocument(IServerModule argServerModule, string argKind, string argFileName)
	{
		return new WorkspaceDocument(argServerModule, argKind, argFileName);
	}
}
