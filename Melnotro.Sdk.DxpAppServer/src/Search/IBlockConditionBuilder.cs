namespace Melnotro.Sdk.DxpAppServer.Search
{
    /// <summary>
    /// Conditions grouped into one condition of the builder that opened the block; End goes back
    /// to that builder.
    /// </summary>
    public interface IBlockConditionBuilder<TParent>
    {
        IConditionMatcher<IBlockConditionBuilder<TParent>> Must { get; }

        IConditionMatcher<IBlockConditionBuilder<TParent>> Should { get; }

        IConditionMatcher<IBlockConditionBuilder<TParent>> MustNot { get; }

        TParent End { get; }
    }
}
