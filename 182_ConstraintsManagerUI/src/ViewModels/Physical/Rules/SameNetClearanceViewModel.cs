/*
 * View model for the same-net clearance rule. It reuses the physical clearance view model as is,
 * except that it reports inheritance and aggregation as unsupported.
 */
using ConstraintsManager.Contracts.DataModels.Library;
using ConstraintsManager.Contracts.DataModels.Objects;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Services.MessageBox;
using ConstraintsManager.UI.Undo.BaseActions;
using ConstraintsManager.UI.ViewModels.Base;
using ConstraintsManager.UI.ViewModels.Base.Messages;
using ConstraintsManager.UI.ViewModels.Commands;
using ConstraintsManager.UI.ViewModels.Common;
using ConstraintsManager.UI.ViewModels.Common.Messages;
using ConstraintsManager.UI.ViewModels.Physical.Messages;
using ConstraintsManager.UI.ViewModels.Rules.Base;
using ConstraintsManager.UI.ViewModels.Rules.Electrical;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Physical.Rules
{
    public class SameNetClearanceViewModel: PhysicalClearanceViewModel
    {
        /// <summary>
        /// Takes the narrower ISameNetClearanceData and passes every argument to the base
        /// unchanged. The undo manager may be null, and isReadOnly defaults to false.
        /// </summary>
        public SameNetClearanceViewModel(ISameNetClearanceData ruleData, IRepository repository, IMessenger messenger, IUndoManager? undoManager, IRuleInfoProvider ruleInfoProvider, bool isReadOnly = false)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider, isReadOnly)
        {
        }

        /// <summary>
        /// Always returns false, whatever the rule data or the base class would report.
        /// </summary>
        public override bool IsInheritanceSupported => false;

        /// <summary>
        /// Also fixed at false, independent of the constructor arguments.
        /// </summary>
        public override bool IsAggregationSupported => false;
    }
}
