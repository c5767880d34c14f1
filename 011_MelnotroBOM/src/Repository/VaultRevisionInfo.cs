namespace Melnotro.BOM.Repository
{
    /// <summary>
    /// Contains additional information related to Vault and component item revision the information is requested for.
    /// It is used as intermediate container for the parameters collection to accumulate Vault related parameters for caching purpose.
    /// </summary>
    public sealed class VaultRevisionInfo : IVaultRevisionInfo
    {
        /// <inheritdoc />
        public string VaultName { get; set; }

        /// <inheritdoc />
        public string ItemGuid { get; set; }

        /// <inheritdoc />
        public string ItemHrid { get; set; }

        /// <inheritdoc />
        public string RevisionId { get; set; }

        /// <inheritdoc />
        public string RevisionHrid { get; set; }

        /// <inheritdoc />
        public string RevisionDescription { get; set; }

        /// <inheritdoc />
        public string RevisionComment { get; set; }

        /// <inheritdoc />
        public string RevisionNote { get; set; }

        /// <inheritdoc />
        public bool IsRevisionUpToDate { get; set; }

        /// <inheritdoc />
        public string FolderGuid { get; set; }

        /// <inheritdoc />
        public string Folder { get; set; }

        /// <inheritdoc />
        public string ComponentType { get; set; }

        /// <inheritdoc />
        public string LifeCycleStateGuid { get; set; }

        /// <inheritdoc />
        public string LifeCycleStateHrid { get; set; }

        /// <inheritdoc />
        public string LifeCycleStateColor { get; set; }

        /// <inheritdoc />
        public bool IsInitialLifeCycleState { get; set; }

        /// <inheritdoc />
        public bool IsApplicableLifeCycleState { get; set; }

        /// <summary>
        /// This item is active (meaning, valid), unless explicitly toggled.
        /// </summary>
        public bool IsActive { get; set; } = true;

        /// <inheritdoc />
        public IParameterList ItemParameters { get; set; }

        /// <inheritdoc />
        public IParameterList RevisionParameters { get; set; }
    }
}
