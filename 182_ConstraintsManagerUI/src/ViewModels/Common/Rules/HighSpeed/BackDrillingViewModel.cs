/*
 * Exposes a back-drilling rule to the view by reading every value live from RuleData. Only
 * StubLength can be changed here, and its setter sends the new value through SetValue to the
 * repository rather than writing RuleData directly. Oversize, both tolerances and the top and
 * bottom layer flags are read-only. A fixed name set decides which properties report
 * change-tracking support, and Description derives its text from the stored stub length.
 */
using System.Collections.Generic;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed
{
    internal sealed class BackDrillingViewModel : BaseRuleViewModel<IBackDrillingData>, ITrackableViewModel
    {
        /// <summary>
        /// Names are built with nameof, so renaming a property keeps the set in step.
        /// OrdinalIgnoreCase means a query such as "stublength" also matches.
        /// </summary>
        private readonly HashSet<string> trackableProperties = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase)
        {
           nameof(StubLength),
           nameof(OverSize),
           nameof(TolerancePlus),
           nameof(ToleranceMinus),
           nameof(UseTopLayer),
           nameof(UseBottomLayer),
        };

        public BackDrillingViewModel(IBackDrillingData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        public LengthValue StubLength
        {
            get
            {
                return RuleData.StubLength;
            }
            // The getter reads RuleData back, so the view only shows the new length once the
            // repository call has updated the data.
            set => SetValue(value, (data, val) => Repository.Rules.SetBackDrillingStubLength(data, val));
        }

        public LengthValue OverSize
        {
            get
            {
                return RuleData.OverSize;
            }
        }

        public LengthValue TolerancePlus
        {
            get
            {
                return RuleData.TolerancePlus;
            }
        }

        public LengthValue ToleranceMinus
        {
            get
            {
                return RuleData.ToleranceMinus;
            }
        }

        public bool UseTopLayer
        {
            get
            {
                return RuleData.UseTopLayer;
            }
        }

        public bool UseBottomLayer
        {
            get
            {
                return RuleData.UseBottomLayer;
            }
        }

        /// <summary>
        /// Description is computed from StubLength on every read, so it follows any change made
        /// through the repository.
        /// </summary>
        public string Description => StubLength.ToString();

        /// <summary>
        /// Returns true only for the six listed names. Any other name returns false, including
        /// Description and an unknown string.
        /// </summary>
        public bool IsSupportTracking(string propertyName)
        {
            return trackableProperties.Contains(propertyName);
        }
    }
}
