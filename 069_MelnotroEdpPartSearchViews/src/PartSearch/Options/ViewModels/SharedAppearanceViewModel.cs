/*
 * Process-wide single instance of the shared appearance view model, inheriting all behaviour from
 * the common base. The private constructor blocks other instances. Lazy creates the object on the
 * first read of Instance in its default thread-safe mode, so concurrent first reads get the same
 * object.
 */
using System;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Options.ViewModels
{

    internal class SharedAppearanceViewModel : Search.Common.View.ViewModels.Details.SharedAppearanceViewModel
    {
        public static SharedAppearanceViewModel Instance
        {
            get
            {
                return lazyInstance.Value;
            }
        }

        private static readonly Lazy<SharedAppearanceViewModel> lazyInstance =
            new Lazy<SharedAppearanceViewModel>(() =>
        {
            return new SharedAppearanceViewModel();
        });

        private SharedAppearanceViewModel() { }
    }
}
