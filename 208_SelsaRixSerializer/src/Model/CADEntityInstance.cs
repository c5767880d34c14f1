/*
 * Pairs a CAD entity with its quantity, one unless given; the entity is fixed at construction
 * while the quantity can change.
 */
namespace SelsaRix.Serializer.Model
{
    public class CADEntityInstance
    {
        public ICADEntity Entity { get; private set; }
        public float Quantity { get; set; }

        public CADEntityInstance(ICADEntity entity, float qty = 1)
        {
            Entity = entity;
            Quantity = qty;
        }
    }
}
