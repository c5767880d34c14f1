using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Server.Comments;
using Melnotro.ActiveBOM.Validation;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;
using Melnotro.Controls.Wpf;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
    /// <summary>
    /// A row of the BOM grid: its BOM line (and the rows of the line's children), whether the
    /// line's vault revision is deleted, its life cycle state's colour, the part extra parameters
    /// with document references shown in it (by their column alias), and its comment threads.
    /// </summary>
    public class BomItemViewModel : NotifyPropertyChangedBase, ICommentedEntry
    {
        public BomItemViewModel(BomItem bomItem)
        {
            BomItem = bomItem;
            Children = bomItem.Children.Select(child => new BomItemViewModel(child)).ToList();
        }

        public BomItem BomItem { get; }

        public IReadOnlyList<BomItemViewModel> Children { get; }

        public IEnumerable<Rt_Comments.Interfaces.ICommentThread> GetComments() =>
            BomItem.Bom.Comments.GetCommentThreads(BomItem.Component);

        public Rt_Comments.Interfaces.ICommentThread CreateComment(IntPtr screenShotBitmap) =>
            BomItem.Bom.Comments.CreateCommentThread(BomItem.Component, screenShotBitmap);

        public bool IsDeleted => BomItem.Component.IsDeleted() == true;

        public string LifeCycleStateColor => (BomItem.CatalogItem.SupplyInfo as IBomVaultSupplyInfo)?.LifeCycleStateColor;

        public IDictionary<string, PartExtraParameterViewModel> ParametersWithReferences { get; } =
            new Dictionary<string, PartExtraParameterViewModel>();

        /// <summary>
        /// Whether the part extra parameter of the column alias has document references for the
        /// row's manufacturer part (its solution's manufacturer and part number); the parameter's
        /// view model is kept for the cell, or dropped when it has none.
        /// </summary>
        public bool CheckAndRefreshParameterWithReferencesByAlias(string alias)
        {
            var provider = BomItem.Bom.Manager.Catalog.PartExtraDataProvider;
            var aliasInfo = provider.GetParameterAliasInfo(alias);
            var parameter = aliasInfo?.Definition == null
                ? null
                : provider.GetManufacturerPartExtraParameter(
                    BomItem.Parameters[ParameterName.Manufacturer.Name(aliasInfo.SolutionIdx)]?.ToString(),
                    BomItem.Parameters[ParameterName.Manufacturer.PartNumber(aliasInfo.SolutionIdx)]?.ToString(),
                    aliasInfo.Definition.Id);
            if (parameter?.DocumentReferences?.Any() != true)
            {
                ParametersWithReferences.Remove(alias);
                return false;
            }
            ParametersWithReferences[alias] = new PartExtraParameterViewModel(parameter);
            return true;
        }
    }
}
