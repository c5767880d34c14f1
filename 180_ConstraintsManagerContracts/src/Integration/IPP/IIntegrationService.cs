/*
 * Integration service: sends typed notifications about an entity, wraps a source object in an
 * entity adapter for a given ObjectType, and returns the current selection.
 */
namespace ConstraintsManager.Contracts.Integration.IPP;

public interface IIntegrationService
{
    void Notify(object sender, NotificationType notificationType, IConstraintsManagerEntity adapter);
    IConstraintsManagerEntity ConstructEntityAdapter(ObjectType objectType, object source);
    IConstraintsManagerEntity[] GetSelectedEntities();
}
