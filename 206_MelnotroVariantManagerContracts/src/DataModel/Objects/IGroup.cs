/*
 * A saveable, renameable group with an identity, description and kind that holds options and group
 * components. Options and components are grown and shrunk through their own Add and Remove calls.
 * RemoveOption returns a bool, while RemoveComponent returns nothing.
 */
using System.Collections.Generic;
using Melnotro.VariantManager.Contracts.DataModel.Enums;

namespace Melnotro.VariantManager.Contracts.DataModel.Objects
{
    public interface IGroup : ISavedDataModel, IRenamedDataModel
    {
        string Identity { get; }

        string Description { get; }

        GroupKind Kind { get; }

        IReadOnlyCollection<IOption> Options { get; }

        IReadOnlyCollection<IGroupComponent> Components { get; }

        bool IsMissing { get; }

        void AddComponent(IGroupComponent component);

        void RemoveComponent(IGroupComponent component);

        void AddOption(IOption option);

        bool RemoveOption(IOption option);

        void ClearRemovedOptions();
    }
}
