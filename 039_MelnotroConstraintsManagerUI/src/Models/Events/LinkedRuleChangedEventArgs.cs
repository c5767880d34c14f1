/*
 * Event data carrying one DesignConstraintModel, set once in the constructor and stored without a
 * null check.
 */
using System;

using Melnotro.ConstraintsManager.UI.Models.Design;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class LinkedRuleChangedEventArgs : EventArgs
    {
        public LinkedRuleChangedEventArgs(DesignConstraintModel model)
        {
            Model = model;
        }

        public DesignConstraintModel Model { get; }
    }
}
