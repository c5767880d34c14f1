/*
 * Keeps one fixed table of grid columns, where each entry links a data field name, a visibility
 * name and a localized caption, and builds lookup dictionaries between them. Each Get...Map call
 * builds a new dictionary from the table. ToDictionary throws if two entries share a key, so the
 * names in each of the three columns must stay unique, including the localized captions.
 * TranslateNames then maps a sequence of names through one of these dictionaries.
 */
using System.Collections.Generic;
using System.Linq;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Managers
{
    public class ColumnNameProvider
    {
        public static IDictionary<string, string> GetFieldToVisibilityNameMap() => names.ToDictionary(entry => entry.FieldName, entry => entry.VisiblityName);

        public static IDictionary<string, string> GetVisibilityToFieldNameMap() => names.ToDictionary(entry => entry.VisiblityName, entry => entry.FieldName);

        public static IDictionary<string, string> GetCaptionToFieldNameMap() => names.ToDictionary(entry => entry.Caption, entry => entry.FieldName);

        /// <summary>
        /// Each source name is swapped for its mapped value when the dictionary has it and is
        /// otherwise passed through unchanged, keeping order and count; with the
        /// visibility-to-field map, ["Item ID", "Custom"] becomes ["ItemHRID", "Custom"]. Count()
        /// enumerates source once before the loop, so source is enumerated twice.
        /// </summary>
        public static IEnumerable<string> TranslateNames(IEnumerable<string> source, IDictionary<string, string> names)
        {
            List<string> result = new List<string>(source.Count());

            string translatedName = null;
            foreach (string name in source)
            {
                bool hasName = names.TryGetValue(name, out translatedName);
                result.Add(hasName ? translatedName : name);
            }

            return result;
        }

        /// <summary>
        /// Visibility names do not always match field names, for example "Comment" is shown as
        /// "Name" and "ReleaseNotes" as "Note".
        /// </summary>
        private static Entry[] names = new[]
        {
            new Entry { FieldName = "HRID", VisiblityName = "Revision ID", Caption = Properties.Resources.GridColumn_RevisionId },
            new Entry { FieldName = "ItemHRID", VisiblityName = "Item ID", Caption = Properties.Resources.GridColumn_ItemId },
            new Entry { FieldName = "RevisionId", VisiblityName = "Revision", Caption = Properties.Resources.GridColumn_Revision },
            new Entry { FieldName = "State", VisiblityName = "State", Caption = Properties.Resources.GridColumn_State },
            new Entry { FieldName = "Comment", VisiblityName = "Name", Caption = Properties.Resources.GridColumn_Comment },
            new Entry { FieldName = "Description", VisiblityName = "Description", Caption = Properties.Resources.GridColumn_Description },
            new Entry { FieldName = "ReleaseNotes", VisiblityName = "Note", Caption = Properties.Resources.GridColumn_Note },
            new Entry { FieldName = "Folder", VisiblityName = "Folder", Caption = Properties.Resources.GridColumn_Folder },
            new Entry { FieldName = "ReleaseDate", VisiblityName = "ReleaseDate", Caption = Properties.Resources.GridColumn_ReleaseDate },
        };

        private struct Entry
        {
            public string FieldName { get; set; }

            public string VisiblityName { get; set; }

            public string Caption { get; set; }
        }
    }
}
