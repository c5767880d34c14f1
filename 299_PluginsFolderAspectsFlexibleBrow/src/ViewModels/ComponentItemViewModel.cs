/*
 * Wraps an ItemBase as a grid row. Every property forwards to the model through null-conditional
 * access, so a null model gives null values instead of throwing. HRID is read from the model's
 * revision, not from the model's own HRID, and ReleaseDate is converted to local time. ToString
 * builds a one-line diagnostic description. IsLastRow is virtual and returns false, which
 * separates real rows from the last-row placeholder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Datalayer.Entities;
using VaultExplorer.Datalayer.Services.ItemsSearch;
using DXP;
using System.Diagnostics.CodeAnalysis;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.ViewModels
{
    public class ComponentItemViewModel : IContentTypeGUIDProvider, IGridItem
    {
        private readonly ItemBase model;

        public ComponentItemViewModel(ItemBase model)
        {
            this.model = model;
        }

        [SuppressMessage("Design", "CA1305:Specify IFormatProvider", Justification = "VE.Desktop | Legacy code")]
        [SuppressMessage("Design", "CA1311:Specify a culture or use an invariant version", Justification = "VE.Desktop | Legacy code")]
        public override string ToString()
        {
            // The 1000-character capacity is only an initial buffer; the builder grows when the
            // text is longer.
            StringBuilder sb = new StringBuilder(1000);
            // The identity fields up to FolderGUID are always written, even when empty; appending
            // a null string adds nothing after the label.
            sb.Append("Component(Item=").Append(HRID);
            sb.Append(", GUID=").Append(GUID);
            sb.Append(", ItemName=").Append(ItemName);
            sb.Append(", ItemGUID=").Append(ItemGUID);
            sb.Append(", ItemHRID=").Append(ItemHRID);
            sb.Append(", ContentType=").Append(ContentType);
            sb.Append(", ContentTypeGuid=").Append(ContentTypeGUID);
            sb.Append(", Folder=").Append(Folder);
            sb.Append(", FolderGUID=").Append(FolderGUID);
            // Optional fields are written only when non-empty, so an empty Description leaves out
            // the whole ", Description=" part.
            if (!string.IsNullOrEmpty(Description))
            {
                sb.Append(", Description=").Append(Description);
            }

            if (!string.IsNullOrEmpty(ReleaseNotes))
            {
                sb.Append(", ReleaseNotes=").Append(ReleaseNotes);
            }

            if (!string.IsNullOrEmpty(ReleaseDateText))
            {
                sb.Append(", ReleaseDate=").Append(ReleaseDateText);
            }

            if (!string.IsNullOrEmpty(ComponentType))
            {
                sb.Append(", ComponentType=").Append(ComponentType);
            }

            if (!string.IsNullOrEmpty(State))
            {
                sb.Append(", State=").Append(State);
            }

            if (!string.IsNullOrEmpty(StateHtmlColor))
            {
                sb.Append(", StateHtmlColor=").Append(StateHtmlColor);
            }

            if (!string.IsNullOrEmpty(Comment))
            {
                sb.Append(", Comment=").Append(Comment);
            }

            if (!string.IsNullOrEmpty(ImagePath))
            {
                sb.Append(", ImagePath=").Append(ImagePath);
            }

            // Only parameters with a non-empty value are listed, as key=value joined by ';'. For
            // example, {Width:"10", Color:""} gives ", Params=[Width=10]".
            sb.Append(", Params=[").Append(string.Join(";",
                Parameters.Where(p => !string.IsNullOrEmpty(p.Value.Value))
                    .Select(p => p.Key + "=" + p.Value.Value))).Append("]");

            sb.Append(", DynamicParams=[").Append(string.Join(";",
                DynamicParameters.Where(p => !string.IsNullOrEmpty(p.Value.Value))
                    .Select(p => p.Key + "=" + p.Value.Value))).Append("]");

            return sb.ToString();
        }

        public IDictionary<string, SearchParameterInfo> DynamicParameters => model?.DynamicParameters;

        public IDictionary<string, SearchParameterInfo> Parameters => model?.Parameters;

        public string GUID => model?.GUID;

        public string ImagePath => model?.ImagePath;

        public string Comment => model?.Comment;

        public string StateHtmlColor => model?.StateHtmlColor;

        public string State => model?.State;

        public string ComponentType => model?.ComponentType;

        public string ReleaseDateText => model?.ReleaseDateText;

        public string ReleaseNotes => model?.ReleaseNotes;

        public string Description => model?.Description;

        public string FolderGUID => model?.FolderGUID;

        public string Folder => model?.Folder;

        public string ContentTypeGUID => model?.ContentTypeGUID;

        public string ContentType => model?.ContentType;

        public string ItemHRID => model?.ItemHRID;

        public string ItemGUID => model?.ItemGUID;

        public string ItemName => model?.ItemName;

        /// <summary>
        /// Comes from the revision, not the model's HRID, and is null when either the model or its
        /// revision is null.
        /// </summary>
        public string HRID => model?.GetRevision()?.GetHRID();

        /// <summary>
        /// DateTime.ToLocalTime treats a value of Unspecified kind as UTC and returns a Local-kind
        /// value unchanged.
        /// </summary>
        public DateTime? ReleaseDate => model?.ReleaseDate?.ToLocalTime();

        public virtual bool IsLastRow => false;

        public IDictionary<string, SearchParameterInfo> AllParameters => model?.AllParameters;

        public IULB_Item GetItem() => model?.GetItem();

        public IULB_ItemRevision GetRevision() => model?.GetRevision();
    }
}
