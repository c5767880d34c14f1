/*
 * Pairs a title and an extended flag with a getter that reads a value from rule data and a
 * comparer that tests two rule data records, all fixed at construction.
 */
using Melnotro.ConstraintsManager.Abstractions;
using System;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{   public class CompatibleProperty
    {
        public CompatibleProperty(string title, Func<IRuleData, object> getValue, 
            Func<IRuleData, IRuleData, bool> compareFunc, bool extended)
        {
            Title = title;
            GetValueFunc = getValue;
            CompareFunc = compareFunc;
            IsExtended = extended;
        }

        public string Title { get; }

        public bool IsExtended { get; }

        public Func<IRuleData, object> GetValueFunc { get; }

        public Func<IRuleData, IRuleData, bool> CompareFunc { get; }
    }
}
