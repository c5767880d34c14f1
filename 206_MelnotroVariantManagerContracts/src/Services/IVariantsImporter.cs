using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.Loading;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Repositories;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melnotro.VariantManager.Contracts.Services;

/// <summary>
/// Brings variant data in from another project file; the project and library arrive as untyped
/// objects and are passed through as given.
/// </summary>
public interface IVariantsImporter
{
    /// <summary>
    /// Synchronization of physical and logical states of variants from another project file with current document 
    /// Importance! In case of physical sync leave repository in saved state as otherwise dependencies sync will not 
    /// be applied
    /// </summary>
	IGroupSelectedOptionMap ImportFromProject(IVariantManagerDocument document, object project, object library, bool usePhysical = false);

        /// <summary>
        /// Synchronize physical data currently stored in repository 
        /// </summary>
	Task SynchronizeData(IVariantManagerDocument document, IVariantManagerRepository repository, object project, object library);
	/// <summary>
	/// Reports whether the import changed the data model, so callers can decide whether the
	/// document needs refreshing or saving.
	/// </summary>
	public bool WasDataModifiedOnImport { get; }

        /// <summary>
        /// Synchronize variant states currently in project file 
        /// </summary>
	IReadOnlyDictionary<string, List<IVariant>> SynchronizeVariantsState(IVariantManagerDocument document, object project);

	/// <summary>
	/// Compares variant states in the project against the document without importing anything.
	/// </summary>
	bool IsVariantsStatesChanged(object project, IVariantManagerDocument document);
}
