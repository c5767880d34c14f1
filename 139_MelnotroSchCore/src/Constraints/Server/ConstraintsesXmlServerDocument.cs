/*
 * Exposes a constraints file as a server document. The storage object created in the constructor
 * reads and writes the file. FileLoad rebuilds ConstraintsData from what storage imports, and
 * FileSave exports it back. Update replaces the in-memory data and marks the document modified.
 * Reload can first point storage at a file name derived from a new project path. SetFileName keeps
 * the storage file in step with the document's file name.
 */
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Core.Constraints.Storage;
using DXP;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Sch.Core.Constraints.Server
{
	public class ConstraintsesXmlServerDocument : global::DXP.ServerDocument, IConstraintsXmlServerDocument, IServerDocument
	{
		private readonly IConstraintsStorage constraintStorage;

		public ConstraintsData ConstraintsData { get; private set; }

		public ConstraintsesXmlServerDocument(IServerModule serverModule, string docKind, string constraintFile)
			: base(serverModule, docKind, constraintFile)
		{
			// Storage starts bound to the constructor's path; later changes come only through
			// SetFileName or Reload.
			constraintStorage = new ConstraintsStorageFactory().CreateStorageInstance(ConstraintsStorageFactory.ReaderType.Xml, constraintFile);
		}


		public bool Update(ConstraintsData instance)
		{
			ConstraintsData = instance;
			NotifyModified();
			return true;
		}

		public bool Reload(string newProjectFilePath)
		{
			// A null or empty path keeps the current storage file and simply reloads it.
			if (!string.IsNullOrEmpty(newProjectFilePath))
			{
				constraintStorage.ConstraintFile = ConstraintsStorageFactory.CreateConstraintFileName(newProjectFilePath);
			}
			return DoFileLoad();
		}
		public void AddToWorkspace(IProject project)
		{
			if (!string.IsNullOrEmpty(GetFileName()) && project != null)
			{
				project.DM_AddSourceDocument(GetFileName());
				project.DM_SetModified();
				GlobalVars.DXPWorkSpace?.DM_MessagesManager().AddMessage("[Warning]", "Schematic Constraint file Constraints.xml has been added to the project.", "Constraint Manager", "Constraints.xml", null, null, RT_ClientServerInterface.Consts.cImageIndex_ErrorLevels[TErrorLevel.eLevelInfo]);
			}
		}


		public override string SetFileName(string argFileName)
		{
			constraintStorage.ConstraintFile = argFileName;
			return base.SetFileName(argFileName);
		}

		protected override bool FileSave(string argKind)
		{
			// When no data is held, null is handed to the export.
			return constraintStorage.ExportConstraintData(ConstraintsData?.Export());
		}

		protected override bool FileLoad()
		{
			var imported = constraintStorage.ImportConstraintData();
			if (imported == null)
			{
				// A failed import clears the previous data rather than keeping stale constraints.
				ConstraintsData = null;
				return false;
			}
			ConstraintsData = new ConstraintsData();
			ConstraintsData.Import(imported);
			return true;
		}
	}
}
