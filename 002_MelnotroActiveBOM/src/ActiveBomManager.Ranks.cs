using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Document;

namespace Melnotro.ActiveBOM
{
    public sealed partial class ActiveBomManager
    {
        /// <summary>
        /// Copies the ranks given to solutions and the priorities of part choices in another BOM
        /// document onto the same catalog items here (as the catalog finds them), the same
        /// solutions and the same part choices; counts what it copied and tells whether it copied
        /// anything.
        /// </summary>
        private bool ImportRanksFromDocument(IBomDocument rankingDocument, out uint solutionRanksImported, out uint partChoicePrioritiesImported)
        {
            solutionRanksImported = 0;
            partChoicePrioritiesImported = 0;
            foreach (var source in rankingDocument.Catalog.Items)
            {
                var target = Catalog.Items.Find(source);
                if (target == null)
                    continue;

                foreach (var sourceSolution in source.Solutions.Where(solution => solution.Rank != 0))
                {
                    var solution = target.Solutions.FirstOrDefault(s => ActiveBomSolutionEqualityComparer.Default.Equals(s, sourceSolution));
                    if (solution == null)
                        continue;
                    solution.Rank = sourceSolution.Rank;
                    solutionRanksImported++;
                }

                foreach (var sourcePartChoice in source.PartChoices.Where(partChoice => partChoice.Priority != 0))
                {
                    var partChoice = target.PartChoices.FirstOrDefault(p => ActiveBomPartChoiceEqualityComparer.Default.Equals(p, sourcePartChoice));
                    if (partChoice == null)
                        continue;
                    partChoice.Priority = sourcePartChoice.Priority;
                    partChoicePrioritiesImported++;
                }
            }

            return solutionRanksImported + partChoicePrioritiesImported > 0;
        }
    }
}
