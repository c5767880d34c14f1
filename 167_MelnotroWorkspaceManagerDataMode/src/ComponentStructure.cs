/*
 * Represents one component entry in a project structure, holding the owning project path,
 * designator, sub-project path, configuration name, the schematic placements where the component
 * appears (part records) and child structures. SetSubProjectPath is the main operation: it
 * resolves the new path against the project, checks it against the project kind, and only if it
 * passes does it store it and write the path (relative to the project folder) and the
 * configuration into every recorded schematic component. After that it recompiles the project once
 * if any component changed. CrossProbe opens the component's document and asks the schematic side
 * to highlight it by designator.
 */
using System.Collections.Generic;
using Melnotro.Dxp.Classes;
using Melnotro.WorkspaceManager.Core;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class ComponentStructure : AbstractObject
	{
		/// <summary>
		/// One placement of this component: the schematic document path and the unique id used by
		/// SetSubProjectForComp to find the matching component in that document.
		/// </summary>
		private class PartRecord
		{
			public string UniqueId;

			public string DocPath;

			public PartRecord()
			{
				UniqueId = string.Empty;
				DocPath = string.Empty;
			}
		}

		private string fLibraryReference;

		/// <summary>
		/// Placements walked by IsContainedUniqueId and by SetSubProjectPath; each record becomes
		/// one SetSubProjectForComp call.
		/// </summary>
		private List<PartRecord> fPartRecords;

		private WS_BasicDeclarations.TStructureComponentType fType;

		/// <summary>
		/// Holds the full path after SetSubProjectPath succeeds; an empty string means no
		/// sub-project is attached.
		/// </summary>
		private string fSubProjectPath;

		/// <summary>
		/// Serves as the base for relative sub-project paths, its kind decides what
		/// IsSubProjectValid accepts, and it names the project recompiled after changes.
		/// </summary>
		private string fProjectPath;

		private string fConfigurationName;

		private string fDocPath;

		private string fDesignator;

		private string fDescription;

		private string fNexusDeviceId;

		private List<ComponentStructure> fComponents;

		/// <summary>
		/// Every string field starts empty, the type defaults to eFPGAComponent and both lists
		/// start empty, so getters never return null before data is loaded.
		/// </summary>
		public ComponentStructure(string aProjectPath)
			: base(null)
		{
			fProjectPath = aProjectPath;
			fDesignator = string.Empty;
			fLibraryReference = string.Empty;
			fNexusDeviceId = string.Empty;
			fDescription = string.Empty;
			fSubProjectPath = string.Empty;
			fConfigurationName = string.Empty;
			fDocPath = string.Empty;
			fType = WS_BasicDeclarations.TStructureComponentType.eFPGAComponent;
			fComponents = new List<ComponentStructure>();
			fPartRecords = new List<PartRecord>();
		}

		protected override WS_Interfaces.IAdapter DoCreateAdapter()
		{
			return new ComponentStructureAdapter(this);
		}

		public string GetLibraryReference()
		{
			return fLibraryReference;
		}

		/// <summary>
		/// Linear scan with SameText; an empty record list gives false.
		/// </summary>
		public bool IsContainedUniqueId(string aUniqueId)
		{
			int i = 0;
			for (int count = fPartRecords.Count; i < count; i++)
			{
				if (DXP.StringUtils.SameText(fPartRecords[i].UniqueId, aUniqueId))
				{
					return true;
				}
			}

			return false;
		}

		public WS_BasicDeclarations.TStructureComponentType GetType()
		{
			return fType;
		}

		public string GetSubProjectPath()
		{
			return fSubProjectPath;
		}

		public void SetSubProjectPath(string aPath, string aConfigurationName)
		{
			string fullPath;
			// Only non-empty relative paths are expanded against the project path; absolute or
			// empty paths are used as given.
			if (DXP.RtUtils.IsPathRelative(aPath) && !string.IsNullOrEmpty(aPath))
			{
				fullPath = VFSAPI.VFS_ExpandRelativePath(fProjectPath, aPath);
			}
			else
			{
				fullPath = aPath;
			}

			// Nothing to do when both the resolved path and the configuration already match the
			// stored values.
			if (DXP.StringUtils.SameText(fullPath, fSubProjectPath) && DXP.StringUtils.SameText(aConfigurationName, fConfigurationName))
			{
				return;
			}

			// An invalid kind is rejected silently with no state change; an empty path always
			// passes, so clearing the sub-project is allowed.
			if (!IsSubProjectValid(fullPath))
			{
				return;
			}

			// A non-empty path must exist on disk; otherwise the user is told to save it first and
			// the stored path stays unchanged.
			if (!string.IsNullOrEmpty(fullPath) && !VFSAPI.VFS_FileExists(fullPath))
			{
				DXP.Utils.ShowError(fullPath + " does not exist.\rYou need to save it first.", string.Empty);
				return;
			}

			// Configurators are rerun both when attaching a path of kind eIdVariantManager and
			// when clearing a path whose previous kind was eIdVariantManager; the second check
			// must read fSubProjectPath before it is overwritten.
			bool rerunConfigurators = false;
			if (BasicUtils.GetProjectIdFromFullPath(fullPath) == TWorkspaceObjectId.eIdVariantManager)
			{
				rerunConfigurators = true;
			}

			if (string.IsNullOrEmpty(fullPath) && BasicUtils.GetProjectIdFromFullPath(fSubProjectPath) == TWorkspaceObjectId.eIdVariantManager)
			{
				rerunConfigurators = true;
			}

			fSubProjectPath = fullPath;
			// Components receive the path relative to the project's folder, while the field keeps
			// the full path.
			string relativeSubProjectPath = PathCompat.GetRelativePath(DXP.RtUtils.GetDirectoryName(fProjectPath), fullPath);
			bool anyChanged = false;
			int i = 0;
			for (int count = fPartRecords.Count; i < count; i++)
			{
				PartRecord partRecord = fPartRecords[i];
				// The call comes before `|| anyChanged` so every record is processed; with the
				// operands swapped, short-circuiting would skip the remaining records after the
				// first change.
				anyChanged = SetSubProjectForComp(partRecord.DocPath, partRecord.UniqueId, relativeSubProjectPath, aConfigurationName, rerunConfigurators) || anyChanged;
			}

			// The project is compiled once after all records are updated, and only if some
			// component changed and the workspace still knows the project.
			if (anyChanged && BasicUtils.TheWorkspace.GetProjectFromPath(fProjectPath) != null)
			{
				bool aRegenerate = false;
				BasicUtils.TheWorkspace.GetProjectFromPath(fProjectPath).CompileEx(true, ref aRegenerate);
			}
		}

		/// <summary>
		/// Acceptance depends on the owning project's kind: eIdDocumentPCBLIB accepts
		/// eIdProjectLibrary or the value two above it; eIdProjectLibrary accepts values 6 or 7 or
		/// eIdVariantManager; eIdDocumentMBA requires the system-level design feature and then
		/// accepts three kinds; any other owner rejects every non-empty path.
		/// </summary>
		private bool IsSubProjectValid(string aPath)
		{
			if (string.IsNullOrEmpty(aPath))
			{
				return true;
			}

			TWorkspaceObjectId projectIdFromFullPath = BasicUtils.GetProjectIdFromFullPath(fProjectPath);
			switch (projectIdFromFullPath)
			{
				case TWorkspaceObjectId.eIdDocumentPCBLIB:
				{
					TWorkspaceObjectId pathKind = BasicUtils.GetProjectIdFromFullPath(aPath);
					if (pathKind == TWorkspaceObjectId.eIdProjectLibrary || pathKind == TWorkspaceObjectId.eIdProjectLibrary + 2)
					{
						return true;
					}
					return false;
				}
				case TWorkspaceObjectId.eIdProjectLibrary:
				{
					TWorkspaceObjectId pathKind = BasicUtils.GetProjectIdFromFullPath(aPath);
					// The unsigned cast folds a range check into one comparison: kind 5 gives
					// (uint)(-1) = 4294967295 and is rejected, while kinds 6 and 7 give 0 and 1
					// and are accepted.
					if ((uint)(pathKind - 6) <= 1u || pathKind == TWorkspaceObjectId.eIdVariantManager)
					{
						return true;
					}
					return false;
				}
				case TWorkspaceObjectId.eIdDocumentMBA:
				{
					if (!EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign())
					{
						return false;
					}
					TWorkspaceObjectId pathKind = BasicUtils.GetProjectIdFromFullPath(aPath);
					return pathKind switch
					{
						TWorkspaceObjectId.eIdProjectBoardLevel => true,
						TWorkspaceObjectId.eIdMBAEmbeddedDocument => true,
						TWorkspaceObjectId.eIdSpatialLine => true,
						_ => false,
					};
				}
				default:
					return false;
			}
		}

		/// <summary>
		/// Returns true if at least one component with the given unique id was updated; a missing
		/// file, a document that cannot be opened, or a path with no schematic document gives
		/// false.
		/// </summary>
		private bool SetSubProjectForComp(string aDocPath, string aUniqueId, string aSubProjectPath, string aConfigurationName, bool aUpdateConfiguration)
		{
			bool result = false;
			if (System.IO.File.Exists(aDocPath))
			{
				string documentKindFromDocumentPath = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(aDocPath);
				// Reuses an already open document and opens it only when it is not open, so the
				// update can mark it modified.
				RT_ClientServerInterface.IServerDocument serverDocument = DXP.GlobalVars.Client.GetDocumentByPath(aDocPath);
				if (serverDocument == null)
				{
					serverDocument = DXP.GlobalVars.Client.OpenDocument(documentKindFromDocumentPath, aDocPath);
				}

				if (serverDocument == null)
				{
					return result;
				}

				Rt_Schematic.ISch_Document sch_Document = SCH.GlobalVars.SchServer.GetSchDocumentByPath(aDocPath);
				if (sch_Document == null)
				{
					return result;
				}

				Rt_Schematic.ISch_Iterator iterator = sch_Document.SchIterator_Create();
				// Only first-level components and implementations are visited; every match is
				// updated, not just the first.
				iterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
				Rt_Schematic.TObjectSet Set = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eSchComponent, Rt_Schematic.TObjectId.eImplementation);
				iterator.AddFilter_ObjectSet(ref Set);
				Rt_Schematic.ISch_Component sch_Component = iterator.FirstSchObject() as Rt_Schematic.ISch_Component;
				while (sch_Component != null)
				{
					if (DXP.StringUtils.SameText(sch_Component.GetState_UniqueId(), aUniqueId))
					{
						// The sheet part file name receives the relative sub-project path and the
						// target file name receives the configuration name; marking the document
						// modified causes the edit to be treated as unsaved.
						sch_Component.SetState_SheetPartFileName(aSubProjectPath);
						sch_Component.SetState_TargetFileName(aConfigurationName);

						serverDocument.SetModified(argValue: true);
						result = true;

						if (aUpdateConfiguration)
						{
							// The configurator is looked up by the component's own configurator
							// name; a null manager or an unknown name skips reconfiguration
							// without error.
							RT_ComponentConfigurator.IComponentConfigurator comComponentConfigurator = ComponentConfigurator.GetConfiguratorManager()?.GetConfigurator(sch_Component.GetState_ConfiguratorName());
							if (comComponentConfigurator != null)
							{
								comComponentConfigurator.ConfigureComponentParametrically(sch_Component, string.Empty);
							}
						}
					}

					sch_Component = iterator.NextSchObject() as Rt_Schematic.ISch_Component;
				}

				// Both early returns happen before the iterator is created, so every iterator that
				// is created is destroyed here.
				sch_Document.SchIterator_Destroy(ref iterator);
			}

			return result;
		}

		/// <summary>
		/// Does nothing if fDocPath is not on disk; with onlyIfOpen a closed document is left
		/// closed. For designator "U1" the payload is "Id=U1|Kind=Part", sent to the current view.
		/// </summary>
		public void CrossProbe(bool onlyIfOpen)
		{
			if (System.IO.File.Exists(fDocPath))
			{
				string documentKindFromDocumentPath = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(fDocPath);
				RT_ClientServerInterface.IServerDocument serverDocument = DXP.GlobalVars.Client.GetDocumentByPath(fDocPath);
				if (serverDocument == null)
				{
					if (onlyIfOpen)
					{
						return;
					}

					serverDocument = DXP.GlobalVars.Client.OpenDocument(documentKindFromDocumentPath, fDocPath);
				}

				if (serverDocument != null)
				{
					DXP.GlobalVars.Client.ShowDocument(serverDocument);
				}

				string data = "Id=" + fDesignator + "|Kind=Part";
				DXP.Utils.MessageRouterSendCommandToModule("SCH:CrossProbeNotify", ref data, DXP.GlobalVars.Client.GetCurrentView());
			}
		}

		public int GetComponentCount()
		{
			return fComponents.Count;
		}

		/// <summary>
		/// Not range-checked; an index outside 0..count-1 makes the List throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public ComponentStructure GetComponentStructure(int index)
		{
			return fComponents[index];
		}

		public string GetConfigurationName()
		{
			return fConfigurationName;
		}

		public string GetDescription()
		{
			return fDescription;
		}

		public string GetDesignator()
		{
			return fDesignator;
		}

		public string GetNexusDeviceId()
		{
			return fNexusDeviceId;
		}
	}
}
