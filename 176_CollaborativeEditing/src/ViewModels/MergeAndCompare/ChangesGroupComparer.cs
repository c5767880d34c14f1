using System.Collections.Generic;
using TeldeZa.Helpers;

namespace CollaborativeEditing.ViewModels.MergeAndCompare
{
    /// <summary>
    /// The order of the change and conflict groups by name: names ending in a number (e.g.
    /// "Mechanical 2", "Mechanical 10") by their text, then by that number; any others by their text.
    /// </summary>
    internal class ChangesGroupComparer : IComparer<string>
    {
        public int Compare(string name1, string name2)
        {
            string[] splits1 = CommonHelper.SplitLiteralAndNumber(name1);
            string[] splits2 = CommonHelper.SplitLiteralAndNumber(name2);
            if (splits1 is { Length: 2 } && splits2 is { Length: 2 })
            {
                int result = string.Compare(splits1[0], splits2[0]);
                if (result != 0)
                {
                    return result;
                }

                if (int.TryParse(splits1[1], out int number1) && int.TryParse(splits2[1], out int number2))
                {
                    return number1.CompareTo(number2);
                }
            }

            return string.Compare(name1, name2);
        }
    }
}
