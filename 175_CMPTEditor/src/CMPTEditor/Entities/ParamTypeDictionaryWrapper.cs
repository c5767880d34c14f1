/*
 * Represents a dictionary-backed parameter type. It always reports itself to the base class as a
 * string type tagged "Dictionary" and carrying the dictionary's GUID. The dictionary object is
 * fetched lazily, either through the manager factory given at construction or from an instance
 * supplied directly. The item list is built from that dictionary on first read and reused
 * afterwards.
 */
using CMPTEditor.Source_Code;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CMPTEditor.Entities
{
    public class ParamTypeDictionaryWrapper : ParamTypeWrapper
    {
        public const string DictionaryEmptyValue = "<None>";

        /// <summary>
        /// Invoked on each Dictionary read until a dictionary is obtained; it may be null, in which
        /// case no dictionary can be fetched.
        /// </summary>
        private readonly Func<DictionariesManager> getDictionariesManager;
        private readonly List<string> dictionaryItems = new List<string>();
        private IEDMS_DictionaryWrapper dictionary;

        public override bool IsDictionary => true;

        public override string DisplayName => Dictionary?.GetName() ?? "Unknown Dictionary";

        public List<string> DictionaryItems
        {
            get
            {
                // Filling happens only while the list is empty. A null dictionary leaves it empty,
                // so the next read tries again; once filled, even with only the blank entry, it is
                // not rebuilt.
                if (dictionaryItems.Count == 0)
                {
                    if (Dictionary != null)
                    {
                        // A blank entry always comes first; for example, items A and B give the
                        // list "", A, B.
                        dictionaryItems.Add(string.Empty);
                        var items = DXP.IEDMS_DictionaryWrapperHelper.GetItems(Dictionary);
                        var count = items?.GetCount() ?? 0;
                        for (int i = 0; i < count; i++)
                        {
                            dictionaryItems.Add(items.GetItem(i));
                        }
                    }
                }

                return dictionaryItems;
            }
        }

        public bool CanEdit => Dictionary != null;

        /// <summary>
        /// Only a non-null result is cached; a null manager or failed lookup yields null and is
        /// retried on the next read.
        /// </summary>
        private IEDMS_DictionaryWrapper Dictionary => dictionary ?? (dictionary = getDictionariesManager()?.GetDictionary(DefinitionGuid));

        public ParamTypeDictionaryWrapper(string definitionGUID, Func<DictionariesManager> getDictionariesManager) : base(DXP.EDMS.ParamType.eParamTypeString, "Dictionary", definitionGUID)
        {
            this.getDictionariesManager = getDictionariesManager;
        }

        /// <summary>
        /// Presetting the field means the null factory is never invoked; a null argument throws on
        /// GetGUID before that point.
        /// </summary>
        public ParamTypeDictionaryWrapper(IEDMS_DictionaryWrapper dictionary) : this(dictionary.GetGUID(), null)
        {
            this.dictionary = dictionary;
        }
    }
}
