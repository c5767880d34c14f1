/*
 * Models for a function's key component and for the project component that implements it.
 * KeyComponent keeps its FunctionalBlock as Parent and exposes the implementation's text as
 * ImplementedBy. A null Implementation leaves that text null and marks the parent block as not
 * mapped.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.Views.Common.Utils;
using EDP;
using SCHInterfaces;

namespace Melnotro.SCH.ServerViews.Models
{
    public class KeyComponent : ModelBase
    {
        public KeyComponent(
            FunctionalBlock parent,
            string schHandle,
            string text,
            Func<IReadOnlyList<string>, bool> getIsInContext,
            IEnumerable<string> implementingDocuments,
            KeyComponentImplementation implementation)
            : base(parent, schHandle, text, getIsInContext, implementingDocuments)
        {
            Implementation = implementation;
        }

        /// <summary>
        /// Null when no component of the current project implements this key component for its
        /// document.
        /// </summary>
        public KeyComponentImplementation Implementation;

        public string ImplementedBy => Implementation?.Text;

        public override string Info => IsInContext
            ? null
            : Properties.Resources.NotApplicableText;
    }

    public class KeyComponentImplementation : ModelBase
    {
        /// <summary>
        /// Always created without a parent; the collector passes the reference designator as its
        /// text.
        /// </summary>
        public KeyComponentImplementation(
            string schHandle,
            string text,
            Func<IReadOnlyList<string>, bool> getIsInContext,
            IEnumerable<string> implementingDocuments)
            : base(null, schHandle, text, getIsInContext, implementingDocuments)
        { }
    }
}
