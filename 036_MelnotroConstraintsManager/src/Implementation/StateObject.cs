/*
 * Reports whether a value differs from its starting value, comparing with object.Equals; the
 * starting value is either captured once or read again from a delegate on each check.
 */
namespace Melnotro.ConstraintsManager.Implementation
{
    using System;

    public class StateObject<T> : StateObject
    {
        private readonly T initValue;
        private readonly Func<T> getInitValue;
        private readonly Func<T> getCurrentValue;
        private readonly bool hasInitValue;

        public StateObject(T initValue, Func<T> getCurrentValue)
        {
            this.initValue = initValue;
            this.getCurrentValue = getCurrentValue;
            this.hasInitValue = true;
        }

        public StateObject(Func<T> getInitValue, Func<T> getCurrentValue)
        {
            this.getInitValue = getInitValue;
            this.getCurrentValue = getCurrentValue;
            this.hasInitValue = false;
        }

        /// <summary>
        /// This is evaluated on every read; in the delegate form the baseline itself moves if
        /// getInitValue later returns a different value.
        /// </summary>
        public override bool IsChanged => this.hasInitValue
            ? !Equals(this.initValue, this.getCurrentValue())
            : !Equals(this.getInitValue(), this.getCurrentValue());
    }

    public abstract class StateObject
    {
        public abstract bool IsChanged { get; }
    }
}
