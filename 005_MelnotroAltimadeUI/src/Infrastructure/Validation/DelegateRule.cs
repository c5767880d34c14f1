/*
 * A validation rule whose check is a supplied delegate, called with the validated object and the
 * rule's property name.
 */
using System;

namespace Melnotro.Altimade.UI.Infrastructure.Validation
{
    public sealed class DelegateRule<T> : Rule<T>
    {
        /// <summary>
        /// Takes the object and PropertyName, and its result becomes the result of Apply.
        /// </summary>
        private readonly Func<T,string,bool> rule;
        
        public DelegateRule(string propertyName, object error, Func<T,string,bool> rule) : base(propertyName, error)
        {
            this.rule = rule;
        }

        public override bool Apply(T obj)
        {
            return rule(obj, PropertyName);
        }
    }
}
