/*
 * Common shape of each Mba child: identity strings, a DoubleMatrix placement, a kind tag and the
 * wrapped instance.
 */
using LinearAlgebra.Matricies;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public interface IMbaObject
    {
        object Instance { get; }

        MbaObjectKind ObjectKind { get; }
        string Designator { get; set;}
        string Name { get; set;}
        string UID { get; set;}
        string PlatformID { get; set;}
        DoubleMatrix Transform { get; set;}
        bool HasConstraints { get; set; }
    }
}
