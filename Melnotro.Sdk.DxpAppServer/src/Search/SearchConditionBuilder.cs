/*
 * Builds a tree of SearchConditionBlock rules fluently. The root's Must, Should and MustNot each
 * return a new Matcher bound to a block and that occurrence. Each Match call appends one Rule
 * tagged with the occurrence and returns the builder the matcher came from, so chaining can
 * continue. MatchBlock appends a rule that holds a fresh inner block and returns a BlockBuilder
 * for it. That builder's own Must, Should and MustNot add to the inner block, and its End returns
 * to the enclosing builder. Done hands the root block to a processor, which turns it into the
 * result.
 */
using System;

namespace Melnotro.Sdk.DxpAppServer.Search
{
    /// <summary>
    /// Collects the conditions of a search fluently, e.g.
    /// new SearchConditionBuilder().Must.MatchStrict("ContentType", "Component").Must.MatchBlock()
    /// .Should.MatchWildcard("Text", "10k").End.Done(processor). Builders are changed in place, so a
    /// block opened earlier still takes conditions added to it later.
    /// </summary>
    public class SearchConditionBuilder : IRootConditionBuilder
    {
        /// <summary>
        /// The root block every root matcher writes into; Done passes this same instance, so rules
        /// added after one Done also show up in a later Done.
        /// </summary>
        private readonly SearchConditionBlock conditions = new SearchConditionBlock();

        /// <summary>
        /// A new Matcher on every access; it holds only the builder, the block and the occurrence,
        /// so repeated accesses behave the same.
        /// </summary>
        public IConditionMatcher<IRootConditionBuilder> Must => new Matcher<IRootConditionBuilder>(this, conditions, SearchConditionBlock.Occurrence.Must);

        public IConditionMatcher<IRootConditionBuilder> Should => new Matcher<IRootConditionBuilder>(this, conditions, SearchConditionBlock.Occurrence.Should);

        public IConditionMatcher<IRootConditionBuilder> MustNot => new Matcher<IRootConditionBuilder>(this, conditions, SearchConditionBlock.Occurrence.MustNot);

        /// <summary>
        /// Can be called more than once, and each call processes all rules collected so far.
        /// </summary>
        public T Done<T>(IRuleProcessor<T> processor) => processor.Process(conditions);

        private sealed class Matcher<TBuilder> : IConditionMatcher<TBuilder>
        {
            private readonly TBuilder builder;
            private readonly SearchConditionBlock block;
            private readonly SearchConditionBlock.Occurrence occur;

            public Matcher(TBuilder builder, SearchConditionBlock block, SearchConditionBlock.Occurrence occur)
            {
                this.builder = builder;
                this.block = block;
                this.occur = occur;
            }

            /// <summary>
            /// IsStrict is set to true only here; MatchWildcard and MatchRange leave it unset.
            /// </summary>
            public TBuilder MatchStrict(string field, string value) =>
                Add(new SearchConditionBlock.Rule { Field = field, Value = value, IsStrict = true });

            public TBuilder MatchWildcard(string field, string value) =>
                Add(new SearchConditionBlock.Rule { Field = field, Value = value });

            /// <summary>
            /// Min and Max are stored as given, with no order between them enforced here.
            /// </summary>
            public TBuilder MatchRange(string field, double min, double max) =>
                Add(new SearchConditionBlock.Rule { Field = field, Min = min, Max = max });

            /// <summary>
            /// The rule holding the inner block is added before anything goes into it, so it keeps
            /// its place in the outer block even if the inner block stays empty.
            /// </summary>
            public IBlockConditionBuilder<TBuilder> MatchBlock()
            {
                var inner = new SearchConditionBlock();
                Add(new SearchConditionBlock.Rule { Block = inner });
                // The owning builder, not this matcher, becomes the parent, so End on
                // root.Must.MatchBlock() leads back to the root.
                return new BlockBuilder<TBuilder>(builder, inner);
            }

            private TBuilder Add(SearchConditionBlock.Rule rule)
            {
                // Occur is overwritten here, so the rule creators above never set it.
                rule.Occur = occur;
                block.Rules.Add(rule);
                // Returns the owning builder rather than the matcher, so each further condition
                // starts by choosing its occurrence again.
                return builder;
            }
        }

        private sealed class BlockBuilder<TParent> : IBlockConditionBuilder<TParent>
        {
            private readonly SearchConditionBlock block;

            public BlockBuilder(TParent parent, SearchConditionBlock block)
            {
                // End is fixed at construction: it is the builder the block was opened from,
                // either the root or an enclosing block builder.
                End = parent;
                this.block = block;
            }

            /// <summary>
            /// Passes this as the builder, so matches inside the block return to this block
            /// builder, and chaining stays inside the block until End.
            /// </summary>
            public IConditionMatcher<IBlockConditionBuilder<TParent>> Must => new Matcher<IBlockConditionBuilder<TParent>>(this, block, SearchConditionBlock.Occurrence.Must);

            public IConditionMatcher<IBlockConditionBuilder<TParent>> Should => new Matcher<IBlockConditionBuilder<TParent>>(this, block, SearchConditionBlock.Occurrence.Should);

            public IConditionMatcher<IBlockConditionBuilder<TParent>> MustNot => new Matcher<IBlockConditionBuilder<TParent>>(this, block, SearchConditionBlock.Occurrence.MustNot);

            public TParent End { get; }
        }
    }
}
