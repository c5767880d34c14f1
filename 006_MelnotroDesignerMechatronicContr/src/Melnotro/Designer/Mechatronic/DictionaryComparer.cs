/*
 * An equality comparer that treats two dictionaries as equal when they hold the same keys and the
 * values match under the chosen value comparer, whatever the insertion order. ContainsAndEqual is
 * a one-sided form that checks whether one dictionary holds all of another's entries.
 */
using System.Linq;
using System.Collections.Generic;

namespace Melnotro.Designer.Mechatronic
{
    public class DictionaryComparer<TKey, TValue>
        : IEqualityComparer<Dictionary<TKey, TValue>>
    {
        private readonly IEqualityComparer<TValue> valueComparer;

        /// <summary>
        /// A null argument selects the default equality for TValue.
        /// </summary>
        public DictionaryComparer(IEqualityComparer<TValue> valueComparer = null)
        {
            this.valueComparer = valueComparer ?? EqualityComparer<TValue>.Default;
        }

        /// <summary>
        /// Keys are compared with Except, which uses TKey's default equality rather than either
        /// dictionary's own comparer; a null argument throws.
        /// </summary>
        public bool Equals(Dictionary<TKey, TValue> x, Dictionary<TKey, TValue> y)
        {
            if (x.Count != y.Count) return false;

            //Check keys are the same
            if (x.Keys.Except(y.Keys).Any()) return false;
            if (y.Keys.Except(x.Keys).Any()) return false;

            //Check values match (based on the key used to access each value)
            foreach (var pair in x)
            {
                // This lookup cannot miss, because the key sets have already been shown to be
                // equal.
                if (!valueComparer.Equals(pair.Value, y[pair.Key])) return false;
            }
            return true;
        }

        /// <summary>
        /// True when every entry of y is in x with an equal value. Example: x {a:1, b:2} contains y
        /// {a:1} but not y {a:2}.
        /// </summary>
        public bool ContainsAndEqual(Dictionary<TKey, TValue> x, Dictionary<TKey, TValue> y)
        {
            if (x.Count < y.Count) return false;

            //Check keys are the same
            if (y.Keys.Except(x.Keys).Any()) return false;

            //Check values match (based on the key used to access each value)
            foreach (var pair in y)
            {
                if (!valueComparer.Equals(pair.Value, x[pair.Key])) return false;
            }
            return true;
        }

        public int GetHashCode(Dictionary<TKey, TValue> obj)
        {
            var result = 0;
            foreach (var pair in obj)
            {
                var thisKeyHashCode = (pair.Key == null) ? 0 : pair.Key.GetHashCode();
                var thisValueHashCode = (pair.Value == null) ? 0 : valueComparer.GetHashCode(pair.Value);
                // The sum does not depend on order, so equal dictionaries hash alike; keys use
                // their own GetHashCode, and the arithmetic wraps on overflow.
                result += (thisKeyHashCode * 31) + thisValueHashCode;
            }
            return result;
        }
    }
}
