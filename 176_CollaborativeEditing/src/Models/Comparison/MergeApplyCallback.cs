/*
 * Records every applied change's outcome in call order. It can then join the distinct error
 * messages, optionally filtered, into one string.
 */
using RT_Comparison.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace CollaborativeEditing.Models.Comparison
{
    internal class MergeApplyCallback : ICMP_ChangesApplierCallback
    {
        public List<ApplyItemInfo> ApplyHistory { get; } = new();

        /// <summary>
        /// Only the outcome is kept; the change object itself is not stored.
        /// </summary>
        public void ApplyCallback(ICMP_ObjectDifference argChange, bool argWasApplied, string argResultCode, string argErrorMessage)
        {
            var info = new ApplyItemInfo { WasApplied = argWasApplied, ResultCode = argResultCode, ErrorMessage = argErrorMessage };
            ApplyHistory.Add(info);
        }

        /// <summary>
        /// Distinct keeps first-seen order: messages "A", "B", "A" become "A\nB". A null message
        /// counts once and joins as an empty entry.
        /// </summary>
        public string GetMessagesAsString(System.Func<ApplyItemInfo, bool>? acceptItem = null, string separator = "\n")
        {
            var uniqueErrorMessages = ApplyHistory
                .Where(i => acceptItem == null || acceptItem(i))
                .Select(i => i.ErrorMessage)
                .Distinct()
                .ToList();

            return string.Join(separator, uniqueErrorMessages);
        }
    }
}
