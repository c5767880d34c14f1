/*
 * Models for an interface signal and its implementation. Signal keeps its Interface as Parent,
 * shows the implementation's text as ImplementedBy, and reports not applicable when out of
 * context. A null Implementation marks the parent interface as not mapped, and
 * SignalImplementation is always created without a parent.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.SCH.ServerViews.Models
{
    public class Signal : ModelBase
    {
        public Signal(
            Interface parent,
            string schHandle,
            string text,
            Func<IReadOnlyList<string>, bool> getIsInContext,
            IEnumerable<string> implementingDocuments,
            SignalImplementation implementation)
            : base(parent, schHandle, text, getIsInContext, implementingDocuments)
        {
            Implementation = implementation;
        }

        public SignalImplementation Implementation { get; }

        public string ImplementedBy => Implementation?.Text;

        public override string Info => IsInContext ? null : Properties.Resources.NotApplicableText;
    }

    public class SignalImplementation : ModelBase
    {
        public SignalImplementation(
            string schHandle,
            string text,
            Func<IReadOnlyList<string>, bool> getIsInContext,
            IEnumerable<string> implementingDocuments)
            : base(null, schHandle, text, getIsInContext, implementingDocuments)
        { }
    }
}
