/*
 * Event arguments that carry one ValidationBrief, set in the constructor and read-only afterwards.
 */
using System;

namespace Melnotro.ConstraintsManager.Validation.Interfaces
{
    public class ValidationEventArgs : EventArgs
    {
        public ValidationEventArgs(ValidationBrief validationBrief)
        {
            this.ValidationBrief = validationBrief;
        }

        public ValidationBrief ValidationBrief { get; }
    }
}
