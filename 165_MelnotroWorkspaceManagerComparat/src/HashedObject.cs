/*
 * Snapshots an IHashedObject's total hash, kind, identifier, description and bounding rectangle.
 * It also wraps each of its contained objects through WrapperFactory.Instance into a list tied to
 * the owner document.
 */
using DXP;
using rt_basic;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.Comparators
{
    class HashedObject : DMObject
    {
        public int Hash_Total { get; }
        public int Kind { get; }
        public string Identifier { get; }
        public string Description { get; }
        public TRect BoundingRectangle { get; }
        public DMObjectList ContainedObjects { get; }

        public HashedObject(IHashedObject hashedObject) : base(hashedObject)
        {
            Hash_Total = hashedObject.Hash_Total();
            Kind = hashedObject.Kind();
            Identifier = hashedObject.Identifier().Unnull();
            Description = hashedObject.Description().Unnull();
            BoundingRectangle = hashedObject.DM_BoundingRectangle();

            // Contained objects are read by index from 0 to ContainedObjectCount()-1, so the list
            // keeps the source order. A count of zero leaves the list empty.
            ContainedObjects = new DMObjectList( OwnerDocument );
            int containedObjectCount = hashedObject.ContainedObjectCount();
            for (int i = 0; i < containedObjectCount; i++)
            {
                DMObject containedObject = WrapperFactory.Instance.GetOrCreateWrapper( hashedObject.ContainedObjects(i));
                ContainedObjects.Add( containedObject );
            }
        }
    }
}
