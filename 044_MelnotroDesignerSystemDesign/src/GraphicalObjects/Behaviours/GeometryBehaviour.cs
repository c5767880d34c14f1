/*
 * Holds one value-type geometry; each read of Geometry yields a copy of the struct.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours
{
    public class GeometryBehaviour<T> 
        where T : struct
    {
        public T Geometry { get; set; }
    }
}
