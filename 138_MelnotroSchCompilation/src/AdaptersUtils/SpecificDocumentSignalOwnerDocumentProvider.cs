/*
 * Signal owner provider that returns the single document given at construction for any signal.
 */
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.AdaptersUtils;

public class SpecificDocumentSignalOwnerDocumentProvider : ISignalOwnerDocumentProvider
{
    private readonly DocumentBaseAdapter document;

    public SpecificDocumentSignalOwnerDocumentProvider(DocumentBaseAdapter document)
    {
        this.document = document;
    }

    /// <summary>
    /// The signal is ignored; every call returns the same stored document.
    /// </summary>
    public DocumentBaseAdapter GetOwnerDocument(SignalInfo signal)
    {
        return document;
    }
}
