using System.Collections.Generic;

namespace RT_Workspace
{
    /// <summary>
    /// Host class SCIObjectQuery: a query for design objects of one kind that meet all of its
    /// conditions (a parameter, how it is evaluated, the value), handed to the design document.
    /// </summary>
    public class SCIObjectQuery
    {
        private readonly List<(int Parameter, int Evaluation, object Value)> conditions = new List<(int, int, object)>();

        private SCIObjectQuery(SCIObjectKind kind)
        {
            Kind = kind;
        }

        public SCIObjectKind Kind { get; }

        public IReadOnlyList<(int Parameter, int Evaluation, object Value)> Conditions => conditions;

        public static SCIObjectQuery Create(SCIObjectKind kind) => new SCIObjectQuery(kind);

        /// <summary>Adds a condition and returns the query, so conditions chain.</summary>
        public SCIObjectQuery AddQueryWhereVariant(int parameter, int evaluation, object value)
        {
            conditions.Add((parameter, evaluation, value));
            return this;
        }
    }
}
