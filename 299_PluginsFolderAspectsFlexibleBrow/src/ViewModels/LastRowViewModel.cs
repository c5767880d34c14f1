/*
 * Stands for the grid's last row. Every text property is empty, ReleaseDate is null and IsLastRow
 * is true, so GridRowTemplateSelector gives it LastRowTemplate instead of a normal row.
 */
using System;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.ViewModels
{
    internal class LastRowViewModel : IGridItem
    {
        public string GUID => string.Empty;

        public string ImagePath => string.Empty;

        public string Comment => string.Empty;

        public string StateHtmlColor => string.Empty;

        public string State => string.Empty;

        public string ComponentType => string.Empty;

        public string ReleaseDateText => string.Empty;

        public string ReleaseNotes => string.Empty;

        public string Description => string.Empty;

        public string FolderGUID => string.Empty;

        public string Folder => string.Empty;

        public string ContentTypeGUID => string.Empty;

        public string ContentType => string.Empty;

        public string ItemHRID => string.Empty;

        public string ItemGUID => string.Empty;

        public string ItemName => string.Empty;

        public string HRID => string.Empty;

        /// <summary>
        /// default for DateTime? is null, not DateTime.MinValue.
        /// </summary>
        public DateTime? ReleaseDate => default;

        public bool IsLastRow => true;

        public override string ToString() => "Last grid row";
    }
}
