/*
 * Conflict kind for a pin's external net name. Obj is the pin, and CurrentValue reads its live
 * ExternalNetName so the base can compare it with the stored OldValue.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.Eco.ConflictManage
{
    public class ConflictPinNetName : Conflict<Pin, string>
    {
        #region Constructor

        public ConflictPinNetName(int id) : base(id)
        {
        }

        #endregion

        public override TSdConflictKind ConflictKind => TSdConflictKind.sdckConflict_PinNetName;

        public Pin Pin => Obj;

        public override string CurrentValue => Pin.ExternalNetName;

        /// <summary>
        /// Returns a bare instance with only the new id set.
        /// </summary>
        protected override Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.BaseLogicalObject CreateClone(int id)
        {
            return new ConflictPinNetName(id);
        }
    }
}
