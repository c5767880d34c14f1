/*
 * Adapts typed key functions into untyped GetMatchKeyDelegate entries, in constructor order, which
 * ObjectListsMatcher uses as matching priority.
 */
using System.Collections.Generic;


namespace TeldeZa.Contracts.Matching
{
    public class MatchingMethodsProvider<T> : IMatchingMethodsProvider
    {
        public delegate string MatchingMethod(T obj);

        public MatchingMethodsProvider(params MatchingMethod[] methods)
        {
            foreach (var method in methods)
            {
                // The cast throws InvalidCastException if an object not of type T is passed.
                this.methods.Add(obj => method((T)obj));
            }
        }

        private readonly List<GetMatchKeyDelegate> methods = new List<GetMatchKeyDelegate>();
        public IEnumerable<GetMatchKeyDelegate> Methods => methods;
    }
}
