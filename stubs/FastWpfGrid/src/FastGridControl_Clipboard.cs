// Stand-in for the FastWpfGrid library (see the README's stand-ins table).
using System.Collections.Generic;
using System.Windows;

namespace FastWpfGrid
{
    /// <summary>
    /// The grid's clipboard: copied cells go on the system clipboard as text and in the grid's own
    /// formats, and come back from it by format.
    /// </summary>
    public static class FastGridControl_Clipboard
    {
        public static void AddData(string text, params KeyValuePair<string, string>[] formats)
        {
            var data = new DataObject();
            data.SetText(text ?? string.Empty);
            foreach (var format in formats)
            {
                data.SetData(format.Key, format.Value);
            }

            Clipboard.SetDataObject(data, true);
        }

        public static object GetData(string format)
        {
            return Clipboard.ContainsData(format) ? Clipboard.GetData(format) : null;
        }
    }
}
