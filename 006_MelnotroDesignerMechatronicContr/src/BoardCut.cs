/*
 * Defines the common base for board holes and cutouts, plus the cutout type, which carries a
 * free-form shape. A cutout's Clone copies the shape, the original designator and the id, then the
 * base placement fields through AssignFrom.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public abstract class BoardCutAbstruct : BoardObject
    {
        public abstract string OriginalDesignator { get; set; }
        public abstract string UniqueID { get; set; }
        
        // sets this hole/cutout the role to cut board through an with associated component 
        public string AssociatedComponentDesignator { get; set; }
    }

    public class BoardCutout : BoardCutAbstruct
    {
        public GeometricShape Shape { get; set; }
        public int MultiHoleSketchId { get; set; } // For Internals ids management
        public override string OriginalDesignator { get; set; }
        public override string UniqueID { get; set; }
        public override BoardObjectType ObjectType => BoardObjectType.Cutout;
        public bool NeedUpdate { get; set; }

        public override BoardObject Clone()
        {
            var cutout = new BoardCutout
            {
                Shape = Shape.Clone(),
                OriginalDesignator = OriginalDesignator,
                UniqueID = UniqueID
            };
            cutout.AssignFrom(this);
            return cutout;
        }

        /// <summary>
        /// For example, Designator "CUT1", UniqueID "u7" and OriginalDesignator "M1" give "CUT1
        /// (u7) with orig designator M1"; without an original designator the suffix is left off.
        /// </summary>
        public override string ToString()
        {
            var debugStr = Designator + " (" + UniqueID + ")";
            if (!string.IsNullOrEmpty(OriginalDesignator))
            {
                debugStr += " with orig designator " + OriginalDesignator;
            }
            return debugStr;
        }
    }
}
