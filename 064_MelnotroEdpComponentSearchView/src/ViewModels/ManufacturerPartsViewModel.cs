/*
 * Loads a component's manufacturer parts through the base loader. Once the result arrives, it
 * refills a single observable collection the view binds to and sets HasResult by whether anything
 * was added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.View.ViewModels;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// The manufacturer parts of a component (its supply chain), loaded when the details panel
    /// shows them.
    /// </summary>
    public class ManufacturerPartsViewModel : LoaderViewModelBase<IList<ManufacturerPartViewModel>>
    {
        public ManufacturerPartsViewModel(Func<Task<IList<ManufacturerPartViewModel>>> resultTaskCreator)
            : base(resultTaskCreator)
        {
        }

        /// <summary>
        /// One collection for the loader's lifetime; each load clears and refills it rather than
        /// replacing it, so bindings stay attached.
        /// </summary>
        public ObservableCollectionEx<ManufacturerPartViewModel> ManufacturerParts { get; } = new ObservableCollectionEx<ManufacturerPartViewModel>();

        protected override void OnLoaded(IList<ManufacturerPartViewModel> result)
        {
            ManufacturerParts.Clear();
            // A null result is treated as empty, which leaves the collection empty and HasResult
            // false.
            foreach (var part in result ?? new List<ManufacturerPartViewModel>())
            {
                ManufacturerParts.Add(part);
            }

            HasResult = ManufacturerParts.Any();
        }
    }
}
