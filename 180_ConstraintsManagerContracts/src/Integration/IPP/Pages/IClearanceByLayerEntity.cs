/*
 * One per-layer clearance entry, giving its layer name and value as strings.
 */
namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface IClearanceByLayerEntity
{
    string GetLayerName();
    string GetValue();
}
