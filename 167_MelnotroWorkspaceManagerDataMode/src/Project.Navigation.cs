/*
 * Extends the workspace project with navigation and cross-probing, net colouring, configuration
 * and output job handling, BOM comparison, log folder paths and version-control preparation. Most
 * public members work on the project's LogicalDocuments, Configurations or ProjectAdapter(), then
 * call SetModified or send ProjectUpdated to the workspace so listeners see the change. Net
 * colouring builds a closed set of connected nets by mutual recursion between nets and net items,
 * walking down through sheet entries and up through ports, and then colours every net name in that
 * set. Navigation and cross-probing compile the project if needed, then loop on the client's
 * current HL document for as long as the user keeps choosing objects. Write access is checked only
 * while fHasWriteAccessChecked is false; otherwise the stored fHasWriteAccess is returned.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;


    using Melnotro.Dxp.Classes;
    using Melnotro.Edp.Classes;
    using Melnotro.WorkspaceManager.Core;

    using DXP;
    using static DXP.Types;

    internal partial class Project : Connective, EDMS_UtilitiesInterfaces.IVaultFileless, RT_ClientServerInterface.INotificationHandler
	{
		/// <summary>
		/// Appends to aProjectsPathes each file returned by RtUtils.GetFolderFiles for aPath whose
		/// extension matches the default extension for aProjectType and which IsRequiredProjectFile
		/// accepts for aManagedProjectGUID. Entries already in the list are kept, and a missing
		/// folder adds nothing.
		/// </summary>
		public static void GetProjectsByGUID(string aPath, string aManagedProjectGUID, string aProjectType, TStringList aProjectsPathes)
		{
			if (!Directory.Exists(aPath))
			{
				return;
			}
			// Path.GetExtension includes the leading dot, so the dot is prepended here. For
			// example, a default extension of "abc" gives ".abc".
			string projectExtension = "." + GlobalVars.Client.GetDefaultExtensionForDocumentKind(aProjectType);
			var files = RtUtils.GetFolderFiles(aPath);
			for (int i = 0; i < files.Length; i++)
			{
				string projectFile = files[i];
				if (StringUtils.SameText(Path.GetExtension(projectFile), projectExtension) && IsRequiredProjectFile(projectFile, string.Empty, aManagedProjectGUID))
				{
					aProjectsPathes.Add(projectFile);
				}
			}
		}

		/// <summary>
		/// Nothing changes and no notification is sent unless fileName resolves to one of this
		/// project's documents. A successful move marks the project modified and sends
		/// ProjectUpdated.
		/// </summary>
		public void MoveSourceDocument(string fileName, int newIndex)
		{
			SourceDocument sourceDocument = this.GetDocumentFromPath(fileName);
			if (sourceDocument != null)
			{
				this.LogicalDocuments.MoveProjectDocument(sourceDocument, newIndex);
				this.SetModified();
				BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.ProjectUpdated, this);
			}
		}

		/// <summary>
		/// Walks the output categories in enum order from eOutput_Documentation to
		/// eOutput_Fabrication, then each group's views by index. It returns the first
		/// configuration whose predefined output set name matches name, or null if none does; the
		/// loop relies on those two enum values bounding the range.
		/// </summary>
		public OutputConfiguration Outputers(string name)
		{
			for (var outputCategory = RT_Workspace.TOutputCategory.eOutput_Documentation; outputCategory <= RT_Workspace.TOutputCategory.eOutput_Fabrication; outputCategory++)
			{
				var outputGroup = this.OutputJobs(outputCategory);
				if (outputGroup != null)
				{
					for (int j = 0; j < outputGroup.ViewCount; j++)
					{
						var outputConfiguration = outputGroup.Views(j);
						if (outputConfiguration != null && StringUtils.SameText(outputConfiguration.PredefinedOutput.SetName, name))
						{
							return outputConfiguration;
						}
					}
				}
			}
			return null;
		}

		public bool ProjectContainsOutputJobs()
		{
			// Runs before the scan, so any output jobs it loads into LogicalDocuments are counted.
			// The loop stops at the first document of kind "OUTPUTJOB".
			this.EnsureAllCachedManagedOutputJobs();
			for (int i = 0; i < this.LogicalDocuments.DocumentCount; i++)
			{
				if (StringUtils.SameText(this.LogicalDocuments.Documents(i).DocumentKind(), "OUTPUTJOB"))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Broadcasts cProjectVariantChanged for the project's server document, then sends
		/// ProjectUpdated to the workspace. SetDefaultConfigurationName calls this only when a
		/// server document exists.
		/// </summary>
		public void ProjectVariantChanged()
		{
			EDP.RtEdmsUtils.BroadcastDocumentNotification(this.ServerDocument(), RT_ClientServerInterface.Consts.cProjectVariantChanged, -1, false, null);
			BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.ProjectUpdated, this);
		}

        /// <summary>
        /// If value has a different full path from the stored copy, the copy is reset first; the
        /// same path keeps the existing state. The copy is stored only when both projects own the
        /// same number of sub-projects. The owned projects are then paired by index, and each pair
        /// whose project file names match gets the copy. With unequal counts nothing is stored
        /// beyond the possible reset. A null value only resets.
        /// </summary>
        private void SetReleaseProjectCopy(Project value)
		{
			if (value != null)
			{
                if (!(fReleaseProjectCopy != null && StringUtils.SameText(fReleaseProjectCopy.ProjectFullPath(), value.ProjectFullPath())))
				{
					this.ResetReleaseProjectCopy();
				}
				if (value.OwnedProjects.Count == this.OwnedProjects.Count)
				{
                    fReleaseProjectCopy = value;
					for (int i = 0; i < this.OwnedProjects.Count; i++)
					{
						Project ownedProject = BasicUtils.TheWorkspace.GetProjectFromPath(this.OwnedProjects[i]);
						Project ownedProjectCopy = BasicUtils.TheWorkspace.GetProjectFromPath(value.OwnedProjects[i]);
						if (ownedProject != null && ownedProjectCopy != null && StringUtils.SameText(ownedProject.ProjectFileName(), ownedProjectCopy.ProjectFileName()))
						{
							ownedProject.ReleaseProjectCopy = ownedProjectCopy;
						}
					}
					return;
				}
			}
			else
			{
				this.ResetReleaseProjectCopy();
			}
		}

		public bool RemoveAllConfigurations()
		{
			bool result = false;
			// Iterates backwards so that removing an item does not shift indices not yet visited.
			// For example, with three configurations of which one is the default, two are removed
			// and the result is true.
			for (int i = this.GetConfigurationCount() - 1; i >= 0; i--)
			{
				Configuration configuration = (Configuration)this.Configurations[i];
				if (!configuration.IsDefaultConfiguration())
				{
					result = true;
					this.Configurations.Remove(configuration);
					configuration = null;
				}
			}
			// Cleared even though the default configuration itself stays in the list, so no
			// default is set until one is chosen again.
			this.fDefaultConfiguration = null;
			return result;
		}

		/// <summary>
		/// Returns true only when the name resolves to a configuration, which is then removed
		/// through RemoveConfiguration.
		/// </summary>
		public bool RemoveConfigurationByName(string configurationName)
		{
			Configuration configurationByName = this.GetConfigurationByName(configurationName);
			if (configurationByName != null)
			{
				this.RemoveConfiguration(configurationByName);
				configurationByName = null;
				return true;
			}
			return false;
		}

		public void RefreshProjectHarnessDefinitions()
		{
			this.fHarnessDefinitions.LoadHarnessDefinitions();
		}

		/// <summary>
		/// Removes only the first DocumentSystemDesign_Project whose ManagedProjectGUID and
		/// RevisionGUID both match, then stops. localPath is not read.
		/// </summary>
		public virtual void RemoveSubManagedProject(string projectGUID, string revisionGUID, string localPath)
		{
			for (int i = 0; i < this.LogicalDocuments.Count; i++)
			{
				if (this.LogicalDocuments[i] is DocumentSystemDesign_Project)
				{
					DocumentSystemDesign_Project documentSystemDesign_Project = (DocumentSystemDesign_Project)this.LogicalDocuments[i];
					if (StringUtils.SameText(documentSystemDesign_Project.ManagedProjectGUID, projectGUID) && StringUtils.SameText(documentSystemDesign_Project.RevisionGUID, revisionGUID))
					{
						this.DoRemoveSourceDocument(documentSystemDesign_Project, false);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Clears the compile modified date on each logical document that is a SourceDocument;
		/// items of other types are skipped.
		/// </summary>
		public void ResetLastCompileTimeForAllDocuments()
		{
            void ProcessDocument(object item)
            {
                var mySourceDocument = item as SourceDocument;
                if (mySourceDocument == null)
                {
                    return;
                }

                mySourceDocument.ClearCompileModifiedDate();
            }
            this.LogicalDocuments.ForEach(ProcessDocument);
		}

		/// <summary>
		/// Whatever GetConfigurationByName returns, including null, becomes the default. Listeners
		/// are notified only when the value actually changes and a server document exists.
		/// </summary>
		public void SetDefaultConfigurationName(string configurationName)
		{
			Configuration configurationByName = this.GetConfigurationByName(configurationName);
			if (configurationByName != this.fDefaultConfiguration)
			{
				this.fDefaultConfiguration = configurationByName;
				if (this.ServerDocument() != null)
				{
					this.ProjectVariantChanged();
				}
			}
		}

		/// <summary>
		/// Copies each file matching aFilter from the default output job folder into the project
		/// folder, overwriting existing files. Each copy is added as a logical document if it is
		/// not one already. Returns false with an error when no files match, or as soon as
		/// CanAddOutputJobs refuses while aNeedCheckManaged is set; files copied before that
		/// refusal stay in place.
		/// </summary>
		public bool SetDefaultOutputJobs(string aFilter = "*.OutJob", bool aRecursively = false, bool aNeedCheckManaged = true)
		{
            bool CheckHasActiveBOMDocument()
            {
                for (int i = 0; i < this.LogicalDocuments.Count; i++)
                {
                    if (StringUtils.SameText(this.LogicalDocuments[i].DocumentKind(), "BOM"))
                    {
                        return true;
                    }
                }
                return false;
            }

            // Opens the copied output job and points every outputer whose predefined set name is
            // "BOM_PartType" at "[ActiveBOM Document]". It then saves and closes the document, and
            // the save also runs when the document is not an IWSM_OutputJobDocument.
            void UseActiveBomAsBOMDataSource(string outJobFile)
            {
                string documentKind = GlobalVars.Client.GetDocumentKindFromDocumentPath(outJobFile);
                RT_ClientServerInterface.IServerDocument outJobServerDocument = GlobalVars.Client.OpenDocument(documentKind, outJobFile);
                if (outJobServerDocument == null)
                {
                    return;
                }
                var outputJobDocument = outJobServerDocument as RT_Workspace.IWSM_OutputJobDocument;
                if (outputJobDocument != null)
                {
                    for (int i = 0; i < outputJobDocument.GetState_OutputerCount(); i++)
                    {
                        if (StringUtils.SameText(outputJobDocument.GetState_Outputer(i).DM_PredefinedOutput().DM_SetName(), "BOM_PartType"))
                        {
                            outputJobDocument.GetState_Outputer(i).DM_SetDocumentPath("[ActiveBOM Document]");
                        }
                    }
                }
                outJobServerDocument.DoFileSave(documentKind);
                GlobalVars.Client.CloseDocument(outJobServerDocument);
            }

			// Evaluated once before copying, so output jobs added by this loop cannot affect it.
			var hasActiveBOMDocument = CheckHasActiveBOMDocument();
			System.IO.SearchOption searchOption = aRecursively ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly;

			string[] fileList = RtUtils.GetFolderFiles(this.GetDefaultOutputJobPath(), aFilter, searchOption);
			if (fileList.Length == 0)
			{
				Utils.ShowError("Default outputjobs not found", "");
				return false;
			}
			string directoryName = RtUtils.GetDirectoryName(this.ProjectFullPath());
			foreach (string defaultOutJobPath in fileList)
			{
				if (aNeedCheckManaged && !this.CanAddOutputJobs())
				{
					return false;
				}
                // Only the file name is kept, so subfolder structure is flattened. With
                // aRecursively set, same-named files from different subfolders overwrite each
                // other in fileList order.
                string filePath = Path.Combine(directoryName, Path.GetFileName(defaultOutJobPath));
				File.Copy(defaultOutJobPath, filePath, true);

				if (this.GetDocumentFromPath(filePath) == null)
				{
					this.AddAsLogicalDocument(filePath);
				}
				SourceDocument sourceDocument = BasicUtils.TheWorkspace.GetDocumentFromPath(filePath, false);
				// If the copied output job is the workspace's current document, this project
				// becomes the current project.
				if (sourceDocument != null && sourceDocument == BasicUtils.TheWorkspace.CurrentDocument())
				{
					BasicUtils.TheWorkspace.CurrentProject = this;
				}
				if (hasActiveBOMDocument)
				{
					UseActiveBomAsBOMDataSource(filePath);
				}
			}

            if (!this.ServerDocument().GetModified())
			{
				this.ServerDocument().DoFileSave("PCBPROJECT");
			}
			// Analytics are recorded only when the filter matches the default "*.OutJob".
			if (StringUtils.SameText(aFilter, "*.OutJob"))
			{
				GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor().TrackFeature("ProjectReleaserRareOperations", "DefaultOutjobsAdded");
			}
			return true;
		}

		/// <summary>
		/// Wraps a single net in a list for the shared colouring path; a null net is ignored.
		/// </summary>
		public void SetConnectedNetsColor(Net aNet, uint aColor)
		{
			if (aNet == null)
			{
				return;
			}
			var nets = new System.Collections.Generic.List<Net>();
			nets.Add(aNet);
			this.InternalSetConnectedNetsColor(nets, aColor);
		}

		public void SetConnectedNetsColor(RT_SafeInterfaceList.ISafeInterfaceList aNets, uint aColor)
		{
			if (aNets == null)
			{
				return;
			}
			var nets = new System.Collections.Generic.List<Net>();
			// Items that are not RT_Workspace.INet are skipped; each remaining item is converted
			// to a Net through Adapters.ToClass.
			for (int i = 0; i < aNets.GetCount_ISafeInterfaceList(); i++)
			{
				RT_Workspace.INet net = aNets.Get_ISafeInterfaceList(i) as RT_Workspace.INet;
				if (net != null)
				{
					var netObject = (net != null) ? Adapters.ToClass<Net>(net) : null;
					nets.Add(netObject);
				}
			}
			this.InternalSetConnectedNetsColor(nets, aColor);
		}

		/// <summary>
		/// "PCB" sets DefaultPcbCylelor and clears DefaultPcbPcad, and "PCADPCB" does the reverse.
		/// Any other value leaves both unchanged.
		/// </summary>
		public void SetDefaultPcbType(string pcbType)
		{
			if (StringUtils.SameText(pcbType, "PCB"))
			{
				this.DefaultPcbCylelor = true;
				this.DefaultPcbPcad = false;
				return;
			}
			if (StringUtils.SameText(pcbType, "PCADPCB"))
			{
				this.DefaultPcbCylelor = false;
				this.DefaultPcbPcad = true;
			}
		}

		/// <summary>
		/// Runs only for projects in the workspace's OpenProjectList. Each chosen object has its
		/// documents loaded and a cObjectCrossprobed notification broadcast.
		/// </summary>
		public void StartCrossProbing(bool ctrlDoesSwitch)
		{
			if (BasicUtils.TheWorkspace.OpenProjectList.IndexOf(this) < 0)
			{
				return;
			}
            ProjectUtils.CompileIfNeededExt(this.ProjectAdapter(), null);

            var serverDocument = NavigationCalculator.CurrentHLDocumentFromClient();
			RT_Workspace.IDMObject chosenObject = null;
			// A true return with a null chosenObject just asks again.
			while (serverDocument != null && serverDocument.HL_XProbeChooseObject(ref chosenObject))
			{
				if (chosenObject != null)
				{
					NavigationUtils.EnsureDocumentsLoaded(this.ProjectAdapter(), chosenObject, serverDocument.GetFileName());
					GlobalVars.Client.BroadcastNotification(new SchViewNotifications.CrossProbeNotification(RT_ClientServerInterface.Consts.cObjectCrossprobed, chosenObject, serverDocument.GetFileName()));
					// The loop ends when the Ctrl key state equals ctrlDoesSwitch. For example,
					// with ctrlDoesSwitch true, holding Ctrl stops the loop; releasing it shows
					// and focuses the source document so another object can be picked.
					if ((ctrlDoesSwitch && RtUtils.ControlKeyDown) || (!ctrlDoesSwitch && !RtUtils.ControlKeyDown))
					{
						serverDocument = null;
					}
					else
					{
                        GlobalVars.Client.ShowDocument((RT_ClientServerInterface.IServerDocument)serverDocument);
                        ((RT_ClientServerInterface.IServerDocument)serverDocument).Focus();
					}
				}
			}
		}

		/// <summary>
		/// Like StartCrossProbing, this runs only for open projects and compiles first. Each chosen
		/// object is resolved to a linked object and passed to BrowseOrJumpOrCrossprobeToDMObject.
		/// </summary>
		public void StartNavigation()
		{
			int index = BasicUtils.TheWorkspace.OpenProjectList.IndexOf(this);
			if (index < 0)
			{
				return;
			}
            ProjectUtils.CompileIfNeededExt(this.ProjectAdapter(), null);

            var serverDocument = NavigationCalculator.CurrentHLDocumentFromClient();
			RT_Workspace.IDMObject chosenObject = null;
			while (serverDocument != null && serverDocument.HL_ChooseObjectGraphically(ref chosenObject))
			{
				if (chosenObject != null)
				{
					RT_Workspace.IDMObject linkedObject = null;
					// Only for flat compile hierarchy and a chosen port, identified by comparing
					// its kind string with the eIdPort entry of StringsForObjects. Exactly one
					// related port is used directly; several produce a popup menu.
					if (this.ProjectAdapter().DM_HierarchyModeForCompile() == RT_Workspace.TFlattenMode.eFlatten_Flat && string.Equals(chosenObject.DM_ObjectKindString(), WMBasicTypes.StringsForObjects[(int)RT_Workspace.TWorkspaceObjectId.eIdPort]))
					{
						TStringList relatedPorts = new TStringList();
						this.FindAllRelatedPorts(chosenObject, relatedPorts);
						if (relatedPorts.Count == 1)
						{
							linkedObject = (RT_Workspace.IDMObject)relatedPorts.Objects[0];
						}
						else if (relatedPorts.Count > 1)
						{
							// index is reused for the popup choice. A negative result leaves
							// linkedObject null, so the HL_GetLinkedObject fallback below applies.
							index = this.DialogManager().RunWMPopupMenu(relatedPorts);
							if (index >= 0)
							{
								linkedObject = (RT_Workspace.IDMObject)relatedPorts.Objects[index];
							}
						}
						relatedPorts = null;
					}
					if (linkedObject == null)
					{
						linkedObject = serverDocument.HL_GetLinkedObject(chosenObject);
					}
					this.BrowseOrJumpOrCrossprobeToDMObject(serverDocument, linkedObject);
					// Read again after each jump, so the next choice happens on whichever document
					// is current at that point.
					serverDocument = NavigationCalculator.CurrentHLDocumentFromClient();
				}
			}
		}

		/// <summary>
		/// Scans the flattened document's ports for those with the chosen port's short descriptor
		/// as Id and a non-empty sch handle. The chosen port itself is excluded by handle unless it
		/// has no handle.
		/// </summary>
		private void FindAllRelatedPorts(RT_Workspace.IDMObject aDMPort, TStringList aPorts)
		{
            string schHandle;
			RT_Workspace.IDocument flatDocument = EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(this.ProjectFullPath()).DM_DocumentFlattened();
			string portId = aDMPort.DM_ShortDescriptorString();
			string portSchHandle = aDMPort.DM_SchHandle();
			for (int i = 0; i < flatDocument.DM_PortCount(); i++)
			{
				RT_Workspace.INetItem netItem = flatDocument.DM_Ports(i);
				schHandle = netItem.DM_SchHandle();
				if (string.Equals(netItem.DM_Id(), portId) && !string.IsNullOrEmpty(schHandle) && (string.IsNullOrEmpty(portSchHandle) || !string.Equals(schHandle, portSchHandle)))
				{
					// Each entry's caption is "<long descriptor> on <owner document>", and the net
					// item is stored as the object that StartNavigation casts back to IDMObject.
					aPorts.AddObject(netItem.DM_LongDescriptorString() + " on " + netItem.DM_OwnerDocumentName(), netItem);
				}
			}
		}

		/// <summary>
		/// A null or empty list returns before BeginIgnoreUpdate, so the project is not marked
		/// modified.
		/// </summary>
		private void InternalSetConnectedNetsColor(System.Collections.Generic.List<Net> aUniqueNets, uint aColor)
		{
			if (aUniqueNets == null)
			{
				return;
			}
			if (aUniqueNets.Count == 0)
			{
				return;
			}
			this.BeginIgnoreUpdate();
			// Compares by pointer and ignores duplicates, so a net reached through several paths
			// is stored once.
			AdvancedList connectedNets = new AdvancedList(new CompareFunction(BasicUtils.ComparePointers), TDuplicates.dupIgnore, 100, 10);
			try
			{
				for (int i = 0; i < aUniqueNets.Count; i++)
				{
					connectedNets.Add(aUniqueNets[i]);
					this.CollectConnectedNetsForNet(connectedNets, aUniqueNets[i]);
				}
				for (int j = 0; j < connectedNets.Count; j++)
				{
					this.SetIndividualNetColor((Net)connectedNets[j], aColor);
				}
			}
			finally
			{
				// Runs even if colouring throws, so the ignore-update bracket is always closed and
				// the project is marked modified.
				this.EndIgnoreUpdate();
				this.SetModified();
			}
		}

		/// <summary>
		/// The downward pass matches each sheet entry to the logical document named by its sheet
		/// symbol, then to that document's port with the same ID, and follows the port's owning
		/// net. The upward pass sends each port, including removed net items that are ports, to
		/// ProcessPort.
		/// </summary>
		private void CollectConnectedNetsForNet(AdvancedList aConnectedNets, Net aCurrentNet)
		{
			if (aCurrentNet == null)
			{
				return;
			}
			for (int i = 0; i < aCurrentNet.SheetEntrys().Count; i++)
			{
				NetItem sheetEntry = (NetItem)aCurrentNet.SheetEntrys()[i];
				string sheetSymbolFileName = ((SheetSymbol)sheetEntry.SheetSymbol).SheetSymbolFileName;
				SourceDocument childDocument = null;
				int j = 0;
				int count = this.LogicalDocuments.Count;
				while (j < count)
				{
					SourceDocument logicalDocument = this.LogicalDocuments[j];
					if (StringUtils.SameText(logicalDocument.FileName, sheetSymbolFileName))
					{
						childDocument = logicalDocument;
						break;
					}
					j++;
				}
				if (childDocument == null)
				{
					return;
				}
				NetItem childPort = null;
				int k = 0;
				int portCount = childDocument.Ports.Count;
				while (k < portCount)
				{
					NetItem port = (NetItem)childDocument.Ports[k];
					if (StringUtils.SameText(port.ID, sheetEntry.ID))
					{
						childPort = port;
						break;
					}
					k++;
				}
				if (childPort != null)
				{
					this.CollectConnectedNetsForNetItem(aConnectedNets, childPort);
				}
			}
			// The upward pass needs the top-level structure; without it only nets reached downward
			// are collected.
			DocumentStructure topLevelDocumentStructure = this.GetTopLevelDocumentStructure();
			if (topLevelDocumentStructure == null)
			{
				return;
			}
			for (int l = 0; l < aCurrentNet.Ports().Count; l++)
			{
				NetItem aPort = (NetItem)aCurrentNet.Ports()[l];
				this.ProcessPort(aPort, topLevelDocumentStructure, aConnectedNets);
			}
			for (int m = 0; m < aCurrentNet.RemovedNetItems.Count; m++)
			{
				NetItem removedNetItem = (NetItem)aCurrentNet.RemovedNetItems[m];
				if (removedNetItem.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdPort)
				{
					this.ProcessPort(removedNetItem, topLevelDocumentStructure, aConnectedNets);
				}
			}
		}

		/// <summary>
		/// Finds the structure holding the port's sheet and takes its document. In every sheet
		/// symbol there that references the sheet's file name, it follows the first entry whose ID
		/// equals the port's ID or IDWithoutChannel. Several symbols referencing the same sheet
		/// each contribute.
		/// </summary>
		private void ProcessPort(NetItem aPort, DocumentStructure aTopStructure, AdvancedList aConnectedNets)
		{
			SourceDocument sourceDocument = (SourceDocument)aPort.OwnerDocument;
			if (sourceDocument == null)
			{
				return;
			}
			DocumentStructure documentStructure = this.FindParentDocStructure(aTopStructure, sourceDocument.FullPath);
			if (documentStructure == null)
			{
				return;
			}
			SourceDocument document = documentStructure.GetDocument();
			if (document == null)
			{
				return;
			}
			for (int i = 0; i < document.SheetSymbols.Count; i++)
			{
				SheetSymbol sheetSymbol = (SheetSymbol)document.SheetSymbols[i];
				if (StringUtils.SameText(sheetSymbol.SheetSymbolFileName, sourceDocument.FileName))
				{
					for (int j = 0; j < sheetSymbol.SheetEntrys.Count; j++)
					{
						NetItem sheetEntry = (NetItem)sheetSymbol.SheetEntrys[j];
						if (StringUtils.SameText(aPort.ID, sheetEntry.ID) || StringUtils.SameText(aPort.IDWithoutChannel, sheetEntry.ID))
						{
							this.CollectConnectedNetsForNetItem(aConnectedNets, sheetEntry);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Depth-first pre-order search that returns the structure whose direct sub-structure holds
		/// the document at aChildDocumentPath. It returns null when no match exists, including when
		/// the path belongs to the root's own document.
		/// </summary>
		private DocumentStructure FindParentDocStructure(DocumentStructure aRootDocStructure, string aChildDocumentPath)
		{
			DocumentStructure parentStructure = null;
			for (int i = 0; i < aRootDocStructure.GetLogicalSubStructureCount(); i++)
			{
				DocumentStructure logicalSubStructure = aRootDocStructure.GetLogicalSubStructure(i);
				if (logicalSubStructure.GetDocument() != null && StringUtils.SameText(logicalSubStructure.GetDocument().FullPath, aChildDocumentPath))
				{
					parentStructure = aRootDocStructure;
				}
				else
				{
					parentStructure = this.FindParentDocStructure(logicalSubStructure, aChildDocumentPath);
				}
				if (parentStructure != null)
				{
					break;
				}
			}
			return parentStructure;
		}

		private void CollectConnectedNetsForNetItem(AdvancedList aConnectedNets, NetItem aNetItem)
		{
			if (aNetItem == null)
			{
				return;
			}
			Net ownerNetLogical = aNetItem.OwnerNetLogical;
			// The membership check ends the mutual recursion with CollectConnectedNetsForNet. A
			// net already gathered is not expanded again, so cyclic connections terminate.
			if (ownerNetLogical != null && aConnectedNets.IndexOf(ownerNetLogical) < 0)
			{
				aConnectedNets.Add(ownerNetLogical);
				this.CollectConnectedNetsForNet(aConnectedNets, ownerNetLogical);
			}
		}

		/// <summary>
		/// Sets the colour by both the full net name and its no-channel form, for the net and for
		/// each of its direct sub-wires.
		/// </summary>
		private void SetIndividualNetColor(Net aCurrentNet, uint aColor)
		{
			this.ProjectAdapter().DM_SetNetColorByName(aCurrentNet.GetState_FullNetName(), aColor);
			this.ProjectAdapter().DM_SetNetColorByName(aCurrentNet.GetState_FullNetName_NoChannel(), aColor);
			for (int i = 0; i < aCurrentNet.SubWires.Count; i++)
			{
				Net net = (Net)aCurrentNet.SubWires[i];
				this.ProjectAdapter().DM_SetNetColorByName(net.GetState_FullNetName(), aColor);
				this.ProjectAdapter().DM_SetNetColorByName(net.GetState_FullNetName_NoChannel(), aColor);
			}
		}

        /// <summary>
        /// A project of object kind eIdProjectFreeDocuments never resolves. aValue stays empty whenever the result is
        /// false.
        /// </summary>
        public bool TryToResolveSpecialString(string aName, out string aValue)
		{
			aValue = string.Empty;
			return this.ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdProjectFreeDocuments && this.fSpecialStringResolver.TryToResolve(aName, out aValue);
		}

		/// <summary>
		/// aValue starts empty, and the resolver is never consulted for a project of kind
		/// eIdProjectFreeDocuments.
		/// </summary>
		public bool TryToResolveDocumentSpecialString(string aName, string aDocumentFileName, out string aValue)
		{
			aValue = string.Empty;
			return this.ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdProjectFreeDocuments && this.fSpecialStringResolver.TryToResolveDocumentRelated(aName, aDocumentFileName, out aValue);
		}

		/// <summary>
		/// Created lazily on first call through the IoC-resolved project service factory, then
		/// reused.
		/// </summary>
		public RT_Workspace.INavigationHistory NavigationHistory()
		{
			if (this.fNavigationHistory == null)
			{
				this.fNavigationHistory = this.CreateNavigationHistory();
			}
			return this.fNavigationHistory;
		}

		private RT_Workspace.INavigationHistory CreateNavigationHistory()
		{
			return IoCProvider.Resolve<global::ProjectServices.Interfaces.IProjectServiceFactory>().CreateProjectNavigationHistory();
		}

		/// <summary>
		/// Creates the folder through VFS if it is missing, so callers receive a path that exists.
		/// </summary>
		public string InitializeLogFolderPath()
		{
			string result = this.LogFolderPath;
			if (!VFSAPI.VFS_DirectoryExists(result))
			{
				VFSAPI.VFS_CreateDir(result);
			}
			return result;
		}

		/// <summary>
		/// With no relative path set, the default relative folder is joined to the project folder;
		/// otherwise the stored relative path is expanded against it.
		/// </summary>
		protected virtual string GetLogFolderPath()
		{
			if (string.IsNullOrEmpty(this.RelativeLogFolderPath))
			{
				return Path.Combine(this.FullPathProjectFolder(), this.RelativeLogFolderPathDefault());
			}
			return VFSAPI.VFS_ExpandRelativePath(this.FullPathProjectFolder(), this.RelativeLogFolderPath);
		}

		/// <summary>
		/// Stored relative to the project folder, which is the form GetLogFolderPath expands.
		/// </summary>
		protected virtual void SetLogFolderPath(string value)
		{
			this.RelativeLogFolderPath = VFSAPI.VFS_ExtractRelativePath(this.FullPathProjectFolder(), value);
		}

		public bool RunComponentVariationForm(Rt_Schematic.ISch_Component sch_Component, string physicalSheetName)
		{
			// Continuous compilation stays suspended while the dialog is open; the guard is
			// disposed when the block exits, including on exceptions. The project is marked
			// modified only if the dialog is accepted.
			using (new EDP.ContinuousCompilationSuspendGuard(ProjectFullPath(), true))
			{
				bool accepted = this.DialogManager().RunComponentVariationForm(this.ProjectAdapter(), sch_Component, physicalSheetName);
				if (accepted)
				{
					this.SetModified();
				}
				return accepted;
			}
		}

		/// <summary>
		/// Uses the same guard as the other forms, but does not mark the project modified on
		/// acceptance.
		/// </summary>
		public bool RunDesignatorAnnotationForm(Rt_Schematic.ISch_Designator sch_Designator, string physicalSheetName)
		{
			bool result;
			using (new EDP.ContinuousCompilationSuspendGuard(ProjectFullPath(), true))
			{
				result = this.DialogManager().RunDesignatorAnnotationForm(this.ProjectAdapter(), sch_Designator, physicalSheetName);
			}
			return result;
		}

		public bool RunParameterVariationForm(Rt_Schematic.ISch_Parameter sch_Parameter, string physicalSheetName)
		{
			using (new EDP.ContinuousCompilationSuspendGuard(ProjectFullPath(), true))
			{
				bool accepted = this.DialogManager().RunParameterVariationForm(this.ProjectAdapter(), sch_Parameter, physicalSheetName);
				if (accepted)
				{
					this.SetModified();
				}
				return accepted;
			}
		}

		public bool Compare(string documentFullPath, string reportFileName)
		{
			RT_Workspace.IDocument document = EDP.GlobalVars.EDPWorkspace.DM_GetDocumentFromPath(documentFullPath);
			// Earlier differences are cleared so the count below reflects this comparison only.
			// The result is true only when a DifferenceManager exists and reports zero
			// differences.
			if (this.DifferenceManager != null)
			{
				this.DifferenceManager.Clear();
			}
			string compareParameters = string.Empty;
			ProjectUtils.DoCompare(document, null, null, this.ProjectAdapter(), default(Differences.Interfaces.TCompareMode), reportFileName, ref compareParameters, this.DifferenceManager);
			return this.DifferenceManager != null && this.DifferenceManager.GetDifferenceCount() == 0;
		}

		/// <summary>
		/// Works only on documents of object kind eIdDocumentBOM when a flattened design exists. The BOM
		/// document is reset, compiled and elaborated before comparing. bomToSynch is not used.
		/// </summary>
		public bool UpdateBOMDocument(string bomDocumentFullPath, string reportFileName, RT_BOMItemTypes.TBOMTypeSet bomToSynch)
		{
			// The hourglass is ended even if Reset, Compile or Elaborate throws; such exceptions
			// propagate. Otherwise the result is always true.
			bool CompileBOMDocument(SourceDocument bomDocument)
			{
				Utils.BeginHourGlass(CursorIndex.crHourGlass);
				try
				{
					bomDocument.Reset();
					bomDocument.Compile();
					bomDocument.Elaborate(RT_Workspace.TCompileMode.eCompile_Document);
				}
				finally
				{
					Utils.EndHourGlass();
				}
				return true;
			}

			SourceDocument sourceDocument = BasicUtils.TheWorkspace.GetDocumentFromPath(bomDocumentFullPath, false);
			if (sourceDocument.ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdDocumentBOM)
			{
				return false;
			}
			if (this.DocumentFlattened == null)
			{
				return false;
			}
			if (!CompileBOMDocument(sourceDocument))
			{
				return false;
			}
			if (this.DifferenceManager == null)
			{
				return false;
			}
			// BeginComparison and EndComparison bracket the run. Silent mode is on when a report
			// file name is given, and the previous mode is restored in the inner finally.
			ComparisonManager.Interfaces.IComparisonManager comparisonManager = IoCProvider.Resolve<ComparisonManager.Interfaces.IComparisonManager>();
			comparisonManager.BeginComparison();
			bool result;
			try
			{
				bool silentCompareMode = comparisonManager.GetSilentCompareMode();
				comparisonManager.SetSilentCompareMode(!string.IsNullOrEmpty(reportFileName));
				try
				{
					this.DifferenceManager.Clear();
					RT_Workspace.IDocument flatDocument;
					BasicUtils.ObjectSupports<RT_Workspace.IDocument>(this.DocumentFlattened, out flatDocument);
					RT_Workspace.IDocument bomDmDocument;
					BasicUtils.ObjectSupports<RT_Workspace.IDocument>(sourceDocument, out bomDmDocument);
					RT_Workspace.IProject dmProject;
					BasicUtils.ObjectSupports<RT_Workspace.IProject>(this, out dmProject);
					// The flattened design is connective 1 and the BOM document is connective 2.
					// This project fills both project slots, and difference display is turned off
					// before the BOM synchronizer runs.
					this.DifferenceManager.SetConnective1(flatDocument);
					this.DifferenceManager.SetConnective2(bomDmDocument);
					this.DifferenceManager.SetProject1(dmProject);
					this.DifferenceManager.SetProject2(dmProject);
					this.DifferenceManager.SetShowDifferences(false);
					result = comparisonManager.CreateDocumentComparator_BOMSynchronizer(this.DifferenceManager).RunExt();
				}
				finally
				{
					comparisonManager.SetSilentCompareMode(silentCompareMode);
				}
			}
			finally
			{
				comparisonManager.EndComparison();
			}
			return result;
		}

		/// <summary>
		/// Works only on documents of object kind eIdDocumentBOM. The BOM is compiled only when compileBOMDoc
		/// is set.
		/// </summary>
		public bool UpdateBOMFromDatabase(string bomDocumentFullPath, RT_BOMItemTypes.TBOMTypeSet bomToSynch, bool compileBOMDoc = false)
		{
			SourceDocument sourceDocument = BasicUtils.TheWorkspace.GetDocumentFromPath(bomDocumentFullPath, false);
			if (sourceDocument.ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdDocumentBOM)
			{
				return false;
			}
			RT_Workspace.IDocument bomDocument;
			// Passes the BOM's IDocument view and compileBOMDoc to DMObjectHelper, which produces
			// the result.
			BasicUtils.ObjectSupports<RT_Workspace.IDocument>(sourceDocument, out bomDocument);
			return DMObjectHelper.UpdateBOMFromDatabase(this.ProjectAdapter(), bomDocument, compileBOMDoc);
		}

		/// <summary>
		/// Linked means only that VaultGUID is non-empty, so after UnlinkFromVault this returns
		/// false.
		/// </summary>
		public bool IsLinkedToVault()
		{
			return !string.IsNullOrEmpty(this.VaultGUID);
		}

		public void UnlinkFromVault()
		{
			this.VaultGUID = string.Empty;
			this.ReleaseVaultName = string.Empty;
			this.ItemGUID = string.Empty;
			this.RevisionGUID = string.Empty;
		}

		public RT_ClientServerInterface.TWriteAccessState WriteAccessState
		{
			get
			{
				return this.GetWriteAccessState();
			}
		}

		/// <summary>
		/// The server connection is checked first, so a disconnected project reports
		/// WASTATE_NOSERVER even when access would otherwise be granted.
		/// </summary>
		public RT_ClientServerInterface.TWriteAccessState GetWriteAccessState()
		{
			if (!this.IsConnectedToServer())
			{
				return RT_ClientServerInterface.TWriteAccessState.WASTATE_NOSERVER;
			}
			if (this.GetHasWriteAccess())
			{
				return RT_ClientServerInterface.TWriteAccessState.WASTATE_HASACCESS;
			}
			return RT_ClientServerInterface.TWriteAccessState.WASTATE_NOACCESS;
		}

		/// <summary>
		/// Templates and disconnected projects always report false without checking. Otherwise
		/// CheckHasWriteAccess runs only while fHasWriteAccessChecked is false, and its result is
		/// stored through SetHasWriteAccess.
		/// </summary>
		public bool GetHasWriteAccess()
		{
			if (this.IsTemplate() || !this.IsConnectedToServer())
			{
				return false;
			}
			if (!this.fHasWriteAccessChecked)
			{
				bool hasWriteAccess = CheckHasWriteAccess(this.VaultGUID, this.ManagedProjectGUID, this.IsShared);
				this.SetHasWriteAccess(hasWriteAccess);
			}
			return this.fHasWriteAccess;
		}

		/// <summary>
		/// For internal repositories, active online synchronization is disabled and metadata is
		/// checked out unless the project is converting. External repositories only deactivate
		/// synchronization, which AddToVCSPostProcess may reactivate.
		/// </summary>
		public void AddToVCSPreProcess(string aRepositoryGUID, string aRepositoryPath, bool aIsInternalRepository)
		{
			if (aIsInternalRepository)
			{
				if (this.IsActiveOnlineSynchronization)
				{
					this.DisableOnlineSynchronization(true);
				}
				if (!this.IsConverting)
				{
					this.CheckoutMetadata(aRepositoryGUID, aRepositoryPath);
					return;
				}
			}
			else
			{
				this.DeactivateOnlineSynchronization();
			}
		}

		/// <summary>
		/// Returns quietly when any required piece is missing: GUID, path, EDesignData module, VCS
		/// manager, design vault, provider or metadata path. It also returns when the metadata
		/// folder already exists beside the project.
		/// </summary>
		private void CheckoutMetadata(string aRepositoryGUID, string aRepositoryPath)
		{
			if (string.IsNullOrEmpty(aRepositoryGUID) || string.IsNullOrEmpty(aRepositoryPath))
			{
				return;
			}
			Rt_EDesignData.IEDesignData_VcsBasedProjectActions projectActions = GlobalVars.Client.GetServerModuleByName("EDesignData") as Rt_EDesignData.IEDesignData_VcsBasedProjectActions;
			if (projectActions == null)
			{
				return;
			}
			RT_VcsInterfaces.IVcsManager vcsManager = null;
			object projectCommands;
			if (EDP.RtVcsUtils.GetVCSManager(ref vcsManager))
			{
				projectCommands = (vcsManager as RT_VcsInterfaces.IVcsBasedProjectCommands);
			}
			else
			{
				projectCommands = null;
			}
			RT_VcsInterfaces.IVcsBasedProjectCommands vcsProjectCommands = (RT_VcsInterfaces.IVcsBasedProjectCommands)projectCommands;
			if (vcsProjectCommands == null)
			{
				return;
			}
			RT_VcsInterfaces.IVcsDesignVault designVault = 	vcsProjectCommands.GetDesignVaultByGUID(aRepositoryGUID);
			if (designVault == null)
			{
				return;
			}
			RT_VcsInterfaces.IVcsProvider2 vcsProvider = designVault.GetProvider() as RT_VcsInterfaces.IVcsProvider2;
			if (vcsProvider == null || string.IsNullOrEmpty(vcsProvider.GetMetadataPath()))
			{
				return;
			}
			string metadataPath = Path.Combine(RtUtils.GetDirectoryName(this.ProjectFullPath()), vcsProvider.GetMetadataPath());
			if (Directory.Exists(metadataPath))
			{
				return;
			}
			// A fresh folder named by a new GUID string receives the checkout. It is deleted in
			// the finally block whether or not the checkout or copy succeeds.
			string tempFolder = Path.Combine(Path.GetTempPath(), RtUtils.GenerateNewGuidDelphiLikeString());
			if (Directory.Exists(tempFolder))
			{
				Directory.Delete(tempFolder, true);
			}
			Directory.CreateDirectory(tempFolder);
			try
			{
				// The repository path gets a trailing "/" before checkout. Only the provider's
				// metadata subfolder is then copied into the project folder.
				projectActions.Checkout(designVault, tempFolder, aRepositoryPath + "/", string.Empty, -1);
				string checkedOutMetadataPath = Path.Combine(tempFolder, vcsProvider.GetMetadataPath());
				if (Directory.Exists(checkedOutMetadataPath))
				{
                    Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(checkedOutMetadataPath, metadataPath);
				}
			}
			finally
			{
				Directory.Delete(tempFolder, true);
			}
		}

		/// <summary>
		/// Only for external repositories whose online synchronization is enabled, reversing the
		/// deactivation done in AddToVCSPreProcess.
		/// </summary>
		public void AddToVCSPostProcess(bool aIsInternalRepository)
		{
			if (!aIsInternalRepository && this.IsEnabledOnlineSynchronization(null))
			{
				this.ActivateOnlineSynchronization("");
			}
		}
    }
}
