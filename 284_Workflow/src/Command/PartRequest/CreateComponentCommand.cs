/*
 * Builds a library component from a supplier search result that the workflow server holds for a
 * process, then reports the released item's revision GUID back into the browser popup. Execute
 * reads FieldId and ProcessId, downloads and deserializes the result, and takes one of two paths.
 * When IPartSearch exposes PutAcquisitionRequest and the result carries a PartId, it files an
 * acquisition request and hands it to a new component library editor. Otherwise it runs the
 * create-component dialog and fills a component definition from the result's parameters, links and
 * attachments. Both paths record a new component GUID and the popup's URL, which
 * OnReleaseCommitted later compares against the released item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

using DXP;

using Newtonsoft.Json;

using Workflow.Log;
using Workflow.ViewModels;

using ManufacturerPartEdp = Melnotro.Edp.SupplyChain.Contracts.Dto.ManufacturerPart;

namespace Workflow.Command.PartRequest
{
	/// <summary>
	/// Keeps per-invocation state in fields, so each new Execute overwrites the fieldId, component
	/// GUID and URL that OnReleaseCommitted matches against.
	/// </summary>
	public class CreateComponentCommand : AbstractPopupCommand
	{
		public CreateComponentCommand(BrowserPopupViewModel browserPopupViewModel,
									  WorkflowServerLiaison workflowServer) : base(browserPopupViewModel,
																				   workflowServer)
		{
		}

		#region Overrides of Command

		/// <summary>
		/// Every failure ends the command; a failed fetch or parse is logged and shown to the user,
		/// while a missing vault or library manager returns without a message.
		/// </summary>
		public override void Execute(IServerDocumentView argView, string argParameters)
		{
			var helper = new Util.Params.ParametersHelper(argParameters);

			// fieldId is stored before the vault check, so it keeps the latest value even when the
			// command returns early; OnReleaseCommitted builds the target element id from it.
			fieldId = helper.GetRequiredStringParameter("FieldId");
			var processId = helper.GetRequiredStringParameter("ProcessId");

			// Both checks run before any network call, so nothing is fetched when either one is
			// null.
			if (WorkflowServer.Vault == null || ComponentLib.GlobalVars.CmplibManager == null)
			{
				return;
			}

			Model.CreateComponentViaClientDto createDto;

			try
			{
				// The address is derived from the process id, and the response body is JSON for
				// CreateComponentViaClientDto; any failure in fetching or parsing lands in the
				// catch below.
				var resultAddress = WorkflowServer.SupplierSearchResultAddress(processId);
				var result = WorkflowServer.JsonSender.GetJson(resultAddress.AbsoluteUri);
				createDto = JsonConvert.DeserializeObject<Model.CreateComponentViaClientDto>(result.Body);

				Logger.Debug("CreateComponent with data {0}", result.Body);
			}
			catch (Exception e)
			{
				Logger.Error(e, "Failed to get Supplier Search Result for process " + processId);
				MessageBox.ShowError(e.Message, "Error");
				return;
			}

			//
			// For now we create component in two ways: via RFQ (acquisition request as it is called in code and on UI) and via supplier search.
			// 
			if(CanCreateComponentUsingAcquisition() && 
				ComesFromManufacturerPartRequest(createDto.SupplierSearchResult))
			{ 
				// A false result, for example when the editor document or its view fails to open,
				// shows an error; in either case the dialog path below is not tried.
				if (!CreateComponentUsingAcquisition(createDto))
				{
					MessageBox.ShowError("Failed to create component", "Error");
				}

				return;
			}

			// Cancelling the dialog ends the command silently; the template revision and type it
			// returns may be null, which both the debug line and CreateComponentImpl allow.
			if (!ComponentLib.GlobalVars.CmplibManager.RunCreateComponentDialog(out var componentTemplateRevision,
																				out var component,
																				out var componentType))
			{
				return;
			}

			Logger.Debug("About to create component for template {0} component type {1}",
						 componentTemplateRevision?.GetHRID(),
						 componentType?.GetHRID());

			Rt_ComponentLibrary.IComponentLibraryDocument createdComponent;

			try
			{
				// An exception here is treated like a null result, so both show one error and
				// bring the popup back, since CreateComponent may already have hidden it.
				createdComponent = CreateComponent(createDto, componentTemplateRevision, componentType);
			}
			catch (Exception e)
			{
				Logger.Error(e, "Failed to create component");
				createdComponent = null;
			}

			if (createdComponent == null)
			{
				MessageBox.ShowError("Failed to create component", "Error");
				BrowserPopupViewModel.EnsureIsVisible();
			}
		}

		/// <summary>
		/// A non-empty PartId marks a result that came from a manufacturer part request; the search
		/// result itself must not be null.
		/// </summary>
		private bool ComesFromManufacturerPartRequest(Model.SupplierSearchResult supplierSearchResult)
		{
			return !string.IsNullOrEmpty(supplierSearchResult.PartId);
		}

		private bool CanCreateComponentUsingAcquisition()
		{
			// Using reflection to find out if we can use new files that allows to use new more efficient mechanics to create component from manufacturer part

			var putAcquisitionRequest = typeof(IPartSearch).GetMethod("PutAcquisitionRequest");
			
			// A null means the interface has no public method of that name, which sends Execute to
			// the dialog path.
			return putAcquisitionRequest != null;
		}

		private string PutAcquisitionRequest(ManufacturerPartEdp part)
		{
			// Called through reflection, matching the check in CanCreateComponentUsingAcquisition;
			// the part is the only argument, and the result is cast to the request id string.
			MethodInfo putAcquisitionRequest = typeof(IPartSearch).GetMethod("PutAcquisitionRequest");
			IPartSearch partSearch = PartSearchEntry.Instance;
			return (string)putAcquisitionRequest.Invoke(partSearch, new object[] { part });
		}

		private bool CreateComponentUsingAcquisition(Model.CreateComponentViaClientDto createDto)
		{
			var manufacturerPart = MapManufacturerPart(createDto);
			var requestId = PutAcquisitionRequest(manufacturerPart);

			// The same GUID is stored in componentGUID and sent to the editor as ItemGuid, so the
			// item released later can be matched in OnReleaseCommitted.
			var guid = Guid.NewGuid().ToString();
			componentGUID = guid;

			// For request id 42 the string reads RequestId=42|ItemGuid= followed by the new GUID,
			// in the key=value, pipe-separated form passed to the editor command below.
			var request = $"RequestId={requestId}|ItemGuid={guid}";

			// If the new CmpLib document or its editor view cannot be obtained, the path returns
			// false before the popup is hidden.
			var document = IClientHelper.OpenNewDocument(GlobalVars.Client, "CmpLib", string.Empty, string.Empty, false);

			if (document == null)
			{
				return false;
			}

			GlobalVars.Client.ShowDocument(document);
			IServerDocumentView view = IServerDocumentHelper.GetViewByName(document, "SimpleComponentLibraryEditor");

			if (view == null)
			{
				return false;
			}

			// The URL is captured before hiding, so OnReleaseCommitted can tell whether the popup
			// still shows the same page when the item is released.
			url = BrowserPopupViewModel.LastUrl;
			BrowserPopupViewModel.Hide();
			Utils.RunCommand("SingleComponentEditor:UpdateFromPartAcquisitionRequest", request, view);
			Logger.Debug("Post UpdateFromPartAcquisitionRequest command");

			return true;
		}

		#endregion

		/// <summary>
		/// Writes into the page only when the released item GUID equals the one this command
		/// generated and the popup's last URL is unchanged; every other release is only logged.
		/// </summary>
		public void OnReleaseCommitted(string itemGUID, string itemRevisionGUID)
		{
			Logger.Trace("OnReleaseCommitted - item {0}, revision {1}, fieldId {2}, componentGuid {3}",
						 itemGUID,
						 itemRevisionGUID,
						 fieldId,
						 componentGUID);

			if (!string.IsNullOrEmpty(itemGUID) &&
				!string.IsNullOrEmpty(fieldId) && 
				!string.IsNullOrEmpty(componentGUID) &&
				WorkflowServer.Vault != null)
			{
				if (itemGUID == componentGUID && url == BrowserPopupViewModel.LastUrl)
				{
					Logger.Debug("Released component {0} matches one we are trying to create and popup is still showing proper page",
								 itemGUID);
					try
					{
						// Takes the vault's latest revision of the item rather than
						// itemRevisionGUID; if this or the page update fails, the user is asked to
						// fill the field manually.
						var itemRevision = WorkflowServer.Vault.GetLastItemRevision(itemGUID);

						BrowserPopupViewModel.EnsureIsVisible();

						// For fieldId "mpn" the target element id is "mpn-command-result", and its
						// data-command-result attribute receives the revision GUID.
						string id = $"{fieldId}-command-result";
						BrowserPopupViewModel.SetElementAttributeValue(
							id,
							"data-command-result",
							itemRevision.GetGUID());
					}
					catch (Exception e)
					{
						Logger.Error(e, $"Failed to fill task with information about created component {itemGUID}");
						MessageBox.ShowError("Failed to fill task with information about created component. Please fill it manually.", "Error");
					}
				}
				else
				{
					Logger.Trace("Released component doesn't match one we are trying to create");
				}
			}
		}

		#region Private methods

		/// <summary>
		/// Returns null, which Execute reports as a failure, when the vault, DTO, search result or
		/// popup interface is missing, or when the default group of the current library has no
		/// component definitions.
		/// </summary>
		private Rt_ComponentLibrary.IComponentLibraryDocument CreateComponent(Model.CreateComponentViaClientDto createDto,
															IULB_ItemRevision componentTemplateRevision,
															IULB_Tag componentType)
		{
			if (WorkflowServer.Vault == null || createDto == null || createDto.SupplierSearchResult == null)
			{
				return null;
			}

			IEDesignData_VaultAspectItemsPopup eDesignData = GlobalVars.EDesignData as IEDesignData_VaultAspectItemsPopup;

			if (eDesignData == null)
			{
				return null;
			}

			url = BrowserPopupViewModel.LastUrl;

			// A local folder object gets a fixed GUID and is passed with a second fixed GUID to
			// CreateAndEditItem; the component library read next is whichever one is current after
			// that call.
			var vaultFolder = WorkflowServer.Vault.CreateFolder();
			vaultFolder.SetGUID("CBD6C510-B4E4-4BEB-8825-A135A0494234");

			eDesignData.CreateAndEditItem(WorkflowServer.Vault,
										  vaultFolder,
										  "CB3C11C4-E317-11DF-B822-12313F0024A2",
										  null);

			Rt_ComponentLibrary.IComponentLibraryDocument compLib = ComponentLib.GlobalVars.CmplibManager.GetCurrentComponentLibrary();
			Rt_ComponentLibrary.IComponentSet components = compLib?.GetComponentSet();

			if (components == null)
			{
				return null;
			}

			var componentDefinitions = components.DefaultGroup()?.ComponentDefinitions();

			// The popup is hidden only after every check has passed, so an early null return
			// leaves it as it was.
			if (componentDefinitions == null || componentDefinitions.Count() == 0)
			{
				return null;
			}

			BrowserPopupViewModel.Hide();
			return CreateComponentImpl(createDto, componentTemplateRevision, componentType, compLib, components, componentDefinitions);
		}

		/// <summary>
		/// Fills the first definition of the default group from the search parameters, Description,
		/// Comment and supporting document links. It then sets the type and template, assigns a
		/// fresh GUID and adds any attachments. Finally it saves the library and reopens it.
		/// </summary>
		private Rt_ComponentLibrary.IComponentLibraryDocument CreateComponentImpl(Model.CreateComponentViaClientDto createDto, 
														IULB_ItemRevision componentTemplateRevision,
														IULB_Tag componentType,
														Rt_ComponentLibrary.IComponentLibraryDocument cmpLibDoc,
														Rt_ComponentLibrary.IComponentSet components,
														Rt_ComponentLibrary.IComponentDefinitionList componentDefinitions)
		{
			var componentDefinition = componentDefinitions.Get(0);
			var supplierSearchResult = createDto.SupplierSearchResult;
			var paramsList = ToDictionary(supplierSearchResult.Parameters);

			// These run after ToDictionary, so they overwrite search parameters that have the same
			// names.
			paramsList["Description"] = supplierSearchResult.Description;
			paramsList["Comment"] = supplierSearchResult.ManufacturerPartNumber;

			ProcessSupportingDocumentsIds(paramsList, supplierSearchResult);

			InitializeParameters(paramsList, components, cmpLibDoc, componentDefinition);

			var libraryComponent = new LibraryComponent(cmpLibDoc);

			if (componentType != null)
			{
				libraryComponent.ComponentTypeGuid = componentType.GetGUID();
			}

			if (componentTemplateRevision != null)
			{
				libraryComponent.SetTemplate(componentTemplateRevision.GetGUID());
			}

			// A fresh GUID replaces any stored earlier; it goes to the definition that
			// LibraryComponent.Component finds first when searching from the top group.
			componentGUID = Guid.NewGuid().ToString();
			libraryComponent.Component.SetGUID(componentGUID);

			var attachments = createDto.Attachments;

			if (attachments != null && attachments.Any())
			{
				ProcessAttachments(cmpLibDoc, libraryComponent, componentDefinition, createDto.Attachments);
			}

			// Saving must come before Refresh, because Refresh closes the document and reopens it
			// from its path.
			libraryComponent.Save();
			Refresh(cmpLibDoc);

			var manufacturerPartIdString = supplierSearchResult.PartId;
			// Only a PartId that parses as a long, such as "12345", triggers the follow-up
			// command; the view is taken on this thread, after Refresh has shown the document, and
			// passed to the background task.
			if (!string.IsNullOrEmpty(manufacturerPartIdString) && long.TryParse(manufacturerPartIdString, out var manufacturerComponentId))
			{
				var cmpDocView = GlobalVars.Client.GetCurrentView();
				Task.Run(() =>
				{
					Utils.RunCommand("SingleComponentEditor:PopulateFromPartSearch", $"LoadModelsFromProvider=True|AddPartChoice=True|ManufacturerComponentId={manufacturerComponentId}", cmpDocView);					
				});
			}

			return cmpLibDoc;
		}

		/// <summary>
		/// Downloads under a wait cursor and stops if no file was written; otherwise one Datasheet
		/// required model and model link are shared by a model choice for each file.
		/// </summary>
		private void ProcessAttachments(Rt_ComponentLibrary.IComponentLibraryDocument cmpLibDoc, 
										LibraryComponent libraryComponent, 
										Rt_ComponentLibrary.IComponentDefinition componentDefinition, 
										List<Model.AttachmentDescriptor> attachmentDescriptors)
		{
			List<string> filenames;
			using (new WaitCursor())
			{
				filenames = DownloadAttachments(cmpLibDoc, attachmentDescriptors);

				if (!filenames.Any())
				{
					return;
				}
			}

			const string modelKind = "Datasheet";

			Rt_ComponentLibrary.IRequiredModel requiredModel = libraryComponent.NewRequiredModel(modelKind, modelKind);

			var modelLink = libraryComponent.NewModelLink(modelKind);

			modelLink.SetModelName(modelKind);

			foreach (var filename in filenames)
			{
				var modelChoice = libraryComponent.NewModelChoice(requiredModel, modelLink);
				
				var caption = Path.GetFileNameWithoutExtension(filename);
				var md5 = Utils.GetFileMD5Hash(filename);
				var filenameWithExt = Path.GetFileName(filename);
				var size = Utils.GetRedableFileSize(filename);

				const char separator = '=';
				const char delimiter = '|';

				// For C:\Lib\spec.pdf the map reads
				// AltPath=C:\Lib\spec.pdf|Caption=spec|FileHash=<md5>|FileName=spec.pdf|FileSize=<readable
				// size>.
				string mapAsString = $"AltPath{separator}{filename}" +
									$"{delimiter}Caption{separator}{caption}" +
									$"{delimiter}FileHash{separator}{md5}" +
									$"{delimiter}FileName{separator}{filenameWithExt}" +
									$"{delimiter}FileSize{separator}{size}";

				modelChoice.SetMapAsString(mapAsString);
				componentDefinition.ModelChoices().Add(modelChoice);
			}
		}

		/// <summary>
		/// Saves each attachment beside the library file under its own name and skips names that
		/// resolve outside that folder; the list holds only written paths, so it can be shorter
		/// than the input.
		/// </summary>
		private List<string> DownloadAttachments(Rt_ComponentLibrary.IComponentLibraryDocument cmpLibDoc, List<Model.AttachmentDescriptor> attachments)
		{
			var folder = Path.GetDirectoryName(cmpLibDoc.GetFileName());

			var filenames = new List<string>();
			foreach (var attachment in attachments)
			{
				var localFilename = Path.Combine(folder, attachment.Filename);

				if (!IsInsideFolder(folder, localFilename))
				{
					Logger.Debug("Skipping attachment {0} because it does not resolve inside the library folder", attachment.Filename);
					continue;
				}

				// Each download runs on a pool thread and is waited on here; the stream is rewound
				// before copying, and File.Create replaces an existing file with the same name.
				var stream = Task.Run<Stream>(() =>
				{
					return WorkflowServer.DownloadAttachment(attachment.Owner, attachment.Path, attachment.Filename, true);
				}).Result;
				
				using (var fileStream = File.Create(localFilename))
				{
					stream.Seek(0, SeekOrigin.Begin);
					stream.CopyTo(fileStream);					
				}

				filenames.Add(localFilename);
			}

			return filenames;
		}

		/// <summary>
		/// Builds a path relative to the folder through Uri, with an empty folder meaning the
		/// working directory. For folder C:\Lib, C:\Lib\a.pdf gives a.pdf and passes, while
		/// C:\Lib\..\x.pdf gives ..\x.pdf and fails. An absolute result is checked by its local
		/// path, and a rooted path is rejected.
		/// </summary>
		private static bool IsInsideFolder(string folder, string path)
		{
			var baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
			var relativeUri = new Uri(baseFull.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar).MakeRelativeUri(new Uri(Path.GetFullPath(path)));
			var relative = relativeUri.IsAbsoluteUri ? relativeUri.LocalPath : Uri.UnescapeDataString(relativeUri.OriginalString).Replace('/', Path.DirectorySeparatorChar);

			return relative != "." &&
				   relative != ".." &&
				   !relative.StartsWith(".." + Path.DirectorySeparatorChar) &&
				   !relative.StartsWith(".." + Path.AltDirectorySeparatorChar) &&
				   !Path.IsPathRooted(relative);
		}

		/// <summary>
		/// Adds a description and a URL parameter for each supporting document, numbered from 1; a
		/// second entry ending in ds.pdf gives ComponentLink2Description = ds.pdf and
		/// ComponentLink2URL = the full entry.
		/// </summary>
		private void ProcessSupportingDocumentsIds(IDictionary<string, string> paramsList, Model.SupplierSearchResult supplierSearchResult)
		{
			for (int i = 0; i < supplierSearchResult.SupportingDocumentsIds.Count(); i++)
			{
				string link = supplierSearchResult.SupportingDocumentsIds[i];
				string linkDescKey = string.Format("ComponentLink{0}Description", i + 1);
				string linkURLKey = string.Format("ComponentLink{0}URL", i + 1);

				paramsList[linkDescKey] = Path.GetFileName(link);
				paramsList[linkURLKey] = link;
			}
		}

		/// <summary>
		/// Joins value and unit with no separator, so 10 and pF give 10pF; Dictionary.Add throws on
		/// a repeated name, and Execute's catch reports that as a failed creation.
		/// </summary>
		private IDictionary<string, string> ToDictionary(IList<Model.ItemParameter> parameters)
		{
			var result = new Dictionary<string, string>();

			foreach (var item in parameters)
			{
				result.Add(item.Name, item.Value + item.Unit);
			}

			return result;
		}

		/// <summary>
		/// An existing parameter with the same name only gets its value updated; an unknown name
		/// gets a required parameter, found or created in the set, and a new parameter added to the
		/// definition.
		/// </summary>
		private void InitializeParameters(IDictionary<string, string> paramsList,
										  Rt_ComponentLibrary.IComponentSet componentSet,
										  Rt_ComponentLibrary.IComponentLibraryDocument result,
										  Rt_ComponentLibrary.IComponentDefinition componentDefinition)
		{
			Rt_ComponentLibrary.IParameterList parameters = componentDefinition.Parameters();
			Rt_ComponentLibrary.IRequiredParameterList requiredParams = componentSet.RequiredParameters();

			foreach (KeyValuePair<string, string> pair in paramsList)
			{
				Rt_ComponentLibrary.IParameter newParam = componentDefinition.FindParameterByName(pair.Key);
				if (newParam == null)
				{
					Rt_ComponentLibrary.IRequiredParameter requiredParam = requiredParams.FindOrCreate(pair.Key);
					newParam = result.CreateParameter();
					newParam.SetRequiredParameter(requiredParam);
					newParam.SetValue(pair.Value);
					parameters.Add(newParam);
				}
				else
				{
					newParam.SetValue(pair.Value);
				}
			}
		}

		/// <summary>
		/// Closes the library document, then shows a document found by the same path, or opens the
		/// file through the workspace manager when none is found.
		/// </summary>
		private void Refresh(Rt_ComponentLibrary.IComponentLibraryDocument cmpLibDoc)
		{
			string path = cmpLibDoc.GetFileName();
			GlobalVars.Client.CloseDocument((IServerDocument)cmpLibDoc);

			IServerDocument doc = GlobalVars.Client.GetDocumentByPath(path);

			if (doc != null)
			{
				GlobalVars.Client.ShowDocument(doc);
			}
			else
			{
				Utils.RunCommand("WorkspaceManager:OpenObject", "FileName=" + path);
			}
		}

		/// <summary>
		/// Carries only the manufacturer, part number, image, id and description into the
		/// acquisition request, with PartId passed on as a string.
		/// </summary>
		private ManufacturerPartEdp MapManufacturerPart(Model.CreateComponentViaClientDto dto)
		{
			var supplierSearchResult = dto.SupplierSearchResult;

			return new ManufacturerPartEdp()
			{
				Manufacturer = supplierSearchResult.ManufacturerName, 
				PartNumber = supplierSearchResult.ManufacturerPartNumber,
				ImageUrl = supplierSearchResult.ProductPhotoURL,
				Id = supplierSearchResult.PartId,
				Description = supplierSearchResult.Description
			};
		}

		/// <summary>
		/// Written by Execute and its helpers and read by OnReleaseCommitted; while any of them is
		/// empty, every release is ignored.
		/// </summary>
		private string fieldId = string.Empty;
		private string componentGUID = string.Empty;
		private string url = string.Empty;
		#endregion
	}
}
