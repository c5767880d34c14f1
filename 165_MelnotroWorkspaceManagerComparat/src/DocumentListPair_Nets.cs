/*
 * Base for list pairs that compare nets, with helpers to match pins by search id and to reset the
 * used state of a net's pins.
 */
using System;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal abstract class DocumentListPair_Nets : DocumentListPair
    {
        #region CornerStone

        public DocumentListPair_Nets(Comparator_Abstract aComparator, DMObjectList aTargetList, DMObjectList aReferenceList) :
            base(aComparator, aTargetList, aReferenceList)
        {
        }

        #endregion

        #region Methods

        protected bool PinsMatch(Pin aTargetPin, Pin aReferencePin)
        {
            // True only when the target pin's SearchId_ValueId is nonzero and equal to the
            // reference pin's: 7 and 7 match, while 0 and 0 do not.
            return aTargetPin.SearchId_ValueId == 0 || aTargetPin.SearchId_ValueId != aReferencePin.SearchId_ValueId ? false : true;
        }

        protected void SetStatePinsNotUsed(Net aNet)
        {
            for (Int32 i = 0, icount = aNet.Pins.Count; i < icount; i++)
                aNet.Pins[i].Used = false;
        }

        #endregion
    }
}
