/*
 * MBA object whose ObjectKind is fixed to BodyPart; it carries identity strings, a transform, a
 * constraints flag, a title, an attached instance and 3D body model data.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using LinearAlgebra.Matricies;

namespace Melnotro.Designer.Mechatronic.Core.Mba
{
    public class MbaPartBody : IMbaPartBody
    {
        public MbaObjectKind ObjectKind => MbaObjectKind.BodyPart;
        public string Designator { get; set; }
        public string Name { get; set; }
        public string UID { get; set; }
        public string PlatformID { get; set; }
        public DoubleMatrix Transform { get; set; }
        public bool HasConstraints { get; set; }
        public string Title { get; set; }
        public Board3dBodyModelData ModelData { get; set; }
        public object Instance { get; set; }

        /// <summary>
        /// Creates ModelData up front so it is non-null on a new instance; Transform is not set
        /// here.
        /// </summary>
        public MbaPartBody()
        {
            ModelData = new Board3dBodyModelData();
        }
    }
}
