/*
 * Carries the EmptyDesignConstraintModel for an add event; the constructor stores it as given,
 * null included.
 */
using System;

using Melnotro.ConstraintsManager.UI.Models.Design;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class AddConstraintEventArgs : EventArgs
    {
        public AddConstraintEventArgs(EmptyDesignConstraintModel constraint)
        {
            Constraint = constraint;
        }

        public EmptyDesignConstraintModel Constraint { get; }
    }
}
