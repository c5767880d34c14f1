/*
 * Base entity contract: each entity reports its ObjectType through GetEntityType.
 */
namespace ConstraintsManager.Contracts.Integration.IPP;

public interface IConstraintsManagerEntity
{
    ObjectType GetEntityType();
}
