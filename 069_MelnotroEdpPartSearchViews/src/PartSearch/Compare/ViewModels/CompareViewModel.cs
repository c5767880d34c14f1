/*
 * Holds the found parts being compared and the parameter rows of the comparison table. Parts can
 * be added one at a time, assigned as a whole list, removed or cleared. Every path that adds parts
 * starts a background load on them, and every change ends with UpdateSelection. UpdateSelection
 * keeps ComparedItem1 and ComparedItem2 pointing at the first and last parts whenever there are at
 * least two. Parameters can be replaced as a whole, and its setter also raises a change for
 * ParametersCount.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Compare.ViewModels
{
    public class CompareViewModel : NotifyPropertyChangedBase, IComparisonSet
    {
        /// <summary>
        /// This property is get-only, so bindings always see the same instance. AssignItems hands
        /// the new list to Assign on this instance instead of replacing it.
        /// </summary>
        public ObservableCollection<FoundPartViewModel> Items { get; }
        
        private ObservableCollection<ParameterViewModel> parameters;
        public ObservableCollection<ParameterViewModel> Parameters
        {
            get { return parameters; }
            // Notifies ParametersCount as well as Parameters, because ParametersCount is computed
            // from this collection and has no setter of its own.
            set { SetAndNotifyChangedProperties(ref parameters, value, "Parameters", "ParametersCount"); }
        }

        public bool IsEmbedded { get; set; }
        public int ParametersCount => this.Parameters.Count;

        public ICommand RemoveItemCommand { get; }

        public CompareViewModel()
        {
            Items = new ObservableCollection<FoundPartViewModel>();
            this.Parameters = new ObservableCollection<ParameterViewModel>();
            
            // The command passes its parameter, the part to drop, straight to RemoveItem.
            RemoveItemCommand = new RelayCommand<FoundPartViewModel>(RemoveItem);
        }

        private FoundPartViewModel comparedItem1;
        public FoundPartViewModel ComparedItem1
        {
            get { return comparedItem1; }
            set
            {
                Set(ref comparedItem1, value, nameof(ComparedItem1));
            }
        }

        private FoundPartViewModel comparedItem2;
        public FoundPartViewModel ComparedItem2
        {
            get { return comparedItem2; }
            set
            {
                Set(ref comparedItem2, value, nameof(ComparedItem2));
            }
        }

        /// <summary>
        /// Only sets IsEmbedded. Items and Parameters start empty from the constructor.
        /// </summary>
        public static CompareViewModel Create(bool isEmbedded)
        {
            return new CompareViewModel
            {
                IsEmbedded = isEmbedded
            };
        }

        public void AddItem(FoundPartViewModel item)
        {
            // Duplicates are detected by calling Equals on the Data objects, not by comparing
            // view-model instances. A second view model that wraps equal data is therefore
            // ignored.
            if (Items.Any(i => i.Data.Equals(item.Data)))
                return;

            Items.Add(item);

            item.StartBackgroundLoad(true);

            UpdateSelection();
        }

        public void RemoveItem(FoundPartViewModel item)
        {
            Items.Remove(item);

            UpdateSelection();
        }

        public void AssignItems(IList<FoundPartViewModel> items)
        {
            Items.Assign(items);

            // Every incoming part starts its background load, including parts that were already in
            // the list before the assignment.
            items.ToList().ForEach(item => item.StartBackgroundLoad(true));
            
            UpdateSelection();
        }

        public void ResetItems()
        {
            Items.Clear();
            // Only ResetItems clears Parameters. AddItem, RemoveItem and AssignItems leave it
            // unchanged.
            this.Parameters.Clear();

            UpdateSelection();
        }

        /// <summary>
        /// Returns null when source has no entry for key, which lets GetHighlight filter out parts
        /// that lack the parameter.
        /// </summary>
        private static string TryGetParameter(IEnumerable<Parameter> source, string key)
        {
            if (source.TryGetValue(key, out var value))
                return value;

            return null;
        }

        /// <summary>
        /// With two or more items, the first and last are compared: items A, B, C give A and C.
        /// With zero or one item, both slots become null.
        /// </summary>
        protected void UpdateSelection()
        {
            if (Items.Count > 1)
            {
                ComparedItem1 = Items.First();
                ComparedItem2 = Items.Last();
            }
            else
            {
                ComparedItem1 = null;
                ComparedItem2 = null;
            }
        }

        /// <summary>
        /// True when the parts disagree. Missing values are dropped before the distinct values are
        /// counted, so values "5", "5" and null give false, while "5" and "6" give true.
        /// </summary>
        private bool GetHighlight(string paramName)
        {
            return Items
                .Select(item => TryGetParameter(item.Data.Parameters, paramName))
                .Where(item => item != null)
                .Distinct().Count() > 1;
        }
    }

    /// <summary>
    /// One row of the comparison table. Name is the key looked up in each part's parameters, and
    /// Highlight is a flag carried with the row.
    /// </summary>
    public class ParameterViewModel
    {
        public string Name { get; set; }
        public bool Highlight { get; set; }
    }
}
