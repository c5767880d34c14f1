/*
 * Lets callers read and replace constraints data, reload it for a project path and add its file to
 * a project.
 */
using Melnotro.Sch.Core.Constraints.Dto;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Sch.Core.Constraints.Server
{
	public interface IConstraintsXmlServerDocument : IServerDocument
	{
		ConstraintsData ConstraintsData { get; }
		bool Update(ConstraintsData instance);
		bool Reload(string newProjectFilePath);
		void AddToWorkspace(IProject project);
	}
}
