/*
 * Byte enum of editing actions with values 0 to 5.
 */
namespace Pcbtypes
{
    public enum TEditingAction : byte
    {
        eEditAction_Focus = 0,
        eEditAction_Move = 1,
        eEditAction_Change = 2,
        eEditAction_Delete = 3,
        eEditAction_Select = 4,
        /// <summary>
        /// This member has no explicit value, so it takes 5, one past eEditAction_Select; inserting
        /// a member above it would shift its value.
        /// </summary>
        eEdit_Toggle,
    }

    public static class TEditingActionConsts
    {
        public const TEditingAction First = TEditingAction.eEditAction_Focus;
        public const TEditingAction Last = TEditingAction.eEdit_Toggle;
    }
}
