/*
 * A source document for a system design project. It only carries settable text for vault, managed
 * project, revision, project name and local path, and has no logic of its own.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
	class DocumentSystemDesign_Project : SourceDocument
	{
		public string VaultGUID { get; set; }
		public string ManagedProjectGUID { get; set; }
		public string RevisionGUID { get; set; }
		public string ProjectName { get; set; }
		public string VaultURL { get; set; }
		public string VaultName { get; set; }
		public string LocalPath { get; set; }

		public DocumentSystemDesign_Project(Connective aProject, string aFullPath) : 
			base(aProject, aFullPath)
		{
		}
	}
}
