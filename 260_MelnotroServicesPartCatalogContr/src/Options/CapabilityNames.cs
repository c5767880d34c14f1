namespace Melnotro.Services.PartCatalog.Contracts.Options
{
    /// <summary>
    /// Names of product capabilities that GetCapabilitiesAsync may return. Each value equals the
    /// field name, so comparisons are by exact string.
    /// </summary>
    public static class CapabilityNames
    {
        /// <summary>
        /// <para>Indicates whether the product has access to operations such as GetPartExtraParameters and other operations to get additional details about the parts in the catalog.</para>
        /// </summary>
        public const string PartExtraParameters = "PartExtraParameters";

        /// <summary>
        /// <para>Indicates whether the product has access to operations such as PostPartChoices and other operations to manage part choice records in the catalog.</para>
        /// </summary>
        public const string PartChoices = "PartChoices";

        /// <summary>
        /// <para>Indicates whether the product has access to operations such as PostPartSourceCustomPricesProvider and other operations to manage product level custom pricing providers.</para>
        /// </summary>
        public const string PartCustomPricing = "PartCustomPricing";

        /// <summary>
        /// <para>Indicates whether the product has access to operations such as PostRunPartHealthChecks and other operations to manage product level part health checks.</para>
        /// </summary>
        public const string PartHealthChecks = "PartHealthChecks";

        /// <summary>
        /// <para>Indicates whether the product has access to the CanChangePartChoices operation that validates a set of components to determine if the item revisions with a workflow state where the user can modify the part choices.</para>
        /// </summary>
        public const string CanChangePartChoicesPost = "CanChangePartChoicesPost";

        /// <summary>
        /// <para>Indicates whether the product has access to the PartBatchSearch operation that searches for parts by Octopart or Supplier IDs.</para>
        /// </summary>
        public const string PartBatchSearchById = "PartBatchSearchById";

        /// <summary>
        /// <para>Indicates whether the product has access to the GetOctopartIdsByAlnevioIds operation that retrieves Octopart IDs for the given set of Alnevio IDs.</para>
        /// </summary>
        public const string OctopartIdsByAlnevioIds = "OctopartIdsByAlnevioIds";

        /// <summary>
        /// <para>Indicates whether the product has access to the PostPartSource operation to upsert an ODBC part source.</para>
        /// </summary>
        public const string CustomPartSync = "CustomPartSync";

        /// <summary>
        /// Used like the other capability names; the value must stay identical to the name the
        /// service returns.
        /// </summary>
        public const string MergeCustomOffersSupport = "MergeCustomOffersSupport";
    }
}
