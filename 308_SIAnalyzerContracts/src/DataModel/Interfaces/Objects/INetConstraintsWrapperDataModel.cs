using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// A net (or signal) of a net class with the constraints set on it and its probes.
/// </summary>
public interface INetConstraintsWrapperDataModel : ITreeElement
{
    bool IsSelected { get; }

    IEnumerable<IProbe> Probes { get; }

    bool GetHasCustomDelayConstraint();

    double GetActualDelayConstraint();

    bool GetHasCustomCrosstalkConstraint();

    double GetActualCrosstalkConstraint();

    bool GetIsDependentOnNetIds(HashSet<string> netIds);
}
