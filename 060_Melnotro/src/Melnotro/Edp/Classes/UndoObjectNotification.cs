/*
 * Collects the objects of an undo notification, each paired with an undo action code. Codes are
 * kept in a separate list in the same order as the objects in the base list.
 */
using SCHInterfaces;
using System.Collections.Generic;

namespace Melnotro.Edp.Classes {

    public class UndoObjectNotification : EditObjectListNotification, IUndoObjectNotification {

        #region Private Fields

        private readonly List<TUndoActionCode> actionCodes = [];

        #endregion Private Fields

        #region Public Constructors

        public UndoObjectNotification() : base(TEditObjectNotificationCode.eEON_Undo) {
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// An index lines up with the object list only while objects are added through
        /// AddObjectWithCode.
        /// </summary>
        public TUndoActionCode GetState_ActionCode(int index)
            => this.actionCodes[index];

        /// <summary>
        /// Both lists are cleared together so that object and code indexes keep matching.
        /// </summary>
        public override void Clear() {
            base.Clear();
            this.actionCodes.Clear();
        }

        public void AddObjectWithCode(IGraphicalObject obj, TUndoActionCode actionCode) {
            this.AddObject(obj);
            this.actionCodes.Add(actionCode);
        }

        #endregion Public Methods
    }
}
