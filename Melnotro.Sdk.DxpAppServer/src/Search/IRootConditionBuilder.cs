namespace Melnotro.Sdk.DxpAppServer.Search
{
    /// <summary>
    /// The outermost conditions of a search; Done hands them to a rule processor.
    /// </summary>
    public interface IRootConditionBuilder
    {
        IConditionMatcher<IRootConditionBuilder> Must { get; }

        IConditionMatcher<IRootConditionBuilder> Should { get; }

        IConditionMatcher<IRootConditionBuilder> MustNot { get; }

        T Done<T>(IRuleProcessor<T> processor);
    }
}
