using System.Diagnostics.CodeAnalysis;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design
{
    /// <summary>
    /// Base class for various schematic objects
    /// - Sheet, Connection, Link, Part, Ended, SheetEntry etc
    /// </summary>
    public class BaseObject
        : SchematicDataObject
    {
        public BaseObject(Layer2Id id)
            : base(id)
        {
        }

        public BaseObject(BaseObject baseObject)
            : base(baseObject)
        {
        }

        /// <summary>
        /// Only schematic visitors receive the object. Any other visitor is ignored without error.
        /// </summary>
        public override void Accept(IObjectVisitor visitor)
        {
            if (visitor is ISchObjectVisitor schVisitor)
            {
                schVisitor.Visit(this);
            }
        }
    }
}
