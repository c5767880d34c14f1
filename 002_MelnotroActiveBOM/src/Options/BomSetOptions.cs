using System;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.BOM;

namespace Melnotro.ActiveBOM.Options
{
    /// <summary>
    /// The named BOM sets of a document; a set added under the name of another replaces it (names
    /// match ignoring case). Any change of the sets is told as a change of Items.
    /// </summary>
    public sealed class BomSetOptions : NotifyPropertyChanged, IBomSetOptions
    {
        public BomSetOptions()
        {
            Items.CollectionChanged += (sender, e) => OnPropertyChanged(nameof(Items));
        }

        public ObservableCollection<IBomSet> Items { get; } = new ObservableCollection<IBomSet>();

        public void AddNewBomSet(IBomSet bomSet)
        {
            RemoveBomSetByName(bomSet.Name);
            Items.Add(bomSet);
        }

        public void RemoveBomSet(IBomSet bomSet) => Items.Remove(bomSet);

        public void RemoveBomSetByName(string bomSetName)
        {
            foreach (var bomSet in Items.Where(set => string.Equals(set.Name, bomSetName, StringComparison.OrdinalIgnoreCase)).ToList())
                Items.Remove(bomSet);
        }

        public void Assign(IBomSetOptions other)
        {
            if (ReferenceEquals(other, this))
                return;
            Items.Clear();
            foreach (var bomSet in other.Items)
                Items.Add(bomSet);
        }

        public void CopyFrom(IBomSetOptions source) => Assign(source);

        public void CopyTo(IBomSetOptions destination) => destination.AsCopyable().Assign(this);
    }
}
