/*
 * Resolves the DocumentBaseAdapter that owns a given SignalInfo signal.
 */
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters;

public interface ISignalOwnerDocumentProvider
{
    DocumentBaseAdapter GetOwnerDocument(SignalInfo signal);
}
