/*
 * Pairs a notification code and graphical object, handled by the base class, with an ISchDocument
 * that is fixed at construction and read back through GetState_Document.
 */
using SCHInterfaces;

namespace Melnotro.Edp.Classes {

    public class PolylineCutterNotification : EditObjectNotification, IPolylineCutterNotification {

        #region Private Fields

        private readonly ISchDocument document;

        #endregion Private Fields

        #region Public Constructors

        public PolylineCutterNotification(int code, IGraphicalObject graphicalObject, ISchDocument document)
          : base(code, graphicalObject) {
            this.document = document;
        }

        #endregion Public Constructors

        #region Public Methods

        public ISchDocument GetState_Document() {
            return this.document;
        }

        #endregion Public Methods
    }
}
