/*
 * Shared base for the harness-source adapters. It stores the owner document and derives the long
 * descriptor and designator from the virtual DM_Designator, which returns an empty string unless a
 * subclass overrides it. Location is always Point.Empty. Unique ids and comparison are not
 * supported.
 */
using System;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using RT_SystemDesign.ECO;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters.HarnessSource
{
    public abstract class HarnessSourceBaseAdapter : DMObjectAdapter, IDM_SystemDesignObject
    {
        public IDocument OwnerDocument { get; }
        
        protected HarnessSourceBaseAdapter(Guid id, Layer2Id layer2Id, IDocument ownerDocument) : base(id, layer2Id)
        {
            OwnerDocument = ownerDocument;
        }
        
        public string DM_UniqueId()
        {
            // Throws NotSupportedException for every subclass, since none shown overrides it.
            throw new NotSupportedException();
        }

        public virtual string DM_Designator()
        {
            return string.Empty;
        }

        protected override int Compare(DMObjectAdapter obj)
        {
            // Any attempt to order these adapters through the base comparison throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        public override IDocument DM_OwnerDocument()
        {
            return OwnerDocument;
        }

        public override string DM_LongDescriptorString()
        {
            // Both the long descriptor and GetDesignator route through DM_Designator, so
            // overriding that one method changes all three.
            return DM_Designator();
        }

        protected override string GetDesignator()
        {
            return DM_Designator();
        }
        
        protected override Point GetLocation()
        {
            return Point.Empty;
        }
    }
}
