/*
 * Represents one grouped manual match. The target of the first pair stands for the whole group,
 * and the constructor builds display texts for the source side and the target side, plus a sort
 * key taken from the source text.
 */
namespace Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Melnotro.WSM.Dialogs.Common.Helpers;

    public class MbsHarMatchObjectViewModel : IManualMatched
    {
        public MbsHarMatchObjectViewModel(params IEnumerable<MsbHarMatchObjectItemViewModel> matchedPairs)
        {
            // The input is materialised once, so MatchedPairs and the details read the same items.
            // An empty input makes the First calls below throw.
            var matchedPairsList = matchedPairs.ToList();
            this.MatchedPairs = matchedPairsList;
            this.SourceDmObjects = matchedPairsList.Select(pair => pair.GetReferenceObject());
            var first = matchedPairsList.FirstOrDefault();
            this.TargetDmObject = first?.GetTargetObject();
            this.SourceDetail = this.GetSourceDetails(matchedPairsList);
            // The target text is the first pair's designator, followed by its comment in
            // parentheses only when that comment is non-empty, for example "P1 (Plug)" or just
            // "P1".
            var targetComment = string.IsNullOrEmpty(matchedPairsList.First()?.TargetComment) ? string.Empty : $" ({matchedPairsList.First()?.TargetComment})";
            this.TargetDetail = $"{matchedPairsList.First().TargetDesignator}{targetComment}";
            this.SortKey = SortKeyHelper.BuildSortKey(this.SourceDetail);
        }

        public string SortKey { get; }

        public string SourceDetail { get; }

        public string TargetDetail { get; }

        public IEnumerable<RT_Workspace.IDMObject> SourceDmObjects { get; }

        public RT_Workspace.IDMObject TargetDmObject { get; }

        public IEnumerable<RT_Workspace.IMatchedPair> MatchedPairs { get; }

        /// <summary>
        /// Several pairs collapse into a range. For designators J3, J1 and J2, the prefix J comes
        /// from the first pair and the sorted numbers run from 1 to 3, so with the comment Header
        /// the result is "J1-3 (Header)".
        /// </summary>
        private string GetSourceDetails(List<MsbHarMatchObjectItemViewModel> matchedPairsList)
        {
            string result = string.Empty;
            if (matchedPairsList.Count > 1)
            {
                var regex = new Regex(@"^(?<prefix>.*?)(?<number>\d+)$");
                var groupedByPrefix = matchedPairsList.Select(item =>
                {
                    var match = regex.Match(item.SourceDesignator ?? "");
                    if (!match.Success)
                    {
                        // A designator without trailing digits counts as prefix "" and number 0,
                        // which pulls the start of the range down to 0.
                        return (Success: false, Prefix: "", Number: 0);
                    }

                    return (Success: true, Prefix: match.Groups["prefix"].Value, Number: int.Parse(match.Groups["number"].Value));
                }).ToList();

                var numbers = groupedByPrefix.Select(item => item.Number).OrderBy(item => item).ToList();
                var prefixes = groupedByPrefix.Select(item => item.Prefix).ToList();
                result = $"{prefixes.First()}{numbers.First()}-{numbers.Last()}";
            }
            else
            {
                result = matchedPairsList.First().SourceDesignator;
            }

            // The source comment is appended in parentheses even when it is null or empty, which
            // gives for example "J1 ()".
            result = result + " (" + matchedPairsList.First().SourceComment + ")";
            return result;
        }
    }
}
