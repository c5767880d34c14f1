/*
 * Carries the details of a polygon vertex edit to whoever handles the notification: the polygon
 * before the edit, a phantom polygon, the index of the vertex and a reversal flag. All values are
 * fixed in the constructor and only read back through the GetState_ accessors.
 */
using SCHInterfaces;

namespace Melnotro.Edp.Classes {

    public class EditPolygonPointNotification : EditObjectNotification, IEditPolygonPointNotification {

        #region Private Fields

        private readonly bool isReversed;
        private readonly IPolygon originalPolygon;
        private readonly IPolygon polygonPhantom;
        private readonly int vertexIndex;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// The original polygon goes to the base as the edited graphical object and is also kept
        /// locally, so GetState_OriginalPolygon can return it.
        /// </summary>
        public EditPolygonPointNotification(int code, IPolygon originalPolygon, IPolygon polygonPhantom, int vertexIndex, bool isReversed)
          : base(code, originalPolygon) {
            this.isReversed = isReversed;
            this.originalPolygon = originalPolygon;
            this.polygonPhantom = polygonPhantom;
            this.vertexIndex = vertexIndex;
        }

        #endregion Public Constructors

        #region Public Methods

        public bool GetState_IsReversed() => isReversed;

        public IPolygon GetState_OriginalPolygon() => originalPolygon;

        public IPolygon GetState_PolygonPhantom() => polygonPhantom;

        public int GetState_VertexIndex() => vertexIndex;

        #endregion Public Methods
    }
}
