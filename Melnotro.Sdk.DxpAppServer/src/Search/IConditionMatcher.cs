namespace Melnotro.Sdk.DxpAppServer.Search
{
    /// <summary>
    /// Adds one condition, with the occurrence chosen before (Must, Should, MustNot), to a builder
    /// and returns that builder; MatchBlock opens a group of conditions as that one condition.
    /// </summary>
    public interface IConditionMatcher<TBuilder>
    {
        /// <summary>The field holds exactly the value.</summary>
        TBuilder MatchStrict(string field, string value);

        /// <summary>The field matches the pattern ('*', '?', or a word or "phrase" it contains).</summary>
        TBuilder MatchWildcard(string field, string value);

        /// <summary>The field holds a number from min to max.</summary>
        TBuilder MatchRange(string field, double min, double max);

        IBlockConditionBuilder<TBuilder> MatchBlock();
    }
}
