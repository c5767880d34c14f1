/*
 * A component as a member of a group: its designators, path, library name and underlying
 * IComponent, plus the variant value that the group's options assign to it.
 */
using System.Collections.Generic;

namespace Melnotro.VariantManager.Contracts.DataModel.Objects
{
    public interface IGroupComponent : IDataModel
    {
        string Identity { get; }

        string Designator { get; }

        string LogicalDesignator { get; }

        string PhysicalPath { get; }

        IComponent Component { get; }

        bool IsMissing { get; }

        string SourceLibraryName { get; }

        IReadOnlyDictionary<IOption, IVariantValue> OptionToVariantPartMapping { get; }
    }
}
