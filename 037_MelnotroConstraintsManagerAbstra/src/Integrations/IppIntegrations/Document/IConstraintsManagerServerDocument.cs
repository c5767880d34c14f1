/*
 * Server document contract that returns the selected constraints manager entities as an array.
 */
namespace Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Document
{
    public interface IConstraintsManagerServerDocument
    {
        IConstraintsManagerEntity[] GetSelectedEntities();
    }
}
