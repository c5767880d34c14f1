/*
 * Wraps an IPinPair with its name and wrapped primitives, and offers a lookup of a primitive by
 * the id of its upper-cased long descriptor. SearchIDs_Initialize must be called before
 * FindPrimitiveBySearchId, which reads the dictionary that SearchIDs_Initialize builds.
 */
using System.Collections.Generic;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class PinPair : DMObject
    {
        Dictionary<int, DMObject> primitivesSearchList;
        int? nameUpperValueId;
        public string Name { get; }
        /// <summary>
        /// Computed from the upper-cased name on first read and then cached.
        /// </summary>
        public int Name_Upper_ValueId
        {
            get
            {
                if (!nameUpperValueId.HasValue)
                    nameUpperValueId = WrapperFactory.Instance.GetStringId( Name.ToUpper() );

                return nameUpperValueId.Value;
            }
        }
        public DMObjectList Primitives { get; }

        public PinPair(IPinPair pinPair) : base(pinPair)
        {
            Name = pinPair.DM_Name().Unnull();
            Primitives = new DMObjectList( OwnerDocument );
            int primitiveCount = pinPair.DM_PrimitivesCount();
            for (int i = 0; i < primitiveCount; i++)
            {
                DMObject primitive = WrapperFactory.Instance.GetOrCreateWrapper( pinPair.DM_Primitive(i));
                Primitives.Add( primitive );
            }
        }

        /// <summary>
        /// Builds the dictionary once, and later calls return at once. When two primitives share a
        /// descriptor id, the first one in Primitives order wins and the others cannot be found.
        /// </summary>
        public void SearchIDs_Initialize()
        {
            if (primitivesSearchList != null)
                return;

            primitivesSearchList = new Dictionary<int, DMObject>();
            int primitiveCount = Primitives.Count;
            for (int i = 0; i < primitiveCount; i++)
            {
                DMObject primitive = Primitives[i];
                int longDescriptorString_Upper_ValueId = primitive.LongDescriptorString_Upper_ValueId;
                if (!primitivesSearchList.ContainsKey(longDescriptorString_Upper_ValueId))
                    primitivesSearchList.Add(longDescriptorString_Upper_ValueId, primitive );
            }
        }

        /// <summary>
        /// A descriptor id of 0 finds nothing. Otherwise the method returns the primitive in this
        /// pair with the same id, or null if there is none.
        /// </summary>
        public DMObject FindPrimitiveBySearchId( DMObject checkPrimitive )
        {
            int longDescriptorString_Upper_ValueId = checkPrimitive.LongDescriptorString_Upper_ValueId;
            if (longDescriptorString_Upper_ValueId == 0)
                return null;

            DMObject primitive;
            if (primitivesSearchList.TryGetValue(longDescriptorString_Upper_ValueId, out primitive))
                return primitive;

            return null;
        }
    }
}
