/*
 * A board component built as a group that owns a designator text, a comment text and a parameter
 * list, all created with the object and never replaced. The constructor points each text's
 * ParentObject back at the component, and the Get methods hand out those same instances to COM
 * callers.
 */
using System.Runtime.InteropServices;
using Melnotro.Implementation.PcbObjectModel.Lists;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Primitives
{
    /// <summary>
    /// A component of the board: its primitives, designator and comment texts (placed relative to
    /// it) and its parameters.
    /// </summary>
    internal class CMP_Component : CMP_Group, ICMP_Component
    {
        public CMP_Component()
        {
            // Property initializers run before the constructor body, so both texts already exist
            // when their ParentObject is set here.
            Designator.ParentObject = this;
            Comment.ParentObject = this;
        }

        public override string ObjectKind { get; } = "Component";

        public CMP_Text Designator { get; } = new CMP_Text();

        public CMP_Text Comment { get; } = new CMP_Text();

        public CMP_ParameterList Parameters { get; } = new CMP_ParameterList();

        /// <summary>
        /// Null, because a component has no shape of its own; the pour and stack primitives return
        /// their own geometry instead.
        /// </summary>
        protected override ICMP_Geometry ShapeGeometry => null;

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_Text GetDesignator() => Designator;

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_Text GetComment() => Comment;

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ParameterList GetParameters() => Parameters;
    }
}
