/*
 * Bundles an integer id with an observer, a list of workspace object ids and a client value. All
 * four references are set once in the constructor and cannot be reassigned afterwards.
 */
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.Sch.Compilation.Compiler
{
	public class CompilationObserver
	{
		public int Id { get; }
		public readonly IDDMObserver Observer;
		public readonly List<TWorkspaceObjectId> ObjectTypes;
		public readonly TUdmClient ClientId;

		public CompilationObserver(int id, IDDMObserver observer, List<TWorkspaceObjectId> objectTypes, TUdmClient clientId)
		{
			Id = id;
			this.Observer = observer;
			this.ObjectTypes = objectTypes;
			this.ClientId = clientId;
		}
	}
}
