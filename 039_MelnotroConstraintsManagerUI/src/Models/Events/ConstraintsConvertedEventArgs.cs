/*
 * Event data carrying converted constraints. The sequence reference is stored as passed, so a
 * deferred query runs again on each enumeration.
 */
using System;
using System.Collections.Generic;

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class ConstraintsConvertedEventArgs : System.EventArgs
    {
        public ConstraintsConvertedEventArgs(IEnumerable<IConstraintData> convertedConstraints)
        {
            ConvertedConstraints = convertedConstraints;
        }

        public IEnumerable<IConstraintData> ConvertedConstraints { get; }

    }
}
