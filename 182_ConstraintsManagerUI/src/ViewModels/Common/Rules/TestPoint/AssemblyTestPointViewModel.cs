/*
 * Shows the geometry and placement options of an assembly test point rule: pad size and hole
 * limits, a placement grid, side and under-component flags, and clearances. Every property is
 * read-only and reads the rule data again on each access, so this view model keeps no copy of its
 * own.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Testpoints;
using ConstraintsManager.Contracts.PropertiesEditing;
using ConstraintsManager.Contracts.PropertiesEditing.EditableObjects;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.TestPoint
{
    internal sealed class AssemblyTestPointViewModel(
        IAssemblyTestpointData ruleData,
        IRepository repository,
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider)
        : BaseRuleViewModel<IAssemblyTestpointData>(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
        #region public

        /// <summary>
        /// The minimum, preferred and maximum values are passed through as given. Nothing here
        /// checks that they are in order, and the same holds for the hole values below.
        /// </summary>
        public LengthValue MinSize => this.RuleData.MinSize;

        public LengthValue PreferredSize => this.RuleData.PreferredSize;

        public LengthValue MaxSize => this.RuleData.MaxSize;

        public LengthValue MinHole => this.RuleData.MinHole;

        public LengthValue MaxHole => this.RuleData.MaxHole;

        public LengthValue PreferredHole => this.RuleData.PreferredHole;

        /// <summary>
        /// The grid origin, size and tolerance are returned whatever UseGrid holds.
        /// </summary>
        public LengthValue GridOriginX => this.RuleData.GridOriginX;

        public LengthValue GridOriginY => this.RuleData.GridOriginY;

        public LengthValue GridSize => this.RuleData.GridSize;

        public LengthValue GridTolerance => this.RuleData.GridTolerance;

        public bool UseGrid => this.RuleData.UseGrid;

        public bool UnderComponent => this.RuleData.UnderComponent;

        public bool UseTopSide => this.RuleData.UseTopSide;

        public bool UseBottomSide => this.RuleData.UseBottomSide;

        /// <summary>
        /// The spacing and clearance values that follow are returned as stored, with no unit
        /// conversion here.
        /// </summary>
        public LengthValue MinInterSpacing => this.RuleData.MinInterSpacing;

        public LengthValue ComponentBodyClearance => this.RuleData.ComponentBodyClearance;

        public LengthValue BoardEdgeClearance => this.RuleData.BoardEdgeClearance;

        public LengthValue DistanceToPadHole => this.RuleData.DistanceToPadHole;

        public LengthValue DistanceToViaHole => this.RuleData.DistanceToViaHole;

        #endregion
    }
}
