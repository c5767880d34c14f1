/*
 * Abstract base that stores a Layer2Id, either given directly or copied from another instance, and
 * returns its string form from GetUniqueId.
 */
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Layer2Base.Design
{
    public abstract class IdentifiableObject
    {
        public Layer2Id Id { get; }
        protected IdentifiableObject(Layer2Id id)
        {
            Id = id;
        }


        protected IdentifiableObject(IdentifiableObject identifiableObject)
        {
            Id = identifiableObject.Id;
        }

        public string GetUniqueId()
        {
            return Id.ToString();
        }
    }
}
