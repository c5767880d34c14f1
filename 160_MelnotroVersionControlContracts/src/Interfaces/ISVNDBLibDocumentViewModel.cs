/*
 * Exposes one settable flag, DocumentIsSVNDBLibRelated, for a document view model.
 */
namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface ISVNDBLibDocumentViewModel
    {
        bool DocumentIsSVNDBLibRelated { get; set; }
    }
}
