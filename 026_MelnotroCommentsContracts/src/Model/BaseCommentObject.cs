/*
 * Clone builds an instance of the runtime type through Activator and fills it via the virtual
 * CopyFrom chain, which returns false for a self-copy.
 */
using System;

namespace Melnotro.Comments.Contracts.Model
{
    public abstract class BaseCommentObject
    {
        public virtual bool CopyFrom(BaseCommentObject source)
        {
            return !ReferenceEquals(this, source);
        }

        public virtual BaseCommentObject Clone()
        {
            var clone = (BaseCommentObject)Activator.CreateInstance(GetType());
            clone.CopyFrom(this);
            return clone;
        }
    }
}
