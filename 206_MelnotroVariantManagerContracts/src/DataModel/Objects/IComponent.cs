/*
 * Read-only view of a placed design component: its identity and paths, designators, description,
 * library, vault and revision references, footprint, and parameters. GetParameterByName returns a
 * single parameter for a given name. IVariantValue extends this interface, so the part a variant
 * uses answers the same queries as the placed component.
 */
using System.Collections.Generic;
using Melnotro.VariantManager.Contracts.DataModel.Enums;

namespace Melnotro.VariantManager.Contracts.DataModel.Objects
{
    public interface IComponent
    {
        string Identity { get; }

        string UniqueIdPath { get; }

        string PhysicalPath { get; }

        string Name { get; }

        string Designator { get; }


        string LogicalDesignator { get; }


        string Description { get; }

        string DesignItemId { get; }

        string VaultGuid { get; }

        string ItemGuid { get; }

        string RevisionGuid { get; }

        string SymbolReference { get; }

        string SourceLibraryName { get; }

        string FootprintName { get; }

        string LibraryIdentifier { get; }

        /// <summary>
        /// Tells how LibraryIdentifier is to be read; the enum gives some values two names, so Any
        /// equals Unknown and Unmanaged, and VaultName equals Managed.
        /// </summary>
        LibraryIdentifierKind LibraryIdentifierKind { get; }

        string DatabaseTableName { get; }

        bool UseDBTableName { get; }

        bool UseLibraryName { get; }

        bool IsManaged { get; }

        string SourceDocumentName { get; }

        bool IsSameFootprint { get; }

        IReadOnlyCollection<IParameter> Parameters { get; }

        IParameter GetParameterByName(string parameterName);
    }
}
