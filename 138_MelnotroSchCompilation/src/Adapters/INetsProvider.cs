/*
 * Looks up a NetAdapter by Layer3Id, given the signal it relates to.
 */
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters;

public interface INetsProvider
{
    NetAdapter GetNetAdapter(Layer3Id netAdapterId, SignalInfo relatedSignal);
}
