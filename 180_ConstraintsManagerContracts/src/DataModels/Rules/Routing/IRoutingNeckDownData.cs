/*
 * Routing neck-down rule data, copyable as IRuleData, that exposes its per-layer entries as a
 * read-only map keyed by uint.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.Undo;

namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

public interface IRoutingNeckDownData : IRuleData, ICopyable<IRuleData>
{
    IReadOnlyDictionary<uint, IRoutingNeckDownByLayerData> LayersDataMap { get; }
}
