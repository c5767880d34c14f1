/*
 * Manages component categories, stored as vault tags in a single tag family, and the component
 * templates linked to them, through one vault client bound to the caller's session. Reads turn the
 * flat tag and folder lists, sorted by HRID, into lazily built trees that carry backslash-joined
 * paths. Writes flatten category trees back into tags. Changing a template's component type retags
 * the components that use it and then releases a new template revision whose file text has its
 * component type and revision GUID replaced. A semaphore makes template queries run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Extentions;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.Edp.Search.Common.AFS;
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.CategorySettings
{
	public class ComponentSettingsServerInteraction : IComponentSettingsServerInteraction
	{
		/// <summary>
		/// Created once in the constructor with the caller's session ID, so every vault request
		/// runs in that session.
		/// </summary>
		private readonly VaultClient vaultClient;
		private readonly IAfsConnectionInfo connectionInfo;

		/// <summary>
		/// Every tag written by Convert gets this family GUID, so all categories land in one tag
		/// family.
		/// </summary>
		private const string TagFamilyComponentType = "4D9E8D0B-5C9B-43FD-8668-DD6BDD97C109";

		private const string FeatureCheckPermissions = "CheckOperationPermissionsSupport";

		private const string EntityTypeCategory = "AluTag";
		private const string OperationAdd = "Add";
		private const string OperationDelete = "Delete";
		private const string OperationUpdate = "Update";
		private const int ReleaseTimeout = 60000;

		/// <summary>
		/// A count of one lets only one GetAllAvailableTemplatesInfoAsync run at a time; later
		/// callers wait asynchronously.
		/// </summary>
		private readonly SemaphoreSlim templatesSemaphore = new SemaphoreSlim(1, 1);
		
		private IList<TemplateInfo> templatesCache;
		private IAfsComponentService afsComponentService;

		public ComponentSettingsServerInteraction(IAfsConnectionInfo connectionInfo, IAfsComponentService afsComponentService, string sessionId)
		{
			this.afsComponentService = afsComponentService;
			this.connectionInfo = connectionInfo;
			vaultClient = new VaultClientSM(connectionInfo.ServerUrl)
			{
				SessionID = sessionId
			};
		}

		public async Task<CategoryTagInfo[]> GetAllCategories()
		{
			// The empty filter with null options is passed as is; the sort below puts siblings in
			// HRID order, since GenerateTree keeps input order.
			var aluTags = vaultClient.GetTags(string.Empty, null);

			var itemTemplates = await this.GetAllAvailableTemplatesInfoAsync().ConfigureAwait(false);
			
			return GenerateTree(aluTags.OrderBy(c => c.HRID).ToArray(), String.Empty, String.Empty, itemTemplates).ToArray();
		}

		public CategoryTagInfo[] GetAllFolders()
		{
			var vaultFolders = vaultClient.GetAllFolders();
			return GenerateFoldersTree(vaultFolders.OrderBy(f => f.HRID).ToArray(), String.Empty, String.Empty).ToArray();
		}

		/// <summary>
		/// Blocks on the async version; with Wait, any exception arrives wrapped in an
		/// AggregateException.
		/// </summary>
		public void AddNewCategories(CategoryTagInfo[] newCategoryInfos)
		{
			AddNewCategoriesAsync(newCategoryInfos).Wait();
		}

		public Task AddNewCategoriesAsync(CategoryTagInfo[] newCategoryInfos)
		{
			// Each category is flattened with its whole subtree, so adding one root also adds its
			// descendants.
			var tagsToAdd = newCategoryInfos.SelectMany(ConvertToTags).ToArray();
			foreach (var tag in tagsToAdd)
			{
				tag.CreatedAt = DateTime.Now;
			}
			vaultClient.AddTags(tagsToAdd);

			// The vault calls above are synchronous, so an already completed task is returned.
			return Task.FromResult(true);
		}

		public void RemoveCategories(CategoryTagInfo[] categoriesToDelete)
		{
			// Subcategories are flattened too, so removing a parent sends its whole subtree for
			// removal.
			var tagsToDelete = categoriesToDelete.SelectMany(ConvertToTags).ToArray();
			vaultClient.RemoveTags(tagsToDelete);
		}

		public void UpdateCategories(CategoryTagInfo[] categoriesToUpdate)
		{
			UpdateCategoriesAsync(categoriesToUpdate).Wait();
		}

		public Task UpdateCategoriesAsync(CategoryTagInfo[] categoriesToUpdate)
		{
			var tagsToUpdate = categoriesToUpdate.SelectMany(ConvertToTags).ToArray();
			vaultClient.UpdateTags(tagsToUpdate);

			var shouldUpdateRelatedItems = categoriesToUpdate.Where(c => c.NeedToUpdateTemplates).ToList().Any();

			return Task.FromResult(true);
		}

		public bool CanDeleteCategory(CategoryTagInfo category)
		{
			// True only while the vault reports the tag as unused.
			return !vaultClient.IsTagUsed(category.Guid);
		}

		public async Task MergeComponentTypes(
			IList<CategoryTagInfo> sourceCategory,
			IList<TemplateInfo> templatesFromSourceCategories,
			CategoryTagInfo targetCategory)
		{
			// Templates are retagged and re-released with the target type before the source tags
			// are merged away; components are not retagged here.
			await this.UpdateComponentTypesForTemplates(templatesFromSourceCategories, false);
			await vaultClient.MergeTagsAsync(sourceCategory.Select(c => c.Guid).ToList(), targetCategory.Guid);
		}

		public async Task UpdateComponentTypesForTemplates(IList<TemplateInfo> updatedTemplates, bool existingComponentsUpdateNeeded)
		{
			// An empty list returns at once, with no vault calls and no exception.
			if (!updatedTemplates.Any())
			{
				return;
			}

			// Revisions are read once, up front; each template's release later picks its latest
			// entry from this snapshot.
			var existingRevisions = vaultClient.GetItemRevisionsByItemIds(updatedTemplates.Select(t => t.Guid).ToList(), null);

			var operationResults = new List<IResult>();
			// Retagging of components completes before the releases below, and its exceptions are
			// collected into operationResults.
			try
			{
				await this.UpdateRelatedComponentsIfNeeded(updatedTemplates, existingComponentsUpdateNeeded);
			}
			catch (Exception ex)
			{
				operationResults.Add(Result.Failed(ex));
			}
            
			// Each template is released on its own, so one failure does not stop the rest.
			foreach (var template in updatedTemplates)
			{
				try
				{
					await this.ReleaseNewRevisionForTemplate(existingRevisions, template);
                    
					operationResults.Add(Result.Succeeded());
				}
				catch (Exception ex)
				{
					operationResults.Add(Result.Failed(ex));
				}
			}

			var failedResults = operationResults.Where(t => !t.Success).ToList();

			if(!failedResults.Any())
			{
				return;
			}

			// All failure messages, including a retagging failure, are joined with new lines into
			// one exception, e.g. two failed templates give two lines.
			var errorMessage = string.Empty;
			failedResults.ForEach(t =>
			{
				errorMessage += t.Error.Message + Environment.NewLine;
			});

			throw new Exception(errorMessage);
		}

		public void UpdateCategoriesCache()
		{
			UpdateCategoriesCacheAsync();
		}

		private static async void UpdateCategoriesCacheAsync()
		{
			await Task.Run(() =>
			{
			});
		}

		private async Task<string> LoadRevisionFileContent(TemplateInfo templateInfo, ALU_ItemRevision lastCreatedRevision)
		{
			// The content is read from the revision chosen by CreateNewRevisionOrUpdateExisting,
			// which can differ from the one first found.
			var relatedContent = await afsComponentService.GetTemplateFileContent(vaultClient, lastCreatedRevision);
			if (relatedContent == null)
			{
				throw new Exception($"Couldn't load revision of '{templateInfo.Name}' template from server");
			}

			return relatedContent;
		}

		private async Task UpdateRelatedComponentsIfNeeded(IList<TemplateInfo> updatedTemplates, bool existingComponentsUpdateNeeded)
		{
			if (existingComponentsUpdateNeeded)
			{
				foreach (var template in updatedTemplates)
				{
					// Start 0 with an int.MaxValue limit asks for every item that uses the
					// template, in one page.
					vaultClient.GetWhereUsedByItem(new WhereUsedByItemParams { ItemGuid = template.Guid, Start = 0, Limit = int.MaxValue },
						out var items, out var relations, out var _, new VaultRequestOptions());
					// The items using this template get the template's new component type tag.
					await vaultClient.UpdateTagsForItems(items.Select(i => i.GUID).ToList(), template.ComponentTypeGuid);
				}
			}
		}

		private VaultRevisionNamingScheme GetRevisionNamingScheme(string revisionItemGuid)
		{
			// The item is looked up by its GUID to find which naming scheme its revisions follow.
			var itemFilter = DatabaseExtensions.GenerateSqlInClause(new List<string> { revisionItemGuid }, "GUID");
			var tempItem = vaultClient.GetItems(itemFilter, null).FirstOrDefault();

			var namingSchemeFilter = DatabaseExtensions.GenerateSqlInClause(new List<string> { tempItem.RevisionNamingSchemeGUID }, "GUID");
			return vaultClient.GetRevisionNamingSchemes(namingSchemeFilter, new VaultRequestOptions(VaultRequestOption.AllRevisionNamingSchemeInformation)).First();
		}

		private VaultItemRevision CreateNewRevision(ALU_ItemRevision oldRevision)
		{
			var namingScheme = this.GetRevisionNamingScheme(oldRevision.ItemGUID);

			var newRevision = new VaultItemRevision(true);
			// The next revision ID is derived from the old revision's ID levels under the item's
			// scheme.
			newRevision.SetNextRevisionID(namingScheme, new VaultItemRevision() { RevisionIdLevels = oldRevision.RevisionIdLevels.ToList()});
			newRevision.ItemGUID = oldRevision.ItemGUID;
			newRevision.ItemHRID = oldRevision.ItemHRID;
			// The HRID is the item HRID, the scheme separator and the new revision ID; e.g. item
			// "T1", separator "-" and revision "B" give "T1-B".
			newRevision.HRID = oldRevision.ItemHRID + namingScheme.ItemRevisionSeparator + newRevision.RevisionId;
			newRevision.ContentTypeGUID = oldRevision.ContentTypeGUID;
			newRevision.FolderGUID = oldRevision.FolderGUID;
			newRevision.Description = oldRevision.Description;
			newRevision.Comment = oldRevision.Comment;

			return newRevision;
		}

		private static string GetTempFolder()
		{
			var tempFolder = Path.GetTempPath() + Path.GetRandomFileName();

			// A new random name is drawn until no directory of that name exists.
			while(Directory.Exists(tempFolder))
			{
				tempFolder = Path.GetTempPath() + Path.GetRandomFileName();
			}

			// Removes any file that has the chosen name, so CreateDirectory can make a directory
			// there.
			File.Delete(tempFolder);
			Directory.CreateDirectory(tempFolder);

			return tempFolder;
		}

		private static string GetFolderNameById(string id, VaultFolderList folders)
		{
			// Returns an empty string when no folder has this GUID.
			var parentFolder = folders.FirstOrDefault(f => string.Equals(f.GUID, id, StringComparison.InvariantCulture));

			var result = string.Empty;

			// Walks up the parent chain and puts each ancestor's HRID in front; e.g. folder "B"
			// under root "A" gives "A\B".
			void AddParentFolderNames(ref string name, VaultFolder parentFolder)
			{
				if (parentFolder != null)
				{
					// Writes the captured result directly; the ref parameter is not read.
					result = result.Any() ? parentFolder.HRID + @"\" + result : parentFolder.HRID;

					if (!string.IsNullOrEmpty(parentFolder.ParentFolderGUID))
					{
						var grandParentFolder = folders.FirstOrDefault(f => string.Equals(f.GUID, parentFolder.ParentFolderGUID, StringComparison.InvariantCulture));
						AddParentFolderNames(ref result, grandParentFolder);
					}
				}
			}

			AddParentFolderNames(ref result, parentFolder);
			return result;
		}

		private static List<ALU_Tag> ConvertToTags(CategoryTagInfo info)
		{
			var result = new List<ALU_Tag>();
			Convert(info, result);
			return result;
		}

		private static void Convert(CategoryTagInfo info, List<ALU_Tag> result)
		{
			// Depth-first: each parent tag is added before its subcategories, so in the flat list
			// a parent always comes before its children.
			result.Add(new ALU_Tag
			{
				HRID = info.Value,
				GUID = info.Guid,
				ParentTagGUID = info.ParentGuid,
				TagFamilyGUID = TagFamilyComponentType
			});
			foreach (var subValue in info.SubValues)
			{
				Convert(subValue, result);
			}
		}

		private async Task ReleaseNewRevisionForTemplate(_ALU_ItemRevisionList existingRevisions, TemplateInfo templateInfo)
		{
			// The template's newest revision by CreatedAt, with GUIDs compared case-insensitively.
			var lastCreatedRevision = existingRevisions
				.Where(r => string.Equals(r.ItemGUID, templateInfo.Guid, StringComparison.InvariantCultureIgnoreCase))
				.OrderByDescending(r => r.CreatedAt)
				.FirstOrDefault();
			if (lastCreatedRevision == null)
			{
				throw new Exception($"No previous revisions found for {templateInfo.Name}");
			}

			//Create new revision or use existing one
			var newRevision = this.CreateNewRevisionOrUpdateExisting(existingRevisions, templateInfo, ref lastCreatedRevision);

			//Load file content
			var templateFileContent = await LoadRevisionFileContent(templateInfo, lastCreatedRevision);

			//Update component type in template file content
			var componentGuidParameterPrefix = @"""ComponentTypes"":[{""DefaultValue"":""";
			var templateFileContentRevised = ChangeComponentTypeInTemplateFile(templateFileContent, componentGuidParameterPrefix, templateInfo.ComponentTypeGuid);

			//Update template file guid on a new file content
			var revisionGuidParameterPrefix = @"""RevisionGUID"":""";
			// The same replace helper puts the target revision's GUID into the file, so the
			// released file names the revision it belongs to.
			templateFileContentRevised = ChangeComponentTypeInTemplateFile(templateFileContentRevised, revisionGuidParameterPrefix, newRevision.GUID);

			//Release new revision on server with revised content
			ReleaseNewTemplateRevision(VaultTypesHelper.ConvertAluRevision(newRevision), templateFileContentRevised);
		}

		private ALU_ItemRevision CreateNewRevisionOrUpdateExisting(_ALU_ItemRevisionList existingRevisions, TemplateInfo templateInfo, ref ALU_ItemRevision lastCreatedRevision)
		{
			// A released latest revision is kept, and a new revision is added after it; the ref
			// stays on the released one, so its content is reused.
			if (lastCreatedRevision.ReleaseDate != DateTime.MinValue)
			{
				var revisionItem = CreateNewRevision(lastCreatedRevision);

				vaultClient.AddItemRevision(revisionItem);

				// Revisions are read again, and the newest by CreatedAt is taken as the one just
				// added.
				var newRevisions = vaultClient.GetItemRevisionsByItemIds(new List<string>{templateInfo.Guid}, null);
				var lastCreatedNewRevision = newRevisions.OrderByDescending(r => r.CreatedAt).FirstOrDefault();

				if (lastCreatedNewRevision == null)
				{
					throw new Exception($"New revision for {templateInfo.Name} template was not created");
				}

				return lastCreatedNewRevision;
			}

			// The latest revision is still unreleased, so it becomes the release target, and its
			// content is taken from the newest released revision.
			var releasedRevision = existingRevisions
				.Where(r =>
					r.ReleaseDate != DateTime.MinValue &&
					string.Equals(r.ItemGUID, templateInfo.Guid, StringComparison.InvariantCultureIgnoreCase))
				.OrderByDescending(r => r.CreatedAt)
				.FirstOrDefault();

			if (releasedRevision == null)
			{
				throw new Exception($"New revision for {templateInfo.Name} template was not created");
			}

			var tempLastCreatedRevisionValue = lastCreatedRevision;
			// Through the ref, the caller now loads file content from the released revision, not
			// the draft.
			lastCreatedRevision = releasedRevision;

			return tempLastCreatedRevisionValue;
		}

		private string ChangeComponentTypeInTemplateFile(string fileContent, string searchPattern, string newValue)
		{
			// Start of the value right after the first match of the prefix; the value runs to the
			// next double quote.
			var indexOfComponentTypePrefix = fileContent.IndexOf(searchPattern, StringComparison.InvariantCulture) + searchPattern.Length;
			var indexOfComponentTypeValueEnd = fileContent.IndexOf('"', indexOfComponentTypePrefix);

			// Cuts out the old value; e.g. in "RevisionGUID":"abc", the text abc is removed and
			// the quotes stay.
			var cleanedContent = fileContent.Remove(indexOfComponentTypePrefix, indexOfComponentTypeValueEnd - indexOfComponentTypePrefix);

			// A null or empty new value leaves the quotes empty.
			if (!string.IsNullOrEmpty(newValue))
			{
				cleanedContent = cleanedContent.Insert(indexOfComponentTypePrefix, newValue);
			}

			return cleanedContent;
		}

		private void ReleaseNewTemplateRevision(VaultItemRevision itemRevision, string templateFileContent)
		{
			var tempFolder = GetTempFolder();

			// The released file sits in a subfolder; the temp folder itself is given to the
			// release command as its root.
			var releaseFolderPath = tempFolder + @"//Released";

			try
			{
				Directory.CreateDirectory(releaseFolderPath);
				File.WriteAllText(Path.Combine(releaseFolderPath, $"{itemRevision.HRID}.CMPT"), templateFileContent);

				var script = new VaultScript();
				// The script gets the ReleaseTimeout value.
				script.TimeOut = ReleaseTimeout;
				script.AddCommandGroup("ReleaseALU_ItemRevisions")
					.CreateCommandReleaseItemRevision()
					.AddReleaseItem(itemRevision, new VaultItemRevisionLinkList(), tempFolder, string.Empty);
				vaultClient.ExecuteScript(script, true);
			}
			finally
			{
				// The temp folder and the file in it are deleted whether or not the release
				// succeeds.
				Directory.Delete(tempFolder, true);
			}
		}

		public void CheckCategoriesPermissions(out bool canAdd, out bool canUpdate, out bool canDelete)
		{
			// When the server lacks permission checks, all three operations are reported as
			// allowed.
			if (!connectionInfo.IsFeatureSupported(FeatureCheckPermissions))
			{
				canAdd = canUpdate = canDelete = true;
				return;
			}

			vaultClient.CheckActionPermissions(EntityTypeCategory, out var permittedActions, null);
			
			// Each flag is true only when the vault lists that operation name for the tag entity
			// type.
			canAdd = permittedActions.Contains(OperationAdd);
			canUpdate = permittedActions.Contains(OperationUpdate);
			canDelete = permittedActions.Contains(OperationDelete);
		}

		public async Task<IList<TemplateInfo>> GetAllAvailableTemplatesInfoAsync()
		{
			await templatesSemaphore.WaitAsync();
			try
			{
				// Only the latest revision of each item is requested, together with item and
				// folder details.
				var requestOptions = new VaultRequestOptions(VaultRequestOption.AllItemInformation, VaultRequestOption.AllFolderInformation, VaultRequestOption.IncludeLatestRevisionOnly);
				const string itemsFilter = "RevisionState='Released' AND ItemState='Active'";

				var releasedItems = new List<VaultItemRevision>();

				var items = await Task.Run(() => this.vaultClient.GetItems(itemsFilter, requestOptions)).ConfigureAwait(false);
				// Items without revisions are dropped; the first revision of each is used.
				var lastReleasedRevisions = items.Select(i => i.Revisions.FirstOrDefault()).Where(r => r != null);

				// Duplicate revision GUIDs are collapsed to one entry.
				releasedItems.AddRange(lastReleasedRevisions.GroupBy(r => r.GUID).Select(g => g.First()));

				// Only each revision's comment and GUID are sent when template info is requested.
				var templatesInfo = await this.afsComponentService.GetComponentTemplatesInfoAsync(this.vaultClient, releasedItems.Select(r => new ALU_ItemRevision { Comment = r.Comment, GUID = r.GUID }).ToList()).ConfigureAwait(false);
				var folders = vaultClient.GetAllFolders();

				return releasedItems.Select(r =>
					{
						var template = templatesInfo.FirstOrDefault(t => string.Equals(t.AluRevisionGuid, r.GUID));
						// A revision with no matching template info gets an empty default folder
						// path and an empty component type.
						var defaultFolderGuid = template == null ? string.Empty : template.DefaultFolder.DefaultFolderGUID;
						var componentTypeGuid = template == null ? string.Empty : template.ComponentTypeGuid;
						return new TemplateInfo(r.Comment, r.ItemGUID, r.FolderGUID, GetFolderNameById(defaultFolderGuid, folders), componentTypeGuid, r.ItemHRID);
					})
					.ToList();
			}
			finally
			{
				templatesSemaphore.Release();
			}
		}

		private IEnumerable<CategoryTagInfo> GenerateTree(ALU_Tag[] collection, string path, string rootId, IList<TemplateInfo> itemTemplates)
		{
			// Top-level tags are those whose parent GUID is null or empty, which matches the
			// initial empty rootId.
			foreach (var tag in collection.Where(c => ((c.ParentTagGUID ?? string.Empty).Equals(rootId))))
			{
				// Paths add up down the tree; e.g. "Passive" then "Resistors" gives
				// "Passive\Resistors\".
				var tempPath = path + tag.HRID + "\\";
				// A category lists the GUIDs of the templates whose component type is this tag.
				var associatedTemplateIds = itemTemplates.Where(it => string.Equals(it.ComponentTypeGuid, tag.GUID)).Select(it => it.Guid).ToList();
				// Children are passed as an unevaluated sequence, so they are built from the same
				// sorted array each time they are enumerated.
				yield return new CategoryTagInfo(tempPath, tag.GUID, tag.HRID, tag.ParentTagGUID, associatedTemplateIds, GenerateTree(collection, tempPath, tag.GUID, itemTemplates));
			}
		}

		private IEnumerable<CategoryTagInfo> GenerateFoldersTree(VaultFolder[] folders, string path, string rootId)
		{
			foreach (var folder in folders.Where(c => ((c.ParentFolderGUID ?? string.Empty).Equals(rootId))))
			{
				var tempPath = path + folder.HRID + @"\";
				// Folders reuse the category type with an empty template list, built the same way
				// as GenerateTree.
				yield return new CategoryTagInfo(tempPath, folder.GUID, folder.HRID, folder.ParentFolderGUID, new List<string>(), GenerateFoldersTree(folders, tempPath, folder.GUID));
			}
		}
	}
}
