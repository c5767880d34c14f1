/*
 * Two single-method contracts: one rewrites a component, the other a whole schema.
 */
namespace Melnotro.BOM.Transforms
{
    using Schema;
    
    public interface IBomComponentTransform
    {
        IBomComponent TransformComponent(IBomComponent component);
    }
    
    public interface IBomSchemaTransform
    {
        IBomSchema TransformSchema(IBomSchema schema);
    }
}
