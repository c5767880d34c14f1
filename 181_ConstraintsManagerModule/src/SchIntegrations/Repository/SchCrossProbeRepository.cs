/*
 * Cross-probes into the schematic the nets that a scope expression names. GetNetNames scans the
 * expression for name('value') terms and gathers net names from them. It uses the constraint
 * document to expand net classes, differential pair classes and differential pairs. CrossProbe
 * then walks every net of the project's flattened document and probes each one whose name is in
 * that set.
 */
using System.Text.RegularExpressions;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.CrossProbe;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.Module.Parsers;
using ConstraintsManager.Module.Repositories.Parts;
using RT_Workspace;

namespace ConstraintsManager.Module.SchIntegrations.Repository;

/// <summary>
/// The schematic has no query language: the nets a scope expression names (InNet, and the nets of
/// the net classes, differential pairs and pair classes it names, as the document holds them) are
/// cross-probed one by one in the project's flattened document.
/// </summary>
public class SchCrossProbeRepository : BaseCrossProbeRepository
{
    /// <summary>
    /// Group 1 is the function word and group 2 the quoted text, so InNet('GND') gives InNet and
    /// GND. A value containing a single quote, or a term written with double quotes, does not match
    /// and is passed over.
    /// </summary>
    private static readonly Regex TermRegex = new(@"(\w+)\('([^']*)'\)", RegexOptions.Compiled);

    private readonly IDataProviderRepository dataProvider;

    public SchCrossProbeRepository(IDataProviderRepository dataProvider)
    {
        this.dataProvider = dataProvider;
    }

    /// <summary>
    /// False when the expression names no net the project's flattened document holds.
    /// </summary>
    public override bool CrossProbe(string expression, ICrossProbeOptions options)
    {
        // For an empty expression, a provider that is not the schematic one, no project, or a
        // flattened result that is not an IDocument, nothing is probed and false is returned.
        if (string.IsNullOrEmpty(expression) || dataProvider is not SchDataProviderRepository repository
            || repository.Project?.DM_DocumentFlattened() is not IDocument flattened)
        {
            return false;
        }

        var netNames = GetNetNames(expression, repository.ConstraintDocument);
        var probed = false;
        for (var i = 0; i < flattened.DM_NetCount(); i++)
        {
            var net = flattened.DM_Nets(i);
            // Names are compared through the set's case-insensitive comparer, so a net gnd matches
            // GND. Every matching net is probed, not just the first.
            if (net != null && netNames.Contains(net.DM_NetName()))
            {
                net.DM_DoCrossProbe();
                probed = true;
            }
        }

        return probed;
    }

    internal static ISet<string> GetNetNames(string expression, IConstraintDocument document)
    {
        // The OrdinalIgnoreCase set merges names that differ only in case, so a net named by two
        // terms is probed once.
        var netNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (Match term in TermRegex.Matches(expression))
        {
            var name = term.Groups[2].Value;
            switch (term.Groups[1].Value)
            {
                case ScopeGroupExpressionParser.InNetExpression:
                    netNames.Add(name);
                    break;
                // The document-based cases match only when a document is given. Without one, only
                // the InNet term adds names.
                case ScopeGroupExpressionParser.InNetClassExpression when document != null:
                    CrossSelectionHelper.GetNetsNamesFromNetClass(name, document, netNames);
                    break;
                case ScopeGroupExpressionParser.InDiffPairClassExpression when document != null:
                    CrossSelectionHelper.GetNetsNamesFromDiffPairClass(name, string.Empty, document, netNames);
                    break;
                case ScopeGroupExpressionParser.InDiffPairExpression when document != null:
                    // Deleted pairs are skipped and names are compared ignoring case, so every
                    // live pair with that name adds all of its nets.
                    foreach (var pair in document.DiffPairToScopes.Where(p => !p.Key.IsDeleted
                                 && string.Equals(p.Key.Name, name, StringComparison.OrdinalIgnoreCase)))
                    {
                        foreach (var net in pair.Value.Values)
                        {
                            netNames.Add(net.Name);
                        }
                    }
                    break;
            }
        }

        return netNames;
    }
}
