/*
 * Combines two BOM managers into one active-BOM comparison manager. Create puts both managers into
 * compare mode and only then asks for the parameters to compare, and hands all three to the base
 * constructor. Catalog and priority-solution lookups go through the base BomManager as an active
 * BOM. Update and UpdateSchema first push this manager's CheckOutdatedSolutionData onto the source
 * and target managers and switch both to multi-variant. They then refresh the source and target
 * managers before running the base refresh.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Options;
using Melnotro.ActiveBOM.Solutions;
using Melnotro.BOM;
using Melnotro.BOM.Options;

namespace Melnotro.ActiveBOM
{
    public partial class ActiveBomCompareManager : BomCompareManager, IActiveBomManager
    {
        public ActiveBomCompareManager(IBomManager manager, IBomManager bomManagerForCompare, IEnumerable<string> compareParameters)
            : base(manager, bomManagerForCompare, compareParameters, Enumerable.Empty<string>(), Enumerable.Empty<string>())
        {
        }

        /// <summary>
        /// Both managers are switched to compare options before GetCompareParameters runs, so the
        /// parameter list is computed from managers already set up for comparison.
        /// </summary>
        public static ActiveBomCompareManager Create(IBomManager manager, IBomManager bomManagerForCompare)
        {
            manager.SetManagerOptionsForCompare();
            bomManagerForCompare.SetManagerOptionsForCompare();

            var compareParameters = manager.GetCompareParameters(bomManagerForCompare);

            return new ActiveBomCompareManager(manager, bomManagerForCompare, compareParameters);
        }

        IActiveBomCatalog IActiveBomManager.Catalog
        {
            get { return BomManager.AsActiveBom().Catalog; }
        }

        IActiveBomManagerOptions IActiveBomManager.Options
        {
            get { return (IActiveBomManagerOptions) base.Options; }
        }

        protected override BomManagerOptions CreateOptions()
        {
            return new ActiveBomCompareManagerOptions(this);
        }

        public IEnumerable<IPrioritySolution> GetPrioritySolutions(IActiveBomCatalogItem catalogItem, string variant = null)
        {
            return BomManager.AsActiveBom().GetPrioritySolutions(catalogItem, variant);
        }

        /// <summary>
        /// Because this hides the base method with new, a call made through a BomCompareManager
        /// reference runs the base Update and skips the option sync and the per-manager updates.
        /// </summary>
        public new void Update(bool deferredUpdate, bool updateSupplierData)
        {
            UpdateOptions();
            TargetBomManager.Update(deferredUpdate, updateSupplierData);
            SourceBomManager.Update(deferredUpdate, updateSupplierData);
            // The base update runs last, after both managers have refreshed with the synced
            // options.
            base.Update(deferredUpdate, updateSupplierData);
        }

        public new void UpdateSchema(bool deferredUpdate)
        {
            UpdateOptions();
            TargetBomManager.UpdateSchema(deferredUpdate);
            SourceBomManager.UpdateSchema(deferredUpdate);
            base.UpdateSchema(deferredUpdate);
        }

        /// <summary>
        /// The compare manager's own CheckOutdatedSolutionData is the value both sides receive, so
        /// the two sides always check outdated solutions the same way.
        /// </summary>
        private void UpdateOptions()
        {
            var checkOutdatedSolutionData = (this as IBomManager).AsActiveBom().Options.CheckOutdatedSolutionData;
            SourceBomManager.AsActiveBom().Options.CheckOutdatedSolutionData = checkOutdatedSolutionData;
            TargetBomManager.AsActiveBom().Options.CheckOutdatedSolutionData = checkOutdatedSolutionData;
            SourceBomManager.Options.MultiVariant = true;
            TargetBomManager.Options.MultiVariant = true;
        }

        /// <summary>
        /// The event declared below hides any base event of the same name, so it is raised here
        /// after the base handling.
        /// </summary>
        protected override void OnOptionsPropertyChanged(string propertyName)
        {
            base.OnOptionsPropertyChanged(propertyName);
            OptionsPropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public new event PropertyChangedEventHandler OptionsPropertyChanged;
    }
}
