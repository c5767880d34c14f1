using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using LinearAlgebra.Matricies;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Service for retrieval of geometric shapes of various objects 
    /// </summary>
    public interface IBoardGeometryService
    {

        /// <summary>
        /// Get hole geometry
        /// </summary>
        /// <param name="hole"> from whom we need geometry</param>
        /// <returns>Hole geometry</returns>
        GeometricShape GetHoleShape(BoardHole hole);

        /// <summary>
        /// Get stadium geometry
        /// </summary>
        /// <param name="width">width stadium</param>
        /// <param name="height">height stadium</param>
        /// <returns>Stadium geometry (Complex <param name="width"></param> X <param name="height"></param>, (<param name="width"></param> / 2) X (<param name="width"></param> / 2))</returns>
        ComplexShape GetStadiumShape(int width, int height);
        /// <summary>
        /// boardData supplies the context needed to resolve the object's geometry.
        /// </summary>
        GeometricShape GetBoardObjectShape(BoardObject boardObject, IDesignData boardData);

        /// <summary>
        /// A single copper body may give several shapes.
        /// </summary>
        System.Collections.Generic.IEnumerable<GeometricShape> GetCopperObjectShape(CopperDM_Body copper, IDesignData boardData);




        /// <summary>
        /// Determine placement of board components, relative to the full board object size
        /// </summary>
        /// <param name="boardObject"></param>
        /// <returns></returns>
        BoardObjectPlacementData GetBoardObjectPlacementData(BoardObject boardObject);

        /// <summary>
        /// Determine placement of board components, relative to the (native PCB) 3D body size
        /// </summary>
        BoardComponentPlacementData CalculateBoardComponentPlacementData(DoubleMatrix modelOnBoardTransformation, DoubleMatrix modelInComponentTransformation, BoardZRange boardZRange, IErrorHandlingService errorHandlingService, string componentDesignator);

        /// <summary>
        /// Non native 3D body usage e.g. DM (3D)
        /// </summary>
        BoardComponentPlacementData CalculateBoardComponentPlacementData(DoubleMatrix transformation, BoardZRange boardZRange, IErrorHandlingService errorHandlingService, string componentDesignator);

        /// <summary>
        /// Reads a placement that is already stored, unlike the Calculate overloads above.
        /// </summary>
        BoardComponentPlacementData GetBoardComponentPlacementData(BoardComponent boardComponent);

        /// <summary>
        /// Writes the converted transform into boardComponent, changing it in place.
        /// </summary>
        void ConvertTransformAndApplyToComponent(BoardComponent boardComponent, BoardZRange boardZRange, BodyTransformation transform);

        bool IsTransformationOnTopOfBoard(DoubleMatrix transformation, BoardZRange boardZRange);

        bool AreBoardObjectPlacementsEqual(BoardObjectPlacementData a, BoardObjectPlacementData b);

        /// <summary>
        /// epsilon is in integer coordinates and epsilonAngle is a separate angle tolerance; values
        /// within both tolerances count as equal.
        /// </summary>
        bool AreBoardComponentPlacementsEqual(BoardComponentPlacementData a, BoardComponentPlacementData b, int epsilon, double epsilonAngle);

        /// <summary>
        /// ignorePresenceOnBoard defaults to true, so a caller has to opt in for board presence to
        /// be taken into account.
        /// </summary>
        bool IsUseInnerBodyTransformationForBoardComponent(BoardComponent boardComponent, bool ignorePresenceOnBoard = true);

        GeometricShape SimplifyShape(GeometricShape shape);

        PolylineShape SimplifyPolyline(PolylineShape polyline);

        /// <summary>
        /// An explicit epsilon in coordinates overrides the default tolerance of the overload
        /// above.
        /// </summary>
        PolylineShape SimplifyPolyline(PolylineShape polyline, int epsilon);

        /// <summary>
        /// Overloads shift one component or a whole design by the given translation.
        /// </summary>
        void ApplyCoordinateSystemTranslation(BoardComponent component, BoardPoint translation);
        void ApplyCoordinateSystemTranslation(IDesignData board, BoardPoint translation);

        BoardPoint[] GetShapeOutlinePoints(GeometricShape[] shapes);

        BoardPoint DetermineShapeLocation(ComplexShape complexShape);

        BoardRect GetShapeBoundingBox(GeometricShape shape);

        /// <summary>
        /// Second bounding-box variant; precise chooses between an exact box and a cheaper one.
        /// </summary>
        BoardRect GetShapeBoundingBox2(GeometricShape shape, bool precise);

        BoardRect GetRectsBoundingBox(BoardRect[] rects);

        /// <summary>
        /// Orders and joins a chain of shapes so that neighbouring segments meet; returns a new
        /// array.
        /// </summary>
        GeometricShape[] NormalizeShapeChain(GeometricShape[] shapes);
    }


}
