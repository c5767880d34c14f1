/*
 * Holds small helpers shared by the placement commands. InitProcess and ResetProcess swap the
 * mouse cursor around long operations. RectTouch is an inclusive rectangle overlap test.
 * AlphaNumericCompareText compares texts in natural order.
 */
using System;
using Melnotro.Pcb.DataModel.Wrappers;
using DXP;
using PCBCore___OLE__coclasses_;
using RT_ClientServerInterface;

namespace Melnotro.Pcb.Tools.Placement
{
    public static class Utility
    {

        public const string ReportFileExtension = "REP";

        public static void InitProcess()
        {
            // Loads a system cursor by its numeric resource id and makes it current; ResetProcess
            // does the same with another id.
            WindowsAPI.SetCursor(WindowsAPI.LoadCursor(IntPtr.Zero, (IntPtr)32514));
        }

        public static void ResetProcess()
        {
            WindowsAPI.SetCursor(WindowsAPI.LoadCursor(IntPtr.Zero, (IntPtr)32512));
        }

        /// <summary>
        /// True when the two rectangles (low and high corners) overlap or touch.
        /// </summary>
        public static bool RectTouch(int lx1, int ly1, int hx1, int hy1, int lx2, int ly2, int hx2, int hy2)
            => lx1 <= hx2 && lx2 <= hx1 && ly1 <= hy2 && ly2 <= hy1;

        /// <summary>
        /// Compares two texts in natural order ignoring case: runs of digits compare as numbers, so
        /// "R9" comes before "R10"; returns -1, 0 or 1.
        /// </summary>
        public static int AlphaNumericCompareText(string aText1, string aText2)
        {
            // A null text compares like an empty one.
            aText1 ??= string.Empty;
            aText2 ??= string.Empty;
            int i = 0, j = 0;
            while (i < aText1.Length && j < aText2.Length)
            {
                if (char.IsDigit(aText1[i]) && char.IsDigit(aText2[j]))
                {
                    int si = i, sj = j;
                    while (i < aText1.Length && char.IsDigit(aText1[i])) i++;
                    while (j < aText2.Length && char.IsDigit(aText2[j])) j++;
                    // Leading zeros are dropped, and a longer digit run is larger. For example,
                    // "9" against "10" gives length 1 against 2, so the result is -1; "07" and "7"
                    // compare equal.
                    string n1 = aText1.Substring(si, i - si).TrimStart('0'), n2 = aText2.Substring(sj, j - sj).TrimStart('0');
                    int result = n1.Length != n2.Length ? n1.Length.CompareTo(n2.Length) : string.CompareOrdinal(n1, n2);
                    if (result != 0)
                        return Math.Sign(result);
                    continue;
                }
                int c = char.ToUpperInvariant(aText1[i]).CompareTo(char.ToUpperInvariant(aText2[j]));
                if (c != 0)
                    return Math.Sign(c);
                i++;
                j++;
            }
            // When one text runs out, the one with characters left is larger. For example, "R1"
            // against "R1A" leaves 0 against 1, so the result is -1.
            return Math.Sign((aText1.Length - i).CompareTo(aText2.Length - j));
        }
    }
}
