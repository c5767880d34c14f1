/*
 * MBA object whose ObjectKind is fixed to PcbPart. It carries identity strings, a transform, a
 * constraints flag, and the managed project GUID, revision GUID and document path that tie it to a
 * PCB project.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using LinearAlgebra.Matricies;

namespace Melnotro.Designer.Mechatronic.Core.Mba
{
    public class MbaPartPcb : IMbaPartPcb
    {
        public MbaObjectKind ObjectKind => MbaObjectKind.PcbPart;
        public string Designator { get; set; }
        public string Name { get; set; }
        public string UID { get; set; }
        public string PlatformID { get; set; }
        public DoubleMatrix Transform { get; set; }
        public bool HasConstraints { get; set; }
        public object Instance { get; set; }
        public string Title { get; set; }
        public string ManagedProjectGuid { get; set; }
        public string ProjectRevisionGuid { get; set; }
        public string DocumentPath { get; set; }

        /// <summary>
        /// Transform starts as the identity matrix from MathUtilities, so a new part has no
        /// rotation or offset until a caller sets one.
        /// </summary>
        public MbaPartPcb()
        {
            Transform = MathUtilities.MatrixIdentity();
        }
    }
}
