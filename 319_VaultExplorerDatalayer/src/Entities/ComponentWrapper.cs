/*
 * Turns a vault search record into an ItemBase by filling its properties and parameter
 * dictionaries from the record's parameters, then builds item and item-revision objects from it on
 * demand. One wrapper can serve many records: SetItem points it at a record, Import reads that
 * record, and GetItem and GetRevision each create their object once per record, running Import
 * first if it has not run yet. Import fills in a fixed order: base properties, then dynamic
 * parameters, then the RP_ component parameters, then typed parameters. A later step replaces any
 * Parameters entry of the same name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EncodingUtils = Melnotro.Designer.Mechatronic.VaultUtils.EncodingUtils;
using Helpers = Melnotro.Designer.Mechatronic.VaultUtils.Helpers;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Enums;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;
using VaultExplorer.Datalayer.Services;
using VaultExplorer.Datalayer.Services.ItemsSearch;
using DXP;
using Melnotro.Sdk.DxpAppServer;

namespace VaultExplorer.Datalayer.Entities
{
    public sealed class ComponentWrapper : ItemBase
    {
        /// <summary>
        /// Separator for the "name:value" text of RP_ parameters in GetComponentParameters.
        /// </summary>
        private static readonly char[] colonSplitter = new char[] { ':' };

        private readonly FolderSearchManager folderSearchManager;
        private readonly IEDMS_Vault vault;
        private IEDM_SearchItem searchItem;
        private IULB_ItemRevision itemRevision;
        private IULB_Item item;
        private IULB_LifeCycleState lifeCycleState;
        /// <summary>
        /// True once Import has run for the current searchItem. SetItem clears it, so GetItem and
        /// GetRevision know to import again.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// The base receives null item and revision because this class overrides GetItem and
        /// GetRevision and builds both objects from searchItem.
        /// </summary>
        public ComponentWrapper(IEDMS_Vault vault, FolderSearchManager folderSearchManager)
            : base(null, null)
        {
            this.vault = vault;
            this.folderSearchManager = folderSearchManager;
        }

        /// <summary>
        /// Switches the wrapper to a new record. GUID, HRID and the HRID parameter are set at once.
        /// The cached item and revision and the initialized flag are cleared, so the next GetItem
        /// or GetRevision rebuilds them for this record.
        /// </summary>
        public void SetItem(IEDM_SearchItem searchItem)
        {
            ContractsHelper.RequiresNotNullArgument(searchItem, nameof(searchItem));

            this.searchItem = searchItem;
            GUID = ((IEDM_Record)searchItem).GetGUID();
            HRID = ((IEDM_Record)searchItem).GetHRID();

            Parameters["HRID"] = SearchParameterInfo.CreateSimple(
                                                                  "HRID",
                                                                  new ParameterValue(
                                                                                     HRID,
                                                                                     Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response.DtoFieldType.String));

            initialized = false;
            item = null;
            itemRevision = null;
        }

        /// <summary>
        /// A non-null decodedComponentParametersCache maps encoded RP_ parameter names to names
        /// already decoded. Names missing from it, or every name when it is null, are decoded on
        /// each call.
        /// </summary>
        public void Import(IDictionary<string, string> decodedComponentParametersCache = null)
        {
            // Import needs a record from SetItem before it can run.
            if (searchItem == null)
            {
                throw new InvalidOperationException("Component is not initialized properly!");
            }

            // ImportBaseParameters runs first because FillComponent sets the scalar properties and
            // the plain Parameters entries. The typed parameters run last, so they win on
            // duplicate names.
            ImportBaseParameters();
            FillDynamicParameters(this, searchItem);
            FillComponentParameters(this, searchItem, decodedComponentParametersCache);
            FillTypeParameters(this, searchItem);
            initialized = true;
        }

        /// <summary>
        /// Builds the item once and reuses it after that. SetItem clears the cached item, so the
        /// next call builds it for the new record.
        /// </summary>
        public override IULB_Item GetItem()
        {
            if (item == null)
            {
                if (!initialized)
                {
                    Import();
                }

                item = IEDMS_VaultHelper.CreateItem(vault);
                FillItem(item, this, searchItem);
            }

            return item;
        }

        /// <summary>
        /// Works like GetItem. Both methods share the initialized flag, so calling both for one
        /// record runs Import only once.
        /// </summary>
        public override IULB_ItemRevision GetRevision()
        {
            if (itemRevision == null)
            {
                if (!initialized)
                {
                    Import();
                }

                itemRevision = IEDMS_VaultHelper.CreateItemRevision(vault);
                FillItemRevision(itemRevision, this, searchItem);
            }

            return itemRevision;
        }

        /// <summary>
        /// Copies the four create, delete, read and update permission flags from source to target.
        /// </summary>
        internal static void CopyShareableRecord(IEDM_ShareableRecord source, IEDM_ShareableRecord target)
        {
            target.SetCanCreate(source.GetCanCreate());
            target.SetCanDelete(source.GetCanDelete());
            target.SetCanRead(source.GetCanRead());
            target.SetCanUpdate(source.GetCanUpdate());
        }

        /// <summary>
        /// Also copies GUID and HRID. A caller that needs different identifiers on the target must
        /// set them after this call, as FillItem does.
        /// </summary>
        internal static void CopyEDMRecord(IEDM_Record source, IEDM_Record target)
        {
            target.SetLastModifiedDate(source.GetLastModifiedDate());
            target.SetLastModifiedByName(source.GetLastModifiedByName());
            target.SetLastModifiedByGUID(source.GetLastModifiedByGUID());
            target.SetCreatedDate(source.GetCreatedDate());
            target.SetCreatedByName(source.GetCreatedByName());
            target.SetCreatedByGUID(source.GetCreatedByGUID());
            target.SetGUID(source.GetGUID());
            target.SetHRID(source.GetHRID());
        }

        /// <summary>
        /// A null or empty string leaves the record's flags unchanged. Otherwise the text is cast
        /// to AccessRights by ParseAccessRights, and each of the four flags is set from whether its
        /// bit is present. Non-numeric text gives AccessRights.Invalid, and the flags then follow
        /// that value's bits.
        /// </summary>
        internal static void EDMCopyAccessRight(string accessRightAsString, IEDM_ShareableRecord record)
        {
            if (!string.IsNullOrEmpty(accessRightAsString))
            {
                AccessRights accessRights = ParseAccessRights(accessRightAsString);
                record.SetCanRead(accessRights.HasFlag(AccessRights.Read));
                record.SetCanUpdate(accessRights.HasFlag(AccessRights.Update));
                record.SetCanCreate(accessRights.HasFlag(AccessRights.Create));
                record.SetCanDelete(accessRights.HasFlag(AccessRights.Delete));
            }
        }

        /// <summary>
        /// Same as the overload above, but for a revision record.
        /// </summary>
        internal static void EDMCopyAccessRight(string accessRightAsString, IULB_ItemRevision record)
        {
            if (!string.IsNullOrEmpty(accessRightAsString))
            {
                AccessRights accessRights = ParseAccessRights(accessRightAsString);
                record.SetCanRead(accessRights.HasFlag(AccessRights.Read));
                record.SetCanUpdate(accessRights.HasFlag(AccessRights.Update));
                record.SetCanCreate(accessRights.HasFlag(AccessRights.Create));
                record.SetCanDelete(accessRights.HasFlag(AccessRights.Delete));
            }
        }

        /// <summary>
        /// Description, folder and lifecycle definition come from the wrapper, while content type,
        /// naming scheme and access rights are read raw from the search record. Only
        /// DynamicParameters go to the item; FillItemRevision attaches Parameters to the revision.
        /// </summary>
        internal static void FillItem(IULB_Item revisionItem, ComponentWrapper component, IEDM_SearchItem searchItem)
        {
            revisionItem.SetDescription(component.Description);
            revisionItem.SetFolderGUID(component.FolderGUID);
            revisionItem.SetLifeCycleDefinitionGUID(component.LifeCycleStateDefinitionGUID);
            revisionItem.SetContentTypeGUID(searchItem.GetParameter("ContentTypeGUID"));
            revisionItem.SetRevisionNamingSchemeGUID(searchItem.GetParameter("RevisionNamingSchemeGUID"));
            EDMCopyAccessRight(searchItem.GetParameter("AccessRights"), (IEDM_ShareableRecord)revisionItem);
            // CopyEDMRecord also sets GUID and HRID from the search record. The two lines after it
            // replace them with ItemGUID and ItemHRID, so they must stay after this call.
            CopyEDMRecord(searchItem, revisionItem);

            ((IEDM_Record)revisionItem).SetGUID(component.ItemGUID);
            ((IEDM_Record)revisionItem).SetHRID(component.ItemHRID);
            foreach (SearchParameterInfo parameter in component.DynamicParameters.Values.ToArray())
            {
                revisionItem.AddParameter(parameter.ToEDMParameter());
            }
        }

        /// <summary>
        /// Fills a revision from the raw search parameters and the wrapper's ItemGUID, ItemHRID,
        /// FolderGUID and Description. It then copies access rights and record metadata and
        /// attaches every entry in Parameters.
        /// </summary>
        internal static void FillItemRevision(
            IULB_ItemRevision revision,
            ComponentWrapper component,
            IEDM_SearchItem searchItem)
        {
            revision.SetRevisionId(searchItem.GetParameter("RevisionId"));
            revision.SetFolderGUID(component.FolderGUID);
            revision.SetAncestorRevisionGUID(searchItem.GetParameter("AncestorRevisionGUID"));
            revision.SetDescription(component.Description);
            revision.SetComment(searchItem.GetParameter("Comment"));
            revision.SetLifeCycleStateGUID(searchItem.GetParameter("LifeCycleStateGUID"));
            revision.SetItemGUID(component.ItemGUID);
            revision.SetItemHRID(component.ItemHRID);
            revision.SetItemDescription(searchItem.GetParameter("ItemDescription"));
            revision.SetSourceVaultGUID(searchItem.GetParameter(Helpers.CParamNameSourceVaultGUID));
            revision.SetSourceGUID(searchItem.GetParameter(Helpers.CParamNameSourceGUID));
            // The release date is parsed again from the raw text, not taken from the wrapper's
            // ReleaseDate. Text that does not parse leaves the revision's release date unset.
            DateTime? releaseDate = DateTimeHelper.ParseDelphiLocalDateTime(searchItem.GetParameter("ReleaseDate"));
            if (releaseDate != null)
            {
                // ToOADate turns the DateTime into the OLE Automation day count that the setter
                // takes.
                revision.SetReleaseDate(
                                        releaseDate.Value.ToOADate());
            }

            revision.SetContentTypeGUID(searchItem.GetParameter("ContentTypeGUID"));
            EDMCopyAccessRight(searchItem.GetParameter("AccessRights"), revision);
            CopyEDMRecord(searchItem, revision);

            foreach (SearchParameterInfo parameter in component.Parameters.Values.ToArray())
            {
                ((IEDM_ParameterizedRecord)revision).AddParameter(
                                                                  parameter.ToEDMParameter());
            }
        }

        /// <summary>
        /// Walks every plain parameter of the search record once. Each name and value pair is
        /// passed to SetComponentPropertyCore, which sets the matching scalar property.
        /// </summary>
        internal static void FillComponent(ComponentWrapper component, IEDM_SearchItem searchItem)
        {
            component.GUID = ((IEDM_Record)searchItem).GetGUID();
            component.HRID = ((IEDM_Record)searchItem).GetHRID();

            int count = searchItem.GetParameterCount();
            for (int i = 0; i < count; i++)
            {
                string name = searchItem.GetParameterName(i);
                string value = searchItem.GetParameterValue(i);

                // Parameters not named RP_ are stored as string entries in Parameters. They are
                // also routed by their own name, so a parameter called "FolderGUID" sets
                // FolderGUID.
                if (!IsComponentParam(name))
                {
                    component.Parameters[name] = SearchParameterInfo.CreateSimple(
                                                                                  name,
                                                                                  new ParameterValue(
                                                                                                     value,
                                                                                                     Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response.DtoFieldType.String));
                }
                else
                {
                    // An RP_ value is split at its first colon only when a colon is present and is
                    // not the last character. "Description:Pump:A" becomes name "Description" with
                    // value "Pump:A". "Description:" keeps the RP_ name and its whole value, and
                    // SetComponentPropertyCore ignores that name.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        int index = value.IndexOf(":", StringComparison.OrdinalIgnoreCase);
                        if (-1 < index && index < value.Length - 1)
                        {
                            name = value.Substring(0, index);
                            value = value.Substring(index + 1);
                        }
                    }
                }

                // RP_ parameters are not added to Parameters here. GetComponentParameters adds
                // them later with decoded names. "RP_COUNT" with value "5" has no colon, so its
                // name stays "RP_COUNT" and it matches no property.
                SetComponentPropertyCore(component, name, value);
            }
        }

        /// <summary>
        /// Each entry replaces any existing Parameters entry of the same name. The comparison
        /// ignores case, because the dictionary comparer is case-insensitive.
        /// </summary>
        internal static void FillComponentParameters(ComponentWrapper component, IEDM_SearchItem searchItem, IDictionary<string, string> decodedComponentParametersCache = null)
        {
            foreach (SearchParameterInfo parameter in GetComponentParameters(searchItem, decodedComponentParametersCache))
            {
                component.Parameters[parameter.Name] = parameter;
            }
        }

        /// <summary>
        /// Only entries with IsTypedValid are kept. If two indexes share a name, the later one
        /// replaces the earlier.
        /// </summary>
        internal static void FillTypeParameters(ComponentWrapper component, IEDM_SearchItem searchItem)
        {
            int count = searchItem.GetTypedParameterCount();
            for (int i = 0; i < count; i++)
            {
                SearchParameterInfo parameter = SearchParameterInfo.CreateTyped(searchItem, i);
                if (parameter.IsTypedValid)
                {
                    component.Parameters[parameter.Name] = parameter;
                }
            }
        }

        /// <summary>
        /// Same rules as FillTypeParameters, but the entries go to DynamicParameters, which
        /// FillItem later attaches to the item.
        /// </summary>
        internal static void FillDynamicParameters(ComponentWrapper component, IEDM_SearchItem searchItem)
        {
            int count = searchItem.GetDynamicParameterCount();
            for (int i = 0; i < count; i++)
            {
                SearchParameterInfo parameter = SearchParameterInfo.CreateDynamic(searchItem, i);
                if (parameter.IsTypedValid)
                {
                    component.DynamicParameters[parameter.Name] = parameter;
                }
            }
        }

        /// <summary>
        /// Reads RP_COUNT and then RP_0 up to RP_(count-1). A missing or non-numeric RP_COUNT
        /// leaves count at 0, so the result is empty.
        /// </summary>
        internal static IEnumerable<SearchParameterInfo> GetComponentParameters(IEDM_SearchItem searchItem, IDictionary<string, string> decodedComponentParametersCache = null)
        {
            int count = 0;
            int.TryParse(searchItem.GetParameter("RP_COUNT"), out count);
            List<SearchParameterInfo> info = new List<SearchParameterInfo>(count);
            for (int i = 0; i < count; i++)
            {
                string parameterText = searchItem.GetParameter("RP_" + i);
                if (!string.IsNullOrWhiteSpace(parameterText))
                {
                    // Dropping empty entries and requiring exactly two parts means "Voltage:5V"
                    // and "Voltage::5V" both give Voltage = 5V. "Voltage", ":5V" and "A:B:C" are
                    // skipped. This differs from FillComponent, which splits at the first colon.
                    string[] values = parameterText.Split(colonSplitter, StringSplitOptions.RemoveEmptyEntries);
                    if (values.Length == 2)
                    {
                        string name = values[0].Trim();
                        string value = values[1].Trim();
                        // Pairs whose name or value is empty after trimming are skipped.
                        if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                        {
                            string decodedName;
                            // The cache only saves the decoding work. Either path yields a decoded
                            // name.
                            if (decodedComponentParametersCache == null || !decodedComponentParametersCache.TryGetValue(name, out decodedName))
                            {
                                decodedName = EncodingUtils.DecodeVaultParameterName(name);
                            }

                            info.Add(SearchParameterInfo.CreateSimple(decodedName, new ParameterValue(value, Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response.DtoFieldType.String)));
                        }
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// Also matches "RP_COUNT", which FillComponent then treats like any RP_ parameter.
        /// </summary>
        internal static bool IsComponentParam(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && name.StartsWith("RP_");
        }

        /// <summary>
        /// Any integer is cast to the enum unchanged, without checking which bits are defined. Text
        /// that is not an integer gives Invalid.
        /// </summary>
        internal static AccessRights ParseAccessRights(string s)
        {
            int value;
            if (!int.TryParse(s, out value))
            {
                return AccessRights.Invalid;
            }

            return (AccessRights)value;
        }

        /// <summary>
        /// Names are trimmed and then compared exactly, with case. Unknown names and null names
        /// match no case and change nothing.
        /// </summary>
        private static void SetComponentPropertyCore(ComponentWrapper component, string parameterName, string parameterValue)
        {
            parameterName = parameterName?.Trim();
            parameterValue = parameterValue?.Trim();
            switch (parameterName)
            {
                case "ItemGUID":
                    {
                        component.ItemGUID = parameterValue;
                        // When the record's object class is unknown, GUID is also replaced by the
                        // item GUID, so the wrapper is identified by the item.
                        if (IEDM_SearchItemHelper.GetObjectClass(component.searchItem) == TEDM_ObjectClass.ecmClassUnknown)
                        {
                            component.GUID = parameterValue;
                        }
                        else
                        {
                            component.ItemGUID = parameterValue;
                        }

                        break;
                    }
                case "ItemHRID":
                    {
                        // ItemHRID also becomes the wrapper's HRID and ItemName, replacing the
                        // record HRID that SetItem set.
                        component.ItemHRID = parameterValue;
                        component.HRID = parameterValue;
                        component.ItemName = parameterValue;
                        break;
                    }
                case "Description":
                    component.Description = parameterValue;
                    break;
                case "Comment":
                    component.Comment = parameterValue;
                    break;
                case "FolderGUID":
                    component.FolderGUID = parameterValue;
                    break;
                case "ContentType":
                    component.ContentType = parameterValue;
                    break;
                case "ContentTypeGUID":
                    component.ContentTypeGUID = parameterValue;
                    // The image path is looked up from the content type GUID each time this
                    // parameter is seen.
                    component.ImagePath = GlobalVars.EDesignData.Get32x32ImagefileNameFromContentTypeGUID(parameterValue);
                    break;
                case "ComponentType":
                    // Strips every trailing backslash, so "Resistors\\" becomes "Resistors".
                    component.ComponentType = parameterValue?.TrimEnd('\\');
                    break;
                case "ReleaseDate":
                    component.ReleaseDateText = parameterValue;
                    // The text is always stored, but its parsed date is used only while no date,
                    // or the default DateTime, is set. ReleaseDateNum always overwrites. So when
                    // both parameters are present the numeric date wins, whatever their order.
                    if (!component.ReleaseDate.HasValue || default(DateTime) == component.ReleaseDate.Value)
                    {
                        component.ReleaseDate = DateTimeHelper.ParseDelphiLocalDateTime(parameterValue);
                    }

                    break;
                case "ReleaseDateNum":
                    // If the value does not give a positive OA date, ReleaseDate keeps its current
                    // value.
                    DateTime? date = TryConvertFromOADateString(parameterValue);
                    if (!date.HasValue)
                    {
                        break;
                    }

                    component.ReleaseDate = date;
                    break;
                case "ReleaseNote":
                    component.ReleaseNotes = parameterValue;
                    break;
            }
        }

        /// <summary>
        /// Commas become decimal points before an invariant-culture parse, so "45000,25" becomes
        /// 45000.25 and then a date. Zero, negative or unparsable values, or text with both
        /// separators such as "1,234.5", return null.
        /// </summary>
        private static DateTime? TryConvertFromOADateString(string value)
        {
            if (value == null)
            {
                return null;
            }

            value = value.Replace(",", ".");
            double oaDate;

            if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out oaDate) &&
                oaDate > 0)
            {
                return DateTime.FromOADate(oaDate);
            }

            return null;
        }

        /// <summary>
        /// A null state is stored as null, and State, StateHtmlColor and StateIndex keep their
        /// earlier values. A non-null state also sets a "State" string parameter to its HRID.
        /// </summary>
        private void SetLifeCycleState(IULB_LifeCycleState value)
        {
            this.lifeCycleState = value;
            if (value != null)
            {
                this.State = ((IEDM_Record)value).GetHRID();
                this.StateHtmlColor = PaintHelper.GetRevisionStateTrueHtmlColor(value.GetTextColor());
                this.StateIndex = value.GetIndex();
                this.Parameters["State"] = SearchParameterInfo.CreateSimple(
                                                                            "State",
                                                                            new ParameterValue(
                                                                                               this.State,
                                                                                               Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response.DtoFieldType.String));
            }
        }

        /// <summary>
        /// FillComponent must run first: the FolderGUID used for the folder path lookup is set
        /// there.
        /// </summary>
        private void ImportBaseParameters()
        {
            FillComponent(this, this.searchItem);
            this.Folder = this.folderSearchManager.GetFolderPathByGUID(this.FolderGUID);

            // The lifecycle state GUID is read from the raw record, not from a property set by
            // FillComponent.
            string lifeCycleStateGuid = this.searchItem.GetParameter("LifeCycleStateGUID");
            this.SetLifeCycleState(IEDMS_VaultHelper.LifeCycleStateByGUID(
                                                                          this.vault,
                                                                          lifeCycleStateGuid));
            this.LifeCycleStateDefinitionGUID = this.lifeCycleState.GetDefinitionGUID();
        }
    }
}
