/*
 * Set of alias strings kept as keys of a SortedList with null values. This keeps values unique and
 * makes indexes follow sort order rather than insertion order. Null and duplicate values are
 * ignored on add, and an out-of-range index is ignored or gives an empty string.
 */
using System.Collections;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects.Types
{
    public class SchDataAliasList : ISchDataAliasList
    {
        private SortedList list;

        public SchDataAliasList() => list = new SortedList();

        public void Add(string argValue)
        {
            if(argValue != null && !list.Contains(argValue))
                list.Add(argValue, null);
        }

        public void Assign(ISchDataAliasList argSource)
        {
            if(argSource == null)
                return;

            Clear();
            for(int i = 0; i < argSource.GetCount(); i++)
                Add(argSource.GetValue(i));
        }

        public void Clear() => list.Clear();

        public void Delete(int argIndex)
        {
            if(argIndex < 0 || argIndex >= GetCount())
                return;

            list.Remove(GetValue(argIndex));
        }

        public string GetCommaText()
        {
            var commaText = string.Empty;
            foreach (var key in list.GetKeyList())
            {
                if (!string.IsNullOrEmpty(commaText))
                    commaText += ",";
                commaText += (string) key;
            }
            return commaText;
        }

        public int GetCount() => list.Count;

        public string GetValue(int argIndex) => (argIndex >= 0) && (argIndex < GetCount()) ? (string) list.GetKey(argIndex) : string.Empty;

		public void Remove(string argValue)
		{
			if (argValue != null && list.Contains(argValue))
				list.Remove(argValue);
		}

        public void SetCommaText(string argValue)
        {
            Clear();

            if (string.IsNullOrEmpty(argValue))
                return;

            // Segments are not trimmed, so "a, b" stores "a" and " b".
            foreach (var str in argValue.Split(','))
                Add(str);
        }

        /// <summary>
        /// The new value is re-sorted, so its index may change: ["a", "c"] with SetValue(0, "d")
        /// becomes ["c", "d"]. If the new value is already present, the list loses one entry.
        /// </summary>
        public void SetValue(int argIndex, string argValue)
        {
            if (argIndex < 0 || argIndex >= GetCount())
                return;

            list.Remove(GetValue(argIndex));
            Add(argValue);
        }
    }
}
