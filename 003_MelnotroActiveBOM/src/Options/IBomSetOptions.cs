/*
 * Keeps BOM sets in an ObservableCollection that raises change notifications, adds and removes
 * them by instance or name, and copies.
 */
using Melnotro.BOM;
using System.Collections.ObjectModel;

namespace Melnotro.ActiveBOM.Options
{
    public interface IBomSetOptions : ICopyable<IBomSetOptions>
    {
        ObservableCollection<IBomSet> Items { get; }
        void RemoveBomSet(IBomSet bomSet);
        void AddNewBomSet(IBomSet bomSet);

        void RemoveBomSetByName(string bomSetName);
    }
}
