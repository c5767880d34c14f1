/*
 * Builds a component library document from a part request task. It reads the task's parameters and
 * its JSON "Parts" list of revision GUIDs, then fetches those revisions and, from them, each
 * item's effective revision from the vault. MakeComponent creates an item through the design layer
 * and then reads the current component library. InitializeModels adds one model choice per
 * effective revision, and InitializeParameteres adds one parameter per remaining task entry, both
 * to the first component definition of the default group. The document is then saved and
 * refreshed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Vault = Rt_EDMS.IEDMS_Vault;
using File = Rt_EDMS.IULB_File;
using Task = System.Threading.Tasks.Task;
using Param = Rt_EDMS.IEDMS_TaskAttribute;
using Task_Ex = Rt_EDMS.IEDMS_TaskExt;
using Newtonsoft.Json;
using VaultExplorer.Common.Utils;
using ComponentLib;
using DXP;
using System.Text;
using VaultExplorer.Common.Constants;

namespace Plugins.PartRequests
{
    internal class ComponentMaker
    {
        /// <summary>
        /// Per-model-kind bookkeeping: Iterator counts how many revisions of that kind have been
        /// placed, and Models holds the required models handed out, in order. Because this is a
        /// struct, a changed copy only counts once it is written back to the dictionary.
        /// </summary>
        private struct RequiredModelCacheEntry
        {
            public int Iterator { get; set; }

            public List<IRequiredModel> Models { get; set; }
        }

        /// <summary>
        /// Wait flag passed to every vault fetch in this class.
        /// </summary>
        private readonly TEDMS_VaultFlagSet waitForeverFlag = new TEDMS_VaultFlagSet(TEDMS_VaultFlag.VF_WaitForever);
        /// <summary>
        /// Options for the item fetch in GetItems, so that each returned item exposes its effective
        /// revision.
        /// </summary>
        private readonly TEDMS_GetOptionSet optionsToGetEffectiveRevisionWithoutParams = new TEDMS_GetOptionSet(
                TEDMS_GetOption.GO_EffectiveRevision,
                TEDMS_GetOption.GO_GetDocuments
                );

        /// <summary>
        /// Returns null, without saving, when the vault or task is null, when "Parts" is missing or
        /// empty, when the design data lacks the popup interface, or when there is no component set
        /// or definition. Otherwise it returns the current library document after it has been
        /// filled and saved.
        /// </summary>
        public IComponentLibraryDocument MakeComponent(Vault vault, Task_Ex sourcePartRequest)
        {
            if (vault == null || sourcePartRequest == null)
                return null;

            var allTaskParameters = TaskAttributeUtils.GetAllTaskParameters(sourcePartRequest);
            // Description is set after the task parameters are read, so it replaces any parameter
            // already named Description.
            allTaskParameters["Description"] = sourcePartRequest.GetDescription();

            // A missing key leaves parts null, which the IsNullOrEmpty check treats the same as an
            // empty value.
            allTaskParameters.TryGetValue("Parts", out var parts);

            if (string.IsNullOrEmpty(parts))
                return null;

            if (!(DXP.GlobalVars.EDesignData is IEDesignData_VaultAspectItemsPopup2 design))
                return null;

            var folder = IEDMS_VaultHelper.CreateFolder(vault);
            folder.SetGUID("CBD6C510-B4E4-4BEB-8825-A135A0494234");

            // The current component library is read only after this call, so the result is
            // whichever library is current once the item has been created and opened for editing.
            design.CreateAndEditItem(vault, folder, "CB3C11C4-E317-11DF-B822-12313F0024A2", null);
            
            var libraryManager = ComponentLib.GlobalVars.CmplibManager;
            var result = IComponentLibraryManagerHelper.GetCurrentComponentLibrary(libraryManager);
            var componentSet = result != null ? IComponentLibraryDocumentHelper.GetComponentSet(result) : null;

            if (componentSet == null)
                return null;

            var group = IComponentSetHelper.DefaultGroup(componentSet);
            var definitions = group != null ? IAbstractGroupHelper.ComponentDefinitions(group) : null;

            if (definitions == null || definitions.Count() == 0)
                return null;

            // The excluded names are removed before InitializeParameteres runs, so they never
            // become component parameters.
            foreach (var parameterName in Constants.CParamNamesNotTransmittedToCMPLib)
            {
                allTaskParameters.Remove(parameterName);
            }

            // Only the Keys are used, as revision GUIDs:
            // [{"Key":"a","Value":"x"},{"Key":"b","Value":"y"}] becomes "a|b".
            var partPairs = JsonConvert.DeserializeObject<List<KeyValuePair<string, string>>>(parts);
            var revisionGuids = string.Join("|", partPairs.Select(pair => pair.Key));
            var itemRevisionResult = IEDMS_VaultHelper.GetItemRevisionsByGUID(vault, revisionGuids, waitForeverFlag, null, null);

            // Only the first definition receives models and parameters.
            var componentDefinition = IComponentDefinitionListHelper.Get(definitions, 0);

            // Parts are given as revisions but are fetched again as items to get each item's
            // effective revision. This can return null, in which case InitializeModels adds no models.
            var itemsResult = GetItems(vault, itemRevisionResult);

            InitializeModels(vault, itemsResult, componentSet, result, componentDefinition);
            InitializeParameteres(allTaskParameters, componentSet, result, componentDefinition);

            var argComment = string.Empty;
            // The document is saved in binary form and then refreshed; argComment is passed by ref
            // and its value is not used afterwards.
            result.DoFileSave("BINARY");
            result.Refresh(ref argComment);

            return result;
        }

        /// <summary>
        /// Maps two content type GUIDs to model kinds. Any other GUID yields an empty string, which
        /// InitializeModels still uses as a model kind key.
        /// </summary>
        private static string ConvertToModelType(string contentTypeGuid)
        {
            switch (contentTypeGuid)
            {
                case "CB22DA24-E317-11DF-B822-12313F0024A2":
                    return "SCHLIB";
                case "CB09A478-E317-11DF-B822-12313F0024A2":
                    return "PCBLIB";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds the map in a fixed order: Description first, then the regular parameters, then
        /// the system parameters, through FillParametersMap.
        /// </summary>
        private Dictionary<string, string> GetParametersMap(Task_Ex argSourcePartRequest)
        {
            var res = new Dictionary<string, string>
            {
                { "Description", argSourcePartRequest.GetDescription() }
            };

            var extAttrList = argSourcePartRequest.GetSystemParameters();
            var attrList = argSourcePartRequest.GetParameters();

            TaskAttributeUtils.FillParametersMap(res, attrList);
            TaskAttributeUtils.FillParametersMap(res, extAttrList);
            
            return res;
        }

        /// <summary>
        /// For each entry, finds or creates a required parameter with that name in the set. It then
        /// creates a document parameter bound to it with the entry's value and appends it to the
        /// definition. An empty map adds nothing.
        /// </summary>
        private void InitializeParameteres(IDictionary<string, string> paramsList, IComponentSet componentSet, IComponentLibraryDocument result, IComponentDefinition componentDefinition)
        {
            var parameters = IAbstractItemHelper.Parameters(componentDefinition);

            var requiredParameters = IComponentSetHelper.RequiredParameters(componentSet);

            foreach (var item in paramsList)
            {
                var param = IRequiredParameterListHelper.FindOrCreate(requiredParameters, item.Key);

                var paramRes = IComponentLibraryDocumentHelper.CreateParameter(result);

                paramRes.SetRequiredParameter(param);
                paramRes.SetValue(item.Value);

                parameters.Add(paramRes);
            }
        }

        /// <summary>
        /// Collects the item GUID of each revision and joins them with '|', for example "I1|I2"
        /// when revisions with items I1, blank and I2 are given. Entries that are not item
        /// revisions, or that have a blank item GUID, are skipped. Returns null when there is no
        /// input or no usable GUID.
        /// </summary>
        private IULB_ItemsResult GetItems(Vault vault, IULB_ItemRevisionsResult itemRevisionsResult)
        {
            var items = itemRevisionsResult?.GetItemRevisions();
            if (items == null || items.GetCount() == 0)
            {
                return null;
            }

            StringBuilder strBuilder = new StringBuilder();
            for (int i = 0, count = items.GetCount(); i < count; i++)
            {
                if (!(items.Get(i) is IULB_ItemRevision itemRevision))
                {
                    continue;
                }

                var itemGuid = itemRevision.GetItemGUID();

                if (string.IsNullOrWhiteSpace(itemGuid))
                {
                    continue;
                }

                // The separator goes only between GUIDs, so the string has no leading or trailing
                // '|'.
                if (strBuilder.Length > 0)
                {
                    strBuilder.Append("|");
                }

                strBuilder.Append(itemGuid);
            }

            if (strBuilder.Length == 0)
            {
                return null;
            }

            return IEDMS_VaultHelper.GetItemsByGUID(vault, strBuilder.ToString(), optionsToGetEffectiveRevisionWithoutParams, waitForeverFlag, null, null);
        }

        /// <summary>
        /// The n-th revision of a kind uses the n-th required model of that kind. For three PCBLIB
        /// revisions, the first uses FindOrCreate's model and the second and third each add one
        /// through AddForModelKind. Each revision also gets a model link, found or created by vault
        /// GUID and revision GUID, and a model choice joining link and required model.
        /// </summary>
        private void InitializeModels(Vault argVault, IULB_ItemsResult itemsResult, IComponentSet componentSet, IComponentLibraryDocument result, IComponentDefinition componentDefinition)
        {
            var itemRevisions = itemsResult?.AsEnumerableRevisions().ToList();

            if (itemRevisions == null || !itemRevisions.Any())
                return;

            var models = new Dictionary<string, RequiredModelCacheEntry>();
            var requiredModels = IComponentSetHelper.RequiredModels(componentSet);
            var modelLinks = IComponentSetHelper.ModelLinks(componentSet);

            foreach (var itemRevision in itemRevisions)
            {
                var modelKind = ConvertToModelType(itemRevision.GetContentTypeGUID());

                var modelEntry = new RequiredModelCacheEntry();
                // On a miss, TryGetValue leaves modelEntry at its default, with Iterator 0 and
                // Models null, so the list is created here with the found-or-created model.
                if (!models.TryGetValue(modelKind, out modelEntry))
                {
                    modelEntry.Models = new List<IRequiredModel> { IRequiredModelListHelper.FindOrCreate(requiredModels, modelKind) };
                }

                var modelIndex = modelEntry.Iterator;
                modelEntry.Iterator++;
                // The copy is written back at once so that the incremented Iterator is kept. The
                // Models list is a shared reference, so the Add below is still seen through the
                // stored entry.
                models[modelKind] = modelEntry;

                IRequiredModel rm;

                if (modelIndex < modelEntry.Models.Count)
                {
                    rm = modelEntry.Models[modelIndex];
                }
                else
                {
                    rm = IRequiredModelListHelper.AddForModelKind(requiredModels, modelKind);
                    modelEntry.Models.Add(rm);
                }

                var modelLink = IModelLinkListHelper.FindOrCreate(modelLinks, argVault.GetVaultGUID(), itemRevision.GetGUID());
                modelLink.SetModelKind(modelKind);
                modelLink.SetModelName(itemRevision.GetHRID());
                modelLink.SetItemGUID(itemRevision.GetItemGUID());
                modelLink.SetRevisionGUID(itemRevision.GetGUID());

                var modelChoice = IComponentLibraryDocumentHelper.CreateModelChoice(result);
                modelChoice.SetRequiredModel(rm);
                modelChoice.SetModelLink(modelLink);

                IAbstractItemHelper.ModelChoices(componentDefinition).Add(modelChoice);
            }
        }
    }
}
