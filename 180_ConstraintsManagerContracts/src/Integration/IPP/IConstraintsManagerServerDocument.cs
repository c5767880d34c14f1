/*
 * Server document view: selected entities as an array, plus a fast cross-select busy flag.
 */
namespace ConstraintsManager.Contracts.Integration.IPP;

public interface IConstraintsManagerServerDocument
{
    IConstraintsManagerEntity[] GetSelectedEntities();
    bool IsProcessingFastCrossSelect { get; }
}
