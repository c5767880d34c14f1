/*
 * Turns constraint scopes into deduplicated lists of part, pin and net names, then sends them to
 * the schematic and PCB editors as a fast cross-select notification. GetCrossSelectItems walks the
 * scopes and expands class scopes into their member nets or primitives through
 * CrossSelectionHelper. XSignal primitives are handed to the subclass's GetPartsAndPinsByIds to be
 * resolved into parts and pins. CrossSelect takes the dictionary this produces and forwards each
 * category to FastCrossSelectNotification.
 */
using Melnotro.Edp.Classes.Notifications;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.CrossSelect;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.UI.Properties;
using RT_ClientServerInterface;

namespace ConstraintsManager.Module.Repositories.Parts;

public abstract class CrossSelectRepository : ICrossSelectRepository
{
    #region Fields

    /// <summary>
    /// Editors that receive the fast cross-select notification.
    /// </summary>
    private static readonly string[] FastCrossSelectReceivers = ["SCH", "PCB"];
    
    #endregion
    
    #region Properties

    protected readonly IDataProviderRepository DataProvider;

    #endregion

    #region Constructor

    protected CrossSelectRepository(IDataProviderRepository dataProviderRepository)
    {
        DataProvider = dataProviderRepository;
    }

    #endregion

    #region Public methods

    public IDictionary<CrossSelectItemType, IList<string>> GetCrossSelectItems(IConstraintDocument constraintDoc,
        IEnumerable<IScopeData> scopes)
    {
        // Case-insensitive sets merge names repeated across scopes, so "NET1" from one scope and
        // "net1" from another give a single entry.
        HashSet<string> partsNames = new(StringComparer.OrdinalIgnoreCase);
        HashSet<string> pinsNames = new(StringComparer.OrdinalIgnoreCase);
        HashSet<string> netNames = new(StringComparer.OrdinalIgnoreCase);

        foreach (var scope in scopes)
        {
            switch (scope.ScopeType)
            {
                // A class scope expands to its member nets, while a single net scope's own name is
                // already the net name.
                case ScopeType.NetClass:
                    if (scope.IsClass)
                    {
                        CrossSelectionHelper.GetNetsNamesFromNetClass(scope.Name, constraintDoc, netNames);
                    }
                    else
                    {
                        netNames.Add(scope.Name);
                    }
                    break;

                case ScopeType.XNetClass:
                    if (scope.IsClass)
                    {
                        CrossSelectionHelper.GetNetsNamesFromXNetClass(scope.Name, string.Empty, constraintDoc, netNames);
                    }
                    else
                    {
                        // A single xNet is looked up under the all-xNets class name, with its own
                        // name as the second argument.
                        CrossSelectionHelper.GetNetsNamesFromXNetClass(Resources.ViewModel_Rule_AllxNets, scope.Name, constraintDoc, netNames);
                    }
                    break;

                case ScopeType.DiffPair:
                    if (scope.IsClass)
                    {
                        CrossSelectionHelper.GetNetsNamesFromDiffPairClass(scope.Name, string.Empty, constraintDoc, netNames);
                    }
                    else
                    {
                        CrossSelectionHelper.GetNetsNamesFromDiffPairClass(Resources.ViewModel_Rule_AllDifferentialPair, scope.Name, constraintDoc, netNames);
                    }
                    break;

                // Only XSignal scopes feed parts and pins, and they add no nets. Scope types
                // without a case here add nothing, because the switch has no default.
                case ScopeType.XSignal:
                    // A fresh dictionary per scope means each GetPartsAndPinsByIds call sees only
                    // that scope's primitives, while the part and pin sets keep growing across
                    // scopes.
                    Dictionary<string, ISet<string>> primitives = new(StringComparer.OrdinalIgnoreCase);
                    if (scope.IsClass)
                    {
                        CrossSelectionHelper.GetPrimitivesIdsFromXSignalClass(scope.Name, constraintDoc, primitives);
                    }
                    else
                    {
                        CrossSelectionHelper.GetPrimitivesIdsFromXSignal(scope.Name, constraintDoc, primitives);
                    }
                    GetPartsAndPinsByIds(primitives, partsNames, pinsNames);
                    break;
            }
        }

        // Only non-empty categories get a key, so scopes that resolve to nothing produce an empty
        // dictionary rather than empty lists.
        var result = new Dictionary<CrossSelectItemType, IList<string>>();

        if (partsNames.Any())
        {
            result.Add(CrossSelectItemType.Parts, [..partsNames]);
        }

        if (pinsNames.Any())
        {
            result.Add(CrossSelectItemType.Pins, [..pinsNames]);
        }

        if (netNames.Any())
        {
            result.Add(CrossSelectItemType.Nets, [..netNames]);
        }

        return result;
    }

    /// <summary>
    /// serverDoc must be non-null, since its kind is read to identify the sending document.
    /// </summary>
    public void CrossSelect(IServerDocument serverDoc, IDictionary<CrossSelectItemType, IList<string>> items)
    {
        if (items == null)
        {
            return;
        }

        // A category missing from the dictionary leaves its variable null, and that null is passed
        // on to SendSelected as it is.
        items.TryGetValue(CrossSelectItemType.Parts, out IList<string> partNames);
        items.TryGetValue(CrossSelectItemType.Pins, out IList<string> pinNames);
        items.TryGetValue(CrossSelectItemType.Nets, out IList<string> netNames);

        FastCrossSelectNotification.SendSelected(FastCrossSelectReceivers, serverDoc.GetKind(), partNames, pinNames, netNames);
    }
    
    #endregion

    #region Abstract methods

    /// <summary>
    /// Subclasses fill the given part and pin sets from the primitive ids gathered for one XSignal
    /// scope. The sets use case-insensitive comparison, so adding names that differ only in case
    /// has no effect.
    /// </summary>
    protected abstract void GetPartsAndPinsByIds(IReadOnlyDictionary<string, ISet<string>> primitives,
        ISet<string> parts, ISet<string> pins);

    #endregion
}
