using System.Collections.Generic;

namespace Melnotro.VariantManager.Contracts.DataModel.Objects
{
    /// <summary>
    /// A named assembly variant, with output flags and its own parameters.
    /// </summary>
    public interface IVariant : ISavedDataModel, IRenamedDataModel
    {
        string Identity { get; }

        /// <summary>
        /// Treated as skippable when looking for component variations.
        /// </summary>
        bool IsIgnorable { get; }

        bool OverwriteSchematicSymbol { get; }

        bool OverwritePcbFootprint { get; }

        bool AllowForFabricationOutputs { get; }

        bool AllowForPasteMask { get; }

        IReadOnlyCollection<IParameter> Parameters { get; }

        void UpdateOriginalName();

        /// <summary>
        /// Recomputes the identity; the document's FixVariantIdentities does this for a variant
        /// whose identity another variant shares.
        /// </summary>
        void UpdateIdentity();

        /// <summary>
        /// Returns a copy under the new name; the copy is not added to any document.
        /// </summary>
        IVariant Clone(string name);
    }
}
