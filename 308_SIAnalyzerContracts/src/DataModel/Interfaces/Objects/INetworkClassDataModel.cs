using System.Collections.Generic;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// A net class of the document with its nets and assigned specifications.
/// </summary>
public interface INetworkClassDataModel : ITreeElement
{
    string Name { get; }

    bool IsPredefined { get; }

    bool IsDiffPairClass { get; }

    bool IsSelected { get; }

    IReadOnlyList<INetConstraintsWrapperDataModel> NetConstraintsWrappers { get; }

    IReadOnlyList<ISimSpecificationDataModel> AssignedSpecifications { get; }

    IEnumerable<string> AssignedSpecificationNames { get; }

    bool HasMembers();
}
