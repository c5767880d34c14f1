/*
 * Holds the display properties of one vault search result and two parameter dictionaries. It
 * returns the item and revision objects given to its constructor. Subclasses such as
 * ComponentWrapper override GetItem and GetRevision to build those objects themselves.
 * AllParameters merges both dictionaries into a new dictionary on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VaultExplorer.Common.Classes;
using VaultExplorer.Datalayer.Services.ItemsSearch;
using DXP;

namespace VaultExplorer.Datalayer.Entities
{
    public class ItemBase : IItemBase
    {
        private IULB_Item item;
        private IULB_ItemRevision itemRevision;
        /// <summary>
        /// Keys ignore case under the current culture, so "Value" and "VALUE" are one entry. A
        /// second set with a different case replaces the first.
        /// </summary>
        private readonly Dictionary<string, SearchParameterInfo> parameters =
            new Dictionary<string, SearchParameterInfo>(
                                                        StringComparer.CurrentCultureIgnoreCase);

        private readonly Dictionary<string, SearchParameterInfo> dynamicParameters =
            new Dictionary<string, SearchParameterInfo>(
                                                        StringComparer.CurrentCultureIgnoreCase);

        private string revisionGuid;

        public ItemBase(IULB_Item item, IULB_ItemRevision itemRevision)
        {
            this.item = item;
            this.itemRevision = itemRevision;
        }

        public string GUID { get; set; }

        public string HRID { get; set; }

        public string ItemHRID { get; set; }

        public string ItemGUID { get; set; }

        public string LifeCycleStateDefinitionGUID { get; set; }

        public string FolderGUID { get; set; }
        
        public string Description { get; set; }

        public virtual IULB_Item GetItem()
        {
            return item;
        }

        public virtual IULB_ItemRevision GetRevision()
        {
            return itemRevision;
        }

        public IDictionary<string, SearchParameterInfo> Parameters { get { return parameters; } }

        public IDictionary<string, SearchParameterInfo> DynamicParameters { get { return dynamicParameters; } }

        /// <summary>
        /// Parameters entries come first, so they win over a DynamicParameters entry with the same
        /// key. The result uses the default case-sensitive comparer, so Parameters "Rev" and
        /// dynamic "REV" both appear.
        /// </summary>
        public IDictionary<string, SearchParameterInfo> AllParameters
        {
            get
            {
                Dictionary<string, SearchParameterInfo> result = new();
                foreach (KeyValuePair<string, SearchParameterInfo> parameter in parameters.Concat(dynamicParameters))
                {
                    if (!result.ContainsKey(parameter.Key))
                    {
                        result.Add(parameter.Key, parameter.Value);
                    }
                }

                return result;
            }
        }

        public string ReleaseNotes { get; set; }

        public DateTime? ReleaseDate { get; set; }

        public string ReleaseDateText { get; set; }

        public string ComponentType { get; set; }

        public string ContentType { get; set; }

        public string Comment { get; set; }

        public string ItemName { get; set; }

        public int StateIndex { get; set; }

        public string StateHtmlColor { get; set; }

        public string State { get; set; }

        public string Folder { get; set; }

        public string ContentTypeGUID { get; set; }

        public string ImagePath { get; set; }

        /// <summary>
        /// The GUID is cached after the first non-null read. It reads the revision passed to the
        /// constructor, not the virtual GetRevision. When that revision is null, the property stays
        /// null, and each read checks again.
        /// </summary>
        public string RevisionGuid => this.revisionGuid ??= ((IEDM_Record)itemRevision)?.GetGUID();
    }
}
